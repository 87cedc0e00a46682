/*
 * Maps rows of the StokDepo table, keyed by Firma and Kod, to objects and lists. The single-row
 * class loads through a caller-supplied condition, saves by reading the keyed row through a
 * SqlDataAdapter and letting SqlCommandBuilder produce the INSERT or UPDATE, and deletes by key.
 * All methods run on the caller's connection and transaction and report SqlException failures
 * through ResultInfo. The list loads every matching row, and its indexer finds items by the two
 * key fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using priraTia;

namespace telneLor
{
    public class StokDepo
    {
        #region Fields

        /// <summary>
        /// Firma and Kod are the only key; ID can be set and is written by Save but is never used
        /// to find the row.
        /// </summary>
        private String m_strFirma;
        private Int64 m_lngID;
        private String m_strKod;
        /// <summary>
        /// Tip is read with an Int32 cast, so the column must be SQL int.
        /// </summary>
        private Int32 m_intTip;
        private String m_strIsim;
        private Int64 m_lngCariID;

        #endregion

        #region Properties

        public String Firma
        {
            get { return m_strFirma; }
        }

        public Int64 ID
        {
            get { return m_lngID; }
            set { m_lngID = value; }
        }

        public String Kod
        {
            get { return m_strKod; }
        }

        public Int32 Tip
        {
            get { return m_intTip; }
            set { m_intTip = value; }
        }

        public String Isim
        {
            get { return m_strIsim; }
            set { m_strIsim = value; }
        }

        public Int64 CariID
        {
            get { return m_lngCariID; }
            set { m_lngCariID = value; }
        }

        #endregion

        #region Init

        /// <summary>
        /// Defaults that a new object keeps and that a row with NULL columns leaves untouched.
        /// </summary>
        private void Init()
        {
            m_strFirma = "";
            m_lngID = 0;
            m_strKod = "";
            m_intTip = 0;
            m_strIsim = "";
            m_lngCariID = 0;
        }

        #endregion

        #region Construction

        public StokDepo()
        {
            this.Init();
        }


        /// <summary>
        /// Builds an object in memory for the given key, for example before setting Isim and
        /// calling Save to create the row.
        /// </summary>
        public StokDepo(String Firma, String Kod)
        {
            this.Init();

            m_strFirma = Firma;
            m_strKod = Kod;
        }


        /// <summary>
        /// Loads the row for this key at once. With Firma "X" and Kod "D'1" the condition becomes
        /// Firma='X' and Kod='D''1', the quote being doubled. A missing row leaves the object with
        /// the given key and defaults, and only a SqlException is thrown.
        /// </summary>
        public StokDepo(SqlConnection scn, SqlTransaction trn, String Firma, String Kod)
        {
            this.Init();

            m_strFirma = Firma;
            m_strKod = Kod;

            String strWhere;
            strWhere = "Firma='" + m_strFirma.Replace("'", "''") + "'";
            strWhere += " and Kod='" + m_strKod.Replace("'", "''") + "'";
            ResultInfo result = this.Load(scn, trn, strWhere);
            if (result.Error != null) throw result.Error;
        }

        #endregion


        #region Load/Save/Delete/InUse

        /// <summary>
        /// SqlWhere is placed verbatim in the statement and must already be valid SQL; only the
        /// first row returned is read, even if the condition matches several.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, String SqlWhere)
        {
            /**
             * @return parameter: Data.Found or Data.NotFound
             */

            String strRetParam;
            strRetParam = "";

            String strCommandText;
            strCommandText = "select * from StokDepo";
            if (SqlWhere != "")
            {
                strCommandText += " where " + SqlWhere;
            }
            strCommandText += ";";

            SqlCommand cmd = new SqlCommand(strCommandText, scn, trn);

            SqlDataReader dr;
            try
            {
                dr = cmd.ExecuteReader();
            }
            catch (SqlException ex)
            {
                cmd.Dispose();

                return new ResultInfo(false, ("DB.SqlSelect"), ex);
            }

            // Only the first row is read, and a NULL column keeps whatever value the field already
            // held.
            if (dr.Read())
            {
                strRetParam = "Data.Found";

                if (dr["Firma"] != System.DBNull.Value)
                {
                    m_strFirma = dr["Firma"].ToString();
                }

                if (dr["ID"] != System.DBNull.Value)
                {
                    m_lngID = (Int64)dr["ID"];
                }

                if (dr["Kod"] != System.DBNull.Value)
                {
                    m_strKod = dr["Kod"].ToString();
                }
                if (dr["Tip"] != System.DBNull.Value)
                {
                    m_intTip = (Int32)dr["Tip"];
                }
                if (dr["Isim"] != System.DBNull.Value)
                {
                    m_strIsim = dr["Isim"].ToString();
                }
                if (dr["CariID"] != System.DBNull.Value)
                {
                    m_lngCariID = (Int64)dr["CariID"];
                }
            }
            else
            {
                strRetParam = "Data.NotFound";
            }

            dr.Close();
            dr.Dispose();

            return new ResultInfo(true, strRetParam, null);
        }

        /// <summary>
        /// Both key values travel as parameters, and the select is the template from which
        /// SqlCommandBuilder generates the write. Result parameters are "DB.SqlSelect" when the
        /// lookup fails and otherwise the statement that was attempted, with or without an
        /// exception.
        /// </summary>
        public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            /**
             * @return parameter: DB.SqlUpdate or DB.SqlInsert
             */

            String strRetParam;
            strRetParam = "";

            Boolean blnRecordExist;
            blnRecordExist = false;

            String strCommandText;
            strCommandText = "select * from StokDepo";
            strCommandText += " where Firma=@Firma";
            strCommandText += " and Kod=@Kod";

            SqlDataAdapter da = new SqlDataAdapter(strCommandText, scn);
            da.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
            da.SelectCommand.Parameters.AddWithValue("@Kod", m_strKod);
            SqlCommandBuilder cb = new SqlCommandBuilder(da);
            da.SelectCommand.Transaction = trn;

            DataTable dt = new DataTable();
            DataRow dr;

            try
            {
                da.Fill(dt);
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                cb.Dispose();
                da.Dispose();

                return new ResultInfo(false, ("DB.SqlSelect"), ex);
            }

            // Zero rows leads to an INSERT through a new DataRow; otherwise the first fetched row
            // is changed and written with an UPDATE.
            if (dt.Rows.Count <= 0)
            {
                strRetParam = "DB.SqlInsert";

                da.InsertCommand = cb.GetInsertCommand();
                da.InsertCommand.Transaction = trn;
                dr = dt.NewRow();
            }
            else
            {
                strRetParam = "DB.SqlUpdate";
                blnRecordExist = true;

                da.UpdateCommand = cb.GetUpdateCommand();
                da.UpdateCommand.Transaction = trn;
                dr = dt.Rows[0];
            }

            dr["Firma"] = m_strFirma;
            // ID is written like any other column, so a value set on the object overwrites the
            // stored one on update.
            dr["ID"] = m_lngID;
            dr["Kod"] = m_strKod;
            dr["Tip"] = m_intTip;
            dr["Isim"] = m_strIsim;
            dr["CariID"] = m_lngCariID;

            if (!blnRecordExist)
            {
                // The new row must be added to dt so that da.Update sees it as inserted; an
                // existing row is already tracked as modified.
                dt.Rows.Add(dr);
            }

            try
            {
                // Update runs only the command for the row's state, which is why each branch above
                // prepares just one of the two commands.
                da.Update(dt);
                dt.AcceptChanges();
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                cb.Dispose();
                da.Dispose();

                return new ResultInfo(false, strRetParam, ex);
            }

            dt.Dispose();
            cb.Dispose();
            da.Dispose();

            return new ResultInfo(true, strRetParam, null);
        }


        public Int64 InUse(SqlConnection scn, SqlTransaction trn)
        {
            return 0; // Records are not used in anywhere
        }

        /// <summary>
        /// Deletes by Firma and Kod, both passed as parameters; the affected-row count is returned
        /// as text, so "0" means no row matched.
        /// </summary>
        public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            /**
             * @return, DB.SqlDelete and number of affected rows
             */

            int intAffected = 0;

            string strCommandText;
            strCommandText = "delete from StokDepo";
            strCommandText += " where Firma=@Firma";
            strCommandText += " and Kod=@Kod";

            SqlCommand cmd;
            cmd = new SqlCommand(strCommandText, scn, trn);
            cmd.Parameters.AddWithValue("@Firma", m_strFirma);
            cmd.Parameters.AddWithValue("@Kod", m_strKod);
            try
            {
                intAffected = cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                cmd.Dispose();
                return new ResultInfo(false, ("DB.SqlDelete"), ex);
            }
            cmd.Dispose();

            return new ResultInfo(true, intAffected.ToString(), null);
        }

        #endregion
    }


    public class StokDepoList : List<StokDepo>
    {
        #region Init

        public void Init()
        {
            this.Clear();
        }

        #endregion


        #region Load

        /// <summary>
        /// Clears the list before querying, so a failure leaves it empty. SqlWhere and SqlOrder are
        /// inserted verbatim, and an empty string omits its clause. On success the parameter holds
        /// the number of rows as text.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, String SqlWhere, String SqlOrder)
        {
            /**
             * Firma, Kod sorting is recommended.
             * @return parameter: Count of records
             */

            this.Init();

            string strCommandText;
            strCommandText = "select * from StokDepo";
            if (SqlWhere != "")
            {
                strCommandText += " where " + SqlWhere;
            }
            if (SqlOrder != "")
            {
                strCommandText += " order by " + SqlOrder;
            }
            strCommandText += ";";

            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(strCommandText, scn);
            da.SelectCommand.Transaction = trn;

            try
            {
                da.Fill(dt);
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                da.Dispose();

                return new ResultInfo(false, "DB.SqlSelect", ex);
            }
            da.Dispose();

            String strRetParam;
            strRetParam = dt.Rows.Count.ToString();

            StokDepo x;
            foreach (DataRow dr in dt.Rows)
            {
                // Firma and Kod are cast directly, so NULL in either column throws
                // InvalidCastException here.
                x = new StokDepo((String)dr["Firma"], (String)dr["Kod"]);

                if (dr["ID"] != System.DBNull.Value)
                {
                    x.ID = (Int64)dr["ID"];
                }
                if (dr["Tip"] != System.DBNull.Value)
                {
                    x.Tip = (Int32)dr["Tip"];
                }
                if (dr["Isim"] != System.DBNull.Value)
                {
                    x.Isim = (String)dr["Isim"];
                }
                if (dr["CariID"] != System.DBNull.Value)
                {
                    x.CariID = (Int64)dr["CariID"];
                }

                this.Add(x);
            }
            dt.Dispose();

            return new ResultInfo(true, strRetParam, null);
        }

        #endregion

        #region IndexOf

        /// <summary>
        /// Returns the index of the first item with equal Firma and Kod, compared ordinally and
        /// case-sensitively, or -1 for no match or an empty list.
        /// </summary>
        public int IndexOf(String Firma, String Kod)
        {
            Boolean blnFound;

            foreach (StokDepo x in this)
            {
                blnFound = true;

                if (x.Firma != Firma) blnFound = false;
                if (x.Kod != Kod) blnFound = false;
                
                // The item's position comes from List.IndexOf, which locates the same object by
                // reference because StokDepo does not override Equals.
                if (blnFound) return this.IndexOf(x);
            }

            return -1;
        }

        #endregion

        #region Item

        /// <summary>
        /// Returns null instead of throwing when the key is absent.
        /// </summary>
        public virtual StokDepo this[String Firma, String Kod]
        {
            get
            {
                int intIndex = this.IndexOf(Firma, Kod);
                if (intIndex < 0) return null;
                return this[intIndex];
            }
        }

        #endregion
    }
}
