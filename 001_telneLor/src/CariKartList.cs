/*
 * Loads many CariKart rows into this list and finds them again by Firma and Kod. Load empties the
 * list and runs one select with optional where and order by text. It builds each record from the
 * filled DataTable through the keys-only CariKart constructor and the property setters, so no
 * query runs per row. IndexOf and the two-key indexer then scan the loaded records in list order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using priraTia;

namespace telneLor
{
    public class CariKartList : List<CariKart>
    {
        /// <summary>
        /// Empties the list. Load calls it first, so a failed query leaves the list empty rather
        /// than holding an earlier result.
        /// </summary>
        public void Init()
        {
            Clear();
        }
        /// <summary>
        /// SqlWhere and SqlOrder are added to the SQL unchanged and skipped when empty, so callers
        /// supply quoted values and valid column names. Returns success with the row count as text,
        /// such as "3" for three rows, or failure with "DB.SqlSelect".
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
        {
            Init();
            string _sql = "select * from CariKart";
            if (SqlWhere != "") _sql += " where " + SqlWhere;
            if (SqlOrder != "") _sql += " order by " + SqlOrder;
            _sql += ";";
            DataTable _dt = new DataTable();
            SqlDataAdapter _da = new SqlDataAdapter(_sql, scn);
            _da.SelectCommand.Transaction = trn;
            string _result;
            CariKart _rec;
            try
            {
                _da.Fill(_dt);
            }
            catch (SqlException E)
            {
                _dt.Dispose();
                _da.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", E);
            }
            _da.Dispose();
            _result = _dt.Rows.Count.ToString();
            foreach (DataRow _dr in _dt.Rows)
            {
                // Firma and Kod are cast without a DBNull check, so each row needs both. Any other
                // NULL column keeps its CariKart default, and the casts need the same exact column
                // types as CariKart.Load.
                _rec = new CariKart((string)_dr["Firma"], (string)_dr["Kod"]);
                if (_dr["ID"] != System.DBNull.Value) _rec.ID = (long)_dr["ID"];
                if (_dr["Tip"] != System.DBNull.Value) _rec.Tip = (int)_dr["Tip"];
                if (_dr["KisaUnvan"] != System.DBNull.Value) _rec.KisaUnvan = (string)_dr["KisaUnvan"];
                if (_dr["ResmiUnvan"] != System.DBNull.Value) _rec.ResmiUnvan = (string)_dr["ResmiUnvan"];
                if (_dr["Isim"] != System.DBNull.Value) _rec.Isim = (string)_dr["Isim"];
                if (_dr["Soyad"] != System.DBNull.Value) _rec.Soyad = (string)_dr["Soyad"];
                if (_dr["VergiDairesi"] != System.DBNull.Value) _rec.VergiDairesi = (string)_dr["VergiDairesi"];
                if (_dr["VergiNo"] != System.DBNull.Value) _rec.VergiNo = (string)_dr["VergiNo"];
                if (_dr["TCKimlikNo"] != System.DBNull.Value) _rec.TCKimlikNo = (string)_dr["TCKimlikNo"];
                if (_dr["Yetkili"] != System.DBNull.Value) _rec.Yetkili = (string)_dr["Yetkili"];
                if (_dr["Adres"] != System.DBNull.Value) _rec.Adres = (string)_dr["Adres"];
                if (_dr["Ilce"] != System.DBNull.Value) _rec.Ilce = (string)_dr["Ilce"];
                if (_dr["Il"] != System.DBNull.Value) _rec.Il = (string)_dr["Il"];
                if (_dr["PostaKodu"] != System.DBNull.Value) _rec.PostaKodu = (string)_dr["PostaKodu"];
                if (_dr["UlkeKodu"] != System.DBNull.Value) _rec.UlkeKodu = (string)_dr["UlkeKodu"];
                if (_dr["Telefon"] != System.DBNull.Value) _rec.Telefon = (string)_dr["Telefon"];
                if (_dr["Faks"] != System.DBNull.Value) _rec.Faks = (string)_dr["Faks"];
                if (_dr["GSM"] != System.DBNull.Value) _rec.GSM = (string)_dr["GSM"];
                if (_dr["EPosta"] != System.DBNull.Value) _rec.EPosta = (string)_dr["EPosta"];
                if (_dr["Bolge"] != System.DBNull.Value) _rec.Bolge = (string)_dr["Bolge"];
                if (_dr["KrediLimiti"] != System.DBNull.Value) _rec.KrediLimiti = (double)_dr["KrediLimiti"];
                if (_dr["RiskLimiti"] != System.DBNull.Value) _rec.RiskLimiti = (double)_dr["RiskLimiti"];
                if (_dr["VadeGun"] != System.DBNull.Value) _rec.VadeGun = (int)_dr["VadeGun"];
                if (_dr["OdemeGun"] != System.DBNull.Value) _rec.OdemeGun = (int)_dr["OdemeGun"];
                if (_dr["OzelKod1"] != System.DBNull.Value) _rec.OzelKod1 = (string)_dr["OzelKod1"];
                if (_dr["OzelKod2"] != System.DBNull.Value) _rec.OzelKod2 = (string)_dr["OzelKod2"];
                if (_dr["OzelKod3"] != System.DBNull.Value) _rec.OzelKod3 = (string)_dr["OzelKod3"];
                if (_dr["OzelKod4"] != System.DBNull.Value) _rec.OzelKod4 = (string)_dr["OzelKod4"];
                if (_dr["OzelKod5"] != System.DBNull.Value) _rec.OzelKod5 = (string)_dr["OzelKod5"];
                if (_dr["KDVSekli"] != System.DBNull.Value) _rec.KDVSekli = (int)_dr["KDVSekli"];
                if (_dr["MHKAlici"] != System.DBNull.Value) _rec.MHKAlici = (string)_dr["MHKAlici"];
                if (_dr["MHKSatici"] != System.DBNull.Value) _rec.MHKSatici = (string)_dr["MHKSatici"];
                if (_dr["CariAktif"] != System.DBNull.Value) _rec.CariAktif = (bool)_dr["CariAktif"];
                if (_dr["CariRapor"] != System.DBNull.Value) _rec.CariRapor = (bool)_dr["CariRapor"];
                if (_dr["EFatura"] != System.DBNull.Value) _rec.EFatura = (int)_dr["EFatura"];
                if (_dr["CevreselParametre"] != System.DBNull.Value) _rec.CevreselParametre = (string)_dr["CevreselParametre"];
                Add(_rec);
            }
            _dt.Dispose();
            return new ResultInfo(true, _result, null);
        }
        /// <summary>
        /// Returns the position of the first record whose Firma and Kod both equal the arguments
        /// under case-sensitive ordinal comparison, or -1 when none match or the list is empty.
        /// </summary>
        public int IndexOf(string Firma, string Kod)
        {
            foreach (CariKart _rec in this)
            {
                bool _found = true;
                if (_rec.Firma != Firma) _found = false;
                if (_rec.Kod != Kod) _found = false;
                // base.IndexOf locates the same instance again through default equality, which for
                // CariKart is reference equality.
                if (_found) return base.IndexOf(_rec);
            }
            return -1;
        }
        /// <summary>
        /// Returns the record for Firma and Kod, or null rather than throwing when no record
        /// matches.
        /// </summary>
        public virtual CariKart this[string Firma, string Kod]
        {
            get
            {
                int _indx = IndexOf(Firma, Kod);
                if (_indx < 0) return null;
                return base[_indx];
            }
        }
    }
}
