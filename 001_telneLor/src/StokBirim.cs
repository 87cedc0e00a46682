/*
 * Maps one row of the StokBirim table, keyed by Firma, StokID and Birim, to an object that can be
 * loaded, written back or deleted, and maps a filtered, ordered set of rows to a list. Every
 * database method takes the caller's open connection and transaction and gives that transaction to
 * each command it builds, so the caller decides when the work is committed or rolled back. A
 * SqlException is returned inside a ResultInfo rather than thrown; only the loading constructor
 * rethrows. The list creates each item with the key-only constructor and fills the other columns
 * through the setters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using priraTia;

namespace telneLor
{
    public class StokBirim
    {
        #region Fields

        /// <summary>
        /// Firma, StokID and Birim form the key that Save and Delete match on; they have no
        /// setters, so only a constructor or Load can change them.
        /// </summary>
        private String m_strFirma;
        private Int64 m_lngStokID;
        private String m_strBirim;
        private Double m_dblCarpan;
        private Double m_dblBolen;
        private Boolean m_blnDegisken;
        private Boolean m_blnSiparis;

        #endregion

        #region Properties

        public String Firma
        {
            get { return m_strFirma; }
        }

        public Int64 StokID
        {
            get { return m_lngStokID; }
        }

        public String Birim
        {
            get { return m_strBirim; }
        }

        public Double Carpan
        {
            get { return m_dblCarpan; }
            set { m_dblCarpan = value; }
        }

        public Double Bolen
        {
            get { return m_dblBolen; }
            set { m_dblBolen = value; }
        }

        public Boolean Degisken
        {
            get { return m_blnDegisken; }
            set { m_blnDegisken = value; }
        }

        public Boolean Siparis
        {
            get { return m_blnSiparis; }
            set { m_blnSiparis = value; }
        }

        #endregion

        #region Init

        /// <summary>
        /// Gives every field a defined empty or zero value, which is what remains when a row is not
        /// found or a column is NULL.
        /// </summary>
        private void Init()
        {
            m_strFirma = "";
            m_lngStokID = 0;
            m_strBirim = "";
            m_dblCarpan = 0;
            m_dblBolen = 0;
            m_blnDegisken = false;
            m_blnSiparis = false;
        }

        #endregion

        #region Construction

        public StokBirim()
        {
            this.Init();
        }


        /// <summary>
        /// Sets the key in memory only, without any database access.
        /// </summary>
        public StokBirim(String Firma, Int64 StokID, String Birim)
        {
            this.Init();

            m_strFirma = Firma;
            m_lngStokID = StokID;
            m_strBirim = Birim;
        }


        /// <summary>
        /// Quotes in the key are doubled before being placed in literals, so Firma "A'B", StokID 42
        /// and Birim "KG" give Firma='A''B' and StokID=42 and Birim='KG'. A missing row is not an
        /// error: the object keeps the given key and Init defaults, and only a database exception
        /// is thrown.
        /// </summary>
        public StokBirim(SqlConnection scn, SqlTransaction trn, String Firma, Int64 StokID, String Birim)
        {
            this.Init();

            m_strFirma = Firma;
            m_lngStokID = StokID;
            m_strBirim = Birim;

            String strWhere;
            strWhere = "Firma='" + m_strFirma.Replace("'", "''") + "'";
            strWhere += " and StokID=" + m_lngStokID.ToString();
            strWhere += " and Birim='" + m_strBirim.Replace("'", "''") + "'";
            ResultInfo result = this.Load(scn, trn, strWhere);
            if (result.Error != null) throw result.Error;
        }

        #endregion


        #region Load/Save/Delete/InUse

        /// <summary>
        /// Reads at most the first returned row. SqlWhere is appended verbatim after "where", so it
        /// must be a complete condition with literals already quoted; an empty string drops the
        /// clause. A NULL column leaves the field's previous value in place.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, String SqlWhere)
        {
            /**
             * @return parameter: Data.Found or Data.NotFound
             */

            String strRetParam;
            strRetParam = "";

            String strCommandText;
            strCommandText = "select * from StokBirim";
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

            if (dr.Read())
            {
                strRetParam = "Data.Found";

                if (dr["Firma"] != System.DBNull.Value)
                {
                    m_strFirma = dr["Firma"].ToString();
                }

                if (dr["StokID"] != System.DBNull.Value)
                {
                    // The unboxing casts need exact column types, bigint for StokID, float for
                    // Carpan and Bolen and bit for the flags; any other type throws
                    // InvalidCastException, which is not caught here.
                    m_lngStokID = (Int64)dr["StokID"];
                }

                if (dr["Birim"] != System.DBNull.Value)
                {
                    m_strBirim = dr["Birim"].ToString();
                }
                if (dr["Carpan"] != System.DBNull.Value)
                {
                    m_dblCarpan = (Double)dr["Carpan"];
                }
                if (dr["Bolen"] != System.DBNull.Value)
                {
                    m_dblBolen = (Double)dr["Bolen"];
                }
                if (dr["Degisken"] != System.DBNull.Value)
                {
                    m_blnDegisken = (Boolean)dr["Degisken"];
                }
                if (dr["Siparis"] != System.DBNull.Value)
                {
                    m_blnSiparis = (Boolean)dr["Siparis"];
                }
            }
            else
            {
                strRetParam = "Data.NotFound";
            }

            // The reader is closed before returning, because SqlClient allows one open reader per
            // connection unless MARS is enabled.
            dr.Close();
            dr.Dispose();

            return new ResultInfo(true, strRetParam, null);
        }

        /// <summary>
        /// Inserts or updates the row with this object's key. SqlCommandBuilder derives the INSERT
        /// or UPDATE from the parameterised select, and building the UPDATE needs the table to
        /// expose a primary key or unique column. On a failed write the returned parameter still
        /// names the statement that was tried.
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
            strCommandText = "select * from StokBirim";
            strCommandText += " where Firma=@Firma";
            strCommandText += " and StokID=" + m_lngStokID.ToString();
            strCommandText += " and Birim=@Birim";

            SqlDataAdapter da = new SqlDataAdapter(strCommandText, scn);
            da.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
            da.SelectCommand.Parameters.AddWithValue("@Birim", m_strBirim);
            SqlCommandBuilder cb = new SqlCommandBuilder(da);
            // On a connection with a pending transaction every command must carry that
            // transaction, so it is set here and again on the generated command in each branch.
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

            // With no match a new row is built; with one or more matches only the first is
            // updated.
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

            // All columns are overwritten, the key included, so the stored row ends up equal to
            // the object.
            dr["Firma"] = m_strFirma;
            dr["StokID"] = m_lngStokID;
            dr["Birim"] = m_strBirim;
            dr["Carpan"] = m_dblCarpan;
            dr["Bolen"] = m_dblBolen;
            dr["Degisken"] = m_blnDegisken;
            dr["Siparis"] = m_blnSiparis;

            if (!blnRecordExist)
            {
                // An existing row is already in dt, so only a new one is added.
                dt.Rows.Add(dr);
            }

            try
            {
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
        /// Zero matched rows still counts as success, with "0" as the parameter.
        /// </summary>
        public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            /**
             * @return, DB.SqlDelete and number of affected rows
             */

            int intAffected = 0;

            string strCommandText;
            strCommandText = "delete from StokBirim";
            strCommandText += " where Firma=@Firma";
            strCommandText += " and StokID=" + m_lngStokID.ToString();
            strCommandText += " and Birim=@Birim";

            SqlCommand cmd;
            cmd = new SqlCommand(strCommandText, scn, trn);
            cmd.Parameters.AddWithValue("@Firma", m_strFirma);
            cmd.Parameters.AddWithValue("@Birim", m_strBirim);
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


    public class StokBirimList : List<StokBirim>
    {
        #region Init

        public void Init()
        {
            this.Clear();
        }

        #endregion


        #region Load

        /// <summary>
        /// The list is cleared first, so after a failed select it is empty instead of holding the
        /// old items. SqlWhere and SqlOrder are pasted in verbatim, and either may be empty to omit
        /// its clause. The parameter is the row count as text, for example "3" for three rows.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, String SqlWhere, String SqlOrder)
        {
            /**
             * Firma, StokID, Birim sorting is recommended.
             * @return parameter: Count of records
             */

            this.Init();

            string strCommandText;
            strCommandText = "select * from StokBirim";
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

            StokBirim x;
            foreach (DataRow dr in dt.Rows)
            {
                // The key columns are cast without a NULL check, so they must be non-null; the
                // other columns keep Init defaults when NULL.
                x = new StokBirim((String)dr["Firma"], (Int64)dr["StokID"], (String)dr["Birim"]);

                if (dr["Carpan"] != System.DBNull.Value)
                {
                    x.Carpan = (Double)dr["Carpan"];
                }
                if (dr["Bolen"] != System.DBNull.Value)
                {
                    x.Bolen = (Double)dr["Bolen"];
                }
                if (dr["Degisken"] != System.DBNull.Value)
                {
                    x.Degisken = (Boolean)dr["Degisken"];
                }
                if (dr["Siparis"] != System.DBNull.Value)
                {
                    x.Siparis = (Boolean)dr["Siparis"];
                }

                this.Add(x);
            }
            dt.Dispose();

            return new ResultInfo(true, strRetParam, null);
        }

        #endregion

        #region IndexOf

        /// <summary>
        /// Linear scan for the first item whose three key fields equal the arguments, or -1. The
        /// string comparisons are ordinal and case-sensitive, so "kg" does not match "KG".
        /// </summary>
        public int IndexOf(String Firma, Int64 StokID, String Birim)
        {
            Boolean blnFound;

            foreach (StokBirim x in this)
            {
                blnFound = true;

                if (x.Firma != Firma) blnFound = false;
                if (x.StokID != StokID) blnFound = false;
                if (x.Birim != Birim) blnFound = false;
                
                // List.IndexOf finds x again by Equals, which this class does not override, so it
                // returns the position of this very object.
                if (blnFound) return this.IndexOf(x);
            }

            return -1;
        }

        #endregion

        #region Item

        /// <summary>
        /// Returns null for a missing key instead of throwing; this[intIndex] resolves to the int
        /// indexer of List.
        /// </summary>
        public virtual StokBirim this[String Firma, Int64 StokID, String Birim]
        {
            get
            {
                int intIndex = this.IndexOf(Firma, StokID, Birim);
                if (intIndex < 0) return null;
                return this[intIndex];
            }
        }

        #endregion
    }
}
