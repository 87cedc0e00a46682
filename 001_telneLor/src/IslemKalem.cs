/*
 * Maps one row of the IslemKalem table onto an object with one field per column, and reads, writes
 * and deletes that row through a connection and transaction the caller supplies. A row is found by
 * seven key values: Firma, KaynakTip, KaynakID, KullaniciID, IslemZamani compared to the whole
 * second, IslemKod and KalemNo. All key values except KalemNo come only from a constructor or from
 * Load. Load fills fields from the first row a filter returns, Save inserts or updates the row
 * matching the key and captures the stored Birim1, Miktar1 and Tutar, and Delete removes matching
 * rows. SQL errors come back inside priraTia.ResultInfo values, except in the loading constructor,
 * which throws them.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace telneLor
{
    /// <summary>
    /// Each private field mirrors one column of IslemKalem. Init gives them defaults, Load
    /// overwrites them from a row, and Save copies them back into a row, so a new column has to be
    /// added in all three places.
    /// </summary>
    public class IslemKalem
    {
        //===========================================================
        //' 1.EKLENTI
        //===========================================================
        private string m_strStokBirimEski;
        /// <summary>
        /// Lets a caller set the three old values directly. Load and Save both clear and refill
        /// them, so values set here last only until the next of those calls. For example,
        /// LogMevcut("KG", 5, 100) followed by a Save that inserts leaves "", 0 and 0.
        /// </summary>
        public void LogMevcut(string eskibirim, double eskimiktar, double eskitutar)
        {
            m_strStokBirimEski = eskibirim;
            m_dblMiktarEski = eskimiktar;
            m_dblTutarEski = eskitutar;
        }
        /// <summary>
        /// Together with m_strStokBirimEski, holds the old-value triple. Load, Save, LogMevcut and
        /// Init are the only places that write it.
        /// </summary>
        private double m_dblMiktarEski;
        private double m_dblTutarEski;
        // The old values for IslemLog.Kayit, as Load and Save leave them.
        public string StokBirimEski
        {
            get { return m_strStokBirimEski; }
        }
        public double MiktarEski
        {
            get { return m_dblMiktarEski; }
        }
        public double TutarEski
        {
            get { return m_dblTutarEski; }
        }
        //===========================================================
        //' 2.EKLENTI
        //===========================================================
        private void Init()
        {
            // Runs before any constructor applies its arguments, so every field starts defined.
            // Strings start as "" rather than null, which lets Kriterler and Kodlar skip them and
            // lets Save write an empty string into each column. Dates start at the current time,
            // ParaBirimi starts as "TL" with Kur 1, and amounts start at 0.
            m_strStokBirimEski = "";
            m_dblMiktarEski = 0;
            m_dblTutarEski = 0;
            m_strFirma = "";
            m_lngID = 0;
            m_strKaynakTip = "";
            m_lngKaynakID = 0;
            m_lngKullaniciID = 0;
            // The current time carries fractions of a second. The key queries format this value
            // without them and compare with datediff in seconds, so the fraction never takes part
            // in finding the row.
            m_dtmIslemZamani = System.DateTime.Now;
            m_strIslemKonum = "";
            m_dtmIslemTarih = System.DateTime.Now;
            m_strIslemGurup = "";
            m_strIslemKod = "";
            m_strIslemIsim = "";
            m_intKalemNo = 0;
            m_strIslemBarkod = "";
            m_strKalemBarkod = "";
            m_lngCariID = 0;
            m_strBA = "";
            m_lngKarsiCariID = 0;
            m_lngDepoID = 0;
            m_strGC = "";
            m_lngKarsiDepoID = 0;
            m_lngStokID = 0;
            m_blnBayatStok = false;
            m_dblMiktar1 = 0;
            m_strBirim1 = "";
            m_dblMiktar2 = 0;
            m_strBirim2 = "";
            m_dblDFiyat = 0;
            m_strParaBirimi = "TL";
            m_dblKur = 1;
            m_dblFiyat = 0;
            m_dblIskontoYuzde = 0;
            m_dblDIskontoTutar = 0;
            m_dblIskontoTutar = 0;
            m_dblKDVYuzde = 0;
            m_blnKDVDahil = false;
            m_dblDKDVTutar = 0;
            m_dblKDVTutar = 0;
            m_dblDTutar = 0;
            m_dblTutar = 0;
            m_dblToplamTutar = 0;
            m_intOdemeTipi = 0;
            m_strOdemeBilgi = "";
            m_strAciklama = "";
            m_dtmVadeTarihi = System.DateTime.Now;
            m_blnEntegrasyon = false;
            m_lngIslemSonucID = 0;
            m_strKayitTip = "";
            m_lngKayitID = 0;
            m_lngGuzergahID = 0;
            m_lngMasrafMerkeziID = 0;
            m_lngMasrafID = 0;
            m_intMasrafGun = 0;
            m_strEvrakTip = "";
            m_dtmEvrakTarih = System.DateTime.Now;
            m_strEvrakSeriNo = "";
            m_lngEvrakID = 0;
            m_strKod1 = "";
            m_strKod2 = "";
            m_strKod3 = "";
            m_strKod4 = "";
            m_strIslemKriter1 = "";
            m_strIslemKriter2 = "";
            m_strIslemKriter3 = "";
            m_strIslemKriter4 = "";
            m_strIslemKriter5 = "";
            m_strIslemKriter6 = "";
            m_strIslemKriter7 = "";
            m_strIslemKriter8 = "";
            m_strIslemKriter9 = "";
            m_strIslemKriter10 = "";
            m_blnIslemBarkodKasa = false;
            m_lngPOSID = 0;
            m_strPOSFisReferans = "";
            m_intIptalKod = 0;
            // Unlike the other dates, IptalZaman starts at a fixed early date rather than the
            // current time. Save writes that value unchanged unless a caller sets the property.
            m_dtmIptalZaman = new DateTime(1900, 1, 1).Date;
            m_lngIptalKIOSKID = 0;
            m_lngIptalKullaniciID = 0;
            m_strHesapFisi = "";
        }
        //===========================================================
        //' 3.EKLENTI
        //===========================================================
        public IslemKalem()
        {
            // Yields an object holding only Init defaults. Key fields other than KalemNo have no
            // setters, so this object can get them only from Load.
            Init();
        }

        /// <summary>
        /// On an update, Save keeps a nonzero ID given here unchanged. Save copies the stored ID
        /// only when m_lngID is 0, and it never writes ID into the row.
        /// </summary>
        public IslemKalem(long ID, string Firma, string KaynakTip, long KaynakID, long KullaniciID, System.DateTime IslemZamani, string IslemKod, int KalemNo)
        {
            Init();
            // Sets the key fields and ID without reading the database. Save reads the ID back from
            // @@IDENTITY when it inserts.
            m_lngID = ID;
            m_strFirma = Firma;
            m_strKaynakTip = KaynakTip;
            m_lngKaynakID = KaynakID;
            m_lngKullaniciID = KullaniciID;
            m_dtmIslemZamani = IslemZamani;
            m_strIslemKod = IslemKod;
            m_intKalemNo = KalemNo;
        }

        /// <summary>
        /// Sets the key fields, then reads the matching row in the given transaction. If no row
        /// matches, Load still reports success with "Data.NotFound", so no exception is thrown and
        /// the object keeps the key values and Init defaults. The only failures that throw here are
        /// SQL errors Load returns in its result.
        /// </summary>
        public IslemKalem(SqlConnection scn, SqlTransaction trn, string Firma, string KaynakTip, long KaynakID, long KullaniciID, System.DateTime IslemZamani, string IslemKod, int KalemNo)
        {
            Init();
            m_strFirma = Firma;
            m_strKaynakTip = KaynakTip;
            m_lngKaynakID = KaynakID;
            m_lngKullaniciID = KullaniciID;
            m_dtmIslemZamani = IslemZamani;
            m_strIslemKod = IslemKod;
            m_intKalemNo = KalemNo;
            // String keys are wrapped in quotes after SqlText doubles their quotes. Numbers are
            // inlined as text. The time is written as "yyyy-MM-ddTHH:mm:ss". For example, given
            // 10:15:30.200, a stored 10:15:30.700 gives datediff 0 and matches, while a stored
            // 10:15:31.100 gives -1 and does not.
            priraTia.ResultInfo result = Load(scn, trn, "Firma='" + SqlText(m_strFirma.ToString()) + "' and KaynakTip='" + SqlText(m_strKaynakTip.ToString()) + "' and KaynakID=" + m_lngKaynakID.ToString() + " and KullaniciID=" + m_lngKullaniciID.ToString() + " and datediff(second,IslemZamani,'" + m_dtmIslemZamani.ToString("yyyy-MM-ddTHH:mm:ss") + "')=0 and IslemKod='" + SqlText(m_strIslemKod.ToString()) + "' and KalemNo=" + m_intKalemNo.ToString());
            // Turns a failed Load into an exception, because a constructor cannot return the
            // ResultInfo.
            if (result.Error != null) throw result.Error;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside '...' in SQL text; for example,
        /// a'b becomes a''b. A null value is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        //===========================================================
        //' 4.EKLENTI
        //===========================================================

        private string m_strFirma;
        /// <summary>
        /// Key properties such as this one have only getters. Their values come from the
        /// constructors or from Load, and Save writes them back into the row it matched on.
        /// </summary>
        public string Firma
        {
            get
            {
                return m_strFirma;
            }
        }

        private long m_lngID;
        public long ID
        {
            get
            {
                return m_lngID;
            }
        }

        private string m_strKaynakTip;
        public string KaynakTip
        {
            get
            {
                return m_strKaynakTip;
            }
        }

        private long m_lngKaynakID;
        public long KaynakID
        {
            get
            {
                return m_lngKaynakID;
            }
        }

        private long m_lngKullaniciID;
        public long KullaniciID
        {
            get
            {
                return m_lngKullaniciID;
            }
        }

        private System.DateTime m_dtmIslemZamani;
        public System.DateTime IslemZamani
        {
            get
            {
                return m_dtmIslemZamani;
            }
        }

        private string m_strIslemKonum;
        public string IslemKonum
        {
            get
            {
                return m_strIslemKonum;
            }
            set
            {
                m_strIslemKonum = value;
            }
        }

        private System.DateTime m_dtmIslemTarih;
        public System.DateTime IslemTarih
        {
            get
            {
                return m_dtmIslemTarih;
            }
            set
            {
                m_dtmIslemTarih = value;
            }
        }

        private string m_strIslemGurup;
        public string IslemGurup
        {
            get
            {
                return m_strIslemGurup;
            }
            set
            {
                m_strIslemGurup = value;
            }
        }

        private string m_strIslemKod;
        public string IslemKod
        {
            get
            {
                return m_strIslemKod;
            }
        }

        private string m_strIslemIsim;
        public string IslemIsim
        {
            get
            {
                return m_strIslemIsim;
            }
            set
            {
                m_strIslemIsim = value;
            }
        }

        private int m_intKalemNo;
        /// <summary>
        /// Unlike the other key fields, KalemNo can be set. Save looks for the row by the current
        /// number, so changing KalemNo on a loaded object and saving inserts a new line instead of
        /// moving the old one.
        /// </summary>
        public int KalemNo
        {
            get
            {
                return m_intKalemNo;
            }
            set
            {
                m_intKalemNo = value;
            }
        }

        private string m_strIslemBarkod;
        public string IslemBarkod
        {
            get
            {
                return m_strIslemBarkod;
            }
            set
            {
                m_strIslemBarkod = value;
            }
        }

        private string m_strKalemBarkod;
        public string KalemBarkod
        {
            get
            {
                return m_strKalemBarkod;
            }
            set
            {
                m_strKalemBarkod = value;
            }
        }

        private long m_lngCariID;
        public long CariID
        {
            get
            {
                return m_lngCariID;
            }
            set
            {
                m_lngCariID = value;
            }
        }

        private string m_strBA;
        public string BA
        {
            get
            {
                return m_strBA;
            }
            set
            {
                m_strBA = value;
            }
        }

        private long m_lngKarsiCariID;
        public long KarsiCariID
        {
            get
            {
                return m_lngKarsiCariID;
            }
            set
            {
                m_lngKarsiCariID = value;
            }
        }

        private long m_lngDepoID;
        public long DepoID
        {
            get
            {
                return m_lngDepoID;
            }
            set
            {
                m_lngDepoID = value;
            }
        }

        private string m_strGC;
        public string GC
        {
            get
            {
                return m_strGC;
            }
            set
            {
                m_strGC = value;
            }
        }

        private long m_lngKarsiDepoID;
        public long KarsiDepoID
        {
            get
            {
                return m_lngKarsiDepoID;
            }
            set
            {
                m_lngKarsiDepoID = value;
            }
        }

        private long m_lngStokID;
        public long StokID
        {
            get
            {
                return m_lngStokID;
            }
            set
            {
                m_lngStokID = value;
            }
        }

        private bool m_blnBayatStok;
        public bool BayatStok
        {
            get
            {
                return m_blnBayatStok;
            }
            set
            {
                m_blnBayatStok = value;
            }
        }

        private double m_dblMiktar1;
        public double Miktar1
        {
            get
            {
                return m_dblMiktar1;
            }
            set
            {
                m_dblMiktar1 = value;
            }
        }

        private string m_strBirim1;
        public string Birim1
        {
            get
            {
                return m_strBirim1;
            }
            set
            {
                m_strBirim1 = value;
            }
        }

        private double m_dblMiktar2;
        public double Miktar2
        {
            get
            {
                return m_dblMiktar2;
            }
            set
            {
                m_dblMiktar2 = value;
            }
        }

        private string m_strBirim2;
        public string Birim2
        {
            get
            {
                return m_strBirim2;
            }
            set
            {
                m_strBirim2 = value;
            }
        }

        /// <summary>
        /// Amount, rate and tax fields are stored exactly as set. Nothing in this class computes
        /// one from another, so any relation between them has to come from the caller.
        /// </summary>
        private double m_dblDFiyat;
        public double DFiyat
        {
            get
            {
                return m_dblDFiyat;
            }
            set
            {
                m_dblDFiyat = value;
            }
        }

        private string m_strParaBirimi;
        public string ParaBirimi
        {
            get
            {
                return m_strParaBirimi;
            }
            set
            {
                m_strParaBirimi = value;
            }
        }

        private double m_dblKur;
        public double Kur
        {
            get
            {
                return m_dblKur;
            }
            set
            {
                m_dblKur = value;
            }
        }

        private double m_dblFiyat;
        public double Fiyat
        {
            get
            {
                return m_dblFiyat;
            }
            set
            {
                m_dblFiyat = value;
            }
        }

        private double m_dblIskontoYuzde;
        public double IskontoYuzde
        {
            get
            {
                return m_dblIskontoYuzde;
            }
            set
            {
                m_dblIskontoYuzde = value;
            }
        }

        private double m_dblDIskontoTutar;
        public double DIskontoTutar
        {
            get
            {
                return m_dblDIskontoTutar;
            }
            set
            {
                m_dblDIskontoTutar = value;
            }
        }

        private double m_dblIskontoTutar;
        public double IskontoTutar
        {
            get
            {
                return m_dblIskontoTutar;
            }
            set
            {
                m_dblIskontoTutar = value;
            }
        }

        private double m_dblKDVYuzde;
        public double KDVYuzde
        {
            get
            {
                return m_dblKDVYuzde;
            }
            set
            {
                m_dblKDVYuzde = value;
            }
        }

        private bool m_blnKDVDahil;
        public bool KDVDahil
        {
            get
            {
                return m_blnKDVDahil;
            }
            set
            {
                m_blnKDVDahil = value;
            }
        }

        private double m_dblDKDVTutar;
        public double DKDVTutar
        {
            get
            {
                return m_dblDKDVTutar;
            }
            set
            {
                m_dblDKDVTutar = value;
            }
        }

        private double m_dblKDVTutar;
        public double KDVTutar
        {
            get
            {
                return m_dblKDVTutar;
            }
            set
            {
                m_dblKDVTutar = value;
            }
        }

        private double m_dblDTutar;
        public double DTutar
        {
            get
            {
                return m_dblDTutar;
            }
            set
            {
                m_dblDTutar = value;
            }
        }

        private double m_dblTutar;
        public double Tutar
        {
            get
            {
                return m_dblTutar;
            }
            set
            {
                m_dblTutar = value;
            }
        }

        private double m_dblToplamTutar;
        public double ToplamTutar
        {
            get
            {
                return m_dblToplamTutar;
            }
            set
            {
                m_dblToplamTutar = value;
            }
        }

        private int m_intOdemeTipi;
        public int OdemeTipi
        {
            get
            {
                return m_intOdemeTipi;
            }
            set
            {
                m_intOdemeTipi = value;
            }
        }

        private string m_strOdemeBilgi;
        public string OdemeBilgi
        {
            get
            {
                return m_strOdemeBilgi;
            }
            set
            {
                m_strOdemeBilgi = value;
            }
        }

        private string m_strAciklama;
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

        private System.DateTime m_dtmVadeTarihi;
        public System.DateTime VadeTarihi
        {
            get
            {
                return m_dtmVadeTarihi;
            }
            set
            {
                m_dtmVadeTarihi = value;
            }
        }

        private bool m_blnEntegrasyon;
        public bool Entegrasyon
        {
            get
            {
                return m_blnEntegrasyon;
            }
            set
            {
                m_blnEntegrasyon = value;
            }
        }

        private long m_lngIslemSonucID;
        public long IslemSonucID
        {
            get
            {
                return m_lngIslemSonucID;
            }
            set
            {
                m_lngIslemSonucID = value;
            }
        }

        private string m_strKayitTip;
        public string KayitTip
        {
            get
            {
                return m_strKayitTip;
            }
            set
            {
                m_strKayitTip = value;
            }
        }

        private long m_lngKayitID;
        public long KayitID
        {
            get
            {
                return m_lngKayitID;
            }
            set
            {
                m_lngKayitID = value;
            }
        }

        private long m_lngGuzergahID;
        public long GuzergahID
        {
            get
            {
                return m_lngGuzergahID;
            }
            set
            {
                m_lngGuzergahID = value;
            }
        }

        private long m_lngMasrafMerkeziID;
        public long MasrafMerkeziID
        {
            get
            {
                return m_lngMasrafMerkeziID;
            }
            set
            {
                m_lngMasrafMerkeziID = value;
            }
        }

        private long m_lngMasrafID;
        public long MasrafID
        {
            get
            {
                return m_lngMasrafID;
            }
            set
            {
                m_lngMasrafID = value;
            }
        }

        private int m_intMasrafGun;
        public int MasrafGun
        {
            get
            {
                return m_intMasrafGun;
            }
            set
            {
                m_intMasrafGun = value;
            }
        }

        private string m_strEvrakTip;
        public string EvrakTip
        {
            get
            {
                return m_strEvrakTip;
            }
            set
            {
                m_strEvrakTip = value;
            }
        }

        private System.DateTime m_dtmEvrakTarih;
        public System.DateTime EvrakTarih
        {
            get
            {
                return m_dtmEvrakTarih;
            }
            set
            {
                m_dtmEvrakTarih = value;
            }
        }

        private string m_strEvrakSeriNo;
        public string EvrakSeriNo
        {
            get
            {
                return m_strEvrakSeriNo;
            }
            set
            {
                m_strEvrakSeriNo = value;
            }
        }

        private long m_lngEvrakID;
        public long EvrakID
        {
            get
            {
                return m_lngEvrakID;
            }
            set
            {
                m_lngEvrakID = value;
            }
        }

        private string m_strKod1;
        public string Kod1
        {
            get
            {
                return m_strKod1;
            }
            set
            {
                m_strKod1 = value;
            }
        }

        private string m_strKod2;
        public string Kod2
        {
            get
            {
                return m_strKod2;
            }
            set
            {
                m_strKod2 = value;
            }
        }

        private string m_strKod3;
        public string Kod3
        {
            get
            {
                return m_strKod3;
            }
            set
            {
                m_strKod3 = value;
            }
        }

        private string m_strKod4;
        public string Kod4
        {
            get
            {
                return m_strKod4;
            }
            set
            {
                m_strKod4 = value;
            }
        }

        private string m_strIslemKriter1;
        public string IslemKriter1
        {
            get
            {
                return m_strIslemKriter1;
            }
            set
            {
                m_strIslemKriter1 = value;
            }
        }

        private string m_strIslemKriter2;
        public string IslemKriter2
        {
            get
            {
                return m_strIslemKriter2;
            }
            set
            {
                m_strIslemKriter2 = value;
            }
        }

        private string m_strIslemKriter3;
        public string IslemKriter3
        {
            get
            {
                return m_strIslemKriter3;
            }
            set
            {
                m_strIslemKriter3 = value;
            }
        }

        private string m_strIslemKriter4;
        public string IslemKriter4
        {
            get
            {
                return m_strIslemKriter4;
            }
            set
            {
                m_strIslemKriter4 = value;
            }
        }

        private string m_strIslemKriter5;
        public string IslemKriter5
        {
            get
            {
                return m_strIslemKriter5;
            }
            set
            {
                m_strIslemKriter5 = value;
            }
        }

        private string m_strIslemKriter6;
        public string IslemKriter6
        {
            get
            {
                return m_strIslemKriter6;
            }
            set
            {
                m_strIslemKriter6 = value;
            }
        }

        private string m_strIslemKriter7;
        public string IslemKriter7
        {
            get
            {
                return m_strIslemKriter7;
            }
            set
            {
                m_strIslemKriter7 = value;
            }
        }

        private string m_strIslemKriter8;
        public string IslemKriter8
        {
            get
            {
                return m_strIslemKriter8;
            }
            set
            {
                m_strIslemKriter8 = value;
            }
        }

        private string m_strIslemKriter9;
        public string IslemKriter9
        {
            get
            {
                return m_strIslemKriter9;
            }
            set
            {
                m_strIslemKriter9 = value;
            }
        }

        private string m_strIslemKriter10;
        public string IslemKriter10
        {
            get
            {
                return m_strIslemKriter10;
            }
            set
            {
                m_strIslemKriter10 = value;
            }
        }

        private bool m_blnIslemBarkodKasa;
        public bool IslemBarkodKasa
        {
            get
            {
                return m_blnIslemBarkodKasa;
            }
            set
            {
                m_blnIslemBarkodKasa = value;
            }
        }

        private long m_lngPOSID;
        public long POSID
        {
            get
            {
                return m_lngPOSID;
            }
            set
            {
                m_lngPOSID = value;
            }
        }

        private string m_strPOSFisReferans;
        public string POSFisReferans
        {
            get
            {
                return m_strPOSFisReferans;
            }
            set
            {
                m_strPOSFisReferans = value;
            }
        }

        private int m_intIptalKod;
        public int IptalKod
        {
            get
            {
                return m_intIptalKod;
            }
            set
            {
                m_intIptalKod = value;
            }
        }

        private System.DateTime m_dtmIptalZaman;
        public System.DateTime IptalZaman
        {
            get
            {
                return m_dtmIptalZaman;
            }
            set
            {
                m_dtmIptalZaman = value;
            }
        }

        private long m_lngIptalKIOSKID;
        public long IptalKIOSKID
        {
            get
            {
                return m_lngIptalKIOSKID;
            }
            set
            {
                m_lngIptalKIOSKID = value;
            }
        }

        private long m_lngIptalKullaniciID;
        public long IptalKullaniciID
        {
            get
            {
                return m_lngIptalKullaniciID;
            }
            set
            {
                m_lngIptalKullaniciID = value;
            }
        }

        private string m_strHesapFisi;
        public string HesapFisi
        {
            get
            {
                return m_strHesapFisi;
            }
            set
            {
                m_strHesapFisi = value;
            }
        }
        //===========================================================
        //' 1.GENIII
        //===========================================================
        public string Kriterler
        {
            // Builds a comma-separated list of IslemKriter1 to IslemKriter10 in order, leaving out
            // empty values so no comma is doubled. For example, Kriter1 "A", Kriter2 "" and
            // Kriter3 "B" give "A,B". If all ten are empty, the result is "".
            get
            {
                string strKRTS = "";
                if (m_strIslemKriter1 != "")
                {
                    // A comma goes in only when something is already in the list, so the first
                    // non-empty value has no leading comma.
                    if (strKRTS != "")
                    {
                        strKRTS += ",";
                    }
                    strKRTS += m_strIslemKriter1;
                }
                if (m_strIslemKriter2 != "")
                {
                    if (strKRTS != "")
                    {
                        strKRTS += ",";
                    }
                    strKRTS += m_strIslemKriter2;
                }
                if (m_strIslemKriter3 != "")
                {
                    if (strKRTS != "")
                    {
                        strKRTS += ",";
                    }
                    strKRTS += m_strIslemKriter3;
                }
                if (m_strIslemKriter4 != "")
                {
                    if (strKRTS != "")
                    {
                        strKRTS += ",";
                    }
                    strKRTS += m_strIslemKriter4;
                }
                if (m_strIslemKriter5 != "")
                {
                    if (strKRTS != "")
                    {
                        strKRTS += ",";
                    }
                    strKRTS += m_strIslemKriter5;
                }
                if (m_strIslemKriter6 != "")
                {
                    if (strKRTS != "")
                    {
                        strKRTS += ",";
                    }
                    strKRTS += m_strIslemKriter6;
                }
                if (m_strIslemKriter7 != "")
                {
                    if (strKRTS != "")
                    {
                        strKRTS += ",";
                    }
                    strKRTS += m_strIslemKriter7;
                }
                if (m_strIslemKriter8 != "")
                {
                    if (strKRTS != "")
                    {
                        strKRTS += ",";
                    }
                    strKRTS += m_strIslemKriter8;
                }
                if (m_strIslemKriter9 != "")
                {
                    if (strKRTS != "")
                    {
                        strKRTS += ",";
                    }
                    strKRTS += m_strIslemKriter9;
                }
                if (m_strIslemKriter10 != "")
                {
                    if (strKRTS != "")
                    {
                        strKRTS += ",";
                    }
                    strKRTS += m_strIslemKriter10;
                }
                // The getter builds the text anew on each read, so it always reflects the current
                // fields.
                return strKRTS;
            }
        }
        public string Kodlar
        {
            // Applies the same joining rule to Kod1 to Kod4. For example, Kod1 "", Kod2 "X", Kod3
            // "Y" and Kod4 "" give "X,Y".
            get
            {
                string strKDLR = "";
                if (m_strKod1 != "")
                {
                    if (strKDLR != "")
                    {
                        strKDLR += ",";
                    }
                    strKDLR += m_strKod1;
                }
                if (m_strKod2 != "")
                {
                    if (strKDLR != "")
                    {
                        strKDLR += ",";
                    }
                    strKDLR += m_strKod2;
                }
                if (m_strKod3 != "")
                {
                    if (strKDLR != "")
                    {
                        strKDLR += ",";
                    }
                    strKDLR += m_strKod3;
                }
                if (m_strKod4 != "")
                {
                    if (strKDLR != "")
                    {
                        strKDLR += ",";
                    }
                    strKDLR += m_strKod4;
                }
                return strKDLR;
            }
        }

        //===========================================================
        //' 1.BASIC
        //===========================================================
        //' 1.KOD
        //===========================================================
        public priraTia.ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
        {
            // The old values are cleared before the query, so a failed or empty load leaves "", 0
            // and 0 rather than values from an earlier call.
            m_strStokBirimEski = "";
            m_dblMiktarEski = 0;
            m_dblTutarEski = 0;
            string sqlRsltTxt = "";
            string strSQL = "select * from IslemKalem";
            // SqlWhere is added as raw SQL text, so callers must quote and escape string values
            // themselves, as the constructor and KalemNo_Sirala do with SqlText. An empty filter
            // selects the whole table.
            if (SqlWhere != "")
            {
                strSQL += " where " + SqlWhere;
            }
            strSQL += ";";
            // A command on a connection with an open transaction has to carry that transaction.
            // trn must therefore belong to scn, or be null when none is open.
            SqlCommand cmd = new SqlCommand(strSQL, scn, trn);
            SqlDataReader dtr;
            try
            {
                // If the query fails, only SqlException is caught. The command is disposed and the
                // failure returns with the "DB.SqlSelect" text and the exception.
                dtr = cmd.ExecuteReader();
            }
            catch (SqlException ex)
            {
                cmd.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlSelect", ex);
            }
            // Only the first row read is used. With no order by, which row comes first among
            // several matches is up to the server.
            if (dtr.Read() == true)
            {
                sqlRsltTxt = "Data.Found";
            //' 2.KOD
                //==========================================================
                if (dtr["Firma"] != DBNull.Value) {
                    // Each column is copied only when it is not DBNull, so a NULL column leaves
                    // the field's earlier value. For example, an object whose Aciklama was "x"
                    // keeps "x" if the row's Aciklama is NULL.
                    m_strFirma = dtr["Firma"].ToString();
                }
                if (dtr["ID"] != DBNull.Value) {
                    // The casts need exact SQL types: (long) expects bigint, (int) expects int,
                    // (double) expects float and (bool) expects bit. Any other column type throws
                    // InvalidCastException, which is not caught here and reaches the caller.
                    m_lngID = (long)dtr["ID"];
                }
                if (dtr["KaynakTip"] != DBNull.Value) {
                    m_strKaynakTip = dtr["KaynakTip"].ToString();
                }
                if (dtr["KaynakID"] != DBNull.Value) {
                    m_lngKaynakID = (long)dtr["KaynakID"];
                }
                if (dtr["KullaniciID"] != DBNull.Value) {
                    m_lngKullaniciID = (long)dtr["KullaniciID"];
                }
                if (dtr["IslemZamani"] != DBNull.Value) {
                    // This overwrites the object's time with the stored one, fractions included.
                    // Later Save, Delete and KalemNo_Sirala calls key on the stored second.
                    m_dtmIslemZamani = (System.DateTime)dtr["IslemZamani"];
                }
                if (dtr["IslemKonum"] != DBNull.Value) {
                    m_strIslemKonum = dtr["IslemKonum"].ToString();
                }
                if (dtr["IslemTarih"] != DBNull.Value) {
                    m_dtmIslemTarih = (System.DateTime)dtr["IslemTarih"];
                }
                if (dtr["IslemGurup"] != DBNull.Value) {
                    m_strIslemGurup = dtr["IslemGurup"].ToString();
                }
                if (dtr["IslemKod"] != DBNull.Value) {
                    m_strIslemKod = dtr["IslemKod"].ToString();
                }
                if (dtr["IslemIsim"] != DBNull.Value) {
                    m_strIslemIsim = dtr["IslemIsim"].ToString();
                }
                if (dtr["KalemNo"] != DBNull.Value) {
                    m_intKalemNo = (int)dtr["KalemNo"];
                }
                if (dtr["IslemBarkod"] != DBNull.Value) {
                    m_strIslemBarkod = dtr["IslemBarkod"].ToString();
                }
                if (dtr["KalemBarkod"] != DBNull.Value) {
                    m_strKalemBarkod = dtr["KalemBarkod"].ToString();
                }
                if (dtr["CariID"] != DBNull.Value) {
                    m_lngCariID = (long)dtr["CariID"];
                }
                if (dtr["BA"] != DBNull.Value) {
                    m_strBA = dtr["BA"].ToString();
                }
                if (dtr["KarsiCariID"] != DBNull.Value) {
                    m_lngKarsiCariID = (long)dtr["KarsiCariID"];
                }
                if (dtr["DepoID"] != DBNull.Value) {
                    m_lngDepoID = (long)dtr["DepoID"];
                }
                if (dtr["GC"] != DBNull.Value) {
                    m_strGC = dtr["GC"].ToString();
                }
                if (dtr["KarsiDepoID"] != DBNull.Value) {
                    m_lngKarsiDepoID = (long)dtr["KarsiDepoID"];
                }
                if (dtr["StokID"] != DBNull.Value) {
                    m_lngStokID = (long)dtr["StokID"];
                }
                if (dtr["BayatStok"] != DBNull.Value) {
                    m_blnBayatStok = (bool)dtr["BayatStok"];
                }
                if (dtr["Miktar1"] != DBNull.Value) {
                    m_dblMiktar1 = (double)dtr["Miktar1"];
                }
                if (dtr["Birim1"] != DBNull.Value) {
                    m_strBirim1 = dtr["Birim1"].ToString();
                }
                if (dtr["Miktar2"] != DBNull.Value) {
                    m_dblMiktar2 = (double)dtr["Miktar2"];
                }
                if (dtr["Birim2"] != DBNull.Value) {
                    m_strBirim2 = dtr["Birim2"].ToString();
                }
                if (dtr["DFiyat"] != DBNull.Value) {
                    m_dblDFiyat = (double)dtr["DFiyat"];
                }
                if (dtr["ParaBirimi"] != DBNull.Value) {
                    m_strParaBirimi = dtr["ParaBirimi"].ToString();
                }
                if (dtr["Kur"] != DBNull.Value) {
                    m_dblKur = (double)dtr["Kur"];
                }
                if (dtr["Fiyat"] != DBNull.Value) {
                    m_dblFiyat = (double)dtr["Fiyat"];
                }
                if (dtr["IskontoYuzde"] != DBNull.Value) {
                    m_dblIskontoYuzde = (double)dtr["IskontoYuzde"];
                }
                if (dtr["DIskontoTutar"] != DBNull.Value) {
                    m_dblDIskontoTutar = (double)dtr["DIskontoTutar"];
                }
                if (dtr["IskontoTutar"] != DBNull.Value) {
                    m_dblIskontoTutar = (double)dtr["IskontoTutar"];
                }
                if (dtr["KDVYuzde"] != DBNull.Value) {
                    m_dblKDVYuzde = (double)dtr["KDVYuzde"];
                }
                if (dtr["KDVDahil"] != DBNull.Value) {
                    m_blnKDVDahil = (bool)dtr["KDVDahil"];
                }
                if (dtr["DKDVTutar"] != DBNull.Value) {
                    m_dblDKDVTutar = (double)dtr["DKDVTutar"];
                }
                if (dtr["KDVTutar"] != DBNull.Value) {
                    m_dblKDVTutar = (double)dtr["KDVTutar"];
                }
                if (dtr["DTutar"] != DBNull.Value) {
                    m_dblDTutar = (double)dtr["DTutar"];
                }
                if (dtr["Tutar"] != DBNull.Value) {
                    m_dblTutar = (double)dtr["Tutar"];
                }
                if (dtr["ToplamTutar"] != DBNull.Value) {
                    m_dblToplamTutar = (double)dtr["ToplamTutar"];
                }
                if (dtr["OdemeTipi"] != DBNull.Value) {
                    m_intOdemeTipi = (int)dtr["OdemeTipi"];
                }
                if (dtr["OdemeBilgi"] != DBNull.Value) {
                    m_strOdemeBilgi = dtr["OdemeBilgi"].ToString();
                }
                if (dtr["Aciklama"] != DBNull.Value) {
                    m_strAciklama = dtr["Aciklama"].ToString();
                }
                if (dtr["VadeTarihi"] != DBNull.Value) {
                    m_dtmVadeTarihi = (System.DateTime)dtr["VadeTarihi"];
                }
                if (dtr["Entegrasyon"] != DBNull.Value) {
                    m_blnEntegrasyon = (bool)dtr["Entegrasyon"];
                }
                if (dtr["IslemSonucID"] != DBNull.Value) {
                    m_lngIslemSonucID = (long)dtr["IslemSonucID"];
                }
                if (dtr["KayitTip"] != DBNull.Value) {
                    m_strKayitTip = dtr["KayitTip"].ToString();
                }
                if (dtr["KayitID"] != DBNull.Value) {
                    m_lngKayitID = (long)dtr["KayitID"];
                }
                if (dtr["GuzergahID"] != DBNull.Value) {
                    m_lngGuzergahID = (long)dtr["GuzergahID"];
                }
                if (dtr["MasrafMerkeziID"] != DBNull.Value) {
                    m_lngMasrafMerkeziID = (long)dtr["MasrafMerkeziID"];
                }
                if (dtr["MasrafID"] != DBNull.Value) {
                    m_lngMasrafID = (long)dtr["MasrafID"];
                }
                if (dtr["MasrafGun"] != DBNull.Value) {
                    m_intMasrafGun = (int)dtr["MasrafGun"];
                }
                if (dtr["EvrakTip"] != DBNull.Value) {
                    m_strEvrakTip = dtr["EvrakTip"].ToString();
                }
                if (dtr["EvrakTarih"] != DBNull.Value) {
                    m_dtmEvrakTarih = (System.DateTime)dtr["EvrakTarih"];
                }
                if (dtr["EvrakSeriNo"] != DBNull.Value) {
                    m_strEvrakSeriNo = dtr["EvrakSeriNo"].ToString();
                }
                if (dtr["EvrakID"] != DBNull.Value) {
                    m_lngEvrakID = (long)dtr["EvrakID"];
                }
                if (dtr["Kod1"] != DBNull.Value) {
                    m_strKod1 = dtr["Kod1"].ToString();
                }
                if (dtr["Kod2"] != DBNull.Value) {
                    m_strKod2 = dtr["Kod2"].ToString();
                }
                if (dtr["Kod3"] != DBNull.Value) {
                    m_strKod3 = dtr["Kod3"].ToString();
                }
                if (dtr["Kod4"] != DBNull.Value) {
                    m_strKod4 = dtr["Kod4"].ToString();
                }
                if (dtr["IslemKriter1"] != DBNull.Value) {
                    m_strIslemKriter1 = dtr["IslemKriter1"].ToString();
                }
                if (dtr["IslemKriter2"] != DBNull.Value) {
                    m_strIslemKriter2 = dtr["IslemKriter2"].ToString();
                }
                if (dtr["IslemKriter3"] != DBNull.Value) {
                    m_strIslemKriter3 = dtr["IslemKriter3"].ToString();
                }
                if (dtr["IslemKriter4"] != DBNull.Value) {
                    m_strIslemKriter4 = dtr["IslemKriter4"].ToString();
                }
                if (dtr["IslemKriter5"] != DBNull.Value) {
                    m_strIslemKriter5 = dtr["IslemKriter5"].ToString();
                }
                if (dtr["IslemKriter6"] != DBNull.Value) {
                    m_strIslemKriter6 = dtr["IslemKriter6"].ToString();
                }
                if (dtr["IslemKriter7"] != DBNull.Value) {
                    m_strIslemKriter7 = dtr["IslemKriter7"].ToString();
                }
                if (dtr["IslemKriter8"] != DBNull.Value) {
                    m_strIslemKriter8 = dtr["IslemKriter8"].ToString();
                }
                if (dtr["IslemKriter9"] != DBNull.Value) {
                    m_strIslemKriter9 = dtr["IslemKriter9"].ToString();
                }
                if (dtr["IslemKriter10"] != DBNull.Value) {
                    m_strIslemKriter10 = dtr["IslemKriter10"].ToString();
                }
                if (dtr["IslemBarkodKasa"] != DBNull.Value) {
                    m_blnIslemBarkodKasa = (bool)dtr["IslemBarkodKasa"];
                }
                if (dtr["POSID"] != DBNull.Value) {
                    m_lngPOSID = (long)dtr["POSID"];
                }
                if (dtr["POSFisReferans"] != DBNull.Value) {
                    m_strPOSFisReferans = dtr["POSFisReferans"].ToString();
                }
                if (dtr["IptalKod"] != DBNull.Value) {
                    m_intIptalKod = (int)dtr["IptalKod"];
                }
                if (dtr["IptalZaman"] != DBNull.Value) {
                    m_dtmIptalZaman = (System.DateTime)dtr["IptalZaman"];
                }
                if (dtr["IptalKIOSKID"] != DBNull.Value) {
                    m_lngIptalKIOSKID = (long)dtr["IptalKIOSKID"];
                }
                if (dtr["IptalKullaniciID"] != DBNull.Value) {
                    m_lngIptalKullaniciID = (long)dtr["IptalKullaniciID"];
                }
                if (dtr["HesapFisi"] != DBNull.Value) {
                    m_strHesapFisi = dtr["HesapFisi"].ToString();
                }
                // Right after a load, the old values equal the loaded ones. If the caller then
                // changes Miktar1 from 5 to 8, MiktarEski still reads 5.
                m_strStokBirimEski = m_strBirim1;
                m_dblMiktarEski = m_dblMiktar1;
                m_dblTutarEski = m_dblTutar;
            }
            else
            {
                // A missing row still returns success. Only the message text "Data.Found" or
                // "Data.NotFound" tells the two cases apart.
                sqlRsltTxt = "Data.NotFound";
            }
            // The reader is closed before returning because the connection cannot run another
            // command while a reader is open on it, unless multiple active result sets are
            // enabled.
            dtr.Close();
            dtr.Dispose();
            return new priraTia.ResultInfo(true, sqlRsltTxt, null);
        }
        //' 3.KOD
        //===========================================================
        public priraTia.ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            // The old values are cleared first and are refilled only when an existing row is
            // found. After an insert they stay "", 0 and 0.
            m_strStokBirimEski = "";
            m_dblMiktarEski = 0;
            m_dblTutarEski = 0;
            string sqlRsltTxt = "";
            bool blnRcrdFnd = false;
            // Selects the row by the same seven-value key the constructor uses. The three string
            // keys are parameters, and the numbers and time are inlined. select * is used so
            // SqlCommandBuilder can derive insert and update commands covering every column. The
            // builder needs the selected columns to include a primary or unique key before it can
            // make an update command.
            SqlDataAdapter adp = new SqlDataAdapter("select * from IslemKalem where Firma=@Firma and KaynakTip=@KaynakTip and KaynakID=" + m_lngKaynakID.ToString() + " and KullaniciID=" + m_lngKullaniciID.ToString() + " and datediff(second,IslemZamani,'" + m_dtmIslemZamani.ToString("yyyy-MM-ddTHH:mm:ss") + "')=0 and IslemKod=@IslemKod and KalemNo=" + m_intKalemNo.ToString(), scn);
            adp.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma.ToString());
            adp.SelectCommand.Parameters.AddWithValue("@KaynakTip", m_strKaynakTip.ToString());
            adp.SelectCommand.Parameters.AddWithValue("@IslemKod", m_strIslemKod.ToString());
            SqlCommandBuilder cmb = new SqlCommandBuilder(adp);
            // The select has to carry the transaction before Fill, or executing it on a connection
            // with an open transaction fails. The generated insert and update commands get the
            // same transaction further down.
            adp.SelectCommand.Transaction = trn;
            DataTable dttbl = new DataTable();
            DataRow dtrw;
            object oIdnty;
            try
            {
                // The table receives the schema and at most the matching rows. If the query fails,
                // everything is disposed and "DB.SqlSelect" is returned with the exception.
                adp.Fill(dttbl);
            }
            catch (SqlException ex)
            {
                dttbl.Dispose();
                cmb.Dispose();
                adp.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlSelect", ex);
            }
            // No match means insert. If several rows match, only the first is updated below.
            if (dttbl.Rows.Count == 0)
            {
                sqlRsltTxt = "DB.SqlInsert";
                adp.InsertCommand = cmb.GetInsertCommand();
                adp.InsertCommand.Transaction = trn;
                // The new row has the table's columns but stays outside the table until Rows.Add
                // below, after its values are filled.
                dtrw = dttbl.NewRow();
            }
            else
            {
                sqlRsltTxt = "DB.SqlUpdate";
                blnRcrdFnd = true;
                adp.UpdateCommand = cmb.GetUpdateCommand();
                adp.UpdateCommand.Transaction = trn;
                dtrw = dttbl.Rows[0];
                // A nonzero ID already in the object is kept. The stored ID is used only when the
                // object has none, such as after the default constructor.
                if (m_lngID == 0)
                {
                    m_lngID = (long)dtrw["ID"];
                }
                // The old values are taken from the stored row before it is overwritten, so they
                // reflect the database rather than the object. For example, stored Miktar1 5 and
                // object Miktar1 8 give MiktarEski 5 and a stored 8.
                if (dtrw["Birim1"] != DBNull.Value)
                {
                    m_strStokBirimEski = dtrw["Birim1"].ToString();
                }
                if (dtrw["Miktar1"] != DBNull.Value)
                {
                    m_dblMiktarEski = (double)dtrw["Miktar1"];
                }
                if (dtrw["Tutar"] != DBNull.Value)
                {
                    m_dblTutarEski = (double)dtrw["Tutar"];
                }
            }
            //' 4.KOD
            //==========================================================
            dtrw["Firma"] = m_strFirma;
            // Every column except ID is copied from the fields, so an update overwrites the whole
            // stored row. Columns the caller never touched receive Init defaults or values from
            // Load. The key columns are rewritten too: a row matched at 10:15:30.700 by an object
            // holding 10:15:30.200 is stored with .200.
            dtrw["KaynakTip"] = m_strKaynakTip;
            dtrw["KaynakID"] = m_lngKaynakID;
            dtrw["KullaniciID"] = m_lngKullaniciID;
            dtrw["IslemZamani"] = m_dtmIslemZamani;
            dtrw["IslemKonum"] = m_strIslemKonum;
            dtrw["IslemTarih"] = m_dtmIslemTarih;
            dtrw["IslemGurup"] = m_strIslemGurup;
            dtrw["IslemKod"] = m_strIslemKod;
            dtrw["IslemIsim"] = m_strIslemIsim;
            dtrw["KalemNo"] = m_intKalemNo;
            dtrw["IslemBarkod"] = m_strIslemBarkod;
            dtrw["KalemBarkod"] = m_strKalemBarkod;
            dtrw["CariID"] = m_lngCariID;
            dtrw["BA"] = m_strBA;
            dtrw["KarsiCariID"] = m_lngKarsiCariID;
            dtrw["DepoID"] = m_lngDepoID;
            dtrw["GC"] = m_strGC;
            dtrw["KarsiDepoID"] = m_lngKarsiDepoID;
            dtrw["StokID"] = m_lngStokID;
            dtrw["BayatStok"] = m_blnBayatStok;
            dtrw["Miktar1"] = m_dblMiktar1;
            dtrw["Birim1"] = m_strBirim1;
            dtrw["Miktar2"] = m_dblMiktar2;
            dtrw["Birim2"] = m_strBirim2;
            dtrw["DFiyat"] = m_dblDFiyat;
            dtrw["ParaBirimi"] = m_strParaBirimi;
            dtrw["Kur"] = m_dblKur;
            dtrw["Fiyat"] = m_dblFiyat;
            dtrw["IskontoYuzde"] = m_dblIskontoYuzde;
            dtrw["DIskontoTutar"] = m_dblDIskontoTutar;
            dtrw["IskontoTutar"] = m_dblIskontoTutar;
            dtrw["KDVYuzde"] = m_dblKDVYuzde;
            dtrw["KDVDahil"] = m_blnKDVDahil;
            dtrw["DKDVTutar"] = m_dblDKDVTutar;
            dtrw["KDVTutar"] = m_dblKDVTutar;
            dtrw["DTutar"] = m_dblDTutar;
            dtrw["Tutar"] = m_dblTutar;
            dtrw["ToplamTutar"] = m_dblToplamTutar;
            dtrw["OdemeTipi"] = m_intOdemeTipi;
            dtrw["OdemeBilgi"] = m_strOdemeBilgi;
            dtrw["Aciklama"] = m_strAciklama;
            dtrw["VadeTarihi"] = m_dtmVadeTarihi;
            dtrw["Entegrasyon"] = m_blnEntegrasyon;
            dtrw["IslemSonucID"] = m_lngIslemSonucID;
            dtrw["KayitTip"] = m_strKayitTip;
            dtrw["KayitID"] = m_lngKayitID;
            dtrw["GuzergahID"] = m_lngGuzergahID;
            dtrw["MasrafMerkeziID"] = m_lngMasrafMerkeziID;
            dtrw["MasrafID"] = m_lngMasrafID;
            dtrw["MasrafGun"] = m_intMasrafGun;
            dtrw["EvrakTip"] = m_strEvrakTip;
            dtrw["EvrakTarih"] = m_dtmEvrakTarih;
            dtrw["EvrakSeriNo"] = m_strEvrakSeriNo;
            dtrw["EvrakID"] = m_lngEvrakID;
            dtrw["Kod1"] = m_strKod1;
            dtrw["Kod2"] = m_strKod2;
            dtrw["Kod3"] = m_strKod3;
            dtrw["Kod4"] = m_strKod4;
            dtrw["IslemKriter1"] = m_strIslemKriter1;
            dtrw["IslemKriter2"] = m_strIslemKriter2;
            dtrw["IslemKriter3"] = m_strIslemKriter3;
            dtrw["IslemKriter4"] = m_strIslemKriter4;
            dtrw["IslemKriter5"] = m_strIslemKriter5;
            dtrw["IslemKriter6"] = m_strIslemKriter6;
            dtrw["IslemKriter7"] = m_strIslemKriter7;
            dtrw["IslemKriter8"] = m_strIslemKriter8;
            dtrw["IslemKriter9"] = m_strIslemKriter9;
            dtrw["IslemKriter10"] = m_strIslemKriter10;
            dtrw["IslemBarkodKasa"] = m_blnIslemBarkodKasa;
            dtrw["POSID"] = m_lngPOSID;
            dtrw["POSFisReferans"] = m_strPOSFisReferans;
            dtrw["IptalKod"] = m_intIptalKod;
            dtrw["IptalZaman"] = m_dtmIptalZaman;
            dtrw["IptalKIOSKID"] = m_lngIptalKIOSKID;
            dtrw["IptalKullaniciID"] = m_lngIptalKullaniciID;
            dtrw["HesapFisi"] = m_strHesapFisi;

            //' 5.KOD
            //==========================================================
            if (blnRcrdFnd == false)
            {
                // Only the new row is added. An existing row is already in the table, and the
                // assignments above mark it modified, so Update runs the matching command for each
                // row state.
                dttbl.Rows.Add(dtrw);
            }
            try
            {
                // Update sends the insert or update generated by the builder in the given
                // transaction. AcceptChanges then marks the rows unchanged in the in-memory table.
                adp.Update(dttbl);
                dttbl.AcceptChanges();
            }
            catch (SqlException ex)
            {
                // On failure, the message is "DB.SqlInsert" or "DB.SqlUpdate", which tells the
                // caller which write failed.
                dttbl.Dispose();
                cmb.Dispose();
                adp.Dispose();
                return new priraTia.ResultInfo(false, sqlRsltTxt, ex);
            }
            dttbl.Dispose();
            cmb.Dispose();
            adp.Dispose();
            // The value stays null on an update, so the ID check below keeps the ID set from the
            // object or the stored row.
            oIdnty = null;
            // @@IDENTITY is read after an insert (an update took a missing ID from the stored row
            // above), on the same connection and transaction as the insert. It returns the last
            // identity value created in this session, whatever table produced it.
            if (!blnRcrdFnd)
            {
                SqlCommand cmd = new SqlCommand("select @@IDENTITY", scn, trn);
                try
                {
                    oIdnty = cmd.ExecuteScalar();
                }
                catch (SqlException ex)
                {
                    cmd.Dispose();
                    // At this point the insert has already run inside the transaction. Whether to
                    // keep it is left to the caller, who receives "0 ID" with the exception.
                    return new priraTia.ResultInfo(false, "0 ID", ex);
                }
            }
            // @@IDENTITY is NULL when this session has created no identity value. In that case the
            // ID stays as it was.
            if ((oIdnty != null) && (oIdnty != DBNull.Value))
            {
                // @@IDENTITY returns a numeric value that arrives as decimal, so Convert.ToInt64
                // is used where a direct (long) cast would throw.
                m_lngID = Convert.ToInt64(oIdnty);
            }
            // A write that succeeded but left no ID is still reported as a failure with "0 ID".
            if (m_lngID == 0)
            {
                return new priraTia.ResultInfo(false, "0 ID", null);
            }
            // On success, the message names the path taken, "DB.SqlInsert" or "DB.SqlUpdate".
            // Callers can use it to tell a new line from a changed one.
            return new priraTia.ResultInfo(true, sqlRsltTxt, null);
        }

        public long InUse(SqlConnection scn, SqlTransaction trn)
        {
            return 0;
        }
        //' 5.KOD
        //===========================================================
        public priraTia.ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            // Deletes every row matching the seven-value key at second precision and reports the
            // count as the message text. A count of "0" still returns success. The object's fields
            // and ID are left as they were.
            int intRcrdAffctd = 0;
            SqlCommand cmd = new SqlCommand("delete from IslemKalem where Firma=@Firma and KaynakTip=@KaynakTip and KaynakID=" + m_lngKaynakID.ToString() + " and KullaniciID=" + m_lngKullaniciID.ToString() + " and datediff(second,IslemZamani,'" + m_dtmIslemZamani.ToString("yyyy-MM-ddTHH:mm:ss") + "')=0 and IslemKod=@IslemKod and KalemNo=" + m_intKalemNo.ToString(), scn, trn);
            cmd.Parameters.AddWithValue("@Firma", m_strFirma.ToString());
            cmd.Parameters.AddWithValue("@KaynakTip", m_strKaynakTip.ToString());
            cmd.Parameters.AddWithValue("@IslemKod", m_strIslemKod.ToString());
            try
            {
                // If the delete fails, the command is disposed and "DB.SqlDelete" is returned with
                // the exception.
                intRcrdAffctd = cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                cmd.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlDelete", ex);
            }
            cmd.Dispose();
            //'OK
            return new priraTia.ResultInfo(true, intRcrdAffctd.ToString(), null);
        }
        //===========================================================
        //' 2.BASIC
        //===========================================================
        public priraTia.ResultInfo KalemNo_Sirala(SqlConnection scn, SqlTransaction trn)
        {
            // Loads every line that shares this object's key except KalemNo, using the same
            // escaped filter as the constructor, and passes "KalemNo" as a separate argument to
            // the list.
            IslemKalemList lst = new IslemKalemList();
            lst.Load(scn, trn, "Firma='" + SqlText(m_strFirma) + "' and KaynakTip='" + SqlText(m_strKaynakTip.ToString()) + "' and KaynakID=" + m_lngKaynakID.ToString() + " and KullaniciID=" + m_lngKullaniciID.ToString() + " and datediff(second,IslemZamani,'" + m_dtmIslemZamani.ToString("yyyy-MM-ddTHH:mm:ss") + "')=0 and IslemKod='" + SqlText(m_strIslemKod.ToString()) + "'", "KalemNo");
            // intKNS is the number the next line should have, starting at 1, and intTR counts the
            // rows changed. For example, stored numbers 1, 3 and 7 become 1, 2 and 3, and the
            // method returns "2". Numbers 1, 1 and 2 become 1, 2 and 3.
            int intKNS = 1;
            int intTR = 0;
            // One command is reused, and its text is replaced for each line that needs a new
            // number.
            SqlCommand cmd = new SqlCommand("", scn, trn);
            try
            {
                foreach (IslemKalem ikln in lst)
                {
                    // Lines already holding the right number are skipped, so the count only covers
                    // changed rows. Rows are addressed by ID, so the key values play no part in
                    // the update.
                    if (intKNS != ikln.KalemNo)
                    {
                        cmd.CommandText = "update IslemKalem set KalemNo=" + intKNS.ToString() + " where ID=" + ikln.ID.ToString();
                        // Each update runs inside the transaction. If one fails, earlier updates
                        // stay applied within trn, and the caller decides whether to roll back.
                        intTR = intTR + cmd.ExecuteNonQuery();
                    }
                    intKNS += 1;
                }
            }
            catch (SqlException ex)
            {
                cmd.Dispose();
                return new priraTia.ResultInfo(false, "KalemNo_Sirala", ex);
            }
            cmd.Dispose();
            // Only the database rows change here. This object's KalemNo and other loaded objects
            // keep their old numbers until they are loaded again.
            return new priraTia.ResultInfo(true, intTR.ToString(), null);
        }
    }
}
