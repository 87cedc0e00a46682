using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
    /// <summary>
    /// AracGuzergahDetay nesnelerinin Listesindeki nesnelerin saklandığı sınıf
    /// </summary>
    public class AracGuzergahDetayList : System.Collections.Generic.List<AracGuzergahDetay>
    {
        /// <summary>
        /// Listeyi sıfırlama
        /// </summary>
        public void Init()
        {
            Clear();
        }

        /// <summary>
        /// SqlWhere ve SqlOrder göre verileri yükleme
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
        {
            // The list is cleared first, so after a failed query it is empty. On success the
            // result name is the row count as text, for example "12".
            Init();

            //Sql komutu başlangıcı
            string strSql = "select * from AracGuzergahDetay";

            //Sql Where ifadesi
            if (SqlWhere != "")
            {
                // SqlWhere and SqlOrder are appended as raw SQL text. An empty string skips its
                // clause, so "" and "" load the whole table in database order.
                strSql += " where " + SqlWhere;
            }

            //Sql Order ifadesi
            if (SqlOrder != "")
            {
                strSql += " order by " + SqlOrder;
            }

            //Sql komutu sonu
            strSql += ";";

            //Sql Data Table
            DataTable dtb = new DataTable();

            //sql bağlantısı
            SqlDataAdapter adp = new SqlDataAdapter(strSql, scn);
            // The select must carry the transaction, because SqlClient rejects a command without
            // it on a connection that has a pending transaction.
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
                AracGuzergahDetay Nesne = new AracGuzergahDetay((string)row["Firma"], (long)row["GuzergahID"], (int)row["SiraNo"]);
                // The key columns above are cast without a DBNull check, so a NULL key throws
                // InvalidCastException. Only the remaining columns may be NULL.
                if (row["Bolge"] != DBNull.Value)
                {
                    Nesne.Bolge = (string)row["Bolge"];
                }
                if (row["CariID"] != DBNull.Value)
                {
                    Nesne.CariID = (long)row["CariID"];
                }
                if (row["Mesafe"] != DBNull.Value)
                {
                    Nesne.Mesafe = (double)row["Mesafe"];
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
        public int IndexOf(string Firma, long GuzergahID, int SiraNo)
        {
            //Tüm Satırlar için
            foreach (AracGuzergahDetay Nesne in this)
            {
                //Eşleşme
                bool blnKKOK;

                //Başlangıç
                blnKKOK = true;

                //Anahtar kıstaslara göre eşleşme var mı?
                if (Nesne.Firma != Firma) blnKKOK = false;
                // All three key parts must match. The string comparison is ordinal and
                // case-sensitive, and the scan is linear, returning the first match.
                if (Nesne.GuzergahID != GuzergahID) blnKKOK = false;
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
        public virtual AracGuzergahDetay this[string Firma, long GuzergahID, int SiraNo]
        {
            get
            {
                // The lookup scans the list once to find the match and a second time inside
                // List.IndexOf for its position.
                int intRow = IndexOf(Firma, GuzergahID, SiraNo);

                // A missing key gives null instead of an exception.
                if (intRow < 0) return null;

                return this[intRow];
            }
        }
    };
}
