/*
 * Maps one row of the Arsiv table to an object and writes it back. A row is identified by the five
 * values Modul, NesneTipi, NesneID, VeriTipi and SiraNo. Load fills every column except the binary
 * Veri, which LoadData fetches separately by ID, so ID must already be set (by Load or the ID
 * constructor) before LoadData can match a row. Save looks the key up first to choose between
 * insert and update, and can take the next SiraNo from SiraNoBul when SiraNo is negative. Sirala
 * renumbers a whole key group from zero. LoadFromFile and SaveToFile move Veri between the object
 * and disk, and the database methods run on the caller's connection and transaction, mostly
 * reporting SqlExceptions through ResultInfo.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.IO;

namespace priraTia
{
    public class Arsiv
    {
        /// <summary>
        /// Row ID, read by LoadData and matched by Sirala; Save and Delete find rows by the five
        /// key values instead, and Save writes this value into the ID column.
        /// </summary>
        private long m_lngID;
        private string m_strModul;
        private string m_strNesneTipi;
        private long m_lngNesneID;
        private string m_strVeriTipi;
        /// <summary>
        /// Position within a key group; a negative value asks Save to fetch the next free number
        /// before writing.
        /// </summary>
        private int m_intSiraNo;
        /// <summary>
        /// Binary payload; only LoadData, LoadFromFile or the Veri setter fill it, and Load leaves
        /// it untouched.
        /// </summary>
        private byte[] m_bytVeri;
        private string m_strDosyaIsmi;
        private string m_strAciklama;
        private string m_strTaslakKodu;
        private string m_strTaslakIsmi;
        /// <summary>
        /// Defaults to the local time at construction and is replaced only by a non-null column in
        /// Load.
        /// </summary>
        private DateTime m_dtmKayitZamani;
        private long m_lngKullaniciID;

        public long ID
        {
            get
            {
                return m_lngID;
            }
        }

        public string Modul
        {
            get
            {
                return m_strModul;
            }
        }

        public string NesneTipi
        {
            get
            {
                return m_strNesneTipi;
            }
        }

        public long NesneID
        {
            get
            {
                return m_lngNesneID;
            }
        }

        public string VeriTipi
        {
            get
            {
                return m_strVeriTipi;
            }
        }

        public int SiraNo
        {
            get
            {
                return m_intSiraNo;
            }
        }

        public byte[] Veri
        {
            get
            {
                return m_bytVeri;
            }
            set
            {
                m_bytVeri = value;
            }
        }
        public string DosyaIsmi
        {
            get
            {
                return m_strDosyaIsmi;
            }
            set
            {
                m_strDosyaIsmi = value;
            }
        }
        public string Aciklama
        {
            get
            {
                return m_strAciklama;
            }
            set
            {
                m_strAciklama = value;
            }
        }
        public string TaslakKodu
        {
            get
            {
                return m_strTaslakKodu;
            }
            set
            {
                m_strTaslakKodu = value;
            }
        }
        public string TaslakIsmi
        {
            get
            {
                return m_strTaslakIsmi;
            }
            set
            {
                m_strTaslakIsmi = value;
            }
        }
        public DateTime KayitZamani
        {
            get
            {
                return m_dtmKayitZamani;
            }
            set
            {
                m_dtmKayitZamani = value;
            }
        }
        public long KullaniciID
        {
            get
            {
                return m_lngKullaniciID;
            }
            set
            {
                m_lngKullaniciID = value;
            }
        }

        /// <summary>
        /// Resets strings to empty, numbers to zero and Veri to null, so properties of an unloaded
        /// object return no null strings; constructors call it first so their own assignments win.
        /// </summary>
        private void Init()
        {
            m_lngID = 0;
            m_strModul = "";
            m_strNesneTipi = "";
            m_lngNesneID = 0;
            m_strVeriTipi = "";
            m_intSiraNo = 0;
            m_strDosyaIsmi = "";
            m_strAciklama = "";
            m_strTaslakKodu = "";
            m_strTaslakIsmi = "";
            m_dtmKayitZamani = DateTime.Now;
            m_lngKullaniciID = 0;
            m_bytVeri = null;
        }

        public Arsiv()
        {
            Init();
        }

        /// <summary>
        /// Builds an object from known key values without touching the database; ArsivList uses it
        /// for each fetched row.
        /// </summary>
        public Arsiv(long ID, string Modul, string NesneTipi, long NesneID, string VeriTipi, int SiraNo)
        {
            Init();
            m_lngID = ID;
            m_strModul = Modul;
            m_strNesneTipi = NesneTipi;
            m_lngNesneID = NesneID;
            m_strVeriTipi = VeriTipi;
            m_intSiraNo = SiraNo;
        }

        /// <summary>
        /// Looks up the row with these five key values inside the given transaction and throws the
        /// ResultInfo error if the query fails. When no row matches, nothing is thrown and the
        /// object keeps the passed key with ID 0, so callers must check ID to tell a hit from a
        /// miss.
        /// </summary>
        public Arsiv(SqlConnection scn, SqlTransaction trn, string Modul, string NesneTipi, long NesneID, string VeriTipi, int SiraNo)
        {
            Init();
            m_strModul = Modul;
            m_strNesneTipi = NesneTipi;
            m_lngNesneID = NesneID;
            m_strVeriTipi = VeriTipi;
            m_intSiraNo = SiraNo;
            // String parts have single quotes doubled before embedding, e.g. Modul O'X becomes
            // 'O''X'; the numeric parts are appended with ToString.
            ResultInfo result = Load(scn, trn, "Modul='" + m_strModul.ToString().Replace("'", "''") + "' and NesneTipi='" + m_strNesneTipi.ToString().Replace("'", "''") + "' and NesneID=" + m_lngNesneID.ToString() + " and VeriTipi='" + m_strVeriTipi.ToString().Replace("'", "''") + "' and SiraNo=" + m_intSiraNo.ToString());
            if (result.Error != null) throw result.Error;
        }

        /// <summary>
        /// Appends the caller's filter text verbatim after where (an empty string selects the whole
        /// table) and copies only the first returned row into the fields. A NULL column leaves the
        /// current field value in place. The result text is Data.Found or Data.NotFound, and a
        /// SqlException gives a failed result with DB.SqlSelect.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
        {
            string strRslt = "";
            string strSQL = "select * from Arsiv";
            if (SqlWhere != "")
            {
                strSQL = strSQL + " where " + SqlWhere;
            }
            strSQL = strSQL + ";";
            SqlCommand cmd = new SqlCommand(strSQL, scn, trn);
            SqlDataReader rdrTable;
            try
            {
                rdrTable = cmd.ExecuteReader();
            }
            catch (SqlException ex)
            {
                cmd.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", ex);
            }
            if (rdrTable.Read())
            {
                strRslt = "Data.Found";
                if (rdrTable["ID"] != System.DBNull.Value)
                {
                    // Direct casts require bigint for ID, NesneID and KullaniciID, int for SiraNo
                    // and a date type for KayitZamani; any other type throws InvalidCastException
                    // here, which is not caught.
                    m_lngID = (long)rdrTable["ID"];
                }
                if (rdrTable["Modul"] != System.DBNull.Value)
                {
                    m_strModul = rdrTable["Modul"].ToString();
                }
                if (rdrTable["NesneTipi"] != System.DBNull.Value)
                {
                    m_strNesneTipi = rdrTable["NesneTipi"].ToString();
                }
                if (rdrTable["NesneID"] != System.DBNull.Value)
                {
                    m_lngNesneID = (long)rdrTable["NesneID"];
                }
                if (rdrTable["VeriTipi"] != System.DBNull.Value)
                {
                    m_strVeriTipi = rdrTable["VeriTipi"].ToString();
                }
                if (rdrTable["SiraNo"] != System.DBNull.Value)
                {
                    m_intSiraNo = (int)rdrTable["SiraNo"];
                }
                if (rdrTable["DosyaIsmi"] != System.DBNull.Value)
                {
                    m_strDosyaIsmi = rdrTable["DosyaIsmi"].ToString();
                }
                if (rdrTable["Aciklama"] != System.DBNull.Value)
                {
                    m_strAciklama = rdrTable["Aciklama"].ToString();
                }
                if (rdrTable["TaslakKodu"] != System.DBNull.Value)
                {
                    m_strTaslakKodu = rdrTable["TaslakKodu"].ToString();
                }
                if (rdrTable["TaslakIsmi"] != System.DBNull.Value)
                {
                    m_strTaslakIsmi = rdrTable["TaslakIsmi"].ToString();
                }
                if (rdrTable["KayitZamani"] != System.DBNull.Value)
                {
                    m_dtmKayitZamani = (DateTime)rdrTable["KayitZamani"];
                }
                if (rdrTable["KullaniciID"] != System.DBNull.Value)
                {
                    m_lngKullaniciID = (long)rdrTable["KullaniciID"];
                }
            }
            else
            {
                strRslt = "Data.NotFound";
            }
            // Closing the reader frees the connection for the next command; without MARS an open
            // reader blocks further commands on it.
            rdrTable.Close();
            rdrTable.Dispose();
            return new ResultInfo(true, strRslt, null);
        }

        /// <summary>
        /// Fetches only the Veri column for the current ID. Veri is cleared first, so a missing row
        /// or a NULL column leaves it null while the result still succeeds.
        /// </summary>
        public ResultInfo LoadData(SqlConnection scn, SqlTransaction trn)
        {
            m_bytVeri = null;
            string strRslt = "";
            SqlCommand cmd;
            cmd = new SqlCommand("select * from Arsiv where ID=" + m_lngID.ToString() + ";", scn, trn);
            SqlDataReader rdrTable;
            try
            {
                rdrTable = cmd.ExecuteReader();
            }
            catch (SqlException ex)
            {
                cmd.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", ex);
            }
            if (rdrTable.Read())
            {
                strRslt = "Data.Found";
                if (rdrTable["Veri"] != System.DBNull.Value)
                {
                    m_bytVeri = (byte[])rdrTable["Veri"];
                }
            }
            else
            {
                strRslt = "Data.NotFound";
            }
            rdrTable.Close();
            rdrTable.Dispose();
            return new ResultInfo(true, strRslt, null);
        }

        /// <summary>
        /// Upserts by the five-part key: it selects the matching row into a DataTable, then adds a
        /// new row or changes the fetched one, and SqlCommandBuilder generates the insert or update
        /// statement. The result text names the operation attempted, DB.SqlInsert or DB.SqlUpdate,
        /// on both success and failure.
        /// </summary>
        public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            if (m_intSiraNo < 0)
            {
                m_intSiraNo = SiraNoBul(scn, trn);
            }
            // SiraNoBul returns -1 only when its query throws, so this catches a database failure
            // during numbering and writes nothing.
            if (m_intSiraNo < 0)
            {
                return new ResultInfo(false, "SiraNo", null);
            }
            string strRslt = "";
            bool blnUpdate = false;
            SqlDataAdapter da;
            SqlCommandBuilder cb;
            // String key parts are passed as parameters, while NesneID and SiraNo are numbers
            // embedded as text.
            da = new SqlDataAdapter("select * from Arsiv where Modul=@Modul and NesneTipi=@NesneTipi and NesneID=" + m_lngNesneID.ToString() + " and VeriTipi=@VeriTipi and SiraNo=" + m_intSiraNo.ToString(), scn);
            da.SelectCommand.Parameters.AddWithValue("@Modul", m_strModul);
            da.SelectCommand.Parameters.AddWithValue("@NesneTipi", m_strNesneTipi);
            da.SelectCommand.Parameters.AddWithValue("@VeriTipi", m_strVeriTipi);
            // The builder derives insert and update statements from this select; generating an
            // update requires the table to expose a primary key or unique column.
            cb = new SqlCommandBuilder(da);
            // Commands on a connection with a pending transaction must carry that transaction, so
            // it is set here and again on each generated command.
            da.SelectCommand.Transaction = trn;
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataRow dr;
            try
            {
                da.Fill(dt);
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                cb.Dispose();
                da.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", ex);
            }
            // No matching row means insert; otherwise the fetched row is changed in place, so a
            // second Save with the same key updates instead of inserting.
            if (dt.Rows.Count <= 0)
            {
                strRslt = "DB.SqlInsert";
                da.InsertCommand = cb.GetInsertCommand();
                da.InsertCommand.Transaction = trn;
                dr = dt.NewRow();
            }
            else
            {
                strRslt = "DB.SqlUpdate";
                blnUpdate = true;
                da.UpdateCommand = cb.GetUpdateCommand();
                da.UpdateCommand.Transaction = trn;
                dr = dt.Rows[0];
            }
            dr["ID"] = m_lngID;
            dr["Modul"] = m_strModul;
            dr["NesneTipi"] = m_strNesneTipi;
            dr["NesneID"] = m_lngNesneID;
            dr["VeriTipi"] = m_strVeriTipi;
            dr["SiraNo"] = m_intSiraNo; 
            // The cast to object lets ?? fall back to DBNull.Value, storing a null Veri as
            // database NULL.
            dr["Veri"] = (object)m_bytVeri ?? DBNull.Value;
            dr["DosyaIsmi"] = m_strDosyaIsmi;
            dr["Aciklama"] = m_strAciklama;
            dr["TaslakKodu"] = m_strTaslakKodu;
            dr["TaslakIsmi"] = m_strTaslakIsmi;
            dr["KayitZamani"] = m_dtmKayitZamani;
            dr["KullaniciID"] = m_lngKullaniciID;
            // A new row must be added to the table for Update to treat it as an insert; a fetched
            // row is already there and became Modified through the assignments above.
            if (!blnUpdate)
            {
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
                return new ResultInfo(false, strRslt, ex);
            }
            dt.Dispose();
            cb.Dispose();
            da.Dispose();
            return new ResultInfo(true, strRslt, null);
        }

        public long InUse(SqlConnection scn, SqlTransaction trn)
        {
            return 0;
        }

        /// <summary>
        /// Removes the rows matching the five key values and returns the affected count as result
        /// text, e.g. "1" for one deleted row or "0" if none matched; only a SqlException makes the
        /// result fail.
        /// </summary>
        public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            int ct = 0;
            SqlCommand cmd;
            cmd = new SqlCommand("delete from Arsiv where Modul=@Modul and NesneTipi=@NesneTipi and NesneID=" + m_lngNesneID.ToString() + " and VeriTipi=@VeriTipi and SiraNo=" + m_intSiraNo.ToString(), scn, trn);
            cmd.Parameters.AddWithValue("@Modul", m_strModul);
            cmd.Parameters.AddWithValue("@NesneTipi", m_strNesneTipi);
            cmd.Parameters.AddWithValue("@VeriTipi", m_strVeriTipi);
            try
            {
                ct = cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                cmd.Dispose();
                return new ResultInfo(false, "DB.SqlDelete", ex);
            }
            cmd.Dispose();
            return new ResultInfo(true, ct.ToString(), null);
        }

        /// <summary>
        /// Finds the next number in the group sharing Modul, NesneTipi, NesneID and VeriTipi as the
        /// current maximum plus one: with SiraNo 0, 1 and 4 present it returns 5. Any exception is
        /// swallowed and reported as -1, which Save treats as failure.
        /// </summary>
        public int SiraNoBul(SqlConnection scn, SqlTransaction trn)
        {
            int intSiraNo = -1;
            object objMx = null;
            SqlCommand cmd;
            cmd = new SqlCommand("select max(SiraNo) from Arsiv where Modul=@Modul and NesneTipi=@NesneTipi and NesneID=" + m_lngNesneID.ToString() + " and VeriTipi=@VeriTipi", scn, trn);
            cmd.Parameters.AddWithValue("@Modul", m_strModul);
            cmd.Parameters.AddWithValue("@NesneTipi", m_strNesneTipi);
            cmd.Parameters.AddWithValue("@VeriTipi", m_strVeriTipi);
            try
            {
                objMx = cmd.ExecuteScalar();
            }
            catch
            {
                cmd.Dispose();
                return -1;
            }
            cmd.Dispose();
            if (objMx != null && objMx != DBNull.Value)
            {
                intSiraNo = Convert.ToInt32(objMx) + 1;
            }
            // An empty group makes max return NULL, leaving -1 here, which becomes 0; a maximum
            // below -1 is raised to 0 the same way.
            if (intSiraNo < 0)
            {
                intSiraNo = 0;
            }
            return intSiraNo;
        }

        /// <summary>
        /// Renumbers the group sharing the first four key parts to 0, 1, 2 and so on in existing
        /// SiraNo order, closing gaps: 0, 2, 7 become 0, 1, 2. If this object's ID is in the group,
        /// its own SiraNo follows the new position so later Save or Delete calls use the current
        /// key. All rows go back in one adapter update inside the caller's transaction.
        /// </summary>
        public ResultInfo Sirala(SqlConnection scn, SqlTransaction trn)
        {
            int intSira = 0;
            SqlDataAdapter da;
            SqlCommandBuilder cb;
            da = new SqlDataAdapter("select * from Arsiv where Modul=@Modul and NesneTipi=@NesneTipi and NesneID=" + m_lngNesneID.ToString() + " and VeriTipi=@VeriTipi order by SiraNo", scn);
            da.SelectCommand.Parameters.AddWithValue("@Modul", m_strModul);
            da.SelectCommand.Parameters.AddWithValue("@NesneTipi", m_strNesneTipi);
            da.SelectCommand.Parameters.AddWithValue("@VeriTipi", m_strVeriTipi);
            cb = new SqlCommandBuilder(da);
            da.SelectCommand.Transaction = trn;
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                da.Fill(dt);
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                da.Dispose();
                cb.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", ex);
            }
            da.UpdateCommand = cb.GetUpdateCommand();
            da.UpdateCommand.Transaction = trn;
            foreach(DataRow dr in dt.Rows)
            {
                dr["SiraNo"] = intSira;
                // As in Load, the cast requires ID to be bigint.
                if ((long)dr["ID"] == m_lngID)
                {
                    m_intSiraNo = intSira;
                }
                intSira++;
            }
            try
            {
                da.Update(dt);
                dt.AcceptChanges();
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                da.Dispose();
                cb.Dispose();
                return new ResultInfo(false, "Sirala", ex);
            }
            dt.Dispose();
            da.Dispose();
            cb.Dispose();
            return new ResultInfo(true, "Sirala", null);
        }
        
        /// <summary>
        /// Veri is cleared first, so it stays null if the file cannot be opened or read. The length
        /// is cast to int, so a file of 2 GB or more cannot be read in one call.
        /// </summary>
        public void LoadFromFile(string FilePath)
        {
            m_bytVeri = null;
            FileInfo fi = new FileInfo(FilePath);
            long numBytes = fi.Length;
            using (BinaryReader br = new BinaryReader((new FileStream(FilePath, FileMode.Open, FileAccess.Read))))
            {
                m_bytVeri = br.ReadBytes((int)numBytes);
            }
        }
        /// <summary>
        /// Does nothing when Veri is null; FileMode.CreateNew throws IOException if the path
        /// already exists, so an existing file is never overwritten.
        /// </summary>
        public void SaveToFile(string FilePath)
        {
            if (m_bytVeri == null) return;
            using (FileStream fs = new FileStream(FilePath, FileMode.CreateNew, FileAccess.Write))
            {
                fs.Write(m_bytVeri, 0, m_bytVeri.Length);
                fs.Flush();
            }
        }
    }
}
