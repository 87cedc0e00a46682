/*
 * Maps one row of the POSTanim table, keyed by Firma and Kod, onto an in-memory object and reads,
 * writes and deletes that row over a connection and transaction the caller supplies. Load copies
 * the first matching row into the fields and then refreshes the Bankalar list from POSBanka
 * through BankaListele, so the reader must be closed before that second query runs. Save looks the
 * row up again by Firma and Kod and lets SqlCommandBuilder produce an INSERT when no row exists or
 * an UPDATE when one does, writing every column but not the bank list. Delete removes the POSTanim
 * row and BankaListeSil removes the POSBanka rows, as separate calls. Database failures come back
 * as a ResultInfo carrying the SqlException instead of being thrown, except in the loading
 * constructor.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace telneLor
{
    public class POSTanim
    {
        /// <summary>
        /// Firma and Kod form the row key and have no setters, so Save and Delete always address
        /// the row fixed at construction or by the last Load.
        /// </summary>
        private string m_strFirma;
        public string Firma { get { return this.m_strFirma; } }
        /// <summary>
        /// Besides being saved as a column, ID is the POSID that BankaListele and BankaListeSil use
        /// to find this device's POSBanka rows; a value of 0 or less makes BankaListele return an
        /// empty list.
        /// </summary>
        private long m_lngID;
        public long ID { get { return this.m_lngID; } set { this.m_lngID = value; } }
        private string m_strKod;
        public string Kod { get { return this.m_strKod; } }
        private string m_strIsim;
        public string Isim { get { return this.m_strIsim; } set { this.m_strIsim = value; } }
        private string m_strKisaIsim;
        public string KisaIsim { get { return this.m_strKisaIsim; } set { this.m_strKisaIsim = value; } }
        private long m_lngDepoID;
        public long DepoID { get { return this.m_lngDepoID; } set { this.m_lngDepoID = value; } }
        private long m_lngBankaID;
        public long BankaID { get { return this.m_lngBankaID; } set { this.m_lngBankaID = value; } }
        private string m_strModul;
        public string Modul { get { return this.m_strModul; } set { this.m_strModul = value; } }
        private string m_strVeriYolu;
        public string VeriYolu { get { return this.m_strVeriYolu; } set { this.m_strVeriYolu = value; } }
        private int m_intBaglantiTip;
        public int BaglantiTip { get { return this.m_intBaglantiTip; } set { this.m_intBaglantiTip = value; } }
        private string m_strBaglantiProtokol;
        public string BaglantiProtokol { get { return this.m_strBaglantiProtokol; } set { this.m_strBaglantiProtokol = value; } }
        private string m_strMarka;
        public string Marka { get { return this.m_strMarka; } set { this.m_strMarka = value; } }
        private string m_strModel;
        public string Model { get { return this.m_strModel; } set { this.m_strModel = value; } }
        private string m_strSeriNo;
        public string SeriNo { get { return this.m_strSeriNo; } set { this.m_strSeriNo = value; } }
        private string m_strCihazMarka;
        public string CihazMarka { get { return this.m_strCihazMarka; } set { this.m_strCihazMarka = value; } }
        private string m_strCihazModel;
        public string CihazModel { get { return this.m_strCihazModel; } set { this.m_strCihazModel = value; } }
        private string m_strCihazSeriNo;
        public string CihazSeriNo { get { return this.m_strCihazSeriNo; } set { this.m_strCihazSeriNo = value; } }
        private string m_strCihazIP;
        public string CihazIP { get { return this.m_strCihazIP; } set { this.m_strCihazIP = value; } }
        private string m_strTerminalNo;
        public string TerminalNo { get { return this.m_strTerminalNo; } set { this.m_strTerminalNo = value; } }
        private string m_strVersiyon;
        public string Versiyon { get { return this.m_strVersiyon; } set { this.m_strVersiyon = value; } }
        private string m_strKullaniciAdi;
        public string KullaniciAdi { get { return this.m_strKullaniciAdi; } set { this.m_strKullaniciAdi = value; } }
        private string m_strKullaniciSifre;
        public string KullaniciSifre { get { return this.m_strKullaniciSifre; } set { this.m_strKullaniciSifre = value; } }
        private bool m_blnMaliBellek;
        public bool MaliBellek { get { return this.m_blnMaliBellek; } set { this.m_blnMaliBellek = value; } }
        /// <summary>
        /// With YazarKasa false, BankaListele skips the POSBanka query and leaves Bankalar empty;
        /// Init defaults it to true, unlike MaliBellek.
        /// </summary>
        private bool m_blnYazarKasa;
        public bool YazarKasa { get { return this.m_blnYazarKasa; } set { this.m_blnYazarKasa = value; } }
        private long m_lngYazarKasaID;
        public long YazarKasaID { get { return this.m_lngYazarKasaID; } set { this.m_lngYazarKasaID = value; } }

        /// <summary>
        /// Created once with the object and afterwards only cleared and refilled, so a reference
        /// taken from Bankalar sees every later reload.
        /// </summary>
        private POSBankaList m_lstBanka = new POSBankaList();
        public POSBankaList Bankalar { get { return this.m_lstBanka; } }

        /// <summary>
        /// Sets string fields to empty strings rather than null, numbers to 0, MaliBellek to false
        /// and YazarKasa to true, and empties the bank list; each constructor runs it first.
        /// </summary>
        private void Init()
        {
            this.m_strFirma = "";
            this.m_lngID = 0;
            this.m_strKod = "";
            this.m_strIsim = "";
            this.m_strKisaIsim = "";
            this.m_lngDepoID = 0;
            this.m_lngBankaID = 0;
            this.m_strModul = "";
            this.m_strVeriYolu = "";
            this.m_intBaglantiTip = 0;
            this.m_strBaglantiProtokol = "";
            this.m_strMarka = "";
            this.m_strModel = "";
            this.m_strSeriNo = "";
            this.m_strCihazMarka = "";
            this.m_strCihazModel = "";
            this.m_strCihazSeriNo = "";
            this.m_strCihazIP = "";
            this.m_strTerminalNo = "";
            this.m_strVersiyon = "";
            this.m_strKullaniciAdi = "";
            this.m_strKullaniciSifre = "";
            this.m_blnMaliBellek = false;
            this.m_blnYazarKasa = true;
            this.m_lngYazarKasaID = 0;
            this.m_lstBanka.Clear();
        }
        public POSTanim()
        {
            this.Init();
        }
        /// <summary>
        /// Sets only the key and does not touch the database; Save and Delete can then address the
        /// row directly.
        /// </summary>
        public POSTanim(string Firma, string Kod)
        {
            this.Init();
            this.m_strFirma = Firma;
            this.m_strKod = Kod;
        }
        /// <summary>
        /// Loads the row whose Firma and Kod equal the arguments, doubling single quotes so that,
        /// for example, Kod O'K becomes Kod='O''K' inside the literal. Neither argument may be
        /// null, because Replace is called on them. A missing row is not an error: the object keeps
        /// its Init values with the given key, and only a database error reported by Load is
        /// rethrown here.
        /// </summary>
        public POSTanim(SqlConnection scn, SqlTransaction trn, string Firma, string Kod)
        {
            this.Init();
            this.m_strFirma = Firma;
            this.m_strKod = Kod;
            priraTia.ResultInfo result = this.Load(scn, trn, "Firma='" + this.m_strFirma.Replace("'", "''") + "' and " +
                                "Kod='" + this.m_strKod.Replace("'", "''") + "'");
            if (result.Error != null) throw result.Error;
        }
        /// <summary>
        /// SqlWhere is appended verbatim after where, and an empty string selects the whole table;
        /// in every case only the first row returned is copied. Columns that are NULL leave the
        /// current field value untouched. The result is success with Data.Found or Data.NotFound,
        /// or failure tagged DB.SqlSelect when ExecuteReader throws a SqlException.
        /// </summary>
        public priraTia.ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
        {
            string ResultValue = "";
            string sql = "select * from POSTanim";
            if (SqlWhere != "") sql = sql + " where " + SqlWhere;
            sql = sql + ";";
            SqlCommand scmd = new SqlCommand(sql, scn, trn);
            SqlDataReader sdr;
            try
            {
                sdr = scmd.ExecuteReader();
            }
            catch (SqlException ex)
            {
                scmd.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlSelect", ex);
            }
            if (sdr.Read() == true)
            {
                ResultValue = "Data.Found";
                if (sdr["Firma"] != DBNull.Value) this.m_strFirma = sdr["Firma"].ToString();
                // The unboxing casts need the exact CLR type. ID, DepoID, BankaID and YazarKasaID
                // must be bigint, BaglantiTip int, and the two flags bit columns; any other type
                // throws InvalidCastException.
                if (sdr["ID"] != DBNull.Value) this.m_lngID = (long)sdr["ID"];
                if (sdr["Kod"] != DBNull.Value) this.m_strKod = sdr["Kod"].ToString();
                if (sdr["Isim"] != DBNull.Value) this.m_strIsim = sdr["Isim"].ToString();
                if (sdr["KisaIsim"] != DBNull.Value) this.m_strKisaIsim = sdr["KisaIsim"].ToString();
                if (sdr["DepoID"] != DBNull.Value) this.m_lngDepoID = (long)sdr["DepoID"];
                if (sdr["BankaID"] != DBNull.Value) this.m_lngBankaID = (long)sdr["BankaID"];
                if (sdr["Modul"] != DBNull.Value) this.m_strModul = sdr["Modul"].ToString();
                if (sdr["VeriYolu"] != DBNull.Value) this.m_strVeriYolu = sdr["VeriYolu"].ToString();
                if (sdr["BaglantiTip"] != DBNull.Value) this.m_intBaglantiTip = (int)sdr["BaglantiTip"];
                if (sdr["BaglantiProtokol"] != DBNull.Value) this.m_strBaglantiProtokol = sdr["BaglantiProtokol"].ToString();
                if (sdr["Marka"] != DBNull.Value) this.m_strMarka = sdr["Marka"].ToString();
                if (sdr["Model"] != DBNull.Value) this.m_strModel = sdr["Model"].ToString();
                if (sdr["SeriNo"] != DBNull.Value) this.m_strSeriNo = sdr["SeriNo"].ToString();
                if (sdr["CihazMarka"] != DBNull.Value) this.m_strCihazMarka = sdr["CihazMarka"].ToString();
                if (sdr["CihazModel"] != DBNull.Value) this.m_strCihazModel = sdr["CihazModel"].ToString();
                if (sdr["CihazSeriNo"] != DBNull.Value) this.m_strCihazSeriNo = sdr["CihazSeriNo"].ToString();
                if (sdr["CihazIP"] != DBNull.Value) this.m_strCihazIP = sdr["CihazIP"].ToString();
                if (sdr["TerminalNo"] != DBNull.Value) this.m_strTerminalNo = sdr["TerminalNo"].ToString();
                if (sdr["Versiyon"] != DBNull.Value) this.m_strVersiyon = sdr["Versiyon"].ToString();
                if (sdr["KullaniciAdi"] != DBNull.Value) this.m_strKullaniciAdi = sdr["KullaniciAdi"].ToString();
                if (sdr["KullaniciSifre"] != DBNull.Value) this.m_strKullaniciSifre = sdr["KullaniciSifre"].ToString();
                if (sdr["MaliBellek"] != DBNull.Value) this.m_blnMaliBellek = (bool)sdr["MaliBellek"];
                if (sdr["YazarKasa"] != DBNull.Value) this.m_blnYazarKasa = (bool)sdr["YazarKasa"];
                if (sdr["YazarKasaID"] != DBNull.Value) this.m_lngYazarKasaID = (long)sdr["YazarKasaID"];
            }
            else
            {
                ResultValue = "Data.NotFound";
            }
            // The reader is closed before BankaListele issues its own query on the same
            // connection, because a SqlConnection without MARS allows only one open reader.
            // BankaListele runs on both outcomes; after a miss with ID still 0 it just leaves
            // Bankalar empty.
            sdr.Close();
            sdr.Dispose();
            this.BankaListele(scn, trn);
            return new priraTia.ResultInfo(true, ResultValue, null);
        }
        /// <summary>
        /// Upserts this object's row. The parameterised select finds an existing row by Firma and
        /// Kod, SqlCommandBuilder derives the INSERT or UPDATE from that select, and
        /// DataAdapter.Update sends the change. Firma and Kod must not be null, since ToString is
        /// called on them. Bankalar is not written here.
        /// </summary>
        public priraTia.ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            string ResultValue = "";
            bool blnUpdate = false;
            SqlDataAdapter sda = new
                SqlDataAdapter("select * from POSTanim where " +
                               "Firma=@Firma and " +
                               "Kod=@Kod", scn);
            sda.SelectCommand.Parameters.AddWithValue("@Firma", this.m_strFirma.ToString());
            sda.SelectCommand.Parameters.AddWithValue("@Kod", this.m_strKod.ToString());
            SqlCommandBuilder scb = new SqlCommandBuilder(sda);
            // Every command run while the connection has a pending local transaction must carry
            // that transaction, or SqlClient throws InvalidOperationException; the generated
            // insert and update commands get it set separately below.
            sda.SelectCommand.Transaction = trn;
            DataTable dt = new DataTable();
            DataRow dr;
            try
            {
                sda.Fill(dt);
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                scb.Dispose();
                sda.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlSelect", ex);
            }
            // No match means a new DataRow that must be added to the table so that Update issues
            // an INSERT. A match reuses the first fetched row, whose column edits mark it Modified
            // so that Update issues an UPDATE. GetUpdateCommand needs a primary key or unique
            // column among the selected columns, or it throws.
            if (dt.Rows.Count <= 0)
            {
                ResultValue = "DB.SqlInsert";
                sda.InsertCommand = scb.GetInsertCommand();
                sda.InsertCommand.Transaction = trn;
                dr = dt.NewRow();
            }
            else
            {
                ResultValue = "DB.SqlUpdate";
                blnUpdate = true;
                sda.UpdateCommand = scb.GetUpdateCommand();
                sda.UpdateCommand.Transaction = trn;
                dr = dt.Rows[0];
            }
            dr["Firma"] = this.m_strFirma;
            dr["ID"] = this.m_lngID;
            dr["Kod"] = this.m_strKod;
            dr["Isim"] = this.m_strIsim;
            dr["KisaIsim"] = this.m_strKisaIsim;
            dr["DepoID"] = this.m_lngDepoID;
            dr["BankaID"] = this.m_lngBankaID;
            dr["Modul"] = this.m_strModul;
            dr["VeriYolu"] = this.m_strVeriYolu;
            dr["BaglantiTip"] = this.m_intBaglantiTip;
            dr["BaglantiProtokol"] = this.m_strBaglantiProtokol;
            dr["Marka"] = this.m_strMarka;
            dr["Model"] = this.m_strModel;
            dr["SeriNo"] = this.m_strSeriNo;
            dr["CihazMarka"] = this.m_strCihazMarka;
            dr["CihazModel"] = this.m_strCihazModel;
            dr["CihazSeriNo"] = this.m_strCihazSeriNo;
            dr["CihazIP"] = this.m_strCihazIP;
            dr["TerminalNo"] = this.m_strTerminalNo;
            dr["Versiyon"] = this.m_strVersiyon;
            dr["KullaniciAdi"] = this.m_strKullaniciAdi;
            dr["KullaniciSifre"] = this.m_strKullaniciSifre;
            dr["MaliBellek"] = this.m_blnMaliBellek;
            dr["YazarKasa"] = this.m_blnYazarKasa;
            dr["YazarKasaID"] = this.m_lngYazarKasaID;
            if (blnUpdate == false) dt.Rows.Add(dr);
            try
            {
                sda.Update(dt);
                dt.AcceptChanges();
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                scb.Dispose();
                sda.Dispose();
                // On a failed write the tag still shows whether an insert or an update was
                // attempted; a failed lookup is tagged DB.SqlSelect instead.
                return new priraTia.ResultInfo(false, ResultValue, ex);
            }
            dt.Dispose();
            scb.Dispose();
            sda.Dispose();
            return new priraTia.ResultInfo(true, ResultValue, null);
        }
        public long InUse(SqlConnection scn, SqlTransaction trn)
        {
            long lngCount = 0;
            return lngCount;
        }
        /// <summary>
        /// Deletes the POSTanim row by Firma and Kod and returns success with the affected count as
        /// text, which is "0" when nothing matched. POSBanka rows are left alone; BankaListeSil
        /// removes them by ID, so ID must still hold the loaded value when that runs.
        /// </summary>
        public priraTia.ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            int intRecordsAffected = 0;
            SqlCommand scmd = new SqlCommand("delete from POSTanim where " +
                                             "Firma=@Firma and " +
                                             "Kod=@Kod", scn, trn);
            scmd.Parameters.AddWithValue("@Firma", this.m_strFirma.ToString());
            scmd.Parameters.AddWithValue("@Kod", this.m_strKod.ToString());
            try
            {
                intRecordsAffected = scmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                scmd.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlDelete", ex);
            }
            scmd.Dispose();
            return new priraTia.ResultInfo(true, intRecordsAffected.ToString(), null);
        }
        /// <summary>
        /// Removes every POSBanka row of this device, matched on Firma and on POSID equal to ID. ID
        /// is written into the SQL as a number, and a null Firma is sent as an empty string.
        /// Returns the deleted count as text, for example "3", and does not clear the in-memory
        /// Bankalar list.
        /// </summary>
        public priraTia.ResultInfo BankaListeSil(SqlConnection scn, SqlTransaction trn)
        {
            int intRecordsAffected = 0;
            SqlCommand scmd = new SqlCommand("delete from POSBanka where Firma=@Firma and POSID=" + this.m_lngID.ToString(), scn, trn);
            scmd.Parameters.AddWithValue("@Firma", this.m_strFirma ?? "");
            try
            {
                intRecordsAffected = scmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                scmd.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlDelete", ex);
            }
            scmd.Dispose();
            return new priraTia.ResultInfo(true, intRecordsAffected.ToString(), null);
        }
        /// <summary>
        /// Refills Bankalar from POSBanka. The list is always emptied first, then left empty when
        /// Firma is "", ID is 0 or below, or YazarKasa is false. Otherwise the filter is built with
        /// quote doubling, so Firma A'B and ID 7 give Firma='A''B' and POSID=7, and BankaNo is
        /// passed as the last argument.
        /// </summary>
        public void BankaListele(SqlConnection scn, SqlTransaction trn)
        {
            this.m_lstBanka.Clear();
            if (this.m_strFirma == "" || this.m_lngID <= 0 || this.m_blnYazarKasa == false) return;
            this.m_lstBanka.Load(scn, trn, "Firma='" + (this.m_strFirma ?? "").Replace("'", "''") + "' and POSID=" + this.m_lngID.ToString(), "BankaNo");
        }
    }
}
