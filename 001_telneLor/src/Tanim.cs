/*
 * Maps one row of the Tanim table, keyed by Firma and Kod, to an object that can be loaded, saved
 * and deleted inside the caller's transaction. Firma and Kod are set only by a constructor or by
 * Load, while ID, Isim and Data have setters. Save reads the row with the same key and either
 * inserts it or updates it through a SqlDataAdapter with generated commands. Delete removes rows
 * by the same key. Load, Save and Delete report a SqlException through a failed ResultInfo, but
 * the loading constructor throws it.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace telneLor
{
    //------------------------------------------------------------------------------------------------------------------------------------------
    public class Tanim
    {
        /// <summary>
        /// Init gives every string field "" and ID 0. Only a null constructor argument makes Firma
        /// or Kod null, and then the ToString calls in Save, Delete and the loading constructor
        /// throw NullReferenceException.
        /// </summary>
        private string m_strFirma;
        private System.Int64 m_lngID;
        private string m_strKod;
        private string m_strIsim;
        private string m_strData;

        public string Firma { get { return m_strFirma; } }
        public System.Int64 ID { get { return m_lngID; } set { m_lngID = value; } }
        public string Kod { get { return m_strKod; } }
        public string Isim { get { return m_strIsim; } set { m_strIsim = value; } }
        public string Data { get { return m_strData; } set { m_strData = value; } }

        private void Init()
        {
            m_strFirma = "";
            m_lngID = 0;
            m_strKod = "";
            m_strIsim = "";
            m_strData = "";
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public Tanim()
        {
            Init();
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public Tanim(string Firma, string Kod)
        {
            Init();
            m_strFirma = Firma;
            m_strKod = Kod;
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public Tanim(SqlConnection scn, SqlTransaction trn, string Firma, string Kod)
        {
            Init();
            m_strFirma = Firma;
            m_strKod = Kod;
            // Quotes are doubled, so O'Brien becomes 'O''Brien' in the literal. A failed query is
            // thrown; on no match, Firma and Kod stay as passed and the rest stay
            // empty.
            priraTia.ResultInfo result = Load(scn, trn, "Firma='" + m_strFirma.ToString().Replace("'", "''") + "' and Kod='" + m_strKod.ToString().Replace("'", "''") + "'");
            if (result.Error != null) throw result.Error;
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public priraTia.ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
        {
            string strResult = "";
            string strSql = "select * from Tanim";

            if (SqlWhere != "")
            {
                strSql += " where " + SqlWhere;
            };
            strSql += ";";

            // ExecuteReader needs scn to be open already, unlike the adapters in Save, which open
            // a closed connection themselves.
            SqlCommand cmm = new SqlCommand(strSql, scn, trn);
            SqlDataReader dtr;
            
            try
            {
                // Only errors raised while starting the query are caught; an exception from Read
                // propagates.
                dtr = cmm.ExecuteReader();
            }
            catch (SqlException e)
            {
                cmm.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlSelect", e);
            }
            
            if (dtr.Read())
            {
                strResult = "Data.Found";
                if (dtr["Firma"] != DBNull.Value) { m_strFirma = dtr["Firma"].ToString(); };
                if (dtr["ID"] != DBNull.Value) { m_lngID = (System.Int64)dtr["ID"]; };
                if (dtr["Kod"] != DBNull.Value) { m_strKod = dtr["Kod"].ToString(); };
                if (dtr["Isim"] != DBNull.Value) { m_strIsim = dtr["Isim"].ToString(); };
                if (dtr["Data"] != DBNull.Value) { m_strData = dtr["Data"].ToString(); };
            }
            else
            {
                strResult = "Data.NotFound";
            };

            // The reader has to be closed before another command can run on scn, unless the
            // connection allows multiple active result sets.
            dtr.Close(); dtr.Dispose();

            return new priraTia.ResultInfo(true, strResult);
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public priraTia.ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            string strSqlType;
            bool blnUpdate = false;
            // This select both finds the existing row and serves as the template for
            // SqlCommandBuilder. Generating the update needs the select to return a primary key or
            // unique column.
            SqlDataAdapter sda = new SqlDataAdapter("select * from Tanim where Firma=@Firma and Kod=@Kod", scn);
            sda.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma.ToString());
            sda.SelectCommand.Parameters.AddWithValue("@Kod", m_strKod.ToString());
            // The builder only supplies commands. Each generated command is given trn separately
            // below, because the builder does not carry over the select's transaction.
            SqlCommandBuilder scb = new SqlCommandBuilder(sda);
            sda.SelectCommand.Transaction = trn;

            DataTable dt = new DataTable();
            DataRow dr;

            try
            {
                sda.Fill(dt);
            }
            catch (SqlException e)
            {
                dt.Dispose(); scb.Dispose(); sda.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlSelect", e);
            }
            // No row with this key means an insert; otherwise the first row found is updated in
            // place.
            if (dt.Rows.Count <= 0)
            {
                strSqlType = "DB.SqlInsert";
                sda.InsertCommand = scb.GetInsertCommand();
                sda.InsertCommand.Transaction = trn;
                dr = dt.NewRow();
            }
            else
            {
                strSqlType = "DB.SqlUpdate";
                blnUpdate = true;
                sda.UpdateCommand = scb.GetUpdateCommand();
                sda.UpdateCommand.Transaction = trn;
                dr = dt.Rows[0];
            };

            // ID is written as well, so an update replaces the stored ID with m_lngID, which is 0
            // unless it was set or loaded.
            dr["Firma"] = m_strFirma; dr["ID"] = m_lngID; dr["Kod"] = m_strKod; dr["Isim"] = m_strIsim; dr["Data"] = m_strData;

            // A new row must be added to the table or Update sends nothing. The existing row is
            // already attached and was marked modified by the assignments above.
            if (!blnUpdate) { dt.Rows.Add(dr); };

            try
            {
                // Update runs the single insert or update for the changed row inside trn.
                sda.Update(dt); dt.AcceptChanges();
            }
            catch (SqlException e)
            {
                dt.Dispose(); scb.Dispose(); sda.Dispose();
                return new priraTia.ResultInfo(false, strSqlType, e);
            }

            dt.Dispose(); scb.Dispose(); sda.Dispose();

            return new priraTia.ResultInfo(true, strSqlType);
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public System.Int64 InUse(SqlConnection scn, SqlTransaction trn)
        {
            // Returns 0 for any input and does not query the database.
            return 0;
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public priraTia.ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            int i = 0;

            SqlCommand scm = new SqlCommand("delete from Tanim where Firma=@Firma and Kod=@Kod", scn, trn);
            scm.Parameters.AddWithValue("@Firma", m_strFirma.ToString());
            scm.Parameters.AddWithValue("@Kod", m_strKod.ToString());

            try
            {
                i = scm.ExecuteNonQuery();
            }
            catch (SqlException e)
            {
                scm.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlDelete", e);
            };

            scm.Dispose();
            return new priraTia.ResultInfo(true, i.ToString());
        }
    }
}
