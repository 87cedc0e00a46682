/*
 * Maps rows of the Ekran table to objects keyed by Firma, EkranKod, DepoID, IslemGun, IslemNo and
 * Gurup, each carrying one string, Data, that can change after construction. An object is filled
 * by Load or by the keyed constructor and removed by Delete. Save selects on the six keys and lets
 * a command builder insert or update. EkranList loads many rows at once and finds one by the same
 * six values. Every command runs on the caller's connection and transaction, and SQL errors are
 * returned inside ResultInfo, except from the keyed constructor, which throws them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
    public class Ekran
    {
        // Class variables
        private string m_strFirma;
        /// <summary>
        /// These six fields form the key that Save, Delete and EkranList.IndexOf match on; none has
        /// a setter, so only a constructor or Load can change them.
        /// </summary>
        private string m_strEkranKod;
        private long m_lngDepoID;
        private int m_intIslemGun;
        private int m_intIslemNo;
        private string m_strGurup;
        private string m_strData;

        // Class properties
        public string Firma
        {
            get
            {
                return m_strFirma;
            }
        }

        public string EkranKod
        {
            get
            {
                return m_strEkranKod;
            }
        }

        public long DepoID
        {
            get
            {
                return m_lngDepoID;
            }
        }

        public int IslemGun
        {
            get
            {
                return m_intIslemGun;
            }
        }

        public int IslemNo
        {
            get
            {
                return m_intIslemNo;
            }
        }

        public string Gurup
        {
            get
            {
                return m_strGurup;
            }
        }

        public string Data
        {
            get
            {
                return m_strData;
            }
            set
            {
                m_strData = value;
            }
        }

        // Class private methods
        private void Init()
        {
            m_strFirma = "";
            m_strEkranKod = "";
            m_lngDepoID = 0;
            m_intIslemGun = 0;
            m_intIslemNo = 0;
            m_strGurup = "";
            // Strings start empty rather than null, so Save on a default object sends empty
            // strings, not nulls, for Firma, EkranKod and Gurup.
            m_strData = "";
        }

        // Class public methods
        public Ekran()
        {
            Init();
        }

        public Ekran(string Firma, string EkranKod, long DepoID, int IslemGun, int IslemNo, string Gurup)
        {
            Init();
            m_strFirma = Firma;
            m_strEkranKod = EkranKod;
            m_lngDepoID = DepoID;
            m_intIslemGun = IslemGun;
            m_intIslemNo = IslemNo;
            m_strGurup = Gurup;
        }

        public Ekran(SqlConnection scn, SqlTransaction trn, string Firma, string EkranKod, long DepoID, int IslemGun, int IslemNo, string Gurup)
        {
            Init();
            m_strFirma = Firma;
            m_strEkranKod = EkranKod;
            m_lngDepoID = DepoID;
            m_intIslemGun = IslemGun;
            m_intIslemNo = IslemNo;
            m_strGurup = Gurup;
            // Quotes in the three string keys are doubled, and the numeric keys go in as literals.
            // A failed query is thrown; a layout that is not found keeps these keys with
            // empty Data.
            ResultInfo result = Load(scn, trn, "Firma='" + m_strFirma.Replace("'", "''") + "' and EkranKod='" + m_strEkranKod.Replace("'", "''") + "' and DepoID=" + m_lngDepoID.ToString() + " and IslemGun=" + m_intIslemGun.ToString() + " and IslemNo=" + m_intIslemNo.ToString() + " and Gurup='" + m_strGurup.Replace("'", "''") + "'");
            if (result.Error != null) throw result.Error;
        }

        /// <summary>
        /// Reads the first matching row into the fields and ignores any further rows. A null column
        /// leaves its field unchanged, so after the keyed constructor a row with null Data keeps
        /// Data empty. Returns "Data.Found" or "Data.NotFound" on success, and a failed
        /// "DB.SqlSelect" result when ExecuteReader throws. SqlWhere is used verbatim and may be
        /// empty.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
        {
            string strRes = "";
            string strSql = "select * from Ekran"; if (SqlWhere != "") strSql += " where " + SqlWhere; strSql += ";";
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
                if (dr["EkranKod"] != DBNull.Value) m_strEkranKod = dr["EkranKod"].ToString();
                // DepoID must come back as a 64-bit integer and IslemGun and IslemNo as 32-bit
                // ones; a mismatched column type throws here, outside the try.
                if (dr["DepoID"] != DBNull.Value) m_lngDepoID = (long)dr["DepoID"];
                if (dr["IslemGun"] != DBNull.Value) m_intIslemGun = (int)dr["IslemGun"];
                if (dr["IslemNo"] != DBNull.Value) m_intIslemNo = (int)dr["IslemNo"];
                if (dr["Gurup"] != DBNull.Value) m_strGurup = dr["Gurup"].ToString();
                if (dr["Data"] != DBNull.Value) m_strData = dr["Data"].ToString();
            }
            else
            {
                strRes = "Data.NotFound";
            }
            // Closing the reader frees the connection for the next command in the caller's
            // transaction.
            dr.Close();
            dr.Dispose();

            return new ResultInfo(true, strRes);
        }

        /// <summary>
        /// Upsert on the six-part key: the select shows whether the row exists, and
        /// SqlCommandBuilder derives the insert or update from it. With no row a new one is added;
        /// otherwise the first match is overwritten. The result text, "DB.SqlInsert" or
        /// "DB.SqlUpdate", is the same on success and on a failed write, so callers can tell which
        /// was attempted.
        /// </summary>
        public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            string strRes = "";
            bool blnUpdate = false;
            // Ekran
            string strSql = "select * from Ekran where Firma=@Firma and EkranKod=@EkranKod and DepoID=" + m_lngDepoID.ToString() + " and IslemGun=" + m_intIslemGun.ToString() + " and IslemNo=" + m_intIslemNo.ToString() + " and Gurup=@Gurup";
            SqlDataAdapter SqlDA = new SqlDataAdapter(strSql, scn);
            SqlDA.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
            SqlDA.SelectCommand.Parameters.AddWithValue("@EkranKod", m_strEkranKod);
            SqlDA.SelectCommand.Parameters.AddWithValue("@Gurup", m_strGurup);
            SqlCommandBuilder SqlCB = new SqlCommandBuilder(SqlDA);
            // A command on a connection with a pending transaction needs that transaction set, so
            // the generated insert or update command gets trn below too.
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
            Dr["EkranKod"] = m_strEkranKod;
            Dr["DepoID"] = m_lngDepoID;
            Dr["IslemGun"] = m_intIslemGun;
            Dr["IslemNo"] = m_intIslemNo;
            Dr["Gurup"] = m_strGurup;
            Dr["Data"] = m_strData;
            // Only a new row needs adding for Update to insert it; the fetched row is already
            // tracked and becomes modified through the assignments.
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
        /// Deletes every row with all six key values and returns the affected row count as text;
        /// "0" when nothing matched is still a success.
        /// </summary>
        public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            int intRes = 0;
            string strSql = "delete from Ekran where Firma=@Firma and EkranKod=@EkranKod and DepoID=" + m_lngDepoID.ToString() + " and IslemGun=" + m_intIslemGun.ToString() + " and IslemNo=" + m_intIslemNo.ToString() + " and Gurup=@Gurup";
            // Ekran
            SqlCommand cmd = new SqlCommand(strSql, scn, trn);
            cmd.Parameters.AddWithValue("@Firma", m_strFirma);
            cmd.Parameters.AddWithValue("@EkranKod", m_strEkranKod);
            cmd.Parameters.AddWithValue("@Gurup", m_strGurup);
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
    }// Class Ekran

    public class EkranList : System.Collections.Generic.List<Ekran>
    {
        public void Init()
        {
            this.Clear();
        }

        /// <summary>
        /// Clears the list and fills it with one Ekran per row, in the order given by SqlOrder when
        /// that is not empty; both clauses are appended verbatim. The result text is the row count,
        /// e.g. "4" for four rows, and a failed select leaves the list empty.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
        {
            Init();
            string strSql = "select * from Ekran";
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
            Ekran ekran;
            foreach (DataRow dr in dt.Rows)
            {
                // The six key columns are cast directly and must not be null, or the cast throws.
                // Data alone may be null and then stays empty. The non-loading constructor avoids
                // one query per row.
                ekran = new Ekran((string)dr["Firma"], (string)dr["EkranKod"], (long)dr["DepoID"], (int)dr["IslemGun"], (int)dr["IslemNo"], (string)dr["Gurup"]);
                if (dr["Data"] != DBNull.Value) ekran.Data = (string)dr["Data"];

                Add(ekran);
            }// foreach select

            dt.Dispose();

            return new ResultInfo(true, strRes);
        }// Load

        /// <summary>
        /// Returns the position of the first element whose six key values equal the arguments, or
        /// -1; the string keys compare ordinally, so "A" and "a" differ.
        /// </summary>
        public int IndexOf(string Firma, string EkranKod, long DepoID, int IslemGun, int IslemNo, string Gurup)
        {
            bool blnFind;
            foreach (Ekran Ekran in this)
            {
                blnFind = true;
                if (Ekran.Firma != Firma) blnFind = false;
                if (Ekran.EkranKod != EkranKod) blnFind = false;
                if (Ekran.DepoID != DepoID) blnFind = false;
                if (Ekran.IslemGun != IslemGun) blnFind = false;
                if (Ekran.IslemNo != IslemNo) blnFind = false;
                if (Ekran.Gurup != Gurup) blnFind = false;
                // List<T>.IndexOf(T) rescans by reference, since Ekran does not override Equals,
                // and finds this same instance.
                if (blnFind) return this.IndexOf(Ekran);
            }
            return -1;
        }

        /// <summary>
        /// Lookup by the full key that yields null instead of throwing when nothing matches.
        /// </summary>
        public virtual Ekran this[string Firma, string EkranKod, long DepoID, int IslemGun, int IslemNo, string Gurup]
        {
            get
            {
                int intIndex = IndexOf(Firma, EkranKod, DepoID, IslemGun, IslemNo, Gurup);
                if (intIndex < 0) return null;
                return this[intIndex];
            }
        }
    }// Class EkranList
}
