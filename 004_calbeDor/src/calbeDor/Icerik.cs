using System.Data;
using priraTia;

namespace calbeDor
{
    public partial class Icerik
    {
        private string sorguMetni;

        private string tezgahParametre;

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

        private DataTable kalem;

        /// <summary>
        /// All values start out empty or zero. The grid reads the item table's columns by name: ID,
        /// ID1 and ID2.
        /// </summary>
        public Icerik()
        {
            this.TezgahKod = "";
            this.TezgahIsim = "";

            this.CariKod = "";
            this.CariTip = "";
            this.CariUnvan = "";

            this.StokKod = "";
            this.StokIsim = "";

            this.Birim = "";
            this.Fiyat = 0.0;
            this.Miktar = 0.0;
            this.Tutar = 0.0;

            // The columns must keep the field names ID, ID1 and ID2 that the grid columns are
            // bound to.
            this.Kalem = new DataTable();
            this.Kalem.Columns.Add("ID", typeof(string));
            this.Kalem.Columns.Add("ID1", typeof(string));
            this.Kalem.Columns.Add("ID2", typeof(string));
        }

        /// <summary>
        /// The properties are read-only and are set only in the constructor, so they keep their
        /// start values.
        /// </summary>
        public string TezgahKod { get; }

        public string TezgahIsim { get; }

        public string CariKod { get; }

        public string CariTip { get; }

        public string CariUnvan { get; }

        public string StokKod { get; }

        public string StokIsim { get; }

        public string Birim { get; }

        public double Fiyat { get; }

        /// <summary>
        /// Always reports success, so Yenile always rebuilds and clears the item table.
        /// </summary>
        public bool Guncelle()
        {
            return true;
        }

        public double Miktar { get; }

        public double Tutar { get; }

        public DataTable Kalem { get; }
    }
}
