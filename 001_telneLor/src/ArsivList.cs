/*
 * Loads many Arsiv rows at once into a list and finds entries in it by their six key columns. Load
 * clears the list, selects with the caller's raw where and order-by text, and builds one Arsiv per
 * row from its keys before copying the non-NULL data columns. The string IndexOf and the keyed
 * indexer search the loaded entries in memory without touching the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
    /// <summary>
    /// Arsiv nesnelerinin Listesindeki nesnelerin saklandığı sınıf
    /// </summary>
    public class ArsivList : System.Collections.Generic.List<Arsiv>
    {
        /// <summary>
        /// Listeyi sıfırlama
        /// </summary>
        public void Init()
        {
            // Empties the list so that entries from an earlier Load are not mixed with the new
            // result.
            Clear();
        }

        /// <summary>
        /// SqlWhere ve SqlOrder göre verileri yükleme
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
        {
            // The list is emptied before the query runs, so a failed select leaves it empty rather
            // than holding the old contents.
            Init();

            //Sql komutu başlangıcı
            string strSql = "select * from Arsiv";

            //Sql Where ifadesi
            if (SqlWhere != "")
            {
                // SqlWhere is appended as raw SQL, so the caller must quote and escape any values
                // in it.
                strSql += " where " + SqlWhere;
            }

            //Sql Order ifadesi
            if (SqlOrder != "")
            {
                // Without an order, rows arrive in whatever order the server chooses, and that
                // becomes the list order.
                strSql += " order by " + SqlOrder;
            }

            //Sql komutu sonu
            strSql += ";";

            //Sql Data Table
            DataTable dtb = new DataTable();

            //sql bağlantısı
            SqlDataAdapter adp = new SqlDataAdapter(strSql, scn);
            // The select has to join the caller's transaction to run on a connection that has one
            // open.
            adp.SelectCommand.Transaction = trn;

            //Sql den okuma
            try
            {
                adp.Fill(dtb);
            }
            catch (SqlException ex)
            {
                dtb.Dispose();
                adp.Dispose();

                // On failure the list stays empty and the exception is returned instead of thrown.
                return new ResultInfo(false, ResultStr.DB_SqlSelect, ex);
            }

            //Stmt
            adp.Dispose();

            //Satır sayısı
            string strName = dtb.Rows.Count.ToString();

            //Tüm satırlar için
            foreach (DataRow row in dtb.Rows)
            {
                //Yeni değer
                Arsiv Nesne = new Arsiv((string)row["Firma"], (string)row["Modul"], (string)row["NesneTipi"], (long)row["NesneID"], (string)row["VeriTipi"], (int)row["SiraNo"]);
                // The key columns were cast directly above, so a NULL key throws
                // InvalidCastException. The remaining columns are copied only when they are not
                // NULL, and otherwise the Arsiv defaults stay, such as a null Veri and a
                // KayitZamani taken at construction.
                if (row["ID"] != DBNull.Value)
                {
                    Nesne.ID = (long)row["ID"];
                }
                if (row["Veri"] != DBNull.Value)
                {
                    // The payload array from the table is stored by reference in the new object.
                    Nesne.Veri = (byte[])row["Veri"];
                }
                if (row["DosyaIsmi"] != DBNull.Value)
                {
                    Nesne.DosyaIsmi = (string)row["DosyaIsmi"];
                }
                if (row["Aciklama"] != DBNull.Value)
                {
                    Nesne.Aciklama = (string)row["Aciklama"];
                }
                if (row["TaslakKodu"] != DBNull.Value)
                {
                    Nesne.TaslakKodu = (string)row["TaslakKodu"];
                }
                if (row["TaslakIsmi"] != DBNull.Value)
                {
                    Nesne.TaslakIsmi = (string)row["TaslakIsmi"];
                }
                if (row["KayitZamani"] != DBNull.Value)
                {
                    // KayitZamani replaces the construction-time default only when the column has
                    // a value.
                    Nesne.KayitZamani = (DateTime)row["KayitZamani"];
                }
                if (row["KullaniciID"] != DBNull.Value)
                {
                    Nesne.KullaniciID = (long)row["KullaniciID"];
                }

                //Listeye Yeni Değeri Ekle
                Add(Nesne);
            }

            //KapananKaynaklar
            dtb.Dispose();

            //İşlem tamam geri dönüşü
            return new ResultInfo(true, strName, null);
        }

        /// <summary>
        /// Keylere göre nesne indeksi
        /// </summary>
        public int IndexOf(string Firma, string Modul, string NesneTipi, long NesneID, string VeriTipi, int SiraNo)
        {
            //Tüm Satırlar için
            foreach (Arsiv Nesne in this)
            {
                //Eşleşme
                bool blnKKOK;

                //Başlangıç
                blnKKOK = true;

                //Anahtar kıstaslara göre eşleşme var mı?
                if (Nesne.Firma != Firma) blnKKOK = false;
                // String keys are compared with !=, which is ordinal and case-sensitive, so "abc"
                // does not match "ABC".
                if (Nesne.Modul != Modul) blnKKOK = false;
                if (Nesne.NesneTipi != NesneTipi) blnKKOK = false;
                if (Nesne.NesneID != NesneID) blnKKOK = false;
                if (Nesne.VeriTipi != VeriTipi) blnKKOK = false;
                // After all six checks, a match calls List.IndexOf on the same element to get its
                // position. Only the first matching entry is ever returned.
                if (Nesne.SiraNo != SiraNo) blnKKOK = false;

                //Eşleşti İse İndeks
                if (blnKKOK == true) return IndexOf(Nesne);
            }

            //Bulunamadı
            return -1;
        }

        /// <summary>
        /// Keylere göre nesne
        /// </summary>
        public virtual Arsiv this[string Firma, string Modul, string NesneTipi, long NesneID, string VeriTipi, int SiraNo]
        {
            get
            {
                // A linear search, so each lookup costs one pass over the list.
                int intRow = IndexOf(Firma, Modul, NesneTipi, NesneID, VeriTipi, SiraNo);

                // A missing key gives null rather than an exception.
                if (intRow < 0) return null;

                return this[intRow];
            }
        }
    };
}
