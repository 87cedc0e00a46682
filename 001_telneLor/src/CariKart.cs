/*
 * Holds one CariKart record, keyed by Firma and Kod, and moves it to and from the CariKart table
 * over a SqlConnection and SqlTransaction that the caller supplies. Each constructor first runs
 * Init, which gives every field a non-null default, and one constructor then calls Load to fill
 * the object from the row matching Firma and Kod. Save upserts the current field values through a
 * SqlDataAdapter, and Delete removes the row by the same two keys. Load, Save and Delete catch
 * SqlException and return a ResultInfo with a success flag and a status string; only the loading
 * constructor rethrows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
    public class CariKart
    {
        /// <summary>
        /// Firma and Kod have no setters: a constructor or Load fixes them, and Save and Delete use
        /// them as the row key.
        /// </summary>
        private string m_strFirma;
        private long m_lngID;
        private string m_strKod;
        private int m_intTip;
        private string m_strKisaUnvan;
        private string m_strResmiUnvan;
        private string m_strIsim;
        private string m_strSoyad;
        private string m_strVergiDairesi;
        private string m_strVergiNo;
        private string m_strTCKimlikNo;
        private string m_strYetkili;
        private string m_strAdres;
        private string m_strIlce;
        private string m_strIl;
        private string m_strPostaKodu;
        private string m_strUlkeKodu;
        private string m_strTelefon;
        private string m_strFaks;
        private string m_strGSM;
        private string m_strEPosta;
        private string m_strBolge;
        private double m_dblKrediLimiti;
        private double m_dblRiskLimiti;
        private int m_intVadeGun;
        private int m_intOdemeGun;
        private string m_strOzelKod1;
        private string m_strOzelKod2;
        private string m_strOzelKod3;
        private string m_strOzelKod4;
        private string m_strOzelKod5;
        private int m_intKDVSekli;
        private string m_strMHKAlici;
        private string m_strMHKSatici;
        private bool m_blnCariAktif;
        private bool m_blnCariRapor;
        private int m_intEFatura;
        private string m_strCevreselParametre = "";
        public string Firma { get { return m_strFirma; } }
        /// <summary>
        /// Save writes ID back to the row, so whatever is set here goes to the ID column on both
        /// insert and update.
        /// </summary>
        public long ID { get { return m_lngID; } set { m_lngID = value; } }
        public string Kod { get { return m_strKod; } }
        public int Tip { get { return m_intTip; } set { m_intTip = value; } }
        public string KisaUnvan { get { return m_strKisaUnvan; } set { m_strKisaUnvan = value; } }
        public string ResmiUnvan { get { return m_strResmiUnvan; } set { m_strResmiUnvan = value; } }
        public string Isim { get { return m_strIsim; } set { m_strIsim = value; } }
        public string Soyad { get { return m_strSoyad; } set { m_strSoyad = value; } }
        public string VergiDairesi { get { return m_strVergiDairesi; } set { m_strVergiDairesi = value; } }
        public string VergiNo { get { return m_strVergiNo; } set { m_strVergiNo = value; } }
        public string TCKimlikNo { get { return m_strTCKimlikNo; } set { m_strTCKimlikNo = value; } }
        public string Yetkili { get { return m_strYetkili; } set { m_strYetkili = value; } }
        public string Adres { get { return m_strAdres; } set { m_strAdres = value; } }
        public string Ilce { get { return m_strIlce; } set { m_strIlce = value; } }
        public string Il { get { return m_strIl; } set { m_strIl = value; } }
        public string PostaKodu { get { return m_strPostaKodu; } set { m_strPostaKodu = value; } }
        public string UlkeKodu { get { return m_strUlkeKodu; } set { m_strUlkeKodu = value; } }
        public string Telefon { get { return m_strTelefon; } set { m_strTelefon = value; } }
        public string Faks { get { return m_strFaks; } set { m_strFaks = value; } }
        public string GSM { get { return m_strGSM; } set { m_strGSM = value; } }
        public string EPosta { get { return m_strEPosta; } set { m_strEPosta = value; } }
        public string Bolge { get { return m_strBolge; } set { m_strBolge = value; } }
        public double KrediLimiti { get { return m_dblKrediLimiti; } set { m_dblKrediLimiti = value; } }
        public double RiskLimiti { get { return m_dblRiskLimiti; } set { m_dblRiskLimiti = value; } }
        public int VadeGun { get { return m_intVadeGun; } set { m_intVadeGun = value; } }
        public int OdemeGun { get { return m_intOdemeGun; } set { m_intOdemeGun = value; } }
        public string OzelKod1 { get { return m_strOzelKod1; } set { m_strOzelKod1 = value; } }
        public string OzelKod2 { get { return m_strOzelKod2; } set { m_strOzelKod2 = value; } }
        public string OzelKod3 { get { return m_strOzelKod3; } set { m_strOzelKod3 = value; } }
        public string OzelKod4 { get { return m_strOzelKod4; } set { m_strOzelKod4 = value; } }
        public string OzelKod5 { get { return m_strOzelKod5; } set { m_strOzelKod5 = value; } }
        public int KDVSekli { get { return m_intKDVSekli; } set { m_intKDVSekli = value; } }
        public string MHKAlici { get { return m_strMHKAlici; } set { m_strMHKAlici = value; } }
        public string MHKSatici { get { return m_strMHKSatici; } set { m_strMHKSatici = value; } }
        public bool CariAktif { get { return m_blnCariAktif; } set { m_blnCariAktif = value; } }
        public bool CariRapor { get { return m_blnCariRapor; } set { m_blnCariRapor = value; } }
        public int EFatura { get { return m_intEFatura; } set { m_intEFatura = value; } }
        public string CevreselParametre { get { return m_strCevreselParametre; } set { m_strCevreselParametre = value; } }
        /// <summary>
        /// True when the record has the fields this check asks for. With a blank TCKimlikNo, both
        /// VergiNo and VergiDairesi must be non-blank; otherwise Isim and Soyad must be. In both
        /// cases Ilce, Il and UlkeKodu must be non-blank, and a whitespace-only value counts as
        /// blank because each value is trimmed.
        /// </summary>
        public bool FaturaBilgi
        {
            get
            {
                // Trim is called on the fields directly, so setting any of these to null through
                // its property makes this getter throw NullReferenceException; Init and Load never
                // store null.
                if (m_strTCKimlikNo.Trim() == "")
                {
                    // For example, TCKimlikNo "" with VergiNo "123" and VergiDairesi "  " gives
                    // false here, before the address fields are checked.
                    if (m_strVergiNo.Trim() == "" || m_strVergiDairesi.Trim() == "") return false;
                }
                else
                {
                    if (m_strIsim.Trim() == "" || m_strSoyad.Trim() == "") return false;
                }
                // UlkeKodu starts as "TR" from Init, and a NULL column in Load leaves it
                // unchanged, so this part fails only when the value was set or loaded blank.
                if (m_strIlce.Trim() == "" || m_strIl.Trim() == "" || m_strUlkeKodu.Trim() == "") return false;
                return true;
            }
        }
        /// <summary>
        /// Resets every field to an empty string, zero or false, except UlkeKodu, which becomes
        /// "TR". The non-null strings let FaturaBilgi trim them and give Save a value for every
        /// column.
        /// </summary>
        private void Init()
        {
            m_strFirma = "";
            m_lngID = 0;
            m_strKod = "";
            m_intTip = 0;
            m_strKisaUnvan = "";
            m_strResmiUnvan = "";
            m_strIsim = "";
            m_strSoyad = "";
            m_strVergiDairesi = "";
            m_strVergiNo = "";
            m_strTCKimlikNo = "";
            m_strYetkili = "";
            m_strAdres = "";
            m_strIlce = "";
            m_strIl = "";
            m_strPostaKodu = "";
            m_strUlkeKodu = "TR";
            m_strTelefon = "";
            m_strFaks = "";
            m_strGSM = "";
            m_strEPosta = "";
            m_strBolge = "";
            m_dblKrediLimiti = 0;
            m_dblRiskLimiti = 0;
            m_intVadeGun = 0;
            m_intOdemeGun = 0;
            m_strOzelKod1 = "";
            m_strOzelKod2 = "";
            m_strOzelKod3 = "";
            m_strOzelKod4 = "";
            m_strOzelKod5 = "";
            m_intKDVSekli = 0;
            m_strMHKAlici = "";
            m_strMHKSatici = "";
            m_blnCariAktif = false;
            m_blnCariRapor = false;
            m_intEFatura = 0;
            m_strCevreselParametre = "";
        }
        public CariKart() { Init(); }
        /// <summary>
        /// Builds a record holding only its keys, without touching the database; CariKartList.Load
        /// uses this and then copies the other columns through the setters.
        /// </summary>
        public CariKart(string Firma, string Kod) { Init(); m_strFirma = Firma; m_strKod = Kod; }
        /// <summary>
        /// Loads the row for Firma and Kod during construction. A missing row is not an error,
        /// because Load still reports success, so the object keeps the Init defaults with the given
        /// keys.
        /// </summary>
        public CariKart(SqlConnection scn, SqlTransaction trn, string Firma, string Kod)
        {
            Init();
            m_strFirma = Firma;
            m_strKod = Kod;
            // Single quotes in each key are doubled so they stay inside the SQL string literals;
            // for example, Kod A'B becomes 'A''B'.
            ResultInfo result = this.Load(scn, trn, "Firma='" + m_strFirma.ToString().Replace("'", "''") + "' and Kod='" + m_strKod.ToString().Replace("'", "''") + "'");
            // Only a failed query reaches this throw; the Error carried by the ResultInfo is
            // rethrown to the caller.
            if (result.Error != null) throw result.Error;
        }
        /// <summary>
        /// Reads the first row returned by select * from CariKart into this object, with SqlWhere
        /// appended after where when it is not empty; any further rows are ignored. An empty
        /// SqlWhere selects the whole table and takes whichever row comes back first. The text is
        /// inserted as is, so callers quote values themselves, as the loading constructor does.
        /// Returns success with "Data.Found" or "Data.NotFound", or failure with "DB.SqlSelect" and
        /// the SqlException.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
        {
            string _result = "";
            string _sql = "select * from CariKart";
            if (SqlWhere != "") _sql += " where " + SqlWhere;
            _sql += ";";
            SqlCommand _cmd = new SqlCommand(_sql, scn, trn);
            SqlDataReader _r;
            try
            {
                // Only ExecuteReader is guarded; a SqlException here disposes the command and
                // returns without changing any field.
                _r = _cmd.ExecuteReader();
            }
            catch (SqlException E)
            {
                _cmd.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", E);
            }
            if (_r.Read())
            {
                _result = "Data.Found";
                // A DBNull column leaves the field as it was, so Init defaults or values from an
                // earlier Load survive; for example, a NULL UlkeKodu keeps "TR".
                if (_r["Firma"] != System.DBNull.Value) m_strFirma = _r["Firma"].ToString();
                // These unboxing casts need the column's exact CLR type: long for ID, int for the
                // int fields, double for the limits and bool for the flags. Any other type raises
                // an InvalidCastException, which is not caught here.
                if (_r["ID"] != System.DBNull.Value) m_lngID = (long)_r["ID"];
                if (_r["Kod"] != System.DBNull.Value) m_strKod = _r["Kod"].ToString();
                if (_r["Tip"] != System.DBNull.Value) m_intTip = (int)_r["Tip"];
                if (_r["KisaUnvan"] != System.DBNull.Value) m_strKisaUnvan = _r["KisaUnvan"].ToString();
                if (_r["ResmiUnvan"] != System.DBNull.Value) m_strResmiUnvan = _r["ResmiUnvan"].ToString();
                if (_r["Isim"] != System.DBNull.Value) m_strIsim = _r["Isim"].ToString();
                if (_r["Soyad"] != System.DBNull.Value) m_strSoyad = _r["Soyad"].ToString();
                if (_r["VergiDairesi"] != System.DBNull.Value) m_strVergiDairesi = _r["VergiDairesi"].ToString();
                if (_r["VergiNo"] != System.DBNull.Value) m_strVergiNo = _r["VergiNo"].ToString();
                if (_r["TCKimlikNo"] != System.DBNull.Value) m_strTCKimlikNo = _r["TCKimlikNo"].ToString();
                if (_r["Yetkili"] != System.DBNull.Value) m_strYetkili = _r["Yetkili"].ToString();
                if (_r["Adres"] != System.DBNull.Value) m_strAdres = _r["Adres"].ToString();
                if (_r["Ilce"] != System.DBNull.Value) m_strIlce = _r["Ilce"].ToString();
                if (_r["Il"] != System.DBNull.Value) m_strIl = _r["Il"].ToString();
                if (_r["PostaKodu"] != System.DBNull.Value) m_strPostaKodu = _r["PostaKodu"].ToString();
                if (_r["UlkeKodu"] != System.DBNull.Value) m_strUlkeKodu = _r["UlkeKodu"].ToString();
                if (_r["Telefon"] != System.DBNull.Value) m_strTelefon = _r["Telefon"].ToString();
                if (_r["Faks"] != System.DBNull.Value) m_strFaks = _r["Faks"].ToString();
                if (_r["GSM"] != System.DBNull.Value) m_strGSM = _r["GSM"].ToString();
                if (_r["EPosta"] != System.DBNull.Value) m_strEPosta = _r["EPosta"].ToString();
                if (_r["Bolge"] != System.DBNull.Value) m_strBolge = _r["Bolge"].ToString();
                if (_r["KrediLimiti"] != System.DBNull.Value) m_dblKrediLimiti = (double)_r["KrediLimiti"];
                if (_r["RiskLimiti"] != System.DBNull.Value) m_dblRiskLimiti = (double)_r["RiskLimiti"];
                if (_r["VadeGun"] != System.DBNull.Value) m_intVadeGun = (int)_r["VadeGun"];
                if (_r["OdemeGun"] != System.DBNull.Value) m_intOdemeGun = (int)_r["OdemeGun"];
                if (_r["OzelKod1"] != System.DBNull.Value) m_strOzelKod1 = _r["OzelKod1"].ToString();
                if (_r["OzelKod2"] != System.DBNull.Value) m_strOzelKod2 = _r["OzelKod2"].ToString();
                if (_r["OzelKod3"] != System.DBNull.Value) m_strOzelKod3 = _r["OzelKod3"].ToString();
                if (_r["OzelKod4"] != System.DBNull.Value) m_strOzelKod4 = _r["OzelKod4"].ToString();
                if (_r["OzelKod5"] != System.DBNull.Value) m_strOzelKod5 = _r["OzelKod5"].ToString();
                if (_r["KDVSekli"] != System.DBNull.Value) m_intKDVSekli = (int)_r["KDVSekli"];
                if (_r["MHKAlici"] != System.DBNull.Value) m_strMHKAlici = _r["MHKAlici"].ToString();
                if (_r["MHKSatici"] != System.DBNull.Value) m_strMHKSatici = _r["MHKSatici"].ToString();
                if (_r["CariAktif"] != System.DBNull.Value) m_blnCariAktif = (bool)_r["CariAktif"];
                if (_r["CariRapor"] != System.DBNull.Value) m_blnCariRapor = (bool)_r["CariRapor"];
                if (_r["EFatura"] != System.DBNull.Value) m_intEFatura = (int)_r["EFatura"];
                if (_r["CevreselParametre"] != System.DBNull.Value) m_strCevreselParametre = _r["CevreselParametre"].ToString();
            }
            else _result = "Data.NotFound";
            // Without MARS, a SqlConnection allows only one open reader, so the reader is closed
            // before the next command runs on the same connection.
            _r.Close();
            _r.Dispose();
            return new ResultInfo(true, _result, null);
        }
        /// <summary>
        /// Writes every field to the row matching Firma and Kod, inserting the row when none exists
        /// and updating it otherwise. SqlCommandBuilder builds the insert or update command from
        /// the schema of the parameterized select. Returns "DB.SqlInsert" or "DB.SqlUpdate" to name
        /// the operation attempted, with success or failure, or "DB.SqlSelect" when the lookup
        /// itself fails.
        /// </summary>
        public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            string _result = "";
            bool _update = false;
            SqlDataAdapter _da = new SqlDataAdapter("select * from CariKart where Firma=@Firma and Kod=@Kod", scn);
            _da.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
            _da.SelectCommand.Parameters.AddWithValue("@Kod", m_strKod);
            SqlCommandBuilder _cb = new SqlCommandBuilder(_da);
            // While a local transaction is open on the connection, every command run on it must
            // carry that transaction, so the select here and the generated insert or update
            // command below are all given trn.
            _da.SelectCommand.Transaction = trn;
            DataTable _dt = new DataTable();
            DataRow _drow;
            try
            {
                _da.Fill(_dt);
            }
            catch (SqlException E)
            {
                _dt.Dispose();
                _cb.Dispose();
                _da.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", E);
            }
            if (_dt.Rows.Count <= 0)
            {
                _result = "DB.SqlInsert";
                _da.InsertCommand = _cb.GetInsertCommand();
                _da.InsertCommand.Transaction = trn;
                // NewRow creates a detached row with the table's columns. It is added to the table
                // after the fields are copied, so Update sees it as an insert.
                _drow = _dt.NewRow();
            }
            else
            {
                _result = "DB.SqlUpdate";
                _update = true;
                _da.UpdateCommand = _cb.GetUpdateCommand();
                _da.UpdateCommand.Transaction = trn;
                // Editing the fetched row marks it Modified, so Update runs the generated update
                // command for it.
                _drow = _dt.Rows[0];
            }
            _drow["Firma"] = m_strFirma;
            _drow["ID"] = m_lngID;
            _drow["Kod"] = m_strKod;
            _drow["Tip"] = m_intTip;
            _drow["KisaUnvan"] = m_strKisaUnvan;
            _drow["ResmiUnvan"] = m_strResmiUnvan;
            _drow["Isim"] = m_strIsim;
            _drow["Soyad"] = m_strSoyad;
            _drow["VergiDairesi"] = m_strVergiDairesi;
            _drow["VergiNo"] = m_strVergiNo;
            _drow["TCKimlikNo"] = m_strTCKimlikNo;
            _drow["Yetkili"] = m_strYetkili;
            _drow["Adres"] = m_strAdres;
            _drow["Ilce"] = m_strIlce;
            _drow["Il"] = m_strIl;
            _drow["PostaKodu"] = m_strPostaKodu;
            _drow["UlkeKodu"] = m_strUlkeKodu;
            _drow["Telefon"] = m_strTelefon;
            _drow["Faks"] = m_strFaks;
            _drow["GSM"] = m_strGSM;
            _drow["EPosta"] = m_strEPosta;
            _drow["Bolge"] = m_strBolge;
            _drow["KrediLimiti"] = m_dblKrediLimiti;
            _drow["RiskLimiti"] = m_dblRiskLimiti;
            _drow["VadeGun"] = m_intVadeGun;
            _drow["OdemeGun"] = m_intOdemeGun;
            _drow["OzelKod1"] = m_strOzelKod1;
            _drow["OzelKod2"] = m_strOzelKod2;
            _drow["OzelKod3"] = m_strOzelKod3;
            _drow["OzelKod4"] = m_strOzelKod4;
            _drow["OzelKod5"] = m_strOzelKod5;
            _drow["KDVSekli"] = m_intKDVSekli;
            _drow["MHKAlici"] = m_strMHKAlici;
            _drow["MHKSatici"] = m_strMHKSatici;
            _drow["CariAktif"] = m_blnCariAktif;
            _drow["CariRapor"] = m_blnCariRapor;
            _drow["EFatura"] = m_intEFatura;
            _drow["CevreselParametre"] = m_strCevreselParametre;
            if (!_update) _dt.Rows.Add(_drow);
            try
            {
                // Update sends the single changed row, and AcceptChanges then clears its pending
                // state.
                _da.Update(_dt);
                _dt.AcceptChanges();
            }
            catch (SqlException E)
            {
                _dt.Dispose();
                _cb.Dispose();
                _da.Dispose();
                return new ResultInfo(false, _result, E);
            }
            _dt.Dispose();
            _cb.Dispose();
            _da.Dispose();
            return new ResultInfo(true, _result, null);
        }
        public long InUse(SqlConnection scn, SqlTransaction trn)
        {
            return 0;
        }
        /// <summary>
        /// Deletes every row matching Firma and Kod inside the given transaction. Returns success
        /// with the number of rows affected as text, such as "1" for one row or "0" when nothing
        /// matched, or failure with "DB.SqlDelete" on a SqlException.
        /// </summary>
        public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            int _recs = 0;
            SqlCommand _cmd = new SqlCommand("delete from CariKart where Firma=@Firma and Kod=@Kod", scn, trn);
            _cmd.Parameters.AddWithValue("@Firma", m_strFirma);
            _cmd.Parameters.AddWithValue("@Kod", m_strKod);
            try
            {
                _recs = _cmd.ExecuteNonQuery();
            }
            catch (SqlException E)
            {
                _cmd.Dispose();
                return new ResultInfo(false, "DB.SqlDelete", E);
            }
            _cmd.Dispose();
            return new ResultInfo(true, _recs.ToString(), null);
        }
    }
}
