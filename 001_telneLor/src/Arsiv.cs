/*
 * Maps one row of the Arsiv table onto an object. The row holds an optional binary payload (Veri),
 * its file name, a description, template code and name, a record time and a user id, and is
 * identified by six columns: Firma, Modul, NesneTipi, NesneID, VeriTipi and SiraNo. The six key
 * fields have no setters and are set by the key constructors or overwritten by Load. The loading
 * constructor quotes the keys into a where clause for Load. Save picks update or insert through
 * SqlCommandBuilder from a parameterised select on the same six keys, and Delete removes by them.
 * All database work uses the caller's connection and transaction, and SqlException is returned
 * inside a ResultInfo.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
    #region  Tablo Arsiv
    /// <summary>
    /// Tablo tipi nesnelerin saklandığı sınıf
    /// </summary>
    public class Arsiv
    {
        #region  Alanlar
        /// <summary>
        /// Firma
        /// </summary>
        private string m_strFirma;
        /// <summary>
        /// ID
        /// </summary>
        private long m_lngID;
        /// <summary>
        /// Modul
        /// </summary>
        private string m_strModul;
        /// <summary>
        /// NesneTipi
        /// </summary>
        private string m_strNesneTipi;
        /// <summary>
        /// NesneID
        /// </summary>
        private long m_lngNesneID;
        /// <summary>
        /// VeriTipi
        /// </summary>
        private string m_strVeriTipi;
        /// <summary>
        /// SiraNo
        /// </summary>
        private int m_intSiraNo;
        /// <summary>
        /// Veri
        /// </summary>
        private byte[] m_byaVeri;
        /// <summary>
        /// DosyaIsmi
        /// </summary>
        private string m_strDosyaIsmi;
        /// <summary>
        /// Aciklama
        /// </summary>
        private string m_strAciklama;
        /// <summary>
        /// TaslakKodu
        /// </summary>
        private string m_strTaslakKodu;
        /// <summary>
        /// TaslakIsmi
        /// </summary>
        private string m_strTaslakIsmi;
        /// <summary>
        /// KayitZamani
        /// </summary>
        private DateTime m_dtmKayitZamani;
        /// <summary>
        /// KullaniciID
        /// </summary>
        private long m_lngKullaniciID;
    	#endregion

        #region  Özellikler
        /// <summary>
        /// Firma
        /// </summary>
        public string Firma
        {
            get
            {
                return m_strFirma;
            }
        }
        /// <summary>
        /// ID
        /// </summary>
        public long ID
        {
            get
            {
                return m_lngID;
            }
            set
            {
                m_lngID = value;
            }
        }
        /// <summary>
        /// Modul
        /// </summary>
        public string Modul
        {
            get
            {
                return m_strModul;
            }
        }
        /// <summary>
        /// NesneTipi
        /// </summary>
        public string NesneTipi
        {
            get
            {
                return m_strNesneTipi;
            }
        }
        /// <summary>
        /// NesneID
        /// </summary>
        public long NesneID
        {
            get
            {
                return m_lngNesneID;
            }
        }
        /// <summary>
        /// VeriTipi
        /// </summary>
        public string VeriTipi
        {
            get
            {
                return m_strVeriTipi;
            }
        }
        /// <summary>
        /// SiraNo
        /// </summary>
        public int SiraNo
        {
            get
            {
                return m_intSiraNo;
            }
        }
        /// <summary>
        /// Veri
        /// </summary>
        public byte[] Veri
        {
            get
            {
                // Returns the stored array itself, so changes to its bytes change this object's
                // payload too.
                return m_byaVeri;
            }
            set
            {
                // Keeps the given reference without copying. A null here makes Save write NULL
                // into the Veri column.
                m_byaVeri = value;
            }
        }
        /// <summary>
        /// DosyaIsmi
        /// </summary>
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
        /// <summary>
        /// Aciklama
        /// </summary>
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
        /// <summary>
        /// TaslakKodu
        /// </summary>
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
        /// <summary>
        /// TaslakIsmi
        /// </summary>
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
        /// <summary>
        /// KayitZamani
        /// </summary>
        public DateTime KayitZamani
        {
            get
            {
                // Holds the construction time set by Init until Load reads a non-NULL value or a
                // caller sets it.
                return m_dtmKayitZamani;
            }
            set
            {
                m_dtmKayitZamani = value;
            }
        }
        /// <summary>
        /// KullaniciID
        /// </summary>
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
        #endregion

        /// <summary>
        /// Varsayilan degerler ilk deger atamasi
        /// </summary>
        private void Init()
        {
            // Veri is not set here and stays null. Every other field gets an empty string, zero or
            // the current time, and these are the values Load keeps for NULL columns.
            m_strFirma = "";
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
            // Local clock time when the object is built. Save writes it as is unless Load or the
            // setter replaced it.
            m_dtmKayitZamani = DateTime.Now;
            m_lngKullaniciID = 0;
        }

        /// <summary>
        /// Construtor (yapici) metodu
        /// Yeni nesne olusturma
        /// </summary>
        public Arsiv()
        {
            Init();
        }

        /// <summary>
        /// Construtor (yapici) metodu
        /// Nesneyi Keylerinden olusturma
        /// </summary>
        public Arsiv(string Firma, string Modul, string NesneTipi, long NesneID, string VeriTipi, int SiraNo)
        {
            // Builds an object from its six keys without touching the database. ArsivList uses
            // this constructor for each fetched row before filling the other columns.
            Init();
            m_strFirma = Firma;
            m_strModul = Modul;
            m_strNesneTipi = NesneTipi;
            m_lngNesneID = NesneID;
            m_strVeriTipi = VeriTipi;
            m_intSiraNo = SiraNo;
        }

        /// <summary>
        /// Construtor (yapici) metodu
        /// Nesneyi veri tabanindan yukleme
        /// </summary>
        public Arsiv(SqlConnection scn, SqlTransaction trn, string Firma, string Modul, string NesneTipi, long NesneID, string VeriTipi, int SiraNo)
        {
            Init();
            m_strFirma = Firma;
            m_strModul = Modul;
            m_strNesneTipi = NesneTipi;
            m_lngNesneID = NesneID;
            m_strVeriTipi = VeriTipi;
            m_intSiraNo = SiraNo;
            // The four string keys are quoted with their single quotes doubled, and NesneID and
            // SiraNo go in as bare digits. For example, Firma X, Modul M, NesneTipi T, NesneID 5,
            // VeriTipi V and SiraNo 1 give Firma='X' and Modul='M' and NesneTipi='T' and NesneID=5
            // and VeriTipi='V' and SiraNo=1.
            ResultInfo result = Load(scn, trn, "Firma='" + m_strFirma.ToString().Replace("'", "''") + "' and Modul='" + m_strModul.ToString().Replace("'", "''") + "' and NesneTipi='" + m_strNesneTipi.ToString().Replace("'", "''") + "' and NesneID=" + m_lngNesneID.ToString() + " and VeriTipi='" + m_strVeriTipi.ToString().Replace("'", "''") + "' and SiraNo=" + m_intSiraNo.ToString());
            // Only a failed select throws. If no row matches, the object keeps the six keys and
            // the Init defaults.
            if (result.Error != null) throw result.Error;
        }

        /// <summary>
        /// Nesne Degerlerini Where ifadesine gore yukleme
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
        {
            string strName;
            string strSql;
            SqlCommand cmd;
            SqlDataReader SqlRdr;

            strName = "";
            strSql = "select * from Arsiv";

            // Without a filter the whole table is queried, and only the first row returned is
            // loaded.
            if (SqlWhere != "")
            {
                strSql = strSql + " where " + SqlWhere;
            }
            strSql = strSql + ";";

            cmd = new SqlCommand(strSql, scn, trn);
            try
            {
                // SqlWhere goes into the statement as raw text, so the caller is responsible for
                // quoting and escaping its literals.
                SqlRdr = cmd.ExecuteReader();
            }
            catch (SqlException ex)
            {
                cmd.Dispose();

                return new ResultInfo(false, ResultStr.DB_SqlSelect, ex);
            }
            // Only the first row is used. Each NULL column leaves the current field value,
            // including the construction-time KayitZamani and a null Veri.
            if (SqlRdr.Read())
            {
                strName = ResultStr.Data_Found;
                if (SqlRdr["Firma"] != DBNull.Value)
                {
                    this.m_strFirma = SqlRdr["Firma"].ToString();
                }
                if (SqlRdr["ID"] != DBNull.Value)
                {
                    // The unboxing casts need ID, NesneID and KullaniciID as bigint. A different
                    // column type throws InvalidCastException, which this method does not catch.
                    this.m_lngID = (long)SqlRdr["ID"];
                }
                if (SqlRdr["Modul"] != DBNull.Value)
                {
                    this.m_strModul = SqlRdr["Modul"].ToString();
                }
                if (SqlRdr["NesneTipi"] != DBNull.Value)
                {
                    this.m_strNesneTipi = SqlRdr["NesneTipi"].ToString();
                }
                if (SqlRdr["NesneID"] != DBNull.Value)
                {
                    this.m_lngNesneID = (long)SqlRdr["NesneID"];
                }
                if (SqlRdr["VeriTipi"] != DBNull.Value)
                {
                    this.m_strVeriTipi = SqlRdr["VeriTipi"].ToString();
                }
                if (SqlRdr["SiraNo"] != DBNull.Value)
                {
                    // SiraNo must be a 32-bit int column for this cast to succeed.
                    this.m_intSiraNo = (int)SqlRdr["SiraNo"];
                }
                if (SqlRdr["Veri"] != DBNull.Value)
                {
                    // A binary column (varbinary or image) arrives as byte[]. The whole value is
                    // read into memory and stored by reference.
                    this.m_byaVeri = (byte[])SqlRdr["Veri"];
                }
                if (SqlRdr["DosyaIsmi"] != DBNull.Value)
                {
                    this.m_strDosyaIsmi = SqlRdr["DosyaIsmi"].ToString();
                }
                if (SqlRdr["Aciklama"] != DBNull.Value)
                {
                    this.m_strAciklama = SqlRdr["Aciklama"].ToString();
                }
                if (SqlRdr["TaslakKodu"] != DBNull.Value)
                {
                    this.m_strTaslakKodu = SqlRdr["TaslakKodu"].ToString();
                }
                if (SqlRdr["TaslakIsmi"] != DBNull.Value)
                {
                    this.m_strTaslakIsmi = SqlRdr["TaslakIsmi"].ToString();
                }
                if (SqlRdr["KayitZamani"] != DBNull.Value)
                {
                    // A datetime column arrives as DateTime. When it is NULL, the time taken in
                    // Init at construction stays.
                    this.m_dtmKayitZamani = (DateTime)SqlRdr["KayitZamani"];
                }
                if (SqlRdr["KullaniciID"] != DBNull.Value)
                {
                    this.m_lngKullaniciID = (long)SqlRdr["KullaniciID"];
                }
            }
            else
            {
                strName = ResultStr.Data_NotFound;
            }

            // The reader is closed before another command can run on the connection, and the
            // command is disposed with it.
            SqlRdr.Close();
            SqlRdr.Dispose();
            cmd.Dispose();

            // The result is a success in both cases, and the name tells whether a row was found.
            return new ResultInfo(true, strName, null);
        }

        /// <summary>
        /// Nesne Degerlerini Veritabanina Kaydetme
        /// </summary>
        public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            string strName;
            bool blnExists;
            SqlDataAdapter SqlAdp;
            SqlCommandBuilder SqlCmdBld;
            DataTable dtb;
            DataRow row;

            strName = "";
            blnExists = false;

            // The select filters on all six key columns, and SqlCommandBuilder derives the update
            // and insert statements from it.
            SqlAdp = new SqlDataAdapter("select * from Arsiv where Firma=@Firma and Modul=@Modul and NesneTipi=@NesneTipi and NesneID=@NesneID and VeriTipi=@VeriTipi and SiraNo=@SiraNo", scn);
            SqlAdp.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
            SqlAdp.SelectCommand.Parameters.AddWithValue("@Modul", m_strModul);
            SqlAdp.SelectCommand.Parameters.AddWithValue("@NesneTipi", m_strNesneTipi);
            SqlAdp.SelectCommand.Parameters.AddWithValue("@NesneID", m_lngNesneID);
            SqlAdp.SelectCommand.Parameters.AddWithValue("@VeriTipi", m_strVeriTipi);
            SqlAdp.SelectCommand.Parameters.AddWithValue("@SiraNo", m_intSiraNo);
            SqlCmdBld = new SqlCommandBuilder(SqlAdp);
            // SqlClient requires trn on the select and on each generated command while the
            // connection has a pending local transaction.
            SqlAdp.SelectCommand.Transaction = trn;
            dtb = new DataTable();
            try
            {
                SqlAdp.Fill(dtb);
            }
            catch (SqlException ex)
            {
                dtb.Dispose();
                SqlCmdBld.Dispose();
                SqlAdp.Dispose();

                return new ResultInfo(false, ResultStr.DB_SqlSelect, ex);
            }

            // One fetched row is edited in place and sent as an UPDATE. With no row, a new one is
            // built and sent as an INSERT.
            if (dtb.Rows.Count > 0)
            {
                strName = ResultStr.DB_SqlUpdate;

                blnExists = true;

                // Generating the update command needs key or unique-column information from the
                // select. Without it, InvalidOperationException is thrown and not caught here.
                SqlAdp.UpdateCommand = SqlCmdBld.GetUpdateCommand();
                SqlAdp.UpdateCommand.Transaction = trn;
                row = dtb.Rows[0];
            }
            else
            {
                strName = ResultStr.DB_SqlInsert;

                SqlAdp.InsertCommand = SqlCmdBld.GetInsertCommand();
                SqlAdp.InsertCommand.Transaction = trn;
                // The new row is detached until it is added below, after all columns are filled.
                row = dtb.NewRow();
            }

            row["Firma"] = m_strFirma;
            // ID is written on both update and insert, so the object's current ID value replaces
            // the stored one on update.
            row["ID"] = m_lngID;
            row["Modul"] = m_strModul;
            row["NesneTipi"] = m_strNesneTipi;
            row["NesneID"] = m_lngNesneID;
            row["VeriTipi"] = m_strVeriTipi;
            row["SiraNo"] = m_intSiraNo;
            // DataRow refuses a plain null for a column, so a missing payload is stored as DBNull
            // and becomes NULL in the table.
            row["Veri"] = (object)m_byaVeri ?? DBNull.Value;
            row["DosyaIsmi"] = m_strDosyaIsmi;
            row["Aciklama"] = m_strAciklama;
            row["TaslakKodu"] = m_strTaslakKodu;
            row["TaslakIsmi"] = m_strTaslakIsmi;
            // The record time is saved as held in the object and is not refreshed here, so a
            // loaded row keeps its stored time.
            row["KayitZamani"] = m_dtmKayitZamani;
            row["KullaniciID"] = m_lngKullaniciID;

            if (blnExists == false)
            {
                // Adding the filled row marks it Added, which makes Update send it through the
                // insert command.
                dtb.Rows.Add(row);
            }

            try
            {
                SqlAdp.Update(dtb);
                // Any row the adapter processed is marked unchanged once the statement has run.
                dtb.AcceptChanges();
            }
            catch (SqlException ex)
            {
                dtb.Dispose();
                SqlCmdBld.Dispose();
                SqlAdp.Dispose();

                // The failure result names the attempted operation, update or insert, together
                // with the exception.
                return new ResultInfo(false, strName, ex);
            }

            dtb.Dispose();
            SqlCmdBld.Dispose();
            SqlAdp.Dispose();

            return new ResultInfo(true, strName, null);
        }

        /// <summary>
        /// Nesne Baska tablolarda kullaniliyor mu
        /// </summary>
        public long InUse(SqlConnection scn, SqlTransaction trn)
        {
            long lngSatir;

            lngSatir = 0;

            return lngSatir;
        }

        /// <summary>
        /// Nesne Degerlerini Veritabanindan silme
        /// </summary>
        public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            int intSatir;
            SqlCommand cmd;

            intSatir = 0;
            // The delete matches all six key columns. ID does not take part.
            cmd = new SqlCommand("delete from Arsiv where Firma=@Firma and Modul=@Modul and NesneTipi=@NesneTipi and NesneID=@NesneID and VeriTipi=@VeriTipi and SiraNo=@SiraNo", scn, trn);
            cmd.Parameters.AddWithValue("@Firma", m_strFirma);
            cmd.Parameters.AddWithValue("@Modul", m_strModul);
            cmd.Parameters.AddWithValue("@NesneTipi", m_strNesneTipi);
            cmd.Parameters.AddWithValue("@NesneID", m_lngNesneID);
            cmd.Parameters.AddWithValue("@VeriTipi", m_strVeriTipi);
            cmd.Parameters.AddWithValue("@SiraNo", m_intSiraNo);
            try
            {
                // ExecuteNonQuery returns how many rows the delete removed.
                intSatir = cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                cmd.Dispose();

                return new ResultInfo(false, ResultStr.DB_SqlDelete, ex);
            }

            cmd.Dispose();

            // The removed row count is returned as a string. "0" means no row carried these keys,
            // and it still counts as success.
            return new ResultInfo(true, intSatir.ToString(), null);
        }
    }
    #endregion
}
