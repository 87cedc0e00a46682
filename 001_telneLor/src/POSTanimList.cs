/*
 * Loads POSTanim rows into a List<POSTanim> with one query and looks items up by their Firma and
 * Kod key. Load fills a DataTable and builds one object per row through the key constructor and
 * the property setters. It then calls BankaListele on each item, so n qualifying rows cost n
 * further queries on the same connection and transaction. IndexOf and the two-key indexer search
 * only the loaded items in memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace telneLor
{
    public class POSTanimList : List<POSTanim> 
    {
        public void Init()
        {
            this.Clear();
        }
        /// <summary>
        /// Always empties the list first, so it is left empty when the select fails. For example,
        /// SqlWhere Firma='X' and SqlOrder Kod give select * from POSTanim where Firma='X' order by
        /// Kod; an empty string drops either clause. Returns success with the row count as text, or
        /// failure tagged DB.SqlSelect.
        /// </summary>
        public priraTia.ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
        {
            this.Init();
            string sql = "select * from POSTanim";
            if (SqlWhere != "") sql = sql + " where " + SqlWhere;
            if (SqlOrder != "") sql = sql + " order by " + SqlOrder;
            sql = sql + ";";
            DataTable dt = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter(sql, scn);
            sda.SelectCommand.Transaction = trn;
            try
            {
                sda.Fill(dt);
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                sda.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlSelect", ex);
            }
            sda.Dispose();
            string ReturnValue = dt.Rows.Count.ToString();
            foreach (DataRow dr in dt.Rows)
            {
                // Firma and Kod go through the constructor because they have no setters. The
                // (string) casts mean a NULL in either column throws InvalidCastException, while
                // other NULL columns keep the Init defaults.
                POSTanim item = new POSTanim((string)dr["Firma"], (string)dr["Kod"]);
                if (dr["ID"] != DBNull.Value) item.ID = (long)dr["ID"];
                if (dr["Isim"] != DBNull.Value) item.Isim = (string)dr["Isim"];
                if (dr["KisaIsim"] != DBNull.Value) item.KisaIsim = (string)dr["KisaIsim"];
                if (dr["DepoID"] != DBNull.Value) item.DepoID = (long)dr["DepoID"];
                if (dr["BankaID"] != DBNull.Value) item.BankaID = (long)dr["BankaID"];
                if (dr["Modul"] != DBNull.Value) item.Modul = (string)dr["Modul"];
                if (dr["VeriYolu"] != DBNull.Value) item.VeriYolu = (string)dr["VeriYolu"];
                if (dr["BaglantiTip"] != DBNull.Value) item.BaglantiTip = (int)dr["BaglantiTip"];
                if (dr["BaglantiProtokol"] != DBNull.Value) item.BaglantiProtokol = (string)dr["BaglantiProtokol"];
                if (dr["Marka"] != DBNull.Value) item.Marka = (string)dr["Marka"];
                if (dr["Model"] != DBNull.Value) item.Model = (string)dr["Model"];
                if (dr["SeriNo"] != DBNull.Value) item.SeriNo = (string)dr["SeriNo"];
                if (dr["CihazMarka"] != DBNull.Value) item.CihazMarka = (string)dr["CihazMarka"];
                if (dr["CihazModel"] != DBNull.Value) item.CihazModel = (string)dr["CihazModel"];
                if (dr["CihazSeriNo"] != DBNull.Value) item.CihazSeriNo = (string)dr["CihazSeriNo"];
                if (dr["CihazIP"] != DBNull.Value) item.CihazIP = (string)dr["CihazIP"];
                if (dr["TerminalNo"] != DBNull.Value) item.TerminalNo = (string)dr["TerminalNo"];
                if (dr["Versiyon"] != DBNull.Value) item.Versiyon = (string)dr["Versiyon"];
                if (dr["KullaniciAdi"] != DBNull.Value) item.KullaniciAdi = (string)dr["KullaniciAdi"];
                if (dr["KullaniciSifre"] != DBNull.Value) item.KullaniciSifre = (string)dr["KullaniciSifre"];
                if (dr["MaliBellek"] != DBNull.Value) item.MaliBellek = (bool)dr["MaliBellek"];
                if (dr["YazarKasa"] != DBNull.Value) item.YazarKasa = (bool)dr["YazarKasa"];
                if (dr["YazarKasaID"] != DBNull.Value) item.YazarKasaID = (long)dr["YazarKasaID"];
                // Fill has already closed its own reader, so this per-item query can run on the
                // same connection.
                item.BankaListele(scn, trn);
                this.Add(item);
            }
            dt.Dispose();
            return new priraTia.ResultInfo(true, ReturnValue, null);
        }
        /// <summary>
        /// Linear scan that returns the position of the first item whose Firma and Kod both equal
        /// the arguments, compared ordinally and case-sensitively, or -1 when none does. The inner
        /// List.IndexOf(item) compares by reference because POSTanim does not override Equals, so
        /// it yields that same position.
        /// </summary>
        public int IndexOf(string Firma, string Kod)
        {
            bool blnFind;
            foreach (POSTanim item in this)
            {
                blnFind = true;
                if (item.Firma != Firma) blnFind = false;
                if (item.Kod != Kod) blnFind = false;
                if (blnFind == true) return this.IndexOf(item);
            }
            return -1;
        }
        /// <summary>
        /// Returns null instead of throwing when no item has that key.
        /// </summary>
        public virtual POSTanim this[string Firma, string Kod]
        {
            get { int intPos = this.IndexOf(Firma, Kod); if (intPos < 0) return null; return this[intPos]; }
        }
    }
}
