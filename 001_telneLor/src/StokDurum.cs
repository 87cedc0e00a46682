/*
 * Maps rows of the StokDurum table, keyed by Firma, DepoID, StokID and Bayat, to objects and
 * lists. The boolean Bayat is part of the key, so one DepoID and StokID pair can have two separate
 * rows, one with Bayat=1 and one with Bayat=0. Load, Save and Delete all run on a connection and
 * transaction supplied by the caller and turn SqlException into a ResultInfo carrying the error.
 * The list reads every matching row, and its four-part indexer looks items up in memory.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using priraTia;

namespace telneLor
{
    public class StokDurum
    {
        #region Fields

        private String m_strFirma;
        private Int64 m_lngDepoID;
        private Int64 m_lngStokID;
        /// <summary>
        /// Bayat has no setter, so switching an object between the Bayat=1 and Bayat=0 rows means
        /// building a new object.
        /// </summary>
        private Boolean m_blnBayat;
        /// <summary>
        /// The time is stored exactly as set; no method here updates it when the totals change.
        /// </summary>
        private DateTime m_dtmGuncellemeZamani;
        /// <summary>
        /// ToplamGiris and ToplamCikis are plain stored numbers; no balance is derived from them
        /// here.
        /// </summary>
        private Double m_dblToplamGiris;
        private Double m_dblToplamCikis;

        #endregion

        #region Properties

        public String Firma
        {
            get { return m_strFirma; }
        }

        public Int64 DepoID
        {
            get { return m_lngDepoID; }
        }

        public Int64 StokID
        {
            get { return m_lngStokID; }
        }

        public Boolean Bayat
        {
            get { return m_blnBayat; }
        }

        public DateTime GuncellemeZamani
        {
            get { return m_dtmGuncellemeZamani; }
            set { m_dtmGuncellemeZamani = value; }
        }

        public Double ToplamGiris
        {
            get { return m_dblToplamGiris; }
            set { m_dblToplamGiris = value; }
        }

        public Double ToplamCikis
        {
            get { return m_dblToplamCikis; }
            set { m_dblToplamCikis = value; }
        }

        #endregion

        #region Init

        /// <summary>
        /// Resets the fields to defaults that are used when a row is absent or its columns are
        /// NULL.
        /// </summary>
        private void Init()
        {
            m_strFirma = "";
            m_lngDepoID = 0;
            m_lngStokID = 0;
            m_blnBayat = false;
            // 1900-01-01 lies inside the SQL Server datetime range, which starts in 1753, so Save
            // can store an object whose time was never set, while DateTime.MinValue would be
            // rejected.
            m_dtmGuncellemeZamani = new DateTime(1900, 1, 1, 0, 0, 0);
            m_dblToplamGiris = 0;
            m_dblToplamCikis = 0;
        }

        #endregion

        #region Construction

        public StokDurum()
        {
            this.Init();
        }


        /// <summary>
        /// Sets the key in memory only; StokDurumList.Load uses it before copying the other
        /// columns.
        /// </summary>
        public StokDurum(String Firma, Int64 DepoID, Int64 StokID, Boolean Bayat)
        {
            this.Init();

            m_strFirma = Firma;
            m_lngDepoID = DepoID;
            m_lngStokID = StokID;
            m_blnBayat = Bayat;
        }


        /// <summary>
        /// Loads the row for this key. Firma "A", DepoID 3, StokID 42 and Bayat true give Firma='A'
        /// and DepoID=3 and StokID=42 and Bayat=1. Quotes in Firma are doubled, and the two numbers
        /// are written with ToString. A missing row leaves defaults in place, and only a
        /// SqlException is thrown.
        /// </summary>
        public StokDurum(SqlConnection scn, SqlTransaction trn, String Firma, Int64 DepoID, Int64 StokID, Boolean Bayat)
        {
            this.Init();

            m_strFirma = Firma;
            m_lngDepoID = DepoID;
            m_lngStokID = StokID;
            m_blnBayat = Bayat;

            String strWhere;
            strWhere = "Firma='" + m_strFirma.Replace("'", "''") + "'";
            strWhere += " and DepoID=" + m_lngDepoID.ToString();
            strWhere += " and StokID=" + m_lngStokID.ToString();
            // The bit column is compared against the literals 1 and 0 rather than a boolean value.
            if (m_blnBayat)
            {
                strWhere += " and Bayat=1";
            }
            else
            {
                strWhere += " and Bayat=0";
            }
            ResultInfo result = this.Load(scn, trn, strWhere);
            if (result.Error != null) throw result.Error;
        }

        #endregion


        #region Load/Save/Delete/InUse

        /// <summary>
        /// Reads the first row returned for SqlWhere, a verbatim SQL condition; an empty string
        /// removes the where clause.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, String SqlWhere)
        {
            /**
             * @return parameter: Data.Found or Data.NotFound
             */

            String strRetParam;
            strRetParam = "";

            String strCommandText;
            strCommandText = "select * from StokDurum";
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

                if (dr["DepoID"] != System.DBNull.Value)
                {
                    m_lngDepoID = (Int64)dr["DepoID"];
                }

                if (dr["StokID"] != System.DBNull.Value)
                {
                    m_lngStokID = (Int64)dr["StokID"];
                }

                // Bayat and GuncellemeZamani must arrive as bit and datetime for these casts to
                // succeed.
                if (dr["Bayat"] != System.DBNull.Value)
                {
                    m_blnBayat = (Boolean)dr["Bayat"];
                }
                if (dr["GuncellemeZamani"] != System.DBNull.Value)
                {
                    m_dtmGuncellemeZamani = (DateTime)dr["GuncellemeZamani"];
                }
                if (dr["ToplamGiris"] != System.DBNull.Value)
                {
                    m_dblToplamGiris = (Double)dr["ToplamGiris"];
                }
                if (dr["ToplamCikis"] != System.DBNull.Value)
                {
                    m_dblToplamCikis = (Double)dr["ToplamCikis"];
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
        /// Writes this object to the row with the same four-part key, creating the row if it is
        /// missing. Only Firma is passed as a parameter; DepoID, StokID and Bayat are written into
        /// the text as numbers and 1/0. The returned parameter names the statement attempted.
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
            strCommandText = "select * from StokDurum";
            strCommandText += " where Firma=@Firma";
            strCommandText += " and DepoID=" + m_lngDepoID.ToString();
            strCommandText += " and StokID=" + m_lngStokID.ToString();
            if (m_blnBayat)
            {
                strCommandText += " and Bayat=1";
            }
            else
            {
                strCommandText += " and Bayat=0";
            }

            SqlDataAdapter da = new SqlDataAdapter(strCommandText, scn);
            da.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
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

            // No existing row means an insert, otherwise the first matching row is updated.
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
            dr["DepoID"] = m_lngDepoID;
            dr["StokID"] = m_lngStokID;
            dr["Bayat"] = m_blnBayat;
            // The time is saved as held in memory, which is 1900-01-01 unless a caller set it.
            dr["GuncellemeZamani"] = m_dtmGuncellemeZamani;
            dr["ToplamGiris"] = m_dblToplamGiris;
            dr["ToplamCikis"] = m_dblToplamCikis;

            // Only a new row must be added to dt; an existing row is already tracked as modified.
            if (!blnRecordExist)
            {
                dt.Rows.Add(dr);
            }

            try
            {
                // Update sends the single pending change with the generated command, and
                // AcceptChanges then marks the row as unchanged.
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
        /// Builds the same key condition as Save, so deleting the Bayat=0 row leaves a Bayat=1 row
        /// for the same DepoID and StokID untouched. The affected-row count is returned as text.
        /// </summary>
        public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            /**
             * @return, DB.SqlDelete and number of affected rows
             */

            int intAffected = 0;

            string strCommandText;
            strCommandText = "delete from StokDurum";
            strCommandText += " where Firma=@Firma";
            strCommandText += " and DepoID=" + m_lngDepoID.ToString();
            strCommandText += " and StokID=" + m_lngStokID.ToString();
            if (m_blnBayat)
            {
                strCommandText += " and Bayat=1";
            }
            else
            {
                strCommandText += " and Bayat=0";
            }

            SqlCommand cmd;
            cmd = new SqlCommand(strCommandText, scn, trn);
            cmd.Parameters.AddWithValue("@Firma", m_strFirma);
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


    public class StokDurumList : List<StokDurum>
    {
        #region Init

        public void Init()
        {
            this.Clear();
        }

        #endregion


        #region Load

        /// <summary>
        /// Empties the list before querying, so a failed select leaves it empty. SqlWhere and
        /// SqlOrder are pasted in verbatim and may be empty. On success the parameter holds the
        /// number of rows loaded as text.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, String SqlWhere, String SqlOrder)
        {
            /**
             * Firma, DepoID, StokID, Bayat sorting is recommended.
             * @return parameter: Count of records
             */

            this.Init();

            string strCommandText;
            strCommandText = "select * from StokDurum";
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

            StokDurum x;
            foreach (DataRow dr in dt.Rows)
            {
                // All four key columns are cast without a NULL check, so they must be non-null and
                // of types nvarchar or varchar, bigint, bigint and bit for the casts to succeed.
                x = new StokDurum((String)dr["Firma"], (Int64)dr["DepoID"], (Int64)dr["StokID"], (Boolean)dr["Bayat"]);

                // NULL in these columns keeps the Init defaults, so a NULL time appears as
                // 1900-01-01.
                if (dr["GuncellemeZamani"] != System.DBNull.Value)
                {
                    x.GuncellemeZamani = (DateTime)dr["GuncellemeZamani"];
                }
                if (dr["ToplamGiris"] != System.DBNull.Value)
                {
                    x.ToplamGiris = (Double)dr["ToplamGiris"];
                }
                if (dr["ToplamCikis"] != System.DBNull.Value)
                {
                    x.ToplamCikis = (Double)dr["ToplamCikis"];
                }

                this.Add(x);
            }
            dt.Dispose();

            return new ResultInfo(true, strRetParam, null);
        }

        #endregion

        #region IndexOf

        /// <summary>
        /// Returns the position of the first item matching all four key fields, or -1. Firma is
        /// compared ordinally and case-sensitively, and Bayat must match exactly, so looking up
        /// with Bayat=false never returns the Bayat=true row.
        /// </summary>
        public int IndexOf(String Firma, Int64 DepoID, Int64 StokID, Boolean Bayat)
        {
            Boolean blnFound;

            foreach (StokDurum x in this)
            {
                blnFound = true;

                if (x.Firma != Firma) blnFound = false;
                if (x.DepoID != DepoID) blnFound = false;
                if (x.StokID != StokID) blnFound = false;
                if (x.Bayat != Bayat) blnFound = false;
                
                // List.IndexOf finds x again by reference, since StokDurum does not override
                // Equals.
                if (blnFound) return this.IndexOf(x);
            }

            return -1;
        }

        #endregion

        #region Item

        /// <summary>
        /// Returns null for an absent key; this[intIndex] below calls the int indexer of List.
        /// </summary>
        public virtual StokDurum this[String Firma, Int64 DepoID, Int64 StokID, Boolean Bayat]
        {
            get
            {
                int intIndex = this.IndexOf(Firma, DepoID, StokID, Bayat);
                if (intIndex < 0) return null;
                return this[intIndex];
            }
        }

        #endregion
    }
}
