/*
 * Reads the lines of the latest sale for the counter code in the settings from SQL Server and
 * keeps them for display. Temizle resets every value and empties Kalem. Guncelle then takes the
 * head values from the first row and adds one Kalem row per line, and StokResim loads a picture
 * for the stock code found. Guncelle needs Temizle to run first, because veriVar gates the head
 * values and Kalem is only ever added to.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using priraTia;
using Shared;

namespace calbeDor
{
    public partial class Icerik
    {
        private string sorguMetni;

        private string tezgahParametre;

        /// <summary>
        /// False until Guncelle takes the head values from the first row; Guncelle returns it.
        /// </summary>
        private bool veriVar;

        private string tezgahKod;

        private string tezgahIsim;

        private string cariKod;

        private string cariTip;

        private string cariUnvan;

        private string stokKod;

        private string stokIsim;

        private string birim;

        private string stokResimYolu;

        private double fiyat;

        private double miktar;

        private double tutar;

        /// <summary>
        /// Item table that Guncelle adds rows to and Temizle empties; Kalem hands out this same
        /// object.
        /// </summary>
        private DataTable kalem;

        public Icerik()
        {
            // These two are read only once, here, so later changes to SharedStrings.TezgahKod or
            // StokResimYolu are not seen; the connection settings are read on every Guncelle
            // instead.
            this.tezgahParametre = SharedStrings.TezgahKod;
            this.stokResimYolu = SharedStrings.StokResimYolu;
            // The counter's (StokDepo Tip 20, Tezgah) lines of the sale of its newest line that is
            // not cancelled, newest first.
            this.sorguMetni = "select d.Kod as TezgahKod, d.Isim as TezgahIsim, c.Kod as CariKod, c.Tip as CariTip, c.ResmiUnvan as CariUnvan,"
                + " s.Kod as StokKod, s.Isim as StokIsim, s.Birim, k.Fiyat, k.Miktar1, k.Tutar"
                + " from IslemKalem k inner join StokDepo d on d.Firma = k.Firma and d.ID = k.DepoID"
                + " left join CariKart c on c.Firma = k.Firma and c.ID = k.CariID"
                + " left join StokKarti s on s.Firma = k.Firma and s.ID = k.StokID"
                + " where d.Kod = @TezgahKod and d.Tip = 20 and k.IptalKod = 0 and k.IslemBarkod ="
                + " (select x.IslemBarkod from IslemKalem x where x.ID = (select max(y.ID) from IslemKalem y where y.DepoID = d.ID and y.Firma = d.Firma and y.IptalKod = 0))"
                + " order by k.ID desc";

            // The columns must exist and kalem must be set before Temizle runs, since it clears
            // kalem's rows.
            this.kalem = new DataTable();
            this.kalem.Columns.Add("ID", typeof(string));
            this.kalem.Columns.Add("ID1", typeof(string));
            this.kalem.Columns.Add("ID2", typeof(string));
            this.Temizle();
        }

        /// <summary>
        /// Puts the values back to their start values and empties the item table in place.
        /// </summary>
        public void Temizle()
        {
            this.veriVar = false;
            this.tezgahKod = "";
            this.tezgahIsim = "";

            this.cariKod = "";
            this.cariTip = "";
            this.cariUnvan = "";

            this.stokKod = "";
            this.stokIsim = "";

            this.birim = "";
            this.fiyat = 0.0;
            this.miktar = 0.0;
            this.tutar = 0.0;
            this.kalem.Rows.Clear();
        }

        public string TezgahKod { get { return this.tezgahKod; } }

        public string TezgahIsim { get { return this.tezgahIsim; } }

        public string CariKod { get { return this.cariKod; } }

        public string CariTip { get { return this.cariTip; } }

        public string CariUnvan { get { return this.cariUnvan; } }

        public string StokKod { get { return this.stokKod; } }

        public string StokIsim { get { return this.stokIsim; } }

        public string Birim { get { return this.birim; } }

        public double Fiyat { get { return this.fiyat; } }

        /// <summary>
        /// Reads the counter's sale (sorguMetni): the newest line's values and all its lines into
        /// Kalem (ID = quantity, ID1 = price, ID2 = amount). True when a line was found.
        /// </summary>
        public bool Guncelle()
        {
            // ConnectTimeout 3 makes the call give up on an unreachable server after three
            // seconds.
            SqlConnectionStringBuilder baglanti = new SqlConnectionStringBuilder { DataSource = SharedStrings.ServerName, InitialCatalog = SharedStrings.DatabaseName, UserID = SharedStrings.UserName, Password = SharedStrings.Password, ConnectTimeout = 3 };
            DataTable dt = new DataTable();
            try
            {
                using (SqlDataAdapter adp = new SqlDataAdapter(this.sorguMetni, baglanti.ConnectionString))
                {
                    adp.SelectCommand.Parameters.AddWithValue("@TezgahKod", this.tezgahParametre);
                    adp.Fill(dt);
                }
            }
            catch (SqlException)
            {
                // Only SqlException is caught; false comes back and every value stays as it was
                // before the call, because nothing has been assigned yet.
                return false;
            }
            foreach (DataRow dr in dt.Rows)
            {
                // Rows come newest first, so only the first row supplies the head values; later
                // rows only add to Kalem.
                if (!this.veriVar)
                {
                    this.veriVar = true;
                    this.tezgahKod = dr["TezgahKod"].ToString();
                    this.tezgahIsim = dr["TezgahIsim"].ToString();
                    this.cariKod = dr["CariKod"].ToString();
                    // A null customer type gives ""; otherwise the number is passed with
                    // Cari_Tip() to EnumTablolari.EnumYazi.
                    this.cariTip = dr["CariTip"] == DBNull.Value ? "" : EnumTablolari.EnumYazi(EnumTablolari.Cari_Tip(), Convert.ToInt32(dr["CariTip"]));
                    this.cariUnvan = dr["CariUnvan"].ToString();
                    this.stokKod = dr["StokKod"].ToString();
                    this.stokIsim = dr["StokIsim"].ToString();
                    this.birim = dr["Birim"].ToString();
                    this.fiyat = Convert.ToDouble(dr["Fiyat"]);
                    this.miktar = Convert.ToDouble(dr["Miktar1"]);
                    this.tutar = Convert.ToDouble(dr["Tutar"]);
                }
                // Every row, the first one included, adds quantity, price and amount as strings in
                // that order.
                this.kalem.Rows.Add(dr["Miktar1"].ToString(), dr["Fiyat"].ToString(), dr["Tutar"].ToString());
            }
            return this.veriVar;
        }

        /// <summary>
        /// The picture in the stock picture folder named after the stock code, or null.
        /// </summary>
        public Image StokResim()
        {
            // With no stock code or no folder, null comes back without touching the disk.
            if (this.stokKod == "" || !Directory.Exists(this.stokResimYolu))
                return null;
            // The pattern stokKod + ".*" matches any extension, e.g. code A1 matches A1.jpg or
            // A1.png; the first file returned is used.
            foreach (string dosya in Directory.GetFiles(this.stokResimYolu, this.stokKod + ".*"))
                return Image.FromStream(new MemoryStream(File.ReadAllBytes(dosya)));
            return null;
        }

        public double Miktar { get { return this.miktar; } }

        public double Tutar { get { return this.tutar; } }

        public DataTable Kalem { get { return this.kalem; } }
    }
}
