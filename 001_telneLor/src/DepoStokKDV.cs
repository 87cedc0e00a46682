/*
 * Maps rows of the DepoStokKDV table to objects keyed by Firma, DepoID, StokID, Satis and Masa.
 * Yuzde is the only value that can change after construction. An object is filled by Load from a
 * caller-built where clause or by the keyed constructor, written back by Save, and removed by
 * Delete; Save selects by the key and then inserts or updates through a command builder.
 * DepoStokKDVList loads many rows at once and finds one by the same key. Every command runs on the
 * caller's connection and transaction, and SQL errors come back inside ResultInfo rather than as
 * exceptions, except from the keyed constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
    public class DepoStokKDV
    {
        // Class variables
        private string m_strFirma;
        /// <summary>
        /// With Firma, these five fields are the key that Save and Delete match on; they have no
        /// setters, so only a constructor or Load changes them.
        /// </summary>
        private long m_lngDepoID;
        private long m_lngStokID;
        private bool m_blnSatis;
        private bool m_blnMasa;
        private double m_dblYuzde;

        // Class properties
        public string Firma
        {
            get
            {
                return m_strFirma;
            }
        }

        public long DepoID
        {
            get
            {
                return m_lngDepoID;
            }
        }

        public long StokID
        {
            get
            {
                return m_lngStokID;
            }
        }

        public bool Satis
        {
            get
            {
                return m_blnSatis;
            }
        }

        public bool Masa
        {
            get
            {
                return m_blnMasa;
            }
        }

        public double Yuzde
        {
            get
            {
                return m_dblYuzde;
            }
            set
            {
                m_dblYuzde = value;
            }
        }

        // Class private methods
        private void Init()
        {
            m_strFirma = "";
            m_lngDepoID = 0;
            m_lngStokID = 0;
            // A default object stands for Satis=1 and Masa=0, so a Save without other setup writes
            // those flag values.
            m_blnSatis = true;
            m_blnMasa = false;
            m_dblYuzde = 0;
        }

        // Class public methods
        public DepoStokKDV()
        {
            Init();
        }

        public DepoStokKDV(string Firma, long DepoID, long StokID, bool Satis, bool Masa)
        {
            Init();
            m_strFirma = Firma;
            m_lngDepoID = DepoID;
            m_lngStokID = StokID;
            m_blnSatis = Satis;
            m_blnMasa = Masa;
        }

        public DepoStokKDV(SqlConnection scn, SqlTransaction trn, string Firma, long DepoID, long StokID, bool Satis, bool Masa)
        {
            Init();
            m_strFirma = Firma;
            m_lngDepoID = DepoID;
            m_lngStokID = StokID;
            m_blnSatis = Satis;
            m_blnMasa = Masa;
            // Firma becomes a quoted literal with each single quote doubled, so A'B is sent as
            // 'A''B'; the numeric keys go in as plain digits.
            string strSql = "Firma='" + m_strFirma.Replace("'", "''") + "' and DepoID=" + m_lngDepoID.ToString() + " and StokID=" + m_lngStokID.ToString();
            // Each flag becomes a 1 or 0 test, so Satis true with Masa false appends " and Satis=1
            // and Masa=0".
            if (Satis)
                strSql += " and Satis=1"; else
                strSql += " and Satis=0";
            if (Masa)
                strSql += " and Masa=1"; else
                strSql += " and Masa=0";
            // A failed query is thrown. When no row matches, the key fields keep these arguments
            // and Yuzde stays 0, so a later Save inserts.
            ResultInfo result = Load(scn, trn, strSql);
            if (result.Error != null) throw result.Error;
        }

        /// <summary>
        /// Copies only the first row the reader returns into the fields, so extra matches are
        /// ignored, and a null column keeps the field's current value. Success carries "Data.Found"
        /// or "Data.NotFound"; a throwing ExecuteReader gives a failed result tagged
        /// "DB.SqlSelect". SqlWhere is appended as is, and an empty string selects the whole table.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
        {
            string strRes = "";
            string strSql = "select * from DepoStokKDV"; if (SqlWhere != "") strSql += " where " + SqlWhere; strSql += ";";
            // Row kayitlari okunuyor
            SqlCommand cmd = new SqlCommand(strSql, scn, trn);
            SqlDataReader dr;
            try
            {
                dr = cmd.ExecuteReader();
            }
            catch (SqlException SQLerr)
            {
                cmd.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", SQLerr);
            }

            if (dr.Read())
            {
                strRes = "Data.Found";
                if (dr["Firma"] != DBNull.Value) m_strFirma = dr["Firma"].ToString();
                // The direct casts need DepoID and StokID read as 64-bit integers and Yuzde as a
                // double; any other type throws past this method, as the casts sit outside the
                // try.
                if (dr["DepoID"] != DBNull.Value) m_lngDepoID = (long)dr["DepoID"];
                if (dr["StokID"] != DBNull.Value) m_lngStokID = (long)dr["StokID"];
                if (dr["Satis"] != DBNull.Value) m_blnSatis = (bool)dr["Satis"];
                if (dr["Masa"] != DBNull.Value) m_blnMasa = (bool)dr["Masa"];
                if (dr["Yuzde"] != DBNull.Value) m_dblYuzde = (double)dr["Yuzde"];
            }
            else
            {
                strRes = "Data.NotFound";
            }
            dr.Close();
            dr.Dispose();

            return new ResultInfo(true, strRes);
        }

        /// <summary>
        /// Upsert on the current key: the selected rows show whether the key already exists, and
        /// SqlCommandBuilder derives the insert or update from that same select. Zero rows adds a
        /// new row; otherwise the first row is overwritten. Both success and a failed write carry
        /// "DB.SqlInsert" or "DB.SqlUpdate", so callers see which write was tried.
        /// </summary>
        public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            string strRes = "";
            bool blnUpdate = false;
            // DepoStokKDV
            string strSql = "select * from DepoStokKDV where Firma=@Firma and DepoID=" + m_lngDepoID.ToString() + " and StokID=" + m_lngStokID.ToString();
            if (m_blnSatis)
                strSql += " and Satis=1"; else
                strSql += " and Satis=0";
            if (m_blnMasa)
                strSql += " and Masa=1"; else
                strSql += " and Masa=0";
            SqlDataAdapter SqlDA = new SqlDataAdapter(strSql, scn);
            // Only Firma is a parameter; DepoID, StokID and the flags are literal text in the
            // select, which the builder also reads.
            SqlDA.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
            SqlCommandBuilder SqlCB = new SqlCommandBuilder(SqlDA);
            // A command on a connection with a pending transaction needs that transaction
            // assigned, which is why the generated insert and update commands get trn below as
            // well.
            SqlDA.SelectCommand.Transaction = trn;
            DataTable Dt = new DataTable();
            try
            {
                SqlDA.Fill(Dt);
            }
            catch (SqlException SQLerr)
            {
                Dt.Dispose();
                SqlCB.Dispose();
                SqlDA.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", SQLerr);
            }

            DataRow Dr;
            if (Dt.Rows.Count <= 0)
            {
                // Insert
                strRes = "DB.SqlInsert";
                SqlDA.InsertCommand = SqlCB.GetInsertCommand();
                SqlDA.InsertCommand.Transaction = trn;
                Dr = Dt.NewRow();
            }
            else
            {
                // Update
                strRes = "DB.SqlUpdate";
                blnUpdate = true;
                SqlDA.UpdateCommand = SqlCB.GetUpdateCommand();
                SqlDA.UpdateCommand.Transaction = trn;
                Dr = Dt.Rows[0];
            }

            Dr["Firma"] = m_strFirma;
            Dr["DepoID"] = m_lngDepoID;
            Dr["StokID"] = m_lngStokID;
            Dr["Satis"] = m_blnSatis;
            Dr["Masa"] = m_blnMasa;
            Dr["Yuzde"] = m_dblYuzde;
            // A new row must be added to the table for Update to insert it, while the fetched row
            // is already tracked and counts as modified after the assignments.
            if (!blnUpdate) Dt.Rows.Add(Dr);

            try
            {
                SqlDA.Update(Dt);
                Dt.AcceptChanges();
            }
            catch (SqlException SQLerr)
            {
                Dt.Dispose();
                SqlCB.Dispose();
                SqlDA.Dispose();
                return new ResultInfo(false, strRes, SQLerr);
            }

            Dt.Dispose();
            SqlCB.Dispose();
            SqlDA.Dispose();
            return new ResultInfo(true, strRes);
        }

        public long InUse(SqlConnection scn, SqlTransaction trn)
        {
            long lngRes = 0;

            return lngRes;
        }

        /// <summary>
        /// Deletes every row with the full five-part key and returns the affected count as text.
        /// "1" means one row was removed; "0" means the key matched nothing and is still reported
        /// as success.
        /// </summary>
        public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            int intRes = 0;
            string strSql = "delete from DepoStokKDV where Firma=@Firma and DepoID=" + m_lngDepoID.ToString() + " and StokID=" + m_lngStokID.ToString();
            if (m_blnSatis)
                strSql += " and Satis=1"; else
                strSql += " and Satis=0";
            if (m_blnMasa)
                strSql += " and Masa=1"; else
                strSql += " and Masa=0";
            // DepoStokKDV
            SqlCommand cmd = new SqlCommand(strSql, scn, trn);
            cmd.Parameters.AddWithValue("@Firma", m_strFirma);
            try
            {
                intRes = cmd.ExecuteNonQuery();
            }
            catch (SqlException SQLerr)
            {
                cmd.Dispose();
                return new ResultInfo(false, "DB.SqlDelete", SQLerr);
            }
            cmd.Dispose();

            return new ResultInfo(true, intRes.ToString());
        }
    }// Class DepoStokKDV

    public class DepoStokKDVList : System.Collections.Generic.List<DepoStokKDV>
    {
        public void Init()
        {
            this.Clear();
        }

        /// <summary>
        /// Clears the list, then adds one object per returned row in query order. SqlWhere and
        /// SqlOrder are appended as given and left out when empty. The result text is the row
        /// count, e.g. "3"; a failed select leaves the list empty.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
        {
            Init();
            string strSql = "select * from DepoStokKDV";
            if (SqlWhere != "") strSql += " where " + SqlWhere;
            if (SqlOrder != "") strSql += " order by " + SqlOrder;
            strSql += ";";

            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(strSql, scn);
            da.SelectCommand.Transaction = trn;
            try
            {
                da.Fill(dt);
            }
            catch (SqlException SQLerr)
            {
                dt.Dispose();
                da.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", SQLerr);
            }
            da.Dispose();

            string strRes = dt.Rows.Count.ToString();
            DepoStokKDV depostokkdv;
            foreach (DataRow dr in dt.Rows)
            {
                // The key columns are cast without null checks, so a null in any of them throws;
                // only Yuzde may be null, in which case it stays 0. The five-argument constructor
                // avoids a query per row.
                depostokkdv = new DepoStokKDV((string)dr["Firma"], (long)dr["DepoID"], (long)dr["StokID"], (bool)dr["Satis"], (bool)dr["Masa"]);
                if (dr["Yuzde"] != DBNull.Value) depostokkdv.Yuzde = (double)dr["Yuzde"];

                Add(depostokkdv);
            }// foreach select

            dt.Dispose();

            return new ResultInfo(true, strRes);
        }// Load

        /// <summary>
        /// Linear scan for the first element whose five key values all equal the arguments,
        /// returning -1 when none does; Firma is compared ordinally, so case and trailing spaces
        /// count.
        /// </summary>
        public int IndexOf(string Firma, long DepoID, long StokID, bool Satis, bool Masa)
        {
            bool blnFind;
            foreach (DepoStokKDV Kdv in this)
            {
                blnFind = true;
                if (Kdv.Firma != Firma) blnFind = false;
                if (Kdv.DepoID != DepoID) blnFind = false;
                if (Kdv.StokID != StokID) blnFind = false;
                if (Kdv.Satis != Satis) blnFind = false;
                if (Kdv.Masa != Masa) blnFind = false;
                // List<T>.IndexOf(T) then scans again from the start and finds this same instance,
                // as the class does not override Equals.
                if (blnFind) return this.IndexOf(Kdv);
            }
            return -1;
        }

        /// <summary>
        /// Key lookup that returns null instead of throwing when IndexOf gives -1.
        /// </summary>
        public virtual DepoStokKDV this[string Firma, long DepoID, long StokID, bool Satis, bool Masa]
        {
            get
            {
                int intIndex = IndexOf(Firma, DepoID, StokID, Satis, Masa);
                if (intIndex < 0) return null;
                return this[intIndex];
            }
        }
    }// Class DepoStokKDVList
}
