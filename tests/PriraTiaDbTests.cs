/*
 * Tests drive the priraTia record classes and their List classes against a priraTia database
 * opened on a StandIn. PriraTiaDbBase gives every test its own server and open connection, since
 * xUnit builds a new test-class instance per test and calls Dispose after it, and it offers
 * helpers to run SQL, save a Parametre and count rows. Most tests open a transaction, save a
 * record twice to see "DB.SqlInsert" then "DB.SqlUpdate" in ResultInfo.Info, load it back by key,
 * load a List with a where and an order and check the row count in Info, then delete and commit or
 * roll back. Some tests drop a table to see how a failed query is reported.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using priraTia;
using Xunit;

namespace Tests
{
	/// <summary>A fresh stand-in per test with the priraTia database open, and small helpers.</summary>
	public abstract class PriraTiaDbBase : IDisposable
	{
		/// <summary>
		/// The server is built in the field initializer, before the constructor body opens scn on
		/// it; Dispose closes the connection before the server it was opened from.
		/// </summary>
		protected readonly StandIn server = new StandIn();
		protected readonly SqlConnection scn;

		protected PriraTiaDbBase() { scn = server.Open("priraTia"); }

		public void Dispose() { scn.Dispose(); server.Dispose(); }

		/// <summary>
		/// A failed result fails the test with Info and Error in the message; when info is given,
		/// Info must also match exactly, which is how tests check "DB.SqlInsert", "DB.SqlUpdate"
		/// and row counts such as "2".
		/// </summary>
		protected static void Ok(ResultInfo ri, string info = null)
		{
			Assert.True(ri.Success, ri.Info + " " + ri.Error);
			if (info != null) Assert.Equal(info, ri.Info);
		}

		/// <summary>
		/// A null trn runs the SQL outside any transaction; tests pass several ';'-separated
		/// statements in one string.
		/// </summary>
		protected void Sql(SqlTransaction trn, string sql)
		{
			using (SqlCommand cmd = new SqlCommand(sql, scn, trn)) cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Sets every value kind and fails the test if Save fails; tests use it to set values that
		/// the code under test reads, such as Stok/Birim.KG.Ondalik.
		/// </summary>
		protected void Prm(SqlTransaction trn, string modul, string kod, string veriTipi, string metin, double sayi, DateTime tarih)
		{
			Parametre p = new Parametre(modul, kod);
			p.VeriTipi = veriTipi;
			p.MetinDeger = metin;
			p.SayisalDeger = sayi;
			p.TarihSaatDeger = tarih;
			Ok(p.Save(scn, trn));
		}

		/// <summary>
		/// An empty kosul is used to count every row of the table.
		/// </summary>
		protected long Say(SqlTransaction trn, string tablo, string kosul) { return Araclar.SayiGetir(scn, trn, tablo, kosul); }
	}

	/// <summary>Document lines: amounts, Save/Load/list, the period and pool locks, VergiIstisnaSil, and the detail rows.</summary>
	public class PriraTiaDbEvrakKalemTests : PriraTiaDbBase
	{
		static readonly DateTime Tarih = new DateTime(2024, 3, 1, 10, 30, 0);

		// Line 1 prices VAT in: 2 x 120 with 20 % VAT is 200 net; a 10 % discount is 20.
		static EvrakKalem KalemKDVDahil()
		{
			EvrakKalem k = new EvrakKalem("FaturaSatis", Tarih, "F-1", 1);
			k.Birim1 = "ADET";
			k.KDVYuzde = 20;
			k.KDVDahil = true;
			k.Miktar1 = 2;
			k.DFiyat = 120;
			k.IskontoYuzde = 10;
			return k;
		}

		// Line 2 prices VAT out, in USD at 2: 1.5 x 100 = 150, a discount amount of 15 (10 %), 5/10 withheld.
		static EvrakKalem KalemDoviz()
		{
			EvrakKalem k = new EvrakKalem("FaturaSatis", Tarih, "F-1", 2);
			k.ParaBirimi = "USD";
			k.Kur = 2;
			k.KDVYuzde = 20;
			k.Birim1 = "KG";
			k.Miktar1 = 1.5;
			k.DFiyat = 100;
			k.DIskontoTutar = 15;
			k.TevkifatPay = 5;
			k.TevkifatPayda = 10;
			return k;
		}

		/// <summary>
		/// With KDVDahil the price 120 holds 20 % VAT: 2 x 120 = 240 gross is 200 net, the 10 %
		/// discount is 20, the base 180, its VAT 36 and the total 216; Tutar equals DTutar for this
		/// line, which sets no ParaBirimi or Kur.
		/// </summary>
		static void KDVDahilTutarlar(EvrakKalem k)
		{
			Assert.Equal(10, k.IskontoYuzde, 6);
			Assert.Equal(20, k.DIskontoTutar, 6);
			Assert.Equal(200, k.DNetTutar, 6);
			Assert.Equal(180, k.DMatrahTutar, 6);
			Assert.Equal(36, k.DKDVTutar, 6);
			Assert.Equal(216, k.DTutar, 6);
			Assert.Equal(216, k.Tutar, 6);
		}

		/// <summary>
		/// In USD, 150 less 15 gives the base 135, whose 20 % VAT of 27 is split by 5/10 into 13.5
		/// withheld and 13.5 charged, so DTutar is 135 + 13.5 = 148.5. The local amounts are the
		/// USD ones times the rate 2: price 200, discount 30, base 270, withholding 27, total 297.
		/// </summary>
		static void DovizTutarlar(EvrakKalem k)
		{
			Assert.Equal(10, k.IskontoYuzde, 6);
			Assert.Equal(15, k.DIskontoTutar, 6);
			Assert.Equal(135, k.DMatrahTutar, 6);
			Assert.Equal(13.5, k.DTevkifatTutar, 6);
			Assert.Equal(13.5, k.DKDVTutar, 6);
			Assert.Equal(148.5, k.DTutar, 6);
			Assert.Equal(200, k.Fiyat, 6);
			Assert.Equal(30, k.IskontoTutar, 6);
			Assert.Equal(270, k.MatrahTutar, 6);
			Assert.Equal(27, k.TevkifatTutar, 6);
			Assert.Equal(297, k.Tutar, 6);
		}

		[Fact]
		public void EvrakKalem_AmountsWithAndWithoutKDVDahil_SurviveSaveLoadAndList()
		{
			SqlTransaction trn = scn.BeginTransaction();
			// Set before the KG line is saved; the reloaded KG line is expected to have
			// OndalikMiktar1 3 from this setting and OndalikMiktar2 2.
			Prm(trn, "Stok", "Birim.KG.Ondalik", "TamSayi", "", 3, Tarih);
			EvrakKalem k1 = KalemKDVDahil();
			KDVDahilTutarlar(k1);
			EvrakKalem k2 = KalemDoviz();
			DovizTutarlar(k2);
			Ok(k1.Save(scn, trn));
			Ok(k2.Save(scn, trn));
			k1.Aciklama = "ikinci kayit";
			Ok(k1.Save(scn, trn));

			EvrakKalem y = new EvrakKalem(scn, trn, "FaturaSatis", Tarih, "F-1", 2);
			Assert.Equal("KG", y.Birim1);
			Assert.Equal(3, y.OndalikMiktar1);
			Assert.Equal(2, y.OndalikMiktar2);
			DovizTutarlar(y);
			Assert.Equal("ikinci kayit", new EvrakKalem(scn, trn, "FaturaSatis", Tarih, "F-1", 1).Aciklama);

			EvrakKalemList liste = new EvrakKalemList();
			Ok(liste.Load(scn, trn, "EvrakSeriNo='F-1'", "SatirNo desc"), "2");
			Assert.Equal(1, liste.IndexOf("FaturaSatis", Tarih, "F-1", 1));
			Assert.Equal(-1, liste.IndexOf("FaturaSatis", Tarih, "F-1", 3));
			Assert.Null(liste["FaturaSatis", Tarih.AddDays(1), "F-1", 1]);
			// The list rebuilds the amounts through the setters: the VAT-inclusive line must come out as saved.
			KDVDahilTutarlar(liste["FaturaSatis", Tarih, "F-1", 1]);
			EvrakKalem l2 = liste["FaturaSatis", Tarih, "F-1", 2];
			Assert.Equal(3, l2.OndalikMiktar1);
			DovizTutarlar(l2);
			trn.Commit();
		}

		[Fact]
		public void EvrakKalem_RateVatPricingAndSecondQuantity_RecomputeTheDiscount()
		{
			EvrakKalem doviz = KalemDoviz();
			// Rate 3 turns the 150 into 450 and the 15 discount into 45.
			doviz.Kur = 3;
			Assert.Equal(45, doviz.IskontoTutar, 6);
			Assert.Equal(450, doviz.NetTutar, 6);

			EvrakKalem dahil = KalemKDVDahil();
			// Without KDVDahil the 2 x 120 = 240 is net, so the 10 % discount becomes 24 and the
			// base 216.
			dahil.KDVDahil = false;
			Assert.Equal(24, dahil.DIskontoTutar, 6);
			Assert.Equal(216, dahil.DMatrahTutar, 6);

			EvrakKalem ikinci = new EvrakKalem();
			ikinci.DFiyat = 10;
			// HesapBirim2 prices Miktar2: 2 x 10 = 20 with 10 % gives a discount of 2; raising
			// Miktar2 to 3 keeps that amount, leaving 30 - 2 = 28 with no VAT.
			ikinci.HesapBirim2 = true;
			ikinci.Miktar2 = 2;
			ikinci.IskontoYuzde = 10;
			ikinci.Miktar2 = 3;
			Assert.Equal(2, ikinci.DIskontoTutar, 6);
			Assert.Equal(28, ikinci.DMatrahTutar, 6);
			Assert.Equal(28, ikinci.Tutar, 6);
		}

		[Fact]
		public void EvrakKalem_HesapBirim2AndQuantityChange_KeepTheDiscountAmount()
		{
			EvrakKalem k = new EvrakKalem("FaturaSatis", Tarih, "F-2", 1);
			// 2 x 50 = 100, so the amount 10 reads as 10 %; Miktar2 of 4 only counts once
			// HesapBirim2 is set.
			k.Miktar1 = 2;
			k.Miktar2 = 4;
			k.DFiyat = 50;
			k.DIskontoTutar = 10;
			Assert.Equal(10, k.IskontoYuzde, 6);
			k.HesapBirim2 = true;	// 4 x 50 = 200: the amount 10 stays and is 5 %
			Assert.Equal(5, k.IskontoYuzde, 6);
			Assert.Equal(190, k.DMatrahTutar, 6);
			k.IskontoYuzde = 0;		// a zero percent clears the discount
			Assert.Equal(0, k.DIskontoTutar, 6);
			// With no discount and no VAT, the total is the full 4 x 50.
			Assert.Equal(200, k.DTutar, 6);
		}

		[Fact]
		public void EvrakKalem_SaveAndDelete_RefusedUnderPeriodLockAndPoolLock()
		{
			SqlTransaction trn = scn.BeginTransaction();
			// Sistem/Kilit with value 1 locks up to its date: a line later on that same day is
			// refused with "SistemKilit" and nothing is written, while a line on the next day
			// saves.
			Prm(trn, "Sistem", "Kilit", "TamSayi", "", 1, new DateTime(2024, 1, 31));
			EvrakKalem ocak = new EvrakKalem("IrsaliyeAlis", new DateTime(2024, 1, 31, 18, 0, 0), "I-1", 1);
			ResultInfo ri = ocak.Save(scn, trn);
			Assert.False(ri.Success);
			Assert.Equal("SistemKilit", ri.Info);
			Assert.Equal(0, Say(trn, "EvrakKalem", ""));

			EvrakKalem subat = new EvrakKalem("IrsaliyeAlis", new DateTime(2024, 2, 1), "I-1", 1);
			// An IslemID makes the pool lock set below apply to this line.
			subat.IslemID = 7;
			Ok(subat.Save(scn, trn));

			// Havuz/KilitIslem set to Evet turns on the pool lock: Save and Delete of subat are
			// refused with "Havuz Kilidi İşlem" until KilitAtla is set, after which Delete reports
			// one row.
			Prm(trn, "Havuz", "KilitIslem", "Metin", "Evet", 0, Tarih);
			EvrakKalem bos = new EvrakKalem("IrsaliyeAlis", new DateTime(2024, 2, 1), "I-1", 2);
			Ok(bos.Save(scn, trn));
			Ok(bos.Save(scn, trn));				// no IslemID: the pool lock does not apply
			ri = subat.Save(scn, trn);
			Assert.False(ri.Success);
			Assert.Equal("Havuz Kilidi İşlem", ri.Info);
			Assert.Equal("Havuz Kilidi İşlem", subat.Delete(scn, trn).Info);
			subat.KilitAtla = true;
			Ok(subat.Save(scn, trn));
			Ok(subat.Delete(scn, trn), "1");

			Prm(trn, "Sistem", "Kilit", "TamSayi", "", 0, new DateTime(2024, 1, 31));	// 0 unlocks
			Ok(ocak.Save(scn, trn));
			Prm(trn, "Sistem", "Kilit", "TamSayi", "", 1, new DateTime(2024, 1, 31));
			Assert.Equal("SistemKilit", ocak.Delete(scn, trn).Info);
			// bos and ocak remain; the rollback then discards everything this test wrote.
			Assert.Equal(2, Say(trn, "EvrakKalem", ""));
			trn.Rollback();
		}

		[Fact]
		public void EvrakKalem_VergiIstisnaSil_ByDocumentKindAndLine_AndOrdersTouchNesneIslem()
		{
			SqlTransaction trn = scn.BeginTransaction();
			Sql(trn, "insert into NesneVergiIstisna values ('StokKarti', 50, 1); insert into NesneVergiIstisna values ('StokKarti', 50, 2);"
				+ " insert into NesneVergiIstisna values ('StokKarti', 60, 1)");
			EvrakKalem fatura = new EvrakKalem("FaturaSatis", Tarih, "F-1", 1);
			fatura.FaturaID = 50;
			fatura.IrsaliyeID = 60;
			Ok(fatura.Save(scn, trn));								// VAT 0: the exemptions stay
			Assert.Equal(3, Say(trn, "NesneVergiIstisna", ""));
			fatura.KDVYuzde = 20;
			Ok(fatura.Save(scn, trn));
			Assert.Equal(0, Say(trn, "NesneVergiIstisna", "NesneID=50 and KalemNo=1"));
			Assert.Equal(2, Say(trn, "NesneVergiIstisna", ""));

			EvrakKalem irsaliye = new EvrakKalem("IrsaliyeSatis", Tarih, "I-1", 1);
			irsaliye.IrsaliyeID = 60;
			irsaliye.FaturaID = 50;
			Ok(irsaliye.Delete(scn, trn), "0");						// nothing to delete, the exemption goes all the same
			Assert.Equal(0, Say(trn, "NesneVergiIstisna", "NesneID=60"));
			Ok(new EvrakKalem("SiparisAlinan", Tarih, "S-1", 2).VergiIstisnaSil(scn, trn));
			Assert.Equal(1, Say(trn, "NesneVergiIstisna", "NesneID=50 and KalemNo=2"));

			// Saving an order line is expected to write NesneIslem rows under EK.SiparisAlinan,
			// one for DepoID and one for KarsiDepoID, keyed by stock, depot and Marka.
			EvrakKalem siparis = new EvrakKalem("SiparisAlinan", new DateTime(2024, 3, 5), "S-1", 1);
			siparis.StokID = 5;
			siparis.DepoID = 1;
			siparis.KarsiDepoID = 2;
			siparis.Marka = "M";
			Ok(siparis.Save(scn, trn));
			EvrakKalem eski = new EvrakKalem("SiparisAlinan", new DateTime(2024, 2, 1), "S-0", 1);
			eski.StokID = 5;
			eski.DepoID = 1;
			eski.Marka = "M";
			Ok(eski.Save(scn, trn));									// an older document leaves the date
			NesneIslemList nil = new NesneIslemList();
			Ok(nil.Load(scn, trn, "IslemKod='EK.SiparisAlinan'", "DepoID"), "2");
			// The depot 1 row keeps the newer order's Tarih after the older order is saved.
			Assert.Equal(new DateTime(2024, 3, 5), nil["EK.SiparisAlinan", 5, 1, 0, "", "M", "", "", "", ""].Tarih);
			Assert.Equal(1, nil.IndexOf("EK.SiparisAlinan", 5, 2, 0, "", "M", "", "", "", ""));
			trn.Commit();
		}

		[Fact]
		public void EvrakKalemDetay_SaveUpdateLoadListDelete()
		{
			SqlTransaction trn = scn.BeginTransaction();
			EvrakKalemDetay d = new EvrakKalemDetay("FaturaSatis", Tarih, "F-1", 1);
			d.IskontoID1 = 4;
			d.IskontoYuzde1 = 10;
			d.IskontoDTutar1 = 12.5;
			d.KampanyaID5 = 9;
			// Info tells which statement ran: the first Save inserts and the second updates the
			// same key.
			Ok(d.Save(scn, trn), "DB.SqlInsert");
			d.IskontoTutar3 = 7;
			Ok(d.Save(scn, trn), "DB.SqlUpdate");
			Ok(new EvrakKalemDetay("FaturaSatis", Tarih, "F-1", 2).Save(scn, trn));

			EvrakKalemDetay y = new EvrakKalemDetay(scn, trn, "FaturaSatis", Tarih, "F-1", 1);
			Assert.Equal(4, y.IskontoID1);
			Assert.Equal(12.5, y.IskontoDTutar1);
			Assert.Equal(7, y.IskontoTutar3);
			Assert.Equal(9, y.KampanyaID5);

			EvrakKalemDetayList liste = new EvrakKalemDetayList();
			Ok(liste.Load(scn, trn, "EvrakSeriNo='F-1'", "SatirNo desc"), "2");
			Assert.Equal(1, liste.IndexOf("FaturaSatis", Tarih, "F-1", 1));
			Assert.Equal(10, liste["FaturaSatis", Tarih, "F-1", 1].IskontoYuzde1);
			Assert.Null(liste["FaturaSatis", Tarih, "F-9", 1]);
			Ok(d.Delete(scn, trn), "1");
			Assert.Equal("Data.NotFound", new EvrakKalemDetay().Load(scn, trn, "SatirNo=1").Info);
			trn.Commit();
		}

		[Fact]
		public void Loads_WithABadWhere_GiveSqlSelectErrors()
		{
			// A where on a missing column makes Load report "DB.SqlSelect" with the SqlException
			// in Error; the List load reports the same and stays empty, and a bad order column
			// also fails.
			ResultInfo ri = new EvrakKalem().Load(scn, null, "YokSaha=1");
			Assert.False(ri.Success);
			Assert.Equal("DB.SqlSelect", ri.Info);
			Assert.IsType<SqlException>(ri.Error);
			EvrakKalemList liste = new EvrakKalemList();
			Assert.Equal("DB.SqlSelect", liste.Load(scn, null, "YokSaha=1", "").Info);
			Assert.Empty(liste);
			Assert.False(new ParametreList().Load(scn, null, "", "YokSaha").Success);
		}
	}

	/// <summary>Archive rows with their data, numbering and files.</summary>
	public class PriraTiaDbArsivTests : PriraTiaDbBase
	{
		[Fact]
		public void Arsiv_SiraNoBul_LoadData_Sirala_AndFiles()
		{
			string dosya = Path.GetTempFileName(), cikti = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
			byte[] veri = { 1, 2, 3, 0, 250 };
			File.WriteAllBytes(dosya, veri);
			SqlTransaction trn = scn.BeginTransaction();
			// -1 is passed as SiraNo; Save numbers rows per Modul, table, NesneID and VeriTipi, so
			// the three Resim rows get 0, 1 and 2 and the first Belge row gets 0.
			Arsiv a = new Arsiv(11, "Stok", "StokKarti", 5, "Resim", -1);
			a.LoadFromFile(dosya);
			Assert.Equal(veri, a.Veri);
			a.DosyaIsmi = "a.png";
			Ok(a.Save(scn, trn), "DB.SqlInsert");
			Assert.Equal(0, a.SiraNo);
			Arsiv b = new Arsiv(12, "Stok", "StokKarti", 5, "Resim", -1);
			b.Veri = new byte[] { 9 };
			Ok(b.Save(scn, trn));
			Assert.Equal(1, b.SiraNo);
			Arsiv c = new Arsiv(13, "Stok", "StokKarti", 5, "Resim", -1);
			c.LoadFromFile(dosya);
			Ok(c.Save(scn, trn));
			Assert.Equal(2, c.SiraNo);
			Arsiv baska = new Arsiv(14, "Stok", "StokKarti", 5, "Belge", -1);
			Ok(baska.Save(scn, trn));
			Assert.Equal(0, baska.SiraNo);							// numbering is per VeriTipi

			Ok(a.Delete(scn, trn), "1");
			// With row a at SiraNo 0 deleted, Sirala is expected to close the gap: the list then
			// finds b at 0 and c at 1, and no row at 2.
			Ok(c.Sirala(scn, trn));
			Assert.Equal(1, c.SiraNo);
			ArsivList liste = new ArsivList();
			// The last argument true loads Veri; the second load below leaves it null and, without
			// the VeriTipi filter, also returns the Belge row.
			Ok(liste.Load(scn, trn, "NesneID=5 and VeriTipi='Resim'", "SiraNo", true), "2");
			Assert.Equal(12, liste["Stok", "StokKarti", 5, "Resim", 0].ID);
			Assert.Equal(veri, liste["Stok", "StokKarti", 5, "Resim", 1].Veri);
			Assert.Equal(-1, liste.IndexOf("Stok", "StokKarti", 5, "Resim", 2));
			Ok(liste.Load(scn, trn, "NesneID=5", "VeriTipi"), "3");
			Assert.Null(liste[0].Veri);

			// Loading one row by key leaves Veri null until LoadData fetches it with "Data.Found";
			// SaveToFile then writes out the same bytes.
			Arsiv y = new Arsiv(scn, trn, "Stok", "StokKarti", 5, "Resim", 1);
			Assert.Equal(13, y.ID);
			Assert.Null(y.Veri);
			Ok(y.LoadData(scn, trn), "Data.Found");
			y.SaveToFile(cikti);
			Assert.Equal(veri, File.ReadAllBytes(cikti));
			trn.Commit();
			File.Delete(dosya);
			File.Delete(cikti);
		}

		[Fact]
		public void Arsiv_Save_RefusedWhenSiraNoBulFails()
		{
			SqlTransaction trn = scn.BeginTransaction();
			// The table is dropped inside a transaction that is rolled back; with the table gone,
			// SiraNoBul returns -1 and Save is refused with Info "SiraNo".
			Sql(trn, "drop table Arsiv");
			Arsiv a = new Arsiv(1, "Stok", "StokKarti", 5, "Resim", -1);
			Assert.Equal(-1, a.SiraNoBul(scn, trn));
			ResultInfo ri = a.Save(scn, trn);
			Assert.False(ri.Success);
			Assert.Equal("SiraNo", ri.Info);
			trn.Rollback();
		}
	}

	/// <summary>Settings, users, links, object data, reports, designs, rates, discounts and kiosks.</summary>
	public class PriraTiaDbTabloTests : PriraTiaDbBase
	{
		// Parametre: insert, find, update, list with where and order, delete, in a transaction that commits and one that rolls back.
		[Fact]
		public void Parametre_SaveLoadUpdateListDelete_CommitAndRollback()
		{
			SqlTransaction trn = scn.BeginTransaction();
			Parametre a = new Parametre("Deneme", "A");
			a.VeriTipi = "Metin";
			a.MetinDeger = "bir";
			Ok(a.Save(scn, trn), "DB.SqlInsert");
			Parametre b = new Parametre("Deneme", "B");
			b.SayisalDeger = 2.5;
			Ok(b.Save(scn, trn), "DB.SqlInsert");
			Prm(trn, "Baska", "C", "Metin", "", 0, DateTime.Now);
			// y is a second object loaded from the row, so its Save on the same key reports an
			// update.
			Parametre y = new Parametre(scn, trn, "Deneme", "A");
			Assert.Equal("bir", y.MetinDeger);
			Assert.Equal("Metin", y.VeriTipi);
			y.MetinDeger = "iki";
			Ok(y.Save(scn, trn), "DB.SqlUpdate");
			ParametreList liste = new ParametreList();
			Ok(liste.Load(scn, trn, "Modul='Deneme'", "Kod desc"), "2");
			// Kod desc puts B first; the Baska parameter saved through Prm is left out by the
			// where.
			Assert.Equal("B", liste[0].Kod);
			Assert.Equal(2.5, liste["Deneme", "B"].SayisalDeger);
			Assert.Equal("iki", liste["Deneme", "A"].MetinDeger);
			Assert.Equal(-1, liste.IndexOf("Baska", "C"));
			Ok(b.Delete(scn, trn), "1");
			// Deleting a row that is already gone still succeeds and reports "0".
			Ok(b.Delete(scn, trn), "0");
			trn.Commit();
			// After the commit, a load with no transaction sees the update and no row B.
			Assert.Equal("iki", new Parametre(scn, null, "Deneme", "A").MetinDeger);
			Assert.Equal("Data.NotFound", new Parametre().Load(scn, null, "Modul='Deneme' and Kod='B'").Info);

			trn = scn.BeginTransaction();
			Parametre c = new Parametre("Deneme", "C");
			Ok(c.Save(scn, trn), "DB.SqlInsert");
			y.MetinDeger = "uc";
			Ok(y.Save(scn, trn), "DB.SqlUpdate");
			Ok(liste.Load(scn, trn, "Modul='Deneme'", "Kod"), "2");
			Ok(y.Delete(scn, trn), "1");
			// The rollback undoes row C, the change to "uc" and the delete of A, so only A
			// remains, still with "iki".
			trn.Rollback();
			Ok(liste.Load(scn, null, "Modul='Deneme'", "Kod"), "1");
			Assert.Equal("iki", liste["Deneme", "A"].MetinDeger);
			Assert.Null(liste["Deneme", "C"]);
		}

		[Fact]
		public void Kullanici_AndKullaniciYetki_SaveLoadListDelete()
		{
			SqlTransaction trn = scn.BeginTransaction();
			Kullanici k = new Kullanici(3, "ali");
			k.Sifre = "x";
			Ok(k.Save(scn, trn), "DB.SqlInsert");
			k.Sifre = "y";
			Ok(k.Save(scn, trn), "DB.SqlUpdate");
			Ok(new Kullanici(4, "veli").Save(scn, trn));
			Kullanici y = new Kullanici(scn, trn, "ali");
			Assert.Equal(3, y.ID);
			Assert.Equal("y", y.Sifre);
			KullaniciList kl = new KullaniciList();
			Ok(kl.Load(scn, trn, "", "KullaniciAdi desc"), "2");
			Assert.Equal(1, kl.IndexOf("ali"));
			Assert.Equal(4, kl["veli"].ID);

			KullaniciYetki ky = new KullaniciYetki(3, "Stok.Kart");
			ky.Okuma = true;
			ky.SilmeGecmis = true;
			Ok(ky.Save(scn, trn), "DB.SqlInsert");
			ky.Degistirme = true;
			Ok(ky.Save(scn, trn), "DB.SqlUpdate");
			Ok(new KullaniciYetki(4, "Stok.Kart").Save(scn, trn));
			KullaniciYetki yy = new KullaniciYetki(scn, trn, 3, "Stok.Kart");
			Assert.True(yy.Okuma && yy.Degistirme && yy.SilmeGecmis);
			// Flags never set stay false after the round trip, and the second user's row has Okuma
			// false.
			Assert.False(yy.Silme || yy.YeniKayit || yy.OkumaGecmis);
			KullaniciYetkiList kyl = new KullaniciYetkiList();
			Ok(kyl.Load(scn, trn, "MenuKodu='Stok.Kart'", "KullaniciID"), "2");
			Assert.True(kyl[3, "Stok.Kart"].Degistirme);
			Assert.False(kyl[4, "Stok.Kart"].Okuma);
			Assert.Null(kyl[5, "Stok.Kart"]);
			Ok(ky.Delete(scn, trn), "1");
			Ok(k.Delete(scn, trn), "1");
			Assert.Equal("Data.NotFound", new Kullanici().Load(scn, trn, "KullaniciAdi='ali'").Info);
			trn.Commit();
		}

		[Fact]
		public void NesneBaglanti_SaveLoadListDelete()
		{
			SqlTransaction trn = scn.BeginTransaction();
			NesneBaglanti n = new NesneBaglanti("Stok", "StokKarti", 5, "CariKart", 8);
			n.VeriTipi = "Sayi";
			n.SayisalDeger = 3;
			Ok(n.Save(scn, trn), "DB.SqlInsert");
			n.MetinDeger = "not";
			Ok(n.Save(scn, trn), "DB.SqlUpdate");
			Ok(new NesneBaglanti("Stok", "StokKarti", 5, "CariKart", 9).Save(scn, trn));
			NesneBaglanti y = new NesneBaglanti(scn, trn, "Stok", "StokKarti", 5, "CariKart", 8);
			Assert.Equal("not", y.MetinDeger);
			Assert.Equal(3, y.SayisalDeger);
			NesneBaglantiList liste = new NesneBaglantiList();
			// The second row differs only in the last key value, so KaynakID=5 loads both and
			// HedefID desc puts 8 at index 1.
			Ok(liste.Load(scn, trn, "KaynakID=5", "HedefID desc"), "2");
			Assert.Equal(1, liste.IndexOf("Stok", "StokKarti", 5, "CariKart", 8));
			Assert.Equal("Sayi", liste["Stok", "StokKarti", 5, "CariKart", 8].VeriTipi);
			Ok(n.Delete(scn, trn), "1");
			Ok(liste.Load(scn, trn, "", ""), "1");
			trn.Commit();
		}

		[Fact]
		public void NesneBilgi_TypedBilgi_SaveLoadList()
		{
			SqlTransaction trn = scn.BeginTransaction();
			DateTime zaman = new DateTime(2024, 5, 6, 7, 8, 9);
			NesneBilgi metin = new NesneBilgi("Stok", "StokKarti", 5, 1);
			metin.Bilgi = 42;
			// With the default VeriTipi, a number given to Bilgi is kept as the text "42".
			Assert.Equal("42", metin.MetinDeger);
			NesneBilgi sayi = new NesneBilgi("Stok", "StokKarti", 5, 2);
			sayi.VeriTipi = NesneBilgi.BilgiVeriTipi.Tutar;
			sayi.Bilgi = 12.5;
			NesneBilgi saat = new NesneBilgi("Stok", "StokKarti", 5, 3);
			saat.VeriTipi = NesneBilgi.BilgiVeriTipi.Saat;
			saat.Bilgi = zaman;
			Ok(metin.Save(scn, trn), "DB.SqlInsert");
			Ok(sayi.Save(scn, trn), "DB.SqlInsert");
			Ok(saat.Save(scn, trn), "DB.SqlInsert");
			sayi.Bilgi = 13.25;
			Ok(sayi.Save(scn, trn), "DB.SqlUpdate");

			NesneBilgi y = new NesneBilgi(scn, trn, "Stok", "StokKarti", 5, 2);
			// VeriTipi is saved with the row, so Bilgi comes back as a double for Tutar and a
			// DateTime for Saat, also when read from the list.
			Assert.Equal(NesneBilgi.BilgiVeriTipi.Tutar, y.VeriTipi);
			Assert.Equal(13.25, (double)y.Bilgi);
			Assert.Equal(zaman, (DateTime)new NesneBilgi(scn, trn, "Stok", "StokKarti", 5, 3).Bilgi);
			Assert.Equal("42", new NesneBilgi(scn, trn, "Stok", "StokKarti", 5, 1).Bilgi);
			NesneBilgiList liste = new NesneBilgiList();
			Ok(liste.Load(scn, trn, "NesneID=5", "BilgiNo desc"), "3");
			Assert.Equal(0, liste.IndexOf("Stok", "StokKarti", 5, 3));
			Assert.Equal(NesneBilgi.BilgiVeriTipi.Saat, liste["Stok", "StokKarti", 5, 3].VeriTipi);
			Assert.Equal(zaman, liste["Stok", "StokKarti", 5, 3].Bilgi);
			Ok(metin.Delete(scn, trn), "1");
			Ok(liste.Load(scn, trn, "", ""), "2");
			trn.Commit();
		}

		[Fact]
		public void NesneIslem_AndNesneKayit_SaveLoadListDelete()
		{
			SqlTransaction trn = scn.BeginTransaction();
			NesneIslem ni = new NesneIslem("EK.Teklif", 5, 1, 3, "Cari", "M", "a", "b", "c", "d");
			ni.Tarih = new DateTime(2024, 4, 1);
			Ok(ni.Save(scn, trn), "DB.SqlInsert");
			ni.Tarih = new DateTime(2024, 4, 2);
			Ok(ni.Save(scn, trn), "DB.SqlUpdate");
			Assert.Equal(new DateTime(2024, 4, 2), new NesneIslem(scn, trn, "EK.Teklif", 5, 1, 3, "Cari", "M", "a", "b", "c", "d").Tarih);
			// A key that differs only in its last value loads no row, and Tarih keeps the default
			// the test expects for a missing row.
			Assert.Equal(new DateTime(1900, 1, 1), new NesneIslem(scn, trn, "EK.Teklif", 5, 1, 3, "Cari", "M", "a", "b", "c", "x").Tarih);
			NesneIslemList nil = new NesneIslemList();
			Ok(nil.Load(scn, trn, "StokID=5", ""), "1");
			Assert.Equal(0, nil.IndexOf("EK.Teklif", 5, 1, 3, "Cari", "M", "a", "b", "c", "d"));
			Ok(ni.Delete(scn, trn), "1");

			NesneKayit nk = new NesneKayit("Aktarim", "StokKarti", 5);
			nk.KayitZamani = new DateTime(2024, 4, 1, 12, 0, 0);
			Ok(nk.Save(scn, trn), "DB.SqlInsert");
			nk.KayitIslem = NesneKayit.KayitIslemTipi.Silindi;
			Ok(nk.Save(scn, trn), "DB.SqlUpdate");
			Ok(new NesneKayit("Aktarim", "StokKarti", 6).Save(scn, trn));
			NesneKayit y = new NesneKayit(scn, trn, "Aktarim", "StokKarti", 5);
			Assert.Equal(NesneKayit.KayitIslemTipi.Silindi, y.KayitIslem);
			Assert.Equal(new DateTime(2024, 4, 1, 12, 0, 0), y.KayitZamani);
			NesneKayitList nkl = new NesneKayitList();
			Ok(nkl.Load(scn, trn, "KayitTip='Aktarim'", "NesneID desc"), "2");
			Assert.Equal(1, nkl.IndexOf("Aktarim", "StokKarti", 5));
			// A NesneKayit that was never given a KayitIslem is saved as Yeni.
			Assert.Equal(NesneKayit.KayitIslemTipi.Yeni, nkl["Aktarim", "StokKarti", 6].KayitIslem);
			Ok(nk.Delete(scn, trn), "1");
			trn.Commit();
		}

		[Fact]
		public void RaporTanim_AndEvrakDizayn_SaveLoadListDelete()
		{
			SqlTransaction trn = scn.BeginTransaction();
			RaporTanim r = new RaporTanim(scn, trn, "R1");
			// Loading an unknown code leaves ID 0 and CariKriter -1; after insert, R1 and R2 have
			// different positive IDs.
			Assert.Equal(0, r.ID);
			Assert.Equal(-1, r.CariKriter);
			r.Baslik = "Satis";
			r.TarihKriterTip = TarihKriterTipi.Aylik;
			r.TarihKriterMiktar = 2;
			r.StokKriter = 1;
			Ok(r.Save(scn, trn), "DB.SqlInsert");
			Ok(new RaporTanim(0, "R2").Save(scn, trn), "DB.SqlInsert");
			r.Siralama = "Tarih";
			Ok(r.Save(scn, trn), "DB.SqlUpdate");
			RaporTanim y = new RaporTanim(scn, trn, "R1");
			Assert.True(y.ID > 0);
			Assert.Equal(TarihKriterTipi.Aylik, y.TarihKriterTip);
			Assert.Equal(TarihKriterTipi.Yok, y.VadeTarihiKriterTip);
			Assert.Equal(-1, y.CariKriter);
			Assert.Equal(1, y.StokKriter);
			Assert.Equal("Tarih", y.Siralama);
			RaporTanimList rl = new RaporTanimList();
			Ok(rl.Load(scn, trn, "", "Kod desc"), "2");
			Assert.Equal(1, rl.IndexOf("R1"));
			Assert.Equal(y.ID, rl["R1"].ID);
			Assert.NotEqual(y.ID, rl["R2"].ID);
			Assert.Equal(TarihKriterTipi.Aylik, rl["R1"].TarihKriterTip);
			Ok(r.Delete(scn, trn), "1");

			EvrakDizayn d = new EvrakDizayn("FAT1");
			d.EvrakTip = "FaturaSatis";
			d.EvrakTaslak = "<taslak/>";
			Ok(d.Save(scn, trn), "DB.SqlInsert");
			d.EvrakTaslak = "<taslak a='1'/>";
			Ok(d.Save(scn, trn), "DB.SqlUpdate");
			Ok(new EvrakDizayn("IRS1").Save(scn, trn));
			Assert.Equal("<taslak a='1'/>", new EvrakDizayn(scn, trn, "FAT1").EvrakTaslak);
			EvrakDizaynList dl = new EvrakDizaynList();
			Ok(dl.Load(scn, trn, "", "DizaynKodu"), "2");
			Assert.Equal(1, dl.IndexOf("IRS1"));
			Assert.Equal("FaturaSatis", dl["FAT1"].EvrakTip);
			Ok(d.Delete(scn, trn), "1");
			trn.Commit();
		}

		[Fact]
		public void GunlukKur_AndIskonto_SaveLoadListDelete()
		{
			SqlTransaction trn = scn.BeginTransaction();
			DateTime gun = new DateTime(2024, 3, 1);
			GunlukKur g = new GunlukKur("USD", gun, "TCMB");
			g.Kur = 31.5;
			Ok(g.Save(scn, trn), "DB.SqlInsert");
			g.Kur = 31.75;
			Ok(g.Save(scn, trn), "DB.SqlUpdate");
			GunlukKur e = new GunlukKur("EUR", gun, "TCMB");
			e.Kur = 34;
			Ok(e.Save(scn, trn));
			Assert.Equal(31.75, new GunlukKur(scn, trn, "USD", gun, "TCMB").Kur);
			GunlukKurList gl = new GunlukKurList();
			Ok(gl.Load(scn, trn, "Kaynak='TCMB'", "Doviz"), "2");
			// The key is currency, day and source, so the same currency a day later is not found.
			Assert.Equal(1, gl.IndexOf("USD", gun, "TCMB"));
			Assert.Equal(34, gl["EUR", gun, "TCMB"].Kur);
			Assert.Null(gl["EUR", gun.AddDays(1), "TCMB"]);
			Ok(g.Delete(scn, trn), "1");

			DateTime bas = new DateTime(2024, 1, 1), bit = new DateTime(2024, 12, 31, 23, 59, 59);
			Iskonto i = new Iskonto(0, 1, 2, bas, bit);
			i.Isim = "Yillik";
			i.IsontoTip = 1;
			i.IskontoDegeri = 5;
			i.UstLimit = 1000;
			Ok(i.Save(scn, trn), "DB.SqlInsert");
			i.AltLimit = 100;
			Ok(i.Save(scn, trn), "DB.SqlUpdate");
			// Iskonto is built with ID 0 and found by its other four values; the ID is filled on
			// save and is 0 again once the row is deleted.
			Iskonto y = new Iskonto(scn, trn, 1, 2, bas, bit);
			Assert.True(y.ID > 0);
			Assert.Equal("Yillik", y.Isim);
			Assert.Equal(1, y.IsontoTip);
			Assert.Equal(100, y.AltLimit);
			Assert.Equal(1000, y.UstLimit);
			Ok(y.Delete(scn, trn), "1");
			Assert.Equal(0, new Iskonto(scn, trn, 1, 2, bas, bit).ID);
			trn.Commit();
			// A failed query is not taken for a missing row.
			Sql(null, "drop table GunlukKur; drop table Iskonto");
			Assert.Throws<SqlException>(() => new GunlukKur(scn, null, "USD", gun, "TCMB"));
			Assert.Throws<SqlException>(() => new Iskonto(scn, null, 1, 2, bas, bit));
		}

		[Fact]
		public void KIOSKTanimList_LoadIndexOfIndexer()
		{
			// Rows go in through raw SQL; K2 gets only ID and Kod, so the where on Isim keeps K1
			// alone.
			Sql(null, "insert into KIOSKTanim (ID, Kod, Isim, Data) values (1, 'K1', 'Giris', '{\"ekran\":1}'); insert into KIOSKTanim (ID, Kod) values (2, 'K2');");
			KIOSKTanimList liste = new KIOSKTanimList();
			Ok(liste.Load(scn, null, "", "Kod desc"), "2");
			Assert.Equal(1, liste.IndexOf("K1"));
			Assert.Equal("{\"ekran\":1}", liste["K1"].Data);
			Assert.Equal(2, liste["K2"].ID);
			Assert.Null(liste["K3"]);
			Ok(liste.Load(scn, null, "Isim='Giris'", ""), "1");
		}
	}

	/// <summary>Araclar's database tools.</summary>
	public class PriraTiaDbAraclarTests : PriraTiaDbBase
	{
		static readonly DateTime Acilis = new DateTime(2024, 1, 1, 8, 30, 0);

		[Fact]
		public void ParametreGetir_BothOverloads_ByVeriTipi()
		{
			Prm(null, "Genel", "Firma", "Metin", "Ornek", 0, Acilis);
			Prm(null, "Genel", "Oran", "OndalikSayi", "", 2.5, Acilis);
			Prm(null, "Genel", "Acilis", "Saat", "", 0, Acilis);
			Prm(null, "Genel", "Gun", "Tarih", "", 0, Acilis.Date);
			// Bos has the type Resim, which ParametreGetir is expected to answer with the default
			// rather than its stored values.
			Prm(null, "Genel", "Bos", "Resim", "x", 1, Acilis);
			ParametreList liste = new ParametreList();
			Ok(liste.Load(scn, null, "Modul='Genel'", ""), "5");
			foreach (ParametreList pl in new[] { null, liste })
			{
				// Both overloads are checked, one reading the database and one the loaded list;
				// each returns the value typed by VeriTipi, and vars for an unhandled type or a
				// missing code.
				Func<string, object, object> getir = (kod, vars) => pl == null ? Araclar.ParametreGetir(scn, null, "Genel", kod, vars) : Araclar.ParametreGetir(pl, "Genel", kod, vars);
				Assert.Equal("Ornek", getir("Firma", null));
				Assert.Equal(2.5, getir("Oran", null));
				Assert.Equal(Acilis, getir("Acilis", null));
				Assert.Equal(Acilis.Date, getir("Gun", null));
				Assert.Equal("v", getir("Bos", "v"));
				Assert.Equal(7, getir("Yok", 7));
			}
			Assert.Equal(7, Araclar.ParametreGetir((ParametreList)null, "Genel", "Firma", 7));
		}

		[Fact]
		public void SevkSayi_AndMiktarOndalik_FromParametre()
		{
			// With no parameters saved, both counts default to 10.
			Assert.Equal(10, Araclar.PrmAracSevk_SevkSayi(scn, null));
			Assert.Equal(10, Araclar.PrmSevkiyat_SevkSayi(scn, null));
			Prm(null, "AracSevk", "SevkSayi", "TamSayi", "", 15, Acilis);
			Prm(null, "Sevkiyat", "SevkSayi", "TamSayi", "", 4, Acilis);
			Prm(null, "Stok", "Birim.KG.Ondalik", "TamSayi", "", 3, Acilis);
			Prm(null, "Stok", "Birim.LT.Ondalik", "TamSayi", "", -1, Acilis);
			Prm(null, "Stok", "Birim.M.Ondalik", "Metin", "", 1, Acilis);
			Assert.Equal(15, Araclar.PrmAracSevk_SevkSayi(scn, null));
			Assert.Equal(10, Araclar.PrmSevkiyat_SevkSayi(scn, null));	// below 10 gives 10
			// KG reads 3; LT's -1 and M's Metin type fall back to the default given, as does the
			// unset ADET.
			Assert.Equal(3, Araclar.PrmStk_MiktarOndalikGetir(scn, null, "KG", 2));
			Assert.Equal(4, Araclar.PrmStk_MiktarOndalikGetir(scn, null, "LT", 4));
			Assert.Equal(4, Araclar.PrmStk_MiktarOndalikGetir(scn, null, "M", 4));
			Assert.Equal(2, Araclar.PrmStk_MiktarOndalikGetir(scn, null, "ADET", 2));
			ParametreList liste = new ParametreList();
			Ok(liste.Load(scn, null, "", ""));
			Assert.Equal(15, Araclar.PrmAracSevk_SevkSayi(liste));
			Assert.Equal(10, Araclar.PrmSevkiyat_SevkSayi(liste));
			Assert.Equal(3, Araclar.PrmStk_MiktarOndalikGetir(liste, "KG", 2));
			Assert.Equal(4, Araclar.PrmStk_MiktarOndalikGetir(liste, "LT", 4));
			Assert.Equal(10, Araclar.PrmAracSevk_SevkSayi((ParametreList)null));
		}

		[Fact]
		public void ToplamGetir_SayiGetir_IrsFatETTNKilit()
		{
			GunlukKur g;
			foreach (double kur in new[] { 1.5, 2.25, 3 })
			{
				g = new GunlukKur("USD", new DateTime(2024, 3, (int)kur), "K" + kur);
				g.Kur = kur;
				Ok(g.Save(scn, null));
			}
			// 1.5 + 2.25 + 3 = 6.75, and 2.25 + 3 = 5.25 for Kur>2; no matching row or a missing
			// column gives 0, and a missing table counts 0.
			Assert.Equal(6.75, Araclar.ToplamGetir(scn, null, "Kur", "GunlukKur", ""));
			Assert.Equal(5.25, Araclar.ToplamGetir(scn, null, "Kur", "GunlukKur", "Kur>2"));
			Assert.Equal(0, Araclar.ToplamGetir(scn, null, "Kur", "GunlukKur", "Kur>5"));
			Assert.Equal(0, Araclar.ToplamGetir(scn, null, "YokSaha", "GunlukKur", ""));
			Assert.Equal(3, Araclar.SayiGetir(scn, null, "GunlukKur", ""));
			Assert.Equal(1, Araclar.SayiGetir(scn, null, "GunlukKur", "Kaynak='K3'"));
			Assert.Equal(0, Araclar.SayiGetir(scn, null, "YokTablo", ""));

			Sql(null, "insert into IrsaliyeFatura values (1, 'ETTN-1'); insert into IrsaliyeFatura values (2, NULL); insert into IrsaliyeFatura values (3, '')");
			// Only a non-empty ETTN locks; NULL, an empty string and a missing ID do not.
			Assert.True(Araclar.IrsFatETTNKilit(scn, null, 1));
			Assert.False(Araclar.IrsFatETTNKilit(scn, null, 2));
			Assert.False(Araclar.IrsFatETTNKilit(scn, null, 3));
			Assert.False(Araclar.IrsFatETTNKilit(scn, null, 4));
			SqlTransaction trn = scn.BeginTransaction();
			Sql(trn, "drop table IrsaliyeFatura");
			Assert.True(Araclar.IrsFatETTNKilit(scn, trn, 1));		// a failed query counts as locked
			trn.Rollback();
		}
	}
}
