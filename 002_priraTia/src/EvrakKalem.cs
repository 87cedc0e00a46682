/*
 * Holds one line of a document in the EvrakKalem table, keyed by EvrakTip, EvrakTarih, EvrakSeriNo
 * and SatirNo, and keeps its money fields consistent with each other. Setters for quantity, price,
 * discount, rate and KDV inputs store the value and then rerun IskontoHesapla and TutarHesapla, in
 * that order. Those two methods derive the discount, base, KDV, tevkifat and total amounts, first
 * from DFiyat and then multiplied by Kur. Load fills the fields from one row chosen by a
 * caller-supplied where clause, while Save inserts or updates the row by key and Delete removes
 * it, all on the caller's connection and transaction. After writing, Delete always clears matching
 * NesneVergiIstisna rows through VergiIstisnaSil and Save does so when KDVYuzde is non-zero; Save
 * also moves a NesneIslem date forward for Teklif and Siparis types.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace priraTia
{
	/// <summary>
	/// Summary description for EvrakKalem.
	/// </summary>
	public class EvrakKalem
	{
		#region Members

		/// <summary>
		/// The first four fields form the row key used by Save, Delete and the loading constructor;
		/// only Init, the constructors and Load assign them.
		/// </summary>
		private string					m_strEvrakTip;
		private DateTime				m_dtmEvrakTarih;
		private string					m_strEvrakSeriNo;
		private int						m_intSatirNo;
		private int						m_intSatirTip;
		private long					m_lngDepoID;
		private long					m_lngKarsiDepoID;
		private long					m_lngStokID;
		private bool					m_blnBayatStok;
		private string					m_strStokKod;
		private string					m_strStokIsim;
		private string					m_strGC;
		private string					m_strAciklama;
		private double					m_dblMiktar1;
		private string					m_strBirim1;
		private double					m_dblMiktar2;
		private string					m_strBirim2;
		/// <summary>
		/// When true, IskontoHesapla and TutarHesapla multiply DFiyat by m_dblMiktar2 instead of
		/// m_dblMiktar1 to get the line's gross amount.
		/// </summary>
		private bool					m_blnHesapBirim2;
		private string					m_strParaBirimi;
		/// <summary>
		/// Multiplier from the D-prefixed amounts to their unprefixed counterparts, for example
		/// Fiyat is DFiyat times Kur; Init and the ParaBirimi setter for "TL" set it to 1.
		/// </summary>
		private double					m_dblKur;
		private double					m_dblFiyat;
		private double					m_dblDFiyat;
		private double					m_dblNetTutar;
		private double					m_dblDNetTutar;
		/// <summary>
		/// Discount percent and discount amount describe one discount: IskontoHesapla derives the
		/// amount from the percent when the percent is non-zero, and derives the percent from
		/// m_dblDIskontoTutar when the percent is zero.
		/// </summary>
		private double					m_dblIskontoYuzde;
		private double					m_dblIskontoTutar;
		private double					m_dblDIskontoTutar;
		private double					m_dblMatrahTutar;
		private double					m_dblDMatrahTutar;
		private double					m_dblKDVYuzde;
		private bool					m_blnKDVDahil;
		private double					m_dblKDVTutar;
		private double					m_dblDKDVTutar;
		private int						m_intTevkifatKod;
		/// <summary>
		/// Pay over payda is the tevkifat fraction of the KDV amount; TutarHesapla applies it only
		/// when both are greater than zero, so 2 and 10 take 0.2 of the KDV.
		/// </summary>
		private int						m_intTevkifatPay;
		private int						m_intTevkifatPayda;
		private string					m_strTevkifatAciklama;
		private double					m_dblTevkifatTutar;
		private double					m_dblDTevkifatTutar;
		private double					m_dblTutar;
		private double					m_dblDTutar;
		private long					m_lngIrsaliyeID;
		private long					m_lngFaturaID;
		private long					m_lngTSEGID;
		private string					m_strKaynakTip;
		private long					m_lngKaynakID;
		private long					m_lngStokHareketID;
		private long					m_lngCariID;
		private string					m_strMarka;
		private string					m_strKod1;
		private string					m_strKod2;
		private string					m_strKod3;
		private string					m_strKod4;
		private DateTime				m_dtmVadeTarihi;
		private DateTime				m_dtmTeslimZamani;
		private int						m_intTeslimSevkNo;
		private long					m_lngIslemID;
		private int						m_intIslemKNo;
		private string					m_strStokKriter1;
		private string					m_strStokKriter2;
		private string					m_strStokKriter3;
		private string					m_strStokKriter4;
		private string					m_strStokKriter5;
		private string					m_strStokKriter6;
		private string					m_strStokKriter7;
		private string					m_strStokKriter8;
		private string					m_strStokKriter9;
		private string					m_strStokKriter10;

		#endregion

		// Readonly Properties /////////////////////////////////////////////////

		#region EvrakTip(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 20'dir.
		/// </summary>
		public string EvrakTip
		{
			// Key values have no setters: the constructors and Load fix them, and Save and Delete
			// find the row by EvrakTip, EvrakTarih, EvrakSeriNo and SatirNo together.
			get	{ return m_strEvrakTip; }
		}
		#endregion	

		#region EvrakTarih(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Datatime tipindedir.
		/// </summary>
		public DateTime EvrakTarih
		{
			get	{ return m_dtmEvrakTarih; }
		}
		#endregion	

		#region EvrakSeriNo(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 20'dir.
		/// </summary>
		public string EvrakSeriNo
		{
			get	{ return m_strEvrakSeriNo; }
		}
		#endregion	

		#region SatirNo(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Int tipindedir.
		/// </summary>
		public int SatirNo
		{
			get	{ return m_intSatirNo; }
		}
		#endregion	

		#region SatirTip(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Int tipindedir.
		/// </summary>
		public int SatirTip
		{
			get	{ return m_intSatirTip; }
			set	{ m_intSatirTip = value; }
		}
		#endregion	

		#region DepoID(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public long DepoID
		{
			get	{ return m_lngDepoID; }
			set	{ m_lngDepoID = value; }
		}
		#endregion	

		#region KarsiDepoID(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public long KarsiDepoID
		{
			get	{ return m_lngKarsiDepoID; }
			set	{ m_lngKarsiDepoID = value; }
		}
		#endregion	

		#region StokID(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public long StokID
		{
			get	{ return m_lngStokID; }
			set	{ m_lngStokID = value; }
		}
		#endregion	

		#region BayatStok(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Bool(BIT) tipindedir.
		/// </summary>
		public bool BayatStok
		{
			get	{ return m_blnBayatStok; }
			set	{ m_blnBayatStok = value; }
		}
		#endregion	

		#region StokKod(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string StokKod
		{
			get	{ return m_strStokKod; }
			set	{ m_strStokKod = value; }
		}
		#endregion	

		#region StokIsim(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 250'dir.
		/// </summary>
		public string StokIsim
		{
			get	{ return m_strStokIsim; }
			set	{ m_strStokIsim = value; }
		}
		#endregion	

		#region GC(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 1'dir.
		/// </summary>
		public string GC
		{
			get	{ return m_strGC; }
			set	{ m_strGC = value; }
		}
		#endregion	

		#region Aciklama(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string Aciklama
		{
			get	{ return m_strAciklama; }
			set	{ m_strAciklama = value; }
		}
		#endregion	

		#region Miktar1(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double Miktar1
		{
			get	{ return m_dblMiktar1; }
			set	
			{
				m_dblMiktar1 = value;
				// The value is passed through Araclar.SayiYuvarla with the OndalikMiktar1 count,
				// which Load refreshes from the Birim1 unit.
				m_dblMiktar1 = Araclar.SayiYuvarla(m_dblMiktar1,m_intOndalikMiktar1);
				// Zeroing the percent makes IskontoHesapla keep the current discount amount and
				// recompute the percent for the new quantity: with KDVDahil and HesapBirim2 off,
				// an amount of 3 on DFiyat 10 is 10% at quantity 3 and becomes 5% after the
				// quantity changes to 6.
				m_dblIskontoYuzde = 0;
				// IskontoHesapla must run before TutarHesapla, because the base amount in
				// TutarHesapla subtracts the m_dblDIskontoTutar that IskontoHesapla has just
				// updated.
				IskontoHesapla();
				TutarHesapla();
			}
		}
		#endregion	

		#region Birim1(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 15'dir.
		/// </summary>
		public string Birim1
		{
			get	{ return m_strBirim1; }
			set	{ m_strBirim1 = value; }
		}
		#endregion	

		#region Miktar2(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double Miktar2
		{
			get	{ return m_dblMiktar2; }
			set	
			{
				m_dblMiktar2 = value;
				// Miktar2 affects the amounts only when HesapBirim2 is true, but the setter still
				// resets the percent and recalculates in either case.
				m_dblMiktar2 = Araclar.SayiYuvarla(m_dblMiktar2,m_intOndalikMiktar2);
				m_dblIskontoYuzde = 0;
				IskontoHesapla();
				TutarHesapla();
			}
		}
		#endregion	

		#region Birim2(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 15'dir.
		/// </summary>
		public string Birim2
		{
			get	{ return m_strBirim2; }
			set	{ m_strBirim2 = value; }
		}
		#endregion	

		#region HesapBirim2(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Bool(BIT) tipindedir.
		/// </summary>
		public bool HesapBirim2
		{
			get	{ return m_blnHesapBirim2; }
			set	
			{
				// Switching which quantity multiplies DFiyat changes the base, so the percent is
				// reset and rebuilt from the kept discount amount as in the quantity setters.
				m_blnHesapBirim2 = value;
				m_dblIskontoYuzde = 0;
				IskontoHesapla();
				TutarHesapla();
			}
		}
		#endregion	

		#region ParaBirimi(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 20'dir.
		/// </summary>
		public string ParaBirimi
		{
			get	{ return m_strParaBirimi; }
			set	
			{
				m_strParaBirimi = value;
				// Only the exact text "TL" resets Kur to 1 and recalculates; any other currency is
				// only stored, leaving Kur and every derived amount as they were until Kur itself
				// is set.
				if(m_strParaBirimi == "TL")
				{
					m_dblKur = 1;
					IskontoHesapla();
					TutarHesapla();
				}
			}
		}
		#endregion	

		#region Kur(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double Kur
		{
			get	{ return m_dblKur; }
			set	
			{
				m_dblKur = value;
				// Unlike the quantity and price setters, Kur and the KDV setters keep the discount
				// percent, so a non-zero percent is reapplied; when Kur changes, the D-prefixed
				// amounts stay the same and only the unprefixed ones move.
				m_dblKur = Araclar.SayiYuvarla(m_dblKur,m_intOndalikKur);
				IskontoHesapla();
				TutarHesapla();
			}
		}
		#endregion	

		#region Fiyat(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double Fiyat
		{
			// Read-only because TutarHesapla derives it as DFiyat times Kur, passed through
			// SayiYuvarla with OndalikFiyat; set DFiyat or Kur to change it.
			get	{ return m_dblFiyat; }
		}
		#endregion	

		#region DFiyat(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double DFiyat
		{
			get	{ return m_dblDFiyat; }
			set	
			{
				m_dblDFiyat = value;
				// DFiyat goes through SayiYuvarla with OndalikFiyat, 5 by default, before the
				// percent is reset and the kept discount amount is re-expressed as a percent of
				// the new price.
				m_dblDFiyat = Araclar.SayiYuvarla(m_dblDFiyat,m_intOndalikFiyat);
				m_dblIskontoYuzde = 0;
				IskontoHesapla();
				TutarHesapla();
			}
		}
		#endregion	

		#region NetTutar(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double NetTutar
		{
			// NetTutar and DNetTutar are the base plus the discount, that is the amount before
			// discount, with KDV divided out when KDVDahil is set; TutarHesapla fills them near
			// its end.
			get	{ return m_dblNetTutar; }
		}
		#endregion	

		#region DNetTutar(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double DNetTutar
		{
			get	{ return m_dblDNetTutar; }
		}
		#endregion	

		#region IskontoYuzde(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double IskontoYuzde
		{
			get	{ return m_dblIskontoYuzde; }
			set	
			{
				// A new percent clears the old discount amount first, so IskontoHesapla takes the
				// percent branch and computes the amount from it. Setting 0 clears both, since an
				// amount of 0 divided by the base leaves the percent at 0.
				m_dblIskontoYuzde = value;
				m_dblDIskontoTutar = 0;
				IskontoHesapla();
				TutarHesapla();
			}
		}
		#endregion	

		#region IskontoTutar(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double IskontoTutar
		{
			get	{ return m_dblIskontoTutar; }
		}
		#endregion	

		#region DIskontoTutar(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double DIskontoTutar
		{
			get	{ return m_dblDIskontoTutar; }
			set	
			{
				// A new amount clears the percent so IskontoHesapla derives the percent from it:
				// an amount of 6 on a base of 30 gives 20%. The amount itself goes through
				// SayiYuvarla with OndalikTutar first.
				m_dblDIskontoTutar = value;
				m_dblIskontoYuzde = 0;
				m_dblDIskontoTutar = Araclar.SayiYuvarla(m_dblDIskontoTutar,m_intOndalikTutar);
				IskontoHesapla();
				TutarHesapla();
			}
		}
		#endregion	

		#region MatrahTutar(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double MatrahTutar
		{
			get	{ return m_dblMatrahTutar; }
		}
		#endregion	

		#region DMatrahTutar(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double DMatrahTutar
		{
			get	{ return m_dblDMatrahTutar; }
		}
		#endregion	

		#region KDVYuzde(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double KDVYuzde
		{
			get	{ return m_dblKDVYuzde; }
			set	
			{
				// With KDVDahil set, the KDV percent also changes the base, since the gross amount
				// is divided by 1 + KDVYuzde/100 before the discount and base are computed.
				m_dblKDVYuzde = value;
				IskontoHesapla();
				TutarHesapla();
			}
		}
		#endregion	

		#region KDVDahil(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Bool(BIT) tipindedir.
		/// </summary>
		public bool KDVDahil
		{
			get	{ return m_blnKDVDahil; }
			set	
			{
				// Switching this flag changes whether DFiyat times quantity is treated as
				// including KDV: a gross 118 with KDVYuzde 18 becomes a base of 100 before
				// discount.
				m_blnKDVDahil = value;
				IskontoHesapla();
				TutarHesapla();
			}
		}
		#endregion	

		#region KDVTutar(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double KDVTutar
		{
			get	{ return m_dblKDVTutar; }
		}
		#endregion	

		#region DKDVTutar(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double DKDVTutar
		{
			get	{ return m_dblDKDVTutar; }
		}
		#endregion	

		#region TevkifatKod(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Int tipindedir.
		/// </summary>
		public int TevkifatKod
		{
			get	{ return m_intTevkifatKod; }
			set	{ m_intTevkifatKod = value; }
		}
		#endregion	

		#region TevkifatPay(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public int TevkifatPay
		{
			get	{ return m_intTevkifatPay; }
			set	
			{
				// Tevkifat only affects the amounts after the discount, so only TutarHesapla is
				// rerun here and in the payda setter.
				m_intTevkifatPay = value;
				TutarHesapla();
			}
		}
		#endregion	

		#region TevkifatPayda(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public int TevkifatPayda
		{
			get	{ return m_intTevkifatPayda; }
			set	
			{
				m_intTevkifatPayda = value;
				TutarHesapla();
			}
		}
		#endregion	

		#region TevkifatAciklama(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string TevkifatAciklama
		{
			get	{ return m_strTevkifatAciklama; }
			set	{ m_strTevkifatAciklama = value; }
		}
		#endregion	

		#region TevkifatTutar(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double TevkifatTutar
		{
			get	{ return m_dblTevkifatTutar; }
		}
		#endregion	

		#region DTevkifatTutar(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double DTevkifatTutar
		{
			get	{ return m_dblDTevkifatTutar; }
		}
		#endregion	

		#region Tutar(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double Tutar
		{
			// Tutar is DTutar times Kur passed through SayiYuvarla on its own, so it is not built
			// from the separately rounded MatrahTutar and KDVTutar.
			get	{ return m_dblTutar; }
		}
		#endregion	

		#region DTutar(Readonly Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Double(FLOAT) tipindedir.
		/// </summary>
		public double DTutar
		{
			get	{ return m_dblDTutar; }
		}
		#endregion	

		#region IrsaliyeID(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public long IrsaliyeID
		{
			get	{ return m_lngIrsaliyeID; }
			set	{ m_lngIrsaliyeID = value; }
		}
		#endregion	

		#region FaturaID(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public long FaturaID
		{
			get	{ return m_lngFaturaID; }
			set	{ m_lngFaturaID = value; }
		}
		#endregion	

		#region TSEGID(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public long TSEGID
		{
			get	{ return m_lngTSEGID; }
			set	{ m_lngTSEGID = value; }
		}
		#endregion	

		#region KaynakTip(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 20'dir.
		/// </summary>
		public string KaynakTip
		{
			get	{ return m_strKaynakTip; }
			set	{ m_strKaynakTip = value; }
		}
		#endregion	

		#region KaynakID(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public long KaynakID
		{
			get	{ return m_lngKaynakID; }
			set	{ m_lngKaynakID = value; }
		}
		#endregion	

		#region StokHareketID(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public long StokHareketID
		{
			get	{ return m_lngStokHareketID; }
			set	{ m_lngStokHareketID = value; }
		}
		#endregion	

		#region CariID(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public long CariID
		{
			get	{ return m_lngCariID; }
			set	{ m_lngCariID = value; }
		}
		#endregion	

		#region Marka(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string Marka
		{
			get	{ return m_strMarka; }
			set	{ m_strMarka = value; }
		}
		#endregion	

		#region Kod1(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string Kod1
		{
			get	{ return m_strKod1; }
			set	{ m_strKod1 = value; }
		}
		#endregion	

		#region Kod2(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string Kod2
		{
			get	{ return m_strKod2; }
			set	{ m_strKod2 = value; }
		}
		#endregion	

		#region Kod3(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string Kod3
		{
			get	{ return m_strKod3; }
			set	{ m_strKod3 = value; }
		}
		#endregion	

		#region Kod4(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string Kod4
		{
			get	{ return m_strKod4; }
			set	{ m_strKod4 = value; }
		}
		#endregion	

		#region VadeTarihi(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Datatime tipindedir.
		/// </summary>
		public DateTime VadeTarihi
		{
			get	{ return m_dtmVadeTarihi; }
			set	{ m_dtmVadeTarihi = value; }
		}
		#endregion	

		#region TeslimZamani(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Datatime tipindedir.
		/// </summary>
		public DateTime TeslimZamani
		{
			get	{ return m_dtmTeslimZamani; }
			set	{ m_dtmTeslimZamani = value; }
		}
		#endregion	

		#region TeslimSevkNo(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public int TeslimSevkNo
		{
			get	{ return m_intTeslimSevkNo; }
			set	{ m_intTeslimSevkNo = value; }
		}
		#endregion	

		#region IslemID(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Integer tipindedir.
		/// </summary>
		public long IslemID
		{
			get	{ return m_lngIslemID; }
			set	{ m_lngIslemID = value; }
		}
		#endregion	

		#region IslemKNo(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				Int tipindedir.
		/// </summary>
		public int IslemKNo
		{
			get	{ return m_intIslemKNo; }
			set	{ m_intIslemKNo = value; }
		}
		#endregion	

		#region StokKriter1(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string StokKriter1
		{
			get	{ return m_strStokKriter1; }
			set	{ m_strStokKriter1 = value; }
		}
		#endregion	

		#region StokKriter2(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string StokKriter2
		{
			get	{ return m_strStokKriter2; }
			set	{ m_strStokKriter2 = value; }
		}
		#endregion	

		#region StokKriter3(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string StokKriter3
		{
			get	{ return m_strStokKriter3; }
			set	{ m_strStokKriter3 = value; }
		}
		#endregion	

		#region StokKriter4(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string StokKriter4
		{
			get	{ return m_strStokKriter4; }
			set	{ m_strStokKriter4 = value; }
		}
		#endregion	

		#region StokKriter5(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string StokKriter5
		{
			get	{ return m_strStokKriter5; }
			set	{ m_strStokKriter5 = value; }
		}
		#endregion	

		#region StokKriter6(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string StokKriter6
		{
			get	{ return m_strStokKriter6; }
			set	{ m_strStokKriter6 = value; }
		}
		#endregion	

		#region StokKriter7(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string StokKriter7
		{
			get	{ return m_strStokKriter7; }
			set	{ m_strStokKriter7 = value; }
		}
		#endregion	

		#region StokKriter8(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string StokKriter8
		{
			get	{ return m_strStokKriter8; }
			set	{ m_strStokKriter8 = value; }
		}
		#endregion	

		#region StokKriter9(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string StokKriter9
		{
			get	{ return m_strStokKriter9; }
			set	{ m_strStokKriter9 = value; }
		}
		#endregion	

		#region StokKriter10(Property)
		/// <summary>
		///				EvrakKalem Tablosunda bulunmaktadır.
		///				String tipindedir ve maksimum uzunluğu 50'dir.
		/// </summary>
		public string StokKriter10
		{
			get	{ return m_strStokKriter10; }
			set	{ m_strStokKriter10 = value; }
		}
		#endregion	

		#region Ondalik Props.
		public int OndalikMiktar1
		{
			get	{ return m_intOndalikMiktar1; }
			// Changing a count affects only later setter calls and calculations; amounts already
			// stored are not recomputed.
			set	
			{ 
				// A negative count falls back to 2 for both quantity counts, while the price, rate
				// and amount setters below ignore a negative value and keep the previous count.
				if(value >= 0)
					m_intOndalikMiktar1 = value; 
				else
                    m_intOndalikMiktar1 = 2;
			}
		}

		public int OndalikMiktar2
		{
			get	{ return m_intOndalikMiktar2; }
			set	
			{ 
				if(value >= 0)
					m_intOndalikMiktar2 = value; 
				else
					m_intOndalikMiktar2 = 2;
			}
		}

		public int OndalikFiyat
		{
			get	{ return m_intOndalikFiyat; }
			set	
			{ 
				if(value >= 0)
					m_intOndalikFiyat = value; 
			}
		}

		public int OndalikKur
		{
			get	{ return m_intOndalikKur; }
			set	
			{ 
				if(value >= 0)
					m_intOndalikKur = value; 
			}
		}

		public int OndalikTutar
		{
			get	{ return m_intOndalikTutar; }
			set	
			{ 
				if(value >= 0)
					m_intOndalikTutar = value; 
			}
		}
		#endregion

		#region Hesaplanan Props.
		/// <summary>
		/// These unit prices divide line amounts by Miktar1 even when HesapBirim2 makes Miktar2 the
		/// multiplier; NetTutar 60 over Miktar1 3 gives 20. With Miktar1 at 0 the double division
		/// yields infinity or NaN before SayiYuvarla.
		/// </summary>
		public double FiyatNet
		{
			get	{ return Araclar.SayiYuvarla(m_dblNetTutar / m_dblMiktar1,m_intOndalikFiyat); }
		}

		public double FiyatMatrah
		{
			get	{ return Araclar.SayiYuvarla(m_dblMatrahTutar / m_dblMiktar1,m_intOndalikFiyat); }
		}

		public double FiyatBirim
		{
			get	{ return Araclar.SayiYuvarla(m_dblTutar / m_dblMiktar1,m_intOndalikFiyat); }
		}

		public double DFiyatNet
		{
			get	{ return Araclar.SayiYuvarla(m_dblDNetTutar / m_dblMiktar1,m_intOndalikFiyat); }
		}

		public double DFiyatMatrah
		{
			get	{ return Araclar.SayiYuvarla(m_dblDMatrahTutar / m_dblMiktar1,m_intOndalikFiyat); }
		}

		public double DFiyatBirim
		{
			get	{ return Araclar.SayiYuvarla(m_dblDTutar / m_dblMiktar1,m_intOndalikFiyat); }
		}

		/// <summary>
		/// Joins the non-empty StokKriter1 to StokKriter10 in order, with a comma only between
		/// values: "A", "", "B" gives "A,B", and all empty gives an empty string.
		/// </summary>
		public string Kriterler
		{
			get
			{
				string strKriter = "";
				if(m_strStokKriter1 != "")
				{
					if(strKriter != "") strKriter += ",";
					strKriter += m_strStokKriter1;
				}
				if(m_strStokKriter2 != "")
				{
					if(strKriter != "") strKriter += ",";
					strKriter += m_strStokKriter2;
				}
				if(m_strStokKriter3 != "")
				{
					if(strKriter != "") strKriter += ",";
					strKriter += m_strStokKriter3;
				}
				if(m_strStokKriter4 != "")
				{
					if(strKriter != "") strKriter += ",";
					strKriter += m_strStokKriter4;
				}
				if(m_strStokKriter5 != "")
				{
					if(strKriter != "") strKriter += ",";
					strKriter += m_strStokKriter5;
				}
				if(m_strStokKriter6 != "")
				{
					if(strKriter != "") strKriter += ",";
					strKriter += m_strStokKriter6;
				}
				if(m_strStokKriter7 != "")
				{
					if(strKriter != "") strKriter += ",";
					strKriter += m_strStokKriter7;
				}
				if(m_strStokKriter8 != "")
				{
					if(strKriter != "") strKriter += ",";
					strKriter += m_strStokKriter8;
				}
				if(m_strStokKriter9 != "")
				{
					if(strKriter != "") strKriter += ",";
					strKriter += m_strStokKriter9;
				}
				if(m_strStokKriter10 != "")
				{
					if(strKriter != "") strKriter += ",";
					strKriter += m_strStokKriter10;
				}
				return strKriter;
			}
		}
		#endregion

		public bool KilitAtla
		{
			// When true, Save and Delete skip the Havuz KilitIslem check for lines that have an
			// IslemID; the system lock from SistemKilitKontrol still applies.
			get	{ return m_blnKilitAtla; }
			set	{ m_blnKilitAtla = value; }
		}

		/// <summary>
		/// Counts handed to Araclar.SayiYuvarla; Init sets them to 2, 2, 5, 6 and 2, and the
		/// Ondalik setters keep them from going negative.
		/// </summary>
		private int						m_intOndalikMiktar1;
		private int						m_intOndalikMiktar2;
		private int						m_intOndalikFiyat;
		private int						m_intOndalikKur;
		private int						m_intOndalikTutar;
		private bool					m_blnKilitAtla;

		// Constructors ////////////////////////////////////////////////////////
		private void Init()
		{
			#region Default Init.
			// Runs first in every constructor, so each string starts as an empty string rather
			// than null, and ParaBirimi "TL" with Kur 1 makes the D-prefixed and unprefixed
			// amounts equal until Kur changes.
			m_intOndalikMiktar1		= 2;
			m_intOndalikMiktar2		= 2;
			m_intOndalikFiyat		= 5;
			m_intOndalikKur			= 6;
			m_intOndalikTutar		= 2;
			m_blnKilitAtla			= false;

			m_strEvrakTip			= "";
			// Dates default to the current time, including EvrakTarih, which is part of the key
			// used by Save and Delete.
			m_dtmEvrakTarih			= DateTime.Now;
			m_strEvrakSeriNo		= "";
			m_intSatirNo			= 0;
			m_intSatirTip			= 0;
			m_lngDepoID				= 0;
			m_lngKarsiDepoID		= 0;
			m_lngStokID				= 0;
			m_blnBayatStok			= false;
			m_strStokKod			= "";
			m_strStokIsim			= "";
			m_strGC					= "";
			m_strAciklama			= "";
			m_dblMiktar1			= 0;
			m_strBirim1				= "";
			m_dblMiktar2			= 0;
			m_strBirim2				= "";
			m_blnHesapBirim2		= false;
			m_strParaBirimi			= "TL";
			m_dblKur				= 1;
			m_dblFiyat				= 0;
			m_dblDFiyat				= 0;
			m_dblNetTutar			= 0;
			m_dblDNetTutar			= 0;
			m_dblIskontoYuzde		= 0;
			m_dblIskontoTutar		= 0;
			m_dblDIskontoTutar		= 0;
			m_dblMatrahTutar		= 0;
			m_dblDMatrahTutar		= 0;
			m_dblKDVYuzde			= 0;
			m_blnKDVDahil			= false;
			m_dblKDVTutar			= 0;
			m_dblDKDVTutar			= 0;
			m_intTevkifatKod		= 0;
			m_intTevkifatPay		= 0;
			m_intTevkifatPayda		= 0;
			m_strTevkifatAciklama	= "";
			m_dblTevkifatTutar		= 0;
			m_dblDTevkifatTutar		= 0;
			m_dblTutar				= 0;
			m_dblDTutar				= 0;
			m_lngIrsaliyeID			= 0;
			m_lngFaturaID			= 0;
			m_lngTSEGID				= 0;
			m_strKaynakTip			= "";
			m_lngKaynakID			= 0;
			m_lngStokHareketID		= 0;
			m_lngCariID				= 0;
			m_strMarka				= "";
			m_strKod1				= "";
			m_strKod2				= "";
			m_strKod3				= "";
			m_strKod4				= "";
			m_dtmVadeTarihi			= DateTime.Now;
			m_dtmTeslimZamani		= DateTime.Now;
			m_intTeslimSevkNo		= 0;
			m_lngIslemID			= 0;
			m_intIslemKNo			= 0;
			m_strStokKriter1		= "";
			m_strStokKriter2		= "";
			m_strStokKriter3		= "";
			m_strStokKriter4		= "";
			m_strStokKriter5		= "";
			m_strStokKriter6		= "";
			m_strStokKriter7		= "";
			m_strStokKriter8		= "";
			m_strStokKriter9		= "";
			m_strStokKriter10		= "";
			#endregion
		}

		/// <summary>
		/// Keeps the discount percent and amount consistent with the base, which is DFiyat times
		/// Miktar2 when HesapBirim2 is set and times Miktar1 otherwise, divided by 1 + KDVYuzde/100
		/// when KDVDahil is set. A zero percent makes the amount the input and the percent derived;
		/// a non-zero percent works the other way.
		/// </summary>
		private void IskontoHesapla()
		{
			double dblFiyat = 0;
			if(m_blnHesapBirim2)
				dblFiyat = m_dblDFiyat * m_dblMiktar2;
			else
				dblFiyat = m_dblDFiyat * m_dblMiktar1;

			// The branch is chosen from the percent as it stands on entry, which is why the
			// setters zero the percent when the amount should win and zero the amount when the
			// percent should win.
			bool blnOncekiIskontoYuzde = (m_dblIskontoYuzde == 0);
			if(m_blnKDVDahil)
				dblFiyat /= 1.00 + (m_dblKDVYuzde / 100);


			if(blnOncekiIskontoYuzde)
			{
				// With a zero base the percent stays 0 and the amount is kept, so no division by
				// zero happens. In the other branch, a base of 30 with 10% gives an amount of 3.
				if(dblFiyat != 0)
					m_dblIskontoYuzde = m_dblDIskontoTutar / dblFiyat * 100;
			}
			else
				m_dblDIskontoTutar = dblFiyat * m_dblIskontoYuzde / 100;

			// IskontoTutar uses the D-prefixed amount before it is rounded, times Kur, and then
			// both are passed through SayiYuvarla with OndalikTutar: an amount of 3 with Kur 2
			// gives 6.
			m_dblIskontoTutar = m_dblDIskontoTutar * m_dblKur;
			m_dblDIskontoTutar = Araclar.SayiYuvarla(m_dblDIskontoTutar,m_intOndalikTutar);
			m_dblIskontoTutar = Araclar.SayiYuvarla(m_dblIskontoTutar,m_intOndalikTutar);
		}

		/// <summary>
		/// Derives every amount from DFiyat, the chosen quantity, the discount amount left by
		/// IskontoHesapla, KDVYuzde, the tevkifat fraction and Kur. Ignoring SayiYuvarla, DFiyat
		/// 10, Miktar1 3, discount 3, KDV 18, tevkifat 2/10 and Kur 2 give DMatrah 27, DKDV 4.86
		/// less DTevkifat 0.972 = 3.888, DTutar 30.888, then MatrahTutar 54, KDVTutar 7.776,
		/// TevkifatTutar 1.944, NetTutar 60 and Tutar 61.776.
		/// </summary>
		private void TutarHesapla()
		{
			double dblFiyat = 0;
			if(m_blnHesapBirim2)
				dblFiyat = m_dblDFiyat * m_dblMiktar2;
			else
				dblFiyat = m_dblDFiyat * m_dblMiktar1;

			// The base is built exactly as in IskontoHesapla, so the discount amount subtracted
			// next and its percent refer to the same figure.
			if(m_blnKDVDahil)
				dblFiyat /= 1.00 + (m_dblKDVYuzde / 100);

			m_dblDMatrahTutar = dblFiyat - m_dblDIskontoTutar;
			m_dblDMatrahTutar = Araclar.SayiYuvarla(m_dblDMatrahTutar,m_intOndalikTutar);

			m_dblDKDVTutar = m_dblDMatrahTutar * m_dblKDVYuzde / 100;
			// KDV and tevkifat amounts get a fixed 5 in SayiYuvarla rather than OndalikTutar, so
			// only the base and totals follow the configurable count.
			m_dblDKDVTutar = Araclar.SayiYuvarla(m_dblDKDVTutar,5);

			// Cleared first so that setting pay or payda back to 0 leaves no tevkifat from an
			// earlier calculation.
			m_dblDTevkifatTutar = 0;
			if((m_intTevkifatPay > 0) && (m_intTevkifatPayda > 0))
			{
				m_dblDTevkifatTutar = m_dblDKDVTutar * ((double)m_intTevkifatPay / (double)m_intTevkifatPayda);
				m_dblDTevkifatTutar = Araclar.SayiYuvarla(m_dblDTevkifatTutar,5);
				
				// DKDVTutar then holds the KDV left after the tevkifat part, and this reduced
				// figure is what goes into DTutar and, times Kur, into KDVTutar.
				m_dblDKDVTutar -= m_dblDTevkifatTutar;
			}
			m_dblDTutar = m_dblDMatrahTutar + m_dblDKDVTutar;
			m_dblDTutar = Araclar.SayiYuvarla(m_dblDTutar,m_intOndalikTutar);

			// Each unprefixed amount is the D-prefixed amount times Kur, passed through
			// SayiYuvarla separately.
			m_dblFiyat = m_dblDFiyat * m_dblKur;
			m_dblFiyat = Araclar.SayiYuvarla(m_dblFiyat,m_intOndalikFiyat);
			m_dblMatrahTutar = m_dblDMatrahTutar * m_dblKur;
			m_dblMatrahTutar = Araclar.SayiYuvarla(m_dblMatrahTutar,m_intOndalikTutar);
			m_dblKDVTutar = m_dblDKDVTutar * m_dblKur;
			m_dblKDVTutar = Araclar.SayiYuvarla(m_dblKDVTutar,5);
			m_dblTevkifatTutar = m_dblDTevkifatTutar * m_dblKur;
			m_dblTevkifatTutar = Araclar.SayiYuvarla(m_dblTevkifatTutar,5);

			// The net amounts add the discount back onto the base, on the unprefixed side with
			// IskontoTutar and on the D-prefixed side with DIskontoTutar.
			m_dblNetTutar = m_dblMatrahTutar + m_dblIskontoTutar;
			m_dblNetTutar = Araclar.SayiYuvarla(m_dblNetTutar,m_intOndalikTutar);
			m_dblDNetTutar = m_dblDMatrahTutar + m_dblDIskontoTutar;
			m_dblDNetTutar = Araclar.SayiYuvarla(m_dblDNetTutar,m_intOndalikTutar);
			m_dblTutar = m_dblDTutar * m_dblKur;
			m_dblTutar = Araclar.SayiYuvarla(m_dblTutar,m_intOndalikTutar);
		}

		/// <summary>
		/// Only defaults are set; no calculation runs, so every amount is 0 until a setter is used.
		/// </summary>
		public EvrakKalem()
		{
			Init();
		}

		/// <summary>
		/// Builds a line for a given key without touching the database; Save later inserts it when
		/// no row with that key exists, or updates the row that does.
		/// </summary>
		public EvrakKalem(string EvrakTip,DateTime EvrakTarih,string EvrakSeriNo,int SatirNo)
		{
			Init();
			m_strEvrakTip			= EvrakTip;
			m_dtmEvrakTarih			= EvrakTarih;
			m_strEvrakSeriNo		= EvrakSeriNo;
			m_intSatirNo			= SatirNo;
		}

		/// <summary>
		/// Fills the object from the stored row with this key. A missing row is not an error: Load
		/// returns success with "Data.NotFound", and the object keeps the Init defaults along with
		/// the given key.
		/// </summary>
		public EvrakKalem(SqlConnection scn,SqlTransaction trn,string EvrakTip,DateTime EvrakTarih,string EvrakSeriNo,int SatirNo)
		{
			Init();
			m_strEvrakTip			= EvrakTip;
			m_dtmEvrakTarih			= EvrakTarih;
			m_strEvrakSeriNo		= EvrakSeriNo;
			m_intSatirNo			= SatirNo;
			// The key values are embedded as literal text, with quotes doubled for the strings.
			// The date is written to the second in the form that reads the same under every
			// DATEFORMAT; Save and Delete send it as a datetime parameter.
			ResultInfo result = Load(scn,trn,
					"EvrakTip='" + m_strEvrakTip.ToString().Replace("'","''") + "'"
					+ " and EvrakTarih='" + m_dtmEvrakTarih.ToString("yyyy-MM-ddTHH:mm:ss") + "'"
					+ " and EvrakSeriNo='" + m_strEvrakSeriNo.ToString().Replace("'","''") + "'"
					+ " and SatirNo=" + m_intSatirNo.ToString()
				);
			// Load reports database errors in its ResultInfo instead of throwing, so the error is
			// rethrown here to make a failed query fail construction.
			if (result.Error != null) throw result.Error;
		}

		/// <summary>
		/// Reads the first row of select * from EvrakKalem filtered by SqlWhere, which is appended
		/// as given after where; an empty string reads the first row of the whole table. Stored
		/// amounts are copied as they are, without rerunning IskontoHesapla or TutarHesapla.
		/// </summary>
		public ResultInfo Load(SqlConnection scn,SqlTransaction trn,string SqlWhere)
		{
			string strResult		= "";
			
			string strSQL = "select * from EvrakKalem";
			if(SqlWhere != "")
				strSQL += " where " + SqlWhere;
			strSQL += ";";
			SqlCommand scmd			= new SqlCommand(strSQL,scn,trn);
			SqlDataReader sdr;			
			try
			{
				// Only a SqlException from the query becomes a failed ResultInfo tagged
				// "DB.SqlSelect"; the command is disposed on that path.
				sdr					= scmd.ExecuteReader();
			}
			catch(SqlException ex)
			{
				scmd.Dispose();
				return new ResultInfo(false,"DB.SqlSelect",ex);
			}
			
			if(sdr.Read())
			{
				strResult			= "Data.Found";
				// A NULL column leaves the field at its current value, which is the Init default
				// on a fresh object. The casts unbox directly, so the column types must match: int
				// for int, bigint for long, float for double, bit for bool and datetime for
				// DateTime.
				if(sdr["EvrakTip"]			!= DBNull.Value) m_strEvrakTip			= sdr["EvrakTip"].ToString();
				if(sdr["EvrakTarih"]		!= DBNull.Value) m_dtmEvrakTarih			= (DateTime)sdr["EvrakTarih"];
				if(sdr["EvrakSeriNo"]		!= DBNull.Value) m_strEvrakSeriNo		= sdr["EvrakSeriNo"].ToString();
				if(sdr["SatirNo"]			!= DBNull.Value) m_intSatirNo			= (int)sdr["SatirNo"];
				if(sdr["SatirTip"]			!= DBNull.Value) m_intSatirTip			= (int)sdr["SatirTip"];
				if(sdr["DepoID"]			!= DBNull.Value) m_lngDepoID				= (long)sdr["DepoID"];
				if(sdr["KarsiDepoID"]		!= DBNull.Value) m_lngKarsiDepoID		= (long)sdr["KarsiDepoID"];
				if(sdr["StokID"]			!= DBNull.Value) m_lngStokID				= (long)sdr["StokID"];
				if(sdr["BayatStok"]			!= DBNull.Value) m_blnBayatStok			= (bool)sdr["BayatStok"];
				if(sdr["StokKod"]			!= DBNull.Value) m_strStokKod			= sdr["StokKod"].ToString();
				if(sdr["StokIsim"]			!= DBNull.Value) m_strStokIsim			= sdr["StokIsim"].ToString();
				if(sdr["GC"]				!= DBNull.Value) m_strGC					= sdr["GC"].ToString();
				if(sdr["Aciklama"]			!= DBNull.Value) m_strAciklama			= sdr["Aciklama"].ToString();
				if(sdr["Miktar1"]			!= DBNull.Value) m_dblMiktar1			= (double)sdr["Miktar1"];
				if(sdr["Birim1"]			!= DBNull.Value) m_strBirim1				= sdr["Birim1"].ToString();
				if(sdr["Miktar2"]			!= DBNull.Value) m_dblMiktar2			= (double)sdr["Miktar2"];
				if(sdr["Birim2"]			!= DBNull.Value) m_strBirim2				= sdr["Birim2"].ToString();
				if(sdr["HesapBirim2"]		!= DBNull.Value) m_blnHesapBirim2		= (bool)sdr["HesapBirim2"];
				if(sdr["ParaBirimi"]		!= DBNull.Value) m_strParaBirimi			= sdr["ParaBirimi"].ToString();
				if(sdr["Kur"]				!= DBNull.Value) m_dblKur				= (double)sdr["Kur"];
				if(sdr["Fiyat"]				!= DBNull.Value) m_dblFiyat				= (double)sdr["Fiyat"];
				if(sdr["DFiyat"]			!= DBNull.Value) m_dblDFiyat				= (double)sdr["DFiyat"];
				if(sdr["NetTutar"]			!= DBNull.Value) m_dblNetTutar			= (double)sdr["NetTutar"];
				if(sdr["DNetTutar"]			!= DBNull.Value) m_dblDNetTutar			= (double)sdr["DNetTutar"];
				if(sdr["IskontoYuzde"]		!= DBNull.Value) m_dblIskontoYuzde		= (double)sdr["IskontoYuzde"];
				if(sdr["IskontoTutar"]		!= DBNull.Value) m_dblIskontoTutar		= (double)sdr["IskontoTutar"];
				if(sdr["DIskontoTutar"]		!= DBNull.Value) m_dblDIskontoTutar		= (double)sdr["DIskontoTutar"];
				if(sdr["MatrahTutar"]		!= DBNull.Value) m_dblMatrahTutar		= (double)sdr["MatrahTutar"];
				if(sdr["DMatrahTutar"]		!= DBNull.Value) m_dblDMatrahTutar		= (double)sdr["DMatrahTutar"];
				if(sdr["KDVYuzde"]			!= DBNull.Value) m_dblKDVYuzde			= (double)sdr["KDVYuzde"];
				if(sdr["KDVDahil"]			!= DBNull.Value) m_blnKDVDahil			= (bool)sdr["KDVDahil"];
				if(sdr["KDVTutar"]			!= DBNull.Value) m_dblKDVTutar			= (double)sdr["KDVTutar"];
				if(sdr["DKDVTutar"]			!= DBNull.Value) m_dblDKDVTutar			= (double)sdr["DKDVTutar"];
				if(sdr["TevkifatKod"]		!= DBNull.Value) m_intTevkifatKod		= (int)sdr["TevkifatKod"];
				if(sdr["TevkifatPay"]		!= DBNull.Value) m_intTevkifatPay		= (int)sdr["TevkifatPay"];
				if(sdr["TevkifatPayda"]		!= DBNull.Value) m_intTevkifatPayda		= (int)sdr["TevkifatPayda"];
				if(sdr["TevkifatAciklama"]	!= DBNull.Value) m_strTevkifatAciklama	= sdr["TevkifatAciklama"].ToString();
				if(sdr["TevkifatTutar"]		!= DBNull.Value) m_dblTevkifatTutar		= (double)sdr["TevkifatTutar"];
				if(sdr["DTevkifatTutar"]	!= DBNull.Value) m_dblDTevkifatTutar		= (double)sdr["DTevkifatTutar"];
				if(sdr["Tutar"]				!= DBNull.Value) m_dblTutar				= (double)sdr["Tutar"];
				if(sdr["DTutar"]			!= DBNull.Value) m_dblDTutar				= (double)sdr["DTutar"];
				if(sdr["IrsaliyeID"]		!= DBNull.Value) m_lngIrsaliyeID			= (long)sdr["IrsaliyeID"];
				if(sdr["FaturaID"]			!= DBNull.Value) m_lngFaturaID			= (long)sdr["FaturaID"];
				if(sdr["TSEGID"]			!= DBNull.Value) m_lngTSEGID				= (long)sdr["TSEGID"];
				if(sdr["KaynakTip"]			!= DBNull.Value) m_strKaynakTip			= sdr["KaynakTip"].ToString();
				if(sdr["KaynakID"]			!= DBNull.Value) m_lngKaynakID			= (long)sdr["KaynakID"];
				if(sdr["StokHareketID"]		!= DBNull.Value) m_lngStokHareketID		= (long)sdr["StokHareketID"];
				if(sdr["CariID"]			!= DBNull.Value) m_lngCariID				= (long)sdr["CariID"];
				if(sdr["Marka"]				!= DBNull.Value) m_strMarka				= sdr["Marka"].ToString();
				if(sdr["Kod1"]				!= DBNull.Value) m_strKod1				= sdr["Kod1"].ToString();
				if(sdr["Kod2"]				!= DBNull.Value) m_strKod2				= sdr["Kod2"].ToString();
				if(sdr["Kod3"]				!= DBNull.Value) m_strKod3				= sdr["Kod3"].ToString();
				if(sdr["Kod4"]				!= DBNull.Value) m_strKod4				= sdr["Kod4"].ToString();
				if(sdr["VadeTarihi"]		!= DBNull.Value) m_dtmVadeTarihi			= (DateTime)sdr["VadeTarihi"];
				if(sdr["TeslimZamani"]		!= DBNull.Value) m_dtmTeslimZamani		= (DateTime)sdr["TeslimZamani"];
				if(sdr["TeslimSevkNo"]		!= DBNull.Value) m_intTeslimSevkNo		= (int)sdr["TeslimSevkNo"];
				if(sdr["IslemID"]			!= DBNull.Value) m_lngIslemID			= (long)sdr["IslemID"];
				if(sdr["IslemKNo"]			!= DBNull.Value) m_intIslemKNo			= (int)sdr["IslemKNo"];
				if(sdr["StokKriter1"]		!= DBNull.Value) m_strStokKriter1		= sdr["StokKriter1"].ToString();
				if(sdr["StokKriter2"]		!= DBNull.Value) m_strStokKriter2		= sdr["StokKriter2"].ToString();
				if(sdr["StokKriter3"]		!= DBNull.Value) m_strStokKriter3		= sdr["StokKriter3"].ToString();
				if(sdr["StokKriter4"]		!= DBNull.Value) m_strStokKriter4		= sdr["StokKriter4"].ToString();
				if(sdr["StokKriter5"]		!= DBNull.Value) m_strStokKriter5		= sdr["StokKriter5"].ToString();
				if(sdr["StokKriter6"]		!= DBNull.Value) m_strStokKriter6		= sdr["StokKriter6"].ToString();
				if(sdr["StokKriter7"]		!= DBNull.Value) m_strStokKriter7		= sdr["StokKriter7"].ToString();
				if(sdr["StokKriter8"]		!= DBNull.Value) m_strStokKriter8		= sdr["StokKriter8"].ToString();
				if(sdr["StokKriter9"]		!= DBNull.Value) m_strStokKriter9		= sdr["StokKriter9"].ToString();
				if(sdr["StokKriter10"]		!= DBNull.Value) m_strStokKriter10		= sdr["StokKriter10"].ToString();
			}
			else
				strResult			= "Data.NotFound";
			// The reader is closed before Araclar.PrmStk_MiktarOndalikGetir receives the same
			// connection and transaction; without MARS a SqlConnection allows only one open
			// reader.
			sdr.Close();
			sdr.Dispose();
			
			// OndalikMiktar1 and OndalikMiktar2 are refreshed from the loaded Birim1 and Birim2,
			// with the current counts passed along; this runs even when no row was found.
			m_intOndalikMiktar1 = Araclar.PrmStk_MiktarOndalikGetir(scn,trn,m_strBirim1,m_intOndalikMiktar1);
			m_intOndalikMiktar2 = Araclar.PrmStk_MiktarOndalikGetir(scn,trn,m_strBirim2,m_intOndalikMiktar2);
			
			// Success is returned in both outcomes; callers tell them apart by the "Data.Found" or
			// "Data.NotFound" text.
			return new ResultInfo(true,strResult,null);
		}

		/// <summary>
		/// Writes the line by key: it reads any existing row, lets SqlCommandBuilder generate the
		/// insert or update, copies every field into the row and sends it. Failures come back as a
		/// ResultInfo tagged "SistemKilit", "Havuz Kilidi İşlem", "DB.SqlSelect" or the insert or
		/// update tag; on success the text is empty or comes from NesneIslem.Save.
		/// </summary>
		public ResultInfo Save(SqlConnection scn,SqlTransaction trn)
		{
			// The system lock is checked against the document date before any other database work,
			// for inserts and updates alike.
			if(Araclar.SistemKilitKontrol(scn,trn,m_dtmEvrakTarih))
				return new ResultInfo(false,"SistemKilit",null);
			
			string strResult		= "";
			bool blnUpdate			= false;	
			
			SqlDataAdapter sda = new SqlDataAdapter("select * from EvrakKalem where EvrakTip=@EvrakTip and EvrakTarih=@EvrakTarih and EvrakSeriNo=@EvrakSeriNo and SatirNo=@SatirNo",scn);
			sda.SelectCommand.Parameters.AddWithValue("@EvrakTip",m_strEvrakTip.ToString());
			// The date is sent as a datetime parameter, which no DATEFORMAT of the login can misread.
			sda.SelectCommand.Parameters.AddWithValue("@EvrakTarih",m_dtmEvrakTarih);
			sda.SelectCommand.Parameters.AddWithValue("@EvrakSeriNo",m_strEvrakSeriNo.ToString());
			sda.SelectCommand.Parameters.AddWithValue("@SatirNo",m_intSatirNo);
			SqlCommandBuilder scb = new SqlCommandBuilder(sda);
			// Each command gets the transaction explicitly because SqlClient refuses to run a
			// command on a connection with a pending local transaction unless its Transaction is
			// set; the insert and update commands below get it for the same reason.
			sda.SelectCommand.Transaction = trn;
			DataTable dtb = new DataTable();
			DataRow odr;
			try
			{
				sda.Fill(dtb);
			}
			catch(SqlException ex)
			{
				dtb.Dispose();
				scb.Dispose();
				sda.Dispose();
				return new ResultInfo(false,"DB.SqlSelect",ex);
			}
			
			// No matching row leads to inserting a new row; otherwise the first fetched row is
			// updated in place.
			if(dtb.Rows.Count <= 0)
			{
				strResult			= "DB.SqlInsert";
				sda.InsertCommand	= scb.GetInsertCommand();
				sda.InsertCommand.Transaction = trn;
				odr					= dtb.NewRow();
			}
			else
			{
				// The Havuz lock applies only to updates of lines with an IslemID, when KilitAtla
				// is false and the Havuz/KilitIslem parameter reads "evet" ignoring case; the
				// parameter is read only when the first two conditions hold.
				if(m_lngIslemID > 0 && ! m_blnKilitAtla && new Parametre(scn,trn,"Havuz","KilitIslem").MetinDeger.ToLower() == "evet")
				{
					dtb.Dispose();
					scb.Dispose();
					sda.Dispose();
					return new ResultInfo(false,"Havuz Kilidi İşlem",null);
				}

				strResult			= "DB.SqlUpdate";
				blnUpdate			= true;
				sda.UpdateCommand	= scb.GetUpdateCommand();
				sda.UpdateCommand.Transaction = trn;
				odr					= dtb.Rows[0];
			}
				
			// Every field, computed amounts included, is written as it stands; nothing is
			// recalculated here, so the saved amounts are those last produced by the setters or by
			// Load.
			odr["EvrakTip"]				= m_strEvrakTip;
			odr["EvrakTarih"]			= m_dtmEvrakTarih;
			odr["EvrakSeriNo"]			= m_strEvrakSeriNo;
			odr["SatirNo"]				= m_intSatirNo;
			odr["SatirTip"]				= m_intSatirTip;
			odr["DepoID"]				= m_lngDepoID;
			odr["KarsiDepoID"]			= m_lngKarsiDepoID;
			odr["StokID"]				= m_lngStokID;
			odr["BayatStok"]			= m_blnBayatStok;
			odr["StokKod"]				= m_strStokKod;
			odr["StokIsim"]				= m_strStokIsim;
			odr["GC"]					= m_strGC;
			odr["Aciklama"]				= m_strAciklama;
			odr["Miktar1"]				= m_dblMiktar1;
			odr["Birim1"]				= m_strBirim1;
			odr["Miktar2"]				= m_dblMiktar2;
			odr["Birim2"]				= m_strBirim2;
			odr["HesapBirim2"]			= m_blnHesapBirim2;
			odr["ParaBirimi"]			= m_strParaBirimi;
			odr["Kur"]					= m_dblKur;
			odr["Fiyat"]				= m_dblFiyat;
			odr["DFiyat"]				= m_dblDFiyat;
			odr["NetTutar"]				= m_dblNetTutar;
			odr["DNetTutar"]			= m_dblDNetTutar;
			odr["IskontoYuzde"]			= m_dblIskontoYuzde;
			odr["IskontoTutar"]			= m_dblIskontoTutar;
			odr["DIskontoTutar"]		= m_dblDIskontoTutar;
			odr["MatrahTutar"]			= m_dblMatrahTutar;
			odr["DMatrahTutar"]			= m_dblDMatrahTutar;
			odr["KDVYuzde"]				= m_dblKDVYuzde;
			odr["KDVDahil"]				= m_blnKDVDahil;
			odr["KDVTutar"]				= m_dblKDVTutar;
			odr["DKDVTutar"]			= m_dblDKDVTutar;
			odr["TevkifatKod"]			= m_intTevkifatKod;
			odr["TevkifatPay"]			= m_intTevkifatPay;
			odr["TevkifatPayda"]		= m_intTevkifatPayda;
			odr["TevkifatAciklama"]		= m_strTevkifatAciklama;
			odr["TevkifatTutar"]		= m_dblTevkifatTutar;
			odr["DTevkifatTutar"]		= m_dblDTevkifatTutar;
			odr["Tutar"]				= m_dblTutar;
			odr["DTutar"]				= m_dblDTutar;
			odr["IrsaliyeID"]			= m_lngIrsaliyeID;
			odr["FaturaID"]				= m_lngFaturaID;
			odr["TSEGID"]				= m_lngTSEGID;
			odr["KaynakTip"]			= m_strKaynakTip;
			odr["KaynakID"]				= m_lngKaynakID;
			odr["StokHareketID"]		= m_lngStokHareketID;
			odr["CariID"]				= m_lngCariID;
			odr["Marka"]				= m_strMarka;
			odr["Kod1"]					= m_strKod1;
			odr["Kod2"]					= m_strKod2;
			odr["Kod3"]					= m_strKod3;
			odr["Kod4"]					= m_strKod4;
			odr["VadeTarihi"]			= m_dtmVadeTarihi;
			odr["TeslimZamani"]			= m_dtmTeslimZamani;
			odr["TeslimSevkNo"]			= m_intTeslimSevkNo;
			odr["IslemID"]				= m_lngIslemID;
			odr["IslemKNo"]				= m_intIslemKNo;
			odr["StokKriter1"]			= m_strStokKriter1;
			odr["StokKriter2"]			= m_strStokKriter2;
			odr["StokKriter3"]			= m_strStokKriter3;
			odr["StokKriter4"]			= m_strStokKriter4;
			odr["StokKriter5"]			= m_strStokKriter5;
			odr["StokKriter6"]			= m_strStokKriter6;
			odr["StokKriter7"]			= m_strStokKriter7;
			odr["StokKriter8"]			= m_strStokKriter8;
			odr["StokKriter9"]			= m_strStokKriter9;
			odr["StokKriter10"]			= m_strStokKriter10;
			// Only a new row has to be added to the table; the fetched row is already tracked, and
			// the assignments above mark it modified.
			if( ! blnUpdate)
				dtb.Rows.Add(odr);

			// A failure while sending returns the "DB.SqlInsert" or "DB.SqlUpdate" tag chosen
			// above together with the exception.
			try
			{
				sda.Update(dtb);
				dtb.AcceptChanges();
			}
			catch(SqlException ex)
			{
				dtb.Dispose();
				scb.Dispose();
				sda.Dispose();
				return new ResultInfo(false, strResult, ex);
			}
			dtb.Dispose();
			scb.Dispose();
			sda.Dispose();

			// With a non-zero KDV percent, this line's NesneVergiIstisna rows are removed after
			// the write; a failure there becomes Save's result even though the row has already
			// been written in the transaction.
			if(m_dblKDVYuzde != 0)
			{
				ResultInfo rsi;
				rsi						= VergiIstisnaSil(scn,trn);
				if(! rsi.Success)
					return rsi;
			}

			ResultInfo result			= new ResultInfo(true,"",null);
			NesneIslem nis;
			string strNesneTip = "EK." + m_strEvrakTip;
			// Only types containing "Teklif" or "Siparis", compared case-sensitively, and lines
			// with a StokID update NesneIslem records keyed by "EK." plus the type, first for
			// DepoID and then for KarsiDepoID when it is set.
			if(m_strEvrakTip.IndexOf("Teklif") >= 0 || m_strEvrakTip.IndexOf("Siparis") >= 0)
			{
				if(result.Success && m_lngStokID > 0)
				{
					nis							= new NesneIslem(scn,trn,strNesneTip,m_lngStokID,m_lngDepoID,m_lngCariID,m_strKaynakTip,m_strMarka,m_strKod1,m_strKod2,m_strKod3,m_strKod4);
					// The stored date only moves forward: it is set to EvrakTarih when the
					// document's day is later than the recorded day, so saving an older document
					// leaves it unchanged.
					if(m_dtmEvrakTarih.Date > nis.Tarih.Date)
					{
						nis.Tarih					= m_dtmEvrakTarih;
						result						= nis.Save(scn,trn);
					}

					// The second depot is handled only if the first step succeeded, and result
					// then holds whichever NesneIslem.Save ran last, or the initial success.
					if(m_lngKarsiDepoID > 0 && result.Success)
					{
						nis							= new NesneIslem(scn,trn,strNesneTip,m_lngStokID,m_lngKarsiDepoID,m_lngCariID,m_strKaynakTip,m_strMarka,m_strKod1,m_strKod2,m_strKod3,m_strKod4);
						if(m_dtmEvrakTarih.Date > nis.Tarih.Date)
						{
							nis.Tarih					= m_dtmEvrakTarih;
							result						= nis.Save(scn,trn);
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns 0 whatever the arguments and does not touch the database.
		/// </summary>
		public long InUse(SqlConnection scn,SqlTransaction trn)
		{
			//Bu Nesne Kullanılmadığı İçin İstek İle Kullanılmamaktadır.
			return 0;
		}

		/// <summary>
		/// Removes the row with this key and then the line's NesneVergiIstisna rows. Here the Havuz
		/// lock is checked before the system lock, the reverse of Save, and either refusal returns
		/// before any command runs. On success the text is the number of rows deleted, so a missing
		/// row gives success with "0".
		/// </summary>
		public ResultInfo Delete(SqlConnection scn,SqlTransaction trn)
		{
			if(m_lngIslemID > 0 && ! m_blnKilitAtla && new Parametre(scn,trn,"Havuz","KilitIslem").MetinDeger.ToLower() == "evet")
				return new ResultInfo(false,"Havuz Kilidi İşlem",null);

			if(Araclar.SistemKilitKontrol(scn,trn,m_dtmEvrakTarih))
				return new ResultInfo(false,"SistemKilit",null);
			
			int intResult			= 0;

			SqlCommand scmd			= new SqlCommand("delete from EvrakKalem"
				+ " where EvrakTip=@EvrakTip"
				+ " and EvrakTarih=@EvrakTarih"
				+ " and EvrakSeriNo=@EvrakSeriNo"
				+ " and SatirNo=@SatirNo"
				,scn,trn);
			scmd.Parameters.AddWithValue("@EvrakTip",m_strEvrakTip.ToString());
			scmd.Parameters.AddWithValue("@EvrakTarih",m_dtmEvrakTarih);
			scmd.Parameters.AddWithValue("@EvrakSeriNo",m_strEvrakSeriNo.ToString());
			scmd.Parameters.AddWithValue("@SatirNo",m_intSatirNo);
			try
			{
				intResult = scmd.ExecuteNonQuery();
			}
			catch(SqlException ex)
			{
				scmd.Dispose();
				return new ResultInfo(false,"DB.SqlDelete",ex);
			}
			scmd.Dispose();

			ResultInfo rsi;
			// Exemption rows are cleared whatever the KDV percent, unlike in Save; a failure here
			// is returned after the delete has already run in the transaction.
			rsi						= VergiIstisnaSil(scn,trn);
			if(! rsi.Success)
				return rsi;
			
			return new ResultInfo(true,intResult.ToString(),null);
		}

		/// <summary>
		/// Deletes NesneVergiIstisna rows with NesneTip 'StokKarti' for this line: NesneID is
		/// IrsaliyeID for types starting with "Irsaliye" and FaturaID for types starting with
		/// "Fatura", and KalemNo is SatirNo. Any other type returns success without a query; a type
		/// starting with "Fatura", FaturaID 42 and SatirNo 3 target NesneID=42 and KalemNo=3.
		/// </summary>
		public ResultInfo VergiIstisnaSil(SqlConnection scn,SqlTransaction trn)
		{
			ResultInfo ri			= new ResultInfo(true,"",null);
			string strSQL			= "";
			
			if(m_strEvrakTip.StartsWith("Irsaliye"))
				strSQL				= "delete from NesneVergiIstisna where NesneTip='StokKarti' and NesneID=" + m_lngIrsaliyeID.ToString();
			if(m_strEvrakTip.StartsWith("Fatura"))
				strSQL				= "delete from NesneVergiIstisna where NesneTip='StokKarti' and NesneID=" + m_lngFaturaID.ToString();
			if(strSQL == "")
				return ri;

			strSQL					= strSQL + " and KalemNo=" + m_intSatirNo.ToString();
			SqlCommand scmd			= new SqlCommand(strSQL,scn,trn);
			try
			{
				scmd.ExecuteNonQuery();
			}
			catch(SqlException ex)
			{
				// A SqlException becomes a failed result tagged "NesneVergiIstisna"; the command
				// is disposed in both outcomes.
				ri					= new ResultInfo(false,"NesneVergiIstisna",ex);
			}
			scmd.Dispose();
			
			return ri;
		}
	}
}
