using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
    /// <summary>
    /// AracGuzergah nesnelerinin Listesindeki nesnelerin saklandığı sınıf
    /// </summary>
    public class AracGuzergahList : System.Collections.Generic.List<AracGuzergah>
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
            // result name is the row count as text, for example "5".
            Init();

            //Sql komutu başlangıcı
            string strSql = "select * from AracGuzergah";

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
                AracGuzergah Nesne = new AracGuzergah((string)row["Firma"], (string)row["Kod"]);
                // Firma and Kod above are cast without a DBNull check, so a NULL key throws
                // InvalidCastException. ID and Isim may be NULL.
                if (row["ID"] != DBNull.Value)
                {
                    Nesne.ID = (long)row["ID"];
                }
                if (row["Isim"] != DBNull.Value)
                {
                    Nesne.Isim = (string)row["Isim"];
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
        public int IndexOf(string Firma, string Kod)
        {
            //Tüm Satırlar için
            foreach (AracGuzergah Nesne in this)
            {
                //Eşleşme
                bool blnKKOK;

                //Başlangıç
                blnKKOK = true;

                //Anahtar kıstaslara göre eşleşme var mı?
                if (Nesne.Firma != Firma) blnKKOK = false;
                // Both key parts must match. The string comparison is ordinal and case-sensitive,
                // and the scan is linear, returning the first match.
                if (Nesne.Kod != Kod) blnKKOK = false;

                //Eşleşti İse İndeks
                if (blnKKOK == true) return IndexOf(Nesne);
            }

            //Bulunamadı
            return -1;
        }

        /// <summary>
        /// Keylere göre nesne
        /// </summary>
        public virtual AracGuzergah this[string Firma, string Kod]
        {
            get
            {
                int intRow = IndexOf(Firma, Kod);

                // A missing key gives null instead of an exception.
                if (intRow < 0) return null;

                return this[intRow];
            }
        }
    };
}
