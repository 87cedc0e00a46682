/*
 * Maps rows of the IskontoBarkod table to objects keyed by the barcode string alone. Each carries
 * IskontoID, KartYazi, a Baslangic and Bitis date pair and an Aktif flag, all settable. Load or
 * the barcode constructor fills an object, Save inserts or updates the row with that barcode
 * through a command builder, and Delete removes it. IskontoBarkodList loads many rows and finds
 * one by barcode. All commands use the caller's connection and transaction, and SQL errors come
 * back in ResultInfo except from the loading constructor, which throws.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
    public class IskontoBarkod
    {
        // Class variables
        private string m_strBarkod;
        /// <summary>
        /// Barkod is the key for Save, Delete and the list lookup and has no setter; the other
        /// fields can be changed before Save.
        /// </summary>
        private long m_lngIskontoID;
        private string m_strKartYazi;
        private DateTime m_dtmBaslangic;
        private DateTime m_dtmBitis;
        private bool m_blnAktif;

        // Class properties
        public string Barkod
        {
            get
            {
                return m_strBarkod;
            }
        }

        public long IskontoID
        {
            get
            {
                return m_lngIskontoID;
            }
            set
            {
                m_lngIskontoID = value;
            }
        }

        public string KartYazi
        {
            get
            {
                return m_strKartYazi;
            }
            set
            {
                m_strKartYazi = value;
            }
        }

        public DateTime Baslangic
        {
            get
            {
                return m_dtmBaslangic;
            }
            set
            {
                m_dtmBaslangic = value;
            }
        }

        public DateTime Bitis
        {
            get
            {
                return m_dtmBitis;
            }
            set
            {
                m_dtmBitis = value;
            }
        }

        public bool Aktif
        {
            get
            {
                return m_blnAktif;
            }
            set
            {
                m_blnAktif = value;
            }
        }

        // Class private methods
        private void Init()
        {
            m_strBarkod = "";
            m_lngIskontoID = 0;
            m_strKartYazi = "";
            // Both dates default to the local time at construction, so an object saved without
            // setting them stores a start and end at about that moment.
            m_dtmBaslangic = DateTime.Now;
            m_dtmBitis = DateTime.Now;
            // Aktif starts false, so a new barcode saved without setting it is stored inactive.
            m_blnAktif = false;
        }

        // Class public methods
        public IskontoBarkod()
        {
            Init();
        }

        public IskontoBarkod(string Barkod)
        {
            Init();
            m_strBarkod = Barkod;
        }

        public IskontoBarkod(SqlConnection scn, SqlTransaction trn, string Barkod)
        {
            Init();
            m_strBarkod = Barkod;
            // Quotes in the barcode are doubled to keep the literal closed. A failed query is
            // thrown; an unknown barcode keeps the Init defaults with Aktif false.
            ResultInfo result = Load(scn, trn, "Barkod='" + m_strBarkod.Replace("'", "''") + "'");
            if (result.Error != null) throw result.Error;
        }

        /// <summary>
        /// Copies the first matching row into the fields and ignores the rest; a null column keeps
        /// the Init default, such as the construction-time dates. Returns "Data.Found" or
        /// "Data.NotFound" on success and a failed "DB.SqlSelect" result when ExecuteReader throws.
        /// SqlWhere goes in verbatim and may be empty.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
        {
            string strRes = "";
            string strSql = "select * from IskontoBarkod"; if (SqlWhere != "") strSql += " where " + SqlWhere; strSql += ";";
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
                if (dr["Barkod"] != DBNull.Value) m_strBarkod = dr["Barkod"].ToString();
                // IskontoID must be read as a 64-bit integer and the dates as DateTime; other
                // types throw here, outside the try.
                if (dr["IskontoID"] != DBNull.Value) m_lngIskontoID = (long)dr["IskontoID"];
                if (dr["KartYazi"] != DBNull.Value) m_strKartYazi = dr["KartYazi"].ToString();
                if (dr["Baslangic"] != DBNull.Value) m_dtmBaslangic = (DateTime)dr["Baslangic"];
                if (dr["Bitis"] != DBNull.Value) m_dtmBitis = (DateTime)dr["Bitis"];
                if (dr["Aktif"] != DBNull.Value) m_blnAktif = (bool)dr["Aktif"];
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
        /// Upsert by barcode: the parameterized select shows whether the barcode exists, and
        /// SqlCommandBuilder builds the matching insert or update from it. No row means a new one
        /// is added; otherwise the first is overwritten with all six fields. The result text names
        /// the attempted write on both success and failure.
        /// </summary>
        public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            string strRes = "";
            bool blnUpdate = false;
            // IskontoBarkod
            string strSql = "select * from IskontoBarkod where Barkod=@Barkod";
            SqlDataAdapter SqlDA = new SqlDataAdapter(strSql, scn);
            SqlDA.SelectCommand.Parameters.AddWithValue("@Barkod", m_strBarkod);
            SqlCommandBuilder SqlCB = new SqlCommandBuilder(SqlDA);
            // The transaction is set on the select here and on the generated insert or update
            // command below, since a command on a connection with a pending transaction needs it
            // assigned.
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

            Dr["Barkod"] = m_strBarkod;
            Dr["IskontoID"] = m_lngIskontoID;
            Dr["KartYazi"] = m_strKartYazi;
            Dr["Baslangic"] = m_dtmBaslangic;
            Dr["Bitis"] = m_dtmBitis;
            Dr["Aktif"] = m_blnAktif;
            // A new row has to be added before Update can insert it; the fetched row is already
            // tracked and turns modified through the assignments.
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
        /// Deletes the rows with this barcode and returns the affected count as text, e.g. "1"; "0"
        /// for an unknown barcode is still a success.
        /// </summary>
        public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            int intRes = 0;
            string strSql = "delete from IskontoBarkod where Barkod=@Barkod";
            // IskontoBarkod
            SqlCommand cmd = new SqlCommand(strSql, scn, trn);
            cmd.Parameters.AddWithValue("@Barkod", m_strBarkod);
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
    }// Class IskontoBarkod

    public class IskontoBarkodList : System.Collections.Generic.List<IskontoBarkod>
    {
        public void Init()
        {
            this.Clear();
        }

        /// <summary>
        /// Clears the list and adds one object per row in query order, with SqlWhere and SqlOrder
        /// appended verbatim when not empty. The result text is the row count, and a failed select
        /// leaves the list empty.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
        {
            Init();
            string strSql = "select * from IskontoBarkod";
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
            IskontoBarkod iskontobarkod;
            foreach (DataRow dr in dt.Rows)
            {
                // Only Barkod is cast without a null check; every other column is assigned through
                // its setter when present, so a null leaves the Init default.
                iskontobarkod = new IskontoBarkod((string)dr["Barkod"]);
                if (dr["IskontoID"] != DBNull.Value) iskontobarkod.IskontoID = (long)dr["IskontoID"];
                if (dr["KartYazi"] != DBNull.Value) iskontobarkod.KartYazi = (string)dr["KartYazi"];
                if (dr["Baslangic"] != DBNull.Value) iskontobarkod.Baslangic = (DateTime)dr["Baslangic"];
                if (dr["Bitis"] != DBNull.Value) iskontobarkod.Bitis = (DateTime)dr["Bitis"];
                if (dr["Aktif"] != DBNull.Value) iskontobarkod.Aktif = (bool)dr["Aktif"];

                Add(iskontobarkod);
            }// foreach select

            dt.Dispose();

            return new ResultInfo(true, strRes);
        }// Load

        /// <summary>
        /// Returns the position of the first element with exactly this barcode, compared ordinally,
        /// or -1; a later duplicate barcode in the list is never reached.
        /// </summary>
        public int IndexOf(string Barkod)
        {
            bool blnFind;
            foreach (IskontoBarkod iskontobarkod in this)
            {
                blnFind = true;
                if (iskontobarkod.Barkod != Barkod) blnFind = false;
                // List<T>.IndexOf(T) rescans by reference to give the position of this same
                // instance.
                if (blnFind) return this.IndexOf(iskontobarkod);
            }
            return -1;
        }

        /// <summary>
        /// Barcode lookup that yields null instead of throwing when nothing matches.
        /// </summary>
        public virtual IskontoBarkod this[string Barkod]
        {
            get
            {
                int intIndex = IndexOf(Barkod);
                if (intIndex < 0) return null;
                return this[intIndex];
            }
        }
    }// Class IskontoBarkodList
}
