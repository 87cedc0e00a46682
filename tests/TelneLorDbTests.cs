/*
 * Tests the telneLor data classes against a StandIn server that is shared by all the tests of a
 * class through TelneLorDbFixture. Each test uses its own Firma values, and most run inside one
 * transaction that is disposed without a commit, which rolls their rows back. The usual cycle is:
 * build with key values, Save (Info DB.SqlInsert), load through the key constructor, change and
 * Save again (DB.SqlUpdate), Load a list with a filter and an order (Info is the row count as
 * text), find a row by the key indexer, then Delete (Info 1). TelneLorDb.Ok checks Success and the
 * expected Info, and Kalem builds an IslemKalem with fixed line values. Past that cycle the tests
 * cover identity read-back, flags and times inside keys, child lists, renumbering, logging with
 * its purge, and commit against rollback.
 */
using System;
using System.Data.SqlClient;
using ResultInfo = priraTia.ResultInfo;
using telneLor;
using Xunit;

namespace Tests
{
	/// <summary>
	/// One stand-in per test class; each test works under its own Firma inside one transaction.
	/// </summary>
	public class TelneLorDbFixture : IDisposable
	{
		/// <summary>
		/// Created once per test class and shared by all of its tests; Dispose stops the server
		/// after the class's last test.
		/// </summary>
		public readonly StandIn S = new StandIn();
		public void Dispose() { S.Dispose(); }
	}

	internal static class TelneLorDb
	{
		/// <summary>
		/// Adds Info and Error to the failure message, so a failed call shows its reason.
		/// </summary>
		public static void Ok(ResultInfo ri, string info)
		{
			Assert.True(ri.Success, ri.Info + " " + ri.Error);
			Assert.Equal(info, ri.Info);
		}

		public static IslemKalem Kalem(string firma, string kaynakTip, long kaynakID, DateTime zaman, int kalemNo)
		{
			// The constructor arguments come straight from the caller. The fields below are the
			// same for every line so that tests can check them back; for example, the log test
			// expects DepoID 41 and MiktarYeni 2.
			IslemKalem k = new IslemKalem(0, firma, kaynakTip, kaynakID, 7, zaman, "SAT", kalemNo);
			// Date without time; the log test expects this value as IslemLog.Tarih.
			k.IslemTarih = zaman.Date;
			k.DepoID = 41;
			k.StokID = 500;
			k.Birim1 = "ADET";
			k.Miktar1 = 2;
			k.Tutar = 30;
			return k;
		}
	}

	public class TelneLorDbStokTests : IClassFixture<TelneLorDbFixture>
	{
		private readonly StandIn s;
		public TelneLorDbStokTests(TelneLorDbFixture f) { s = f.S; }

		[Fact]
		public void StokKarti_LoadsItsUnitsBarcodesCriterias_SetFiltersByFirmaAndStokID()
		{
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				// ID 7 is a plain field set by hand, while the key is the firm and the code STK1.
				StokKarti stok = new StokKarti("F1", "STK1");
				stok.ID = 7; stok.Isim = "Cay"; stok.Birim = "ADET"; stok.KDVYuzde = 8; stok.KDVDahil = true; stok.POSPLU = 12;
				TelneLorDb.Ok(stok.Save(scn, trn), "DB.SqlInsert");
				StokBirim koli = new StokBirim("F1", 7, "KOLI");
				koli.Carpan = 12; koli.Bolen = 1;
				TelneLorDb.Ok(koli.Save(scn, trn), "DB.SqlInsert");
				// A unit of StokID 8 is stored so that loading card 7 can show it is left out.
				TelneLorDb.Ok(new StokBirim("F1", 8, "PAKET").Save(scn, trn), "DB.SqlInsert");
				// Saved in the opposite order to the one Barkodlar lists them in below.
				TelneLorDb.Ok(new StokBarkod("F1", 7, "KOLI", "869002").Save(scn, trn), "DB.SqlInsert");
				TelneLorDb.Ok(new StokBarkod("F1", 7, "ADET", "869001").Save(scn, trn), "DB.SqlInsert");
				TelneLorDb.Ok(new StokKriter("F1", 7, "OPS", 1, 2).Save(scn, trn), "DB.SqlInsert");
				TelneLorDb.Ok(new StokKriter("F1", 7, "OPS", 1, 1).Save(scn, trn), "DB.SqlInsert");

				// The key constructor loads the card together with its units, barcodes and
				// criteria.
				StokKarti yuklu = new StokKarti(scn, trn, "F1", "STK1");
				Assert.Equal(7, yuklu.ID);
				Assert.Equal("Cay", yuklu.Isim);
				Assert.True(yuklu.KDVDahil);
				Assert.Equal(12, yuklu.POSPLU);
				// The card's own unit comes first with factor 1, then the stored units of this StokID only.
				Assert.Equal(2, yuklu.Birimler.Count);
				Assert.Equal("ADET", yuklu.Birimler[0].Birim);
				Assert.Equal(1.0, yuklu.Birimler[0].Carpan);
				// The key indexer finds KOLI and gives back the factor 12 that was saved for it.
				Assert.Equal(12.0, yuklu.Birimler["F1", 7, "KOLI"].Carpan);
				Assert.Equal(new[] { "869001", "869002" }, new[] { yuklu.Barkodlar[0].Barkod, yuklu.Barkodlar[1].Barkod });
				Assert.Equal(1, yuklu.Kriterler[0].KriterNo);
				Assert.NotNull(yuklu.Kriterler["F1", 7, "OPS", 1, 2]);

				StokKartiList liste = new StokKartiList();
				// Info of a list Load is the row count, so "1" means the one card of F1.
				TelneLorDb.Ok(liste.Load(scn, trn, "Firma='F1'", "Kod"), "1");
				Assert.Equal(2, liste["F1", "STK1"].Birimler.Count);
				// IndexOf gives -1 for a key that is not in the list.
				Assert.Equal(-1, liste.IndexOf("F1", "YOK"));

				StokBirimList birimler = new StokBirimList();
				birimler.Load(scn, trn, "Firma='F1'", "StokID,Birim");
				// SetUnits keeps only the rows of StokID 7 from a list holding KOLI (7) and PAKET
				// (8), and it does not add the card's own ADET unit, so one unit is left.
				yuklu.SetUnits(birimler);
				Assert.Single(yuklu.Birimler);
				Assert.Equal("KOLI", yuklu.Birimler[0].Birim);
				StokBarkodList barkodlar = new StokBarkodList();
				// The empty filter loads every firm's barcodes, and SetBarcodes still keeps only
				// this card's two.
				barkodlar.Load(scn, trn, "", "Barkod");
				yuklu.SetBarcodes(barkodlar);
				Assert.Equal(2, yuklu.Barkodlar.Count);
				// An empty list clears Kriterler.
				yuklu.SetCriterias(new StokKriterList());
				Assert.Empty(yuklu.Kriterler);

				yuklu.Isim = "Siyah cay";
				TelneLorDb.Ok(yuklu.Save(scn, trn), "DB.SqlUpdate");
				Assert.Equal("Siyah cay", new StokKarti(scn, trn, "F1", "STK1").Isim);
				TelneLorDb.Ok(yuklu.Delete(scn, trn), "1");
				// Loading a deleted key is still a success, with Info Data.NotFound instead of an
				// error.
				TelneLorDb.Ok(new StokKarti().Load(scn, trn, "Firma='F1' and Kod='STK1'"), "Data.NotFound");
			}
		}

		[Fact]
		public void StokBirimBarkodKriter_LoadUpdateDeleteByTheirKeys()
		{
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				StokBirim b = new StokBirim("F2", 3, "KG");
				b.Carpan = 1000; b.Bolen = 3; b.Degisken = true; b.Siparis = true;
				// The result is not checked here; the reload on the next line shows the insert
				// worked.
				b.Save(scn, trn);
				StokBirim by = new StokBirim(scn, trn, "F2", 3, "KG");
				Assert.Equal(1000.0, by.Carpan);
				Assert.Equal(3.0, by.Bolen);
				Assert.True(by.Degisken && by.Siparis);
				by.Bolen = 4;
				TelneLorDb.Ok(by.Save(scn, trn), "DB.SqlUpdate");
				Assert.Equal(4.0, new StokBirim(scn, trn, "F2", 3, "KG").Bolen);
				TelneLorDb.Ok(by.Delete(scn, trn), "1");

				// A quote inside a key value has to get through Save, the key load, the update and
				// the list indexer.
				StokBarkod k = new StokBarkod("F2", 3, "KG", "O'1");
				k.BarkodTip = 2; k.BarkodFormat = "EAN13"; k.MiktarCarpan = 0.5; k.FiyatCarpan = 2;
				k.Save(scn, trn);
				StokBarkod ky = new StokBarkod(scn, trn, "F2", 3, "KG", "O'1");
				Assert.Equal(2, ky.BarkodTip);
				Assert.Equal(0.5, ky.MiktarCarpan);
				ky.FiyatCarpan = 3;
				TelneLorDb.Ok(ky.Save(scn, trn), "DB.SqlUpdate");
				StokBarkodList kl = new StokBarkodList();
				// An empty order string is accepted.
				TelneLorDb.Ok(kl.Load(scn, trn, "Firma='F2'", ""), "1");
				Assert.Equal(3.0, kl["F2", 3, "KG", "O'1"].FiyatCarpan);
				TelneLorDb.Ok(ky.Delete(scn, trn), "1");

				StokKriter r = new StokKriter("F2", 3, "BOY", 2, 5);
				r.Gurup = "Boy"; r.Kriter = "Buyuk"; r.FiyatYuzde = 10; r.FiyatTutar = 1.5; r.ReceteID = 99;
				r.Save(scn, trn);
				StokKriter ry = new StokKriter(scn, trn, "F2", 3, "BOY", 2, 5);
				Assert.Equal("Buyuk", ry.Kriter);
				Assert.Equal(99, ry.ReceteID);
				ry.Kriter = "Kucuk";
				TelneLorDb.Ok(ry.Save(scn, trn), "DB.SqlUpdate");
				StokKriterList rl = new StokKriterList();
				rl.Load(scn, trn, "Firma='F2'", "");
				Assert.Equal("Kucuk", rl["F2", 3, "BOY", 2, 5].Kriter);
				// The indexer gives null for a key that is not in the list.
				Assert.Null(rl["F2", 3, "BOY", 2, 6]);
				TelneLorDb.Ok(ry.Delete(scn, trn), "1");
			}
		}

		[Fact]
		public void StokFiyat_BayatStokIsPartOfTheKey()
		{
			DateTime bas = new DateTime(2024, 1, 1), bit = new DateTime(2024, 12, 31, 23, 59, 0);
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				// The two prices differ only in the seventh argument, BayatStok, so both inserts
				// succeed as separate rows.
				StokFiyat taze = new StokFiyat("F3", 1, 2, 30, 0, 9, false, "ADET", bas, bit, "TL");
				taze.Fiyat = 10; taze.IskontoYuzde = 5;
				TelneLorDb.Ok(taze.Save(scn, trn), "DB.SqlInsert");
				StokFiyat bayat = new StokFiyat("F3", 1, 2, 30, 0, 9, true, "ADET", bas, bit, "TL");
				bayat.Fiyat = 6;
				TelneLorDb.Ok(bayat.Save(scn, trn), "DB.SqlInsert");

				// Loading with the flag true finds the price 6, and loading with false finds 10.
				Assert.Equal(6.0, new StokFiyat(scn, trn, "F3", 1, 2, 30, 0, 9, true, "ADET", bas, bit, "TL").Fiyat);
				StokFiyat y = new StokFiyat(scn, trn, "F3", 1, 2, 30, 0, 9, false, "ADET", bas, bit, "TL");
				Assert.Equal(10.0, y.Fiyat);
				Assert.Equal(5.0, y.IskontoYuzde);
				y.UstLimit = 12;
				TelneLorDb.Ok(y.Save(scn, trn), "DB.SqlUpdate");

				StokFiyatList l = new StokFiyatList();
				// Both rows are listed; the indexer tells them apart by the flag.
				TelneLorDb.Ok(l.Load(scn, trn, "Firma='F3'", "BayatStok"), "2");
				Assert.Equal(12.0, l["F3", 1, 2, 30, 0, 9, false, "ADET", bas, bit, "TL"].UstLimit);
				Assert.Equal(6.0, l["F3", 1, 2, 30, 0, 9, true, "ADET", bas, bit, "TL"].Fiyat);
				TelneLorDb.Ok(bayat.Delete(scn, trn), "1");
				TelneLorDb.Ok(l.Load(scn, trn, "Firma='F3'", ""), "1");
				// Once the true row is deleted, only the false row is left.
				Assert.False(l[0].BayatStok);

				// A login that reads dates day first still finds the price it saved.
				new SqlCommand("SET DATEFORMAT dmy", scn, trn).ExecuteNonQuery();
				// Day 5 and month 3 are both valid either way round. The second Save has to find
				// the inserted row under dmy (DB.SqlUpdate) instead of inserting another.
				StokFiyat mart = new StokFiyat("F3", 1, 2, 30, 0, 9, false, "ADET", new DateTime(2024, 3, 5), bit, "TL");
				TelneLorDb.Ok(mart.Save(scn, trn), "DB.SqlInsert");
				TelneLorDb.Ok(mart.Save(scn, trn), "DB.SqlUpdate");
			}
		}

		[Fact]
		public void StokDurumDepoKDV_FlagsArePartOfTheKey()
		{
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				// The fourth argument is part of the key, so for depot 1, item 9 a true row and a
				// false row both exist.
				StokDurum d = new StokDurum("F4", 1, 9, true);
				d.ToplamGiris = 5; d.GuncellemeZamani = new DateTime(2024, 3, 4, 5, 6, 7);
				TelneLorDb.Ok(d.Save(scn, trn), "DB.SqlInsert");
				TelneLorDb.Ok(new StokDurum("F4", 1, 9, false).Save(scn, trn), "DB.SqlInsert");
				StokDurum dy = new StokDurum(scn, trn, "F4", 1, 9, true);
				Assert.Equal(5.0, dy.ToplamGiris);
				// The time comes back to the second.
				Assert.Equal(new DateTime(2024, 3, 4, 5, 6, 7), dy.GuncellemeZamani);
				dy.ToplamCikis = 2;
				TelneLorDb.Ok(dy.Save(scn, trn), "DB.SqlUpdate");
				StokDurumList dl = new StokDurumList();
				TelneLorDb.Ok(dl.Load(scn, trn, "Firma='F4'", "Bayat"), "2");
				Assert.Equal(2.0, dl["F4", 1, 9, true].ToplamCikis);
				// The false row was saved without totals and loads as 0.
				Assert.Equal(0.0, dl["F4", 1, 9, false].ToplamCikis);
				TelneLorDb.Ok(dy.Delete(scn, trn), "1");

				// All four combinations of the two flags become four rows. Yuzde is 10 for the
				// first flag plus 1 for the second, so true,true gives 11 and false,true gives 1.
				bool[] ikili = { false, true };
				foreach (bool satis in ikili)
					foreach (bool masa in ikili)
					{
						DepoStokKDV k = new DepoStokKDV("F4", 1, 9, satis, masa);
						k.Yuzde = (satis ? 10 : 0) + (masa ? 1 : 0);
						TelneLorDb.Ok(k.Save(scn, trn), "DB.SqlInsert");
					}
				Assert.Equal(11.0, new DepoStokKDV(scn, trn, "F4", 1, 9, true, true).Yuzde);
				DepoStokKDV ky = new DepoStokKDV(scn, trn, "F4", 1, 9, false, true);
				Assert.Equal(1.0, ky.Yuzde);
				ky.Yuzde = 18;
				TelneLorDb.Ok(ky.Save(scn, trn), "DB.SqlUpdate");
				DepoStokKDVList kl = new DepoStokKDVList();
				// All four flag combinations come back as separate rows.
				TelneLorDb.Ok(kl.Load(scn, trn, "Firma='F4'", ""), "4");
				Assert.Equal(18.0, kl["F4", 1, 9, false, true].Yuzde);
				Assert.Equal(10.0, kl["F4", 1, 9, true, false].Yuzde);
				TelneLorDb.Ok(ky.Delete(scn, trn), "1");
			}
		}

		[Fact]
		public void StokDepoIslemPlan_SaveLoadListDelete()
		{
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				// The depot's key is firm and code; ID 40 is an ordinary field.
				StokDepo d = new StokDepo("F5", "D1");
				d.ID = 40; d.Tip = 20; d.Isim = "Tezgah"; d.CariID = 3;
				TelneLorDb.Ok(d.Save(scn, trn), "DB.SqlInsert");
				StokDepo dy = new StokDepo(scn, trn, "F5", "D1");
				Assert.Equal(40, dy.ID);
				Assert.Equal(20, dy.Tip);
				dy.Isim = "Kasa";
				TelneLorDb.Ok(dy.Save(scn, trn), "DB.SqlUpdate");
				StokDepoList dl = new StokDepoList();
				TelneLorDb.Ok(dl.Load(scn, trn, "Firma='F5'", "Kod"), "1");
				Assert.Equal("Kasa", dl["F5", "D1"].Isim);
				TelneLorDb.Ok(dy.Delete(scn, trn), "1");

				StokIslemPlan p = new StokIslemPlan("F5", "URETIM", 40, 2, 1, 9);
				p.Gurup = "Hamur"; p.SiraNo = 3;
				TelneLorDb.Ok(p.Save(scn, trn), "DB.SqlInsert");
				// This row differs only in StokID, 10 against 9, so the list ordered by StokID
				// desc puts it first.
				TelneLorDb.Ok(new StokIslemPlan("F5", "URETIM", 40, 2, 1, 10).Save(scn, trn), "DB.SqlInsert");
				StokIslemPlan py = new StokIslemPlan(scn, trn, "F5", "URETIM", 40, 2, 1, 9);
				Assert.Equal("Hamur", py.Gurup);
				Assert.Equal(3, py.SiraNo);
				py.SiraNo = 4;
				TelneLorDb.Ok(py.Save(scn, trn), "DB.SqlUpdate");
				StokIslemPlanList pl = new StokIslemPlanList();
				TelneLorDb.Ok(pl.Load(scn, trn, "Firma='F5'", "StokID desc"), "2");
				Assert.Equal(10, pl[0].StokID);
				Assert.Equal(4, pl["F5", "URETIM", 40, 2, 1, 9].SiraNo);
				TelneLorDb.Ok(py.Delete(scn, trn), "1");
			}
		}

		[Fact]
		public void StokTeslimat_SaveReadsIdentityBack_UpdateKeepsIt_Kriterler()
		{
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				// No ID is set; Save inserts the row and writes the new identity into ID.
				StokTeslimat t1 = new StokTeslimat();
				t1.Firma = "F6"; t1.StokID = 9; t1.Miktar1 = 3; t1.Tarih = new DateTime(2024, 2, 3);
				t1.Kriter1 = "Buyuk"; t1.Kriter3 = "Sekersiz"; t1.Kriter10 = "Paket";
				TelneLorDb.Ok(t1.Save(scn, trn), "DB.SqlInsert");
				StokTeslimat t2 = new StokTeslimat();
				t2.Firma = "F6";
				TelneLorDb.Ok(t2.Save(scn, trn), "DB.SqlInsert");
				Assert.True(t1.ID > 0);
				// Two inserts in a row get consecutive identities.
				Assert.Equal(t1.ID + 1, t2.ID);

				StokTeslimat y = new StokTeslimat(scn, trn, t1.ID);
				Assert.Equal(3.0, y.Miktar1);
				// Kriterler joins the non-empty Kriter fields in field order with commas, so
				// Kriter1, Kriter3 and Kriter10 give Buyuk,Sekersiz,Paket; with none set it is
				// empty.
				Assert.Equal("Buyuk,Sekersiz,Paket", y.Kriterler);
				Assert.Equal("", t2.Kriterler);
				y.Miktar2 = 4;
				TelneLorDb.Ok(y.Save(scn, trn), "DB.SqlUpdate");
				// The update keeps the loaded ID.
				Assert.Equal(t1.ID, y.ID);

				StokTeslimatList l = new StokTeslimatList();
				TelneLorDb.Ok(l.Load(scn, trn, "Firma='F6'", "ID"), "2");
				Assert.Equal(4.0, l[t1.ID].Miktar2);
				// An ID that is not in the list gives null.
				Assert.Null(l[t2.ID + 1]);
				TelneLorDb.Ok(t2.Delete(scn, trn), "1");

				// An ID that no row has is replaced by the identity of the row that Save inserts.
				StokTeslimat yeni = new StokTeslimat(scn, trn, t2.ID + 100);
				yeni.Firma = "F6B";
				TelneLorDb.Ok(yeni.Save(scn, trn), "DB.SqlInsert");
				// The identity of the deleted t2 is not used again: the new row gets t2.ID + 1,
				// not the ID that was passed in.
				Assert.Equal(t2.ID + 1, yeni.ID);
			}
		}
	}

	public class TelneLorDbIslemTests : IClassFixture<TelneLorDbFixture>
	{
		private readonly StandIn s;
		public TelneLorDbIslemTests(TelneLorDbFixture f) { s = f.S; }

		[Fact]
		public void CariKart_SaveLoadList_FaturaBilgiNeedsTaxOrPersonAndAddress()
		{
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				CariKart c = new CariKart("F7", "C1");
				c.ID = 3; c.KisaUnvan = "Acme"; c.VergiNo = "123"; c.VergiDairesi = "Kadikoy"; c.Ilce = "Kadikoy"; c.Il = "Istanbul";
				c.KrediLimiti = 1000; c.CariAktif = true; c.EFatura = 2;
				TelneLorDb.Ok(c.Save(scn, trn), "DB.SqlInsert");
				CariKart y = new CariKart(scn, trn, "F7", "C1");
				Assert.Equal(3, y.ID);
				Assert.Equal(1000.0, y.KrediLimiti);
				// UlkeKodu was never set, yet it comes back as TR after the insert.
				Assert.Equal("TR", y.UlkeKodu);
				Assert.True(y.FaturaBilgi);
				// Traced: a tax number with an office gives true; an office of only a blank gives
				// false; a TC number and first name alone still give false; adding Soyad gives
				// true; clearing UlkeKodu gives false again.
				y.VergiDairesi = " ";
				Assert.False(y.FaturaBilgi);
				y.TCKimlikNo = "11111111111"; y.Isim = "Ali";
				Assert.False(y.FaturaBilgi);
				y.Soyad = "Veli";
				Assert.True(y.FaturaBilgi);
				y.UlkeKodu = "";
				Assert.False(y.FaturaBilgi);
				TelneLorDb.Ok(y.Save(scn, trn), "DB.SqlUpdate");

				CariKartList l = new CariKartList();
				TelneLorDb.Ok(l.Load(scn, trn, "Firma='F7'", "Kod"), "1");
				Assert.Equal("Veli", l["F7", "C1"].Soyad);
				// An empty UlkeKodu is stored empty on update and is not replaced by TR.
				Assert.Equal("", l["F7", "C1"].UlkeKodu);
				TelneLorDb.Ok(y.Delete(scn, trn), "1");
			}
		}

		[Fact]
		public void IslemKalem_IdentityReadBack_DatediffKey_UpdateAndDelete()
		{
			// The 250 ms are part of the stored time, which lets the lookups below show matching
			// to the second.
			DateTime zaman = new DateTime(2024, 5, 10, 10, 15, 30, 250);
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				IslemKalem k1 = TelneLorDb.Kalem("F8", "KIOSK", 1, zaman, 1);
				k1.IslemKriter2 = "Az"; k1.IslemKriter5 = "Sade"; k1.Kod3 = "X";
				TelneLorDb.Ok(k1.Save(scn, trn), "DB.SqlInsert");
				IslemKalem k2 = TelneLorDb.Kalem("F8", "KIOSK", 1, zaman, 2);
				TelneLorDb.Ok(k2.Save(scn, trn), "DB.SqlInsert");
				Assert.True(k1.ID > 0);
				Assert.Equal(k1.ID + 1, k2.ID);
				// Saved again without its ID, a line takes the stored row's ID, not the session's last identity.
				TelneLorDb.Ok(TelneLorDb.Kalem("F8B", "KIOSK", 1, zaman, 1).Save(scn, trn), "DB.SqlInsert");
				IslemKalem ayni = TelneLorDb.Kalem("F8", "KIOSK", 1, zaman, 2);
				TelneLorDb.Ok(ayni.Save(scn, trn), "DB.SqlUpdate");
				Assert.Equal(k2.ID, ayni.ID);

				// The key's time matches to the second: .900 of the same second finds the line, the next second does not.
				IslemKalem y = new IslemKalem(scn, trn, "F8", "KIOSK", 1, 7, zaman.AddMilliseconds(650), "SAT", 1);
				Assert.Equal(k1.ID, y.ID);
				Assert.Equal("Az,Sade", y.Kriterler);
				// Kodlar follows the same joining as Kriterler; with only Kod3 set, it is X with
				// no commas.
				Assert.Equal("X", y.Kodlar);
				// ID 0 means no row was found; the key constructor does not throw.
				Assert.Equal(0, new IslemKalem(scn, trn, "F8", "KIOSK", 1, 7, zaman.AddSeconds(1), "SAT", 1).ID);

				y.Miktar1 = 5;
				TelneLorDb.Ok(y.Save(scn, trn), "DB.SqlUpdate");
				Assert.Equal(k1.ID, y.ID);
				IslemKalemList l = new IslemKalemList();
				TelneLorDb.Ok(l.Load(scn, trn, "Firma='F8'", "KalemNo"), "2");
				Assert.Equal(5.0, l["F8", "KIOSK", 1, 7, zaman, "SAT", 1].Miktar1);
				// Unlike the database key, the list indexer compares the time exactly, so the time
				// offset by 650 ms finds nothing.
				Assert.Null(l["F8", "KIOSK", 1, 7, zaman.AddMilliseconds(650), "SAT", 1]);

				TelneLorDb.Ok(k2.Delete(scn, trn), "1");
				// Only k1's line is left after k2 is deleted.
				TelneLorDb.Ok(l.Load(scn, trn, "Firma='F8'", ""), "1");
			}
		}

		[Fact]
		public void IslemKalem_KalemNoSirala_RenumbersFromOneAndCountsChangedRows()
		{
			DateTime zaman = new DateTime(2024, 5, 11, 9, 0, 0);
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				foreach (int no in new[] { 1, 4, 6 })
				{
					TelneLorDb.Ok(TelneLorDb.Kalem("F9", "Masa 3", 40, zaman, no).Save(scn, trn), "DB.SqlInsert");
				}
				TelneLorDb.Ok(TelneLorDb.Kalem("F9", "Masa 4", 40, zaman, 9).Save(scn, trn), "DB.SqlInsert");
				TelneLorDb.Ok(TelneLorDb.Kalem("F9", "Masa 3", 40, zaman, 1).KalemNo_Sirala(scn, trn), "2");
				IslemKalemList l = new IslemKalemList();
				l.Load(scn, trn, "Firma='F9'", "KaynakTip,KalemNo");
				Assert.Equal(new[] { 1, 2, 3, 9 }, l.ConvertAll(k => k.KalemNo).ToArray());
			}
		}

		[Fact]
		public void IslemLog_KayitForKioskAndTableLines_RefusesOtherSources()
		{
			DateTime zaman = new DateTime(2024, 6, 1, 12, 0, 0);
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				// A new kiosk line: saved, then logged with empty old values.
				IslemKalem kiosk = TelneLorDb.Kalem("F10", "KIOSK", 5, zaman, 1);
				TelneLorDb.Ok(kiosk.Save(scn, trn), "DB.SqlInsert");
				// The last argument false marks the line as not deleted.
				TelneLorDb.Ok(IslemLog.Kayit(scn, trn, kiosk, kiosk.StokBirimEski, kiosk.MiktarEski, kiosk.TutarEski, false), "DB.SqlInsert");

				// A table line loaded, changed and saved: logged with the stored values that Save left as the old ones.
				TelneLorDb.Ok(TelneLorDb.Kalem("F10", "Masa 3", 40, zaman, 1).Save(scn, trn), "DB.SqlInsert");
				IslemKalem masa = new IslemKalem(scn, trn, "F10", "Masa 3", 40, 7, zaman, "SAT", 1);
				masa.Miktar1 = 3; masa.Tutar = 45;
				TelneLorDb.Ok(masa.Save(scn, trn), "DB.SqlUpdate");
				TelneLorDb.Ok(IslemLog.Kayit(scn, trn, masa, masa.StokBirimEski, masa.MiktarEski, masa.TutarEski, false), "DB.SqlInsert");

				// The same line deleted: the new side stays empty and the cancelling kiosk and user are credited.
				masa.IptalKIOSKID = 8; masa.IptalKullaniciID = 9;
				TelneLorDb.Ok(masa.Delete(scn, trn), "1");
				// For a delete, the current values go in as the old side and the last argument is
				// true.
				TelneLorDb.Ok(IslemLog.Kayit(scn, trn, masa, masa.Birim1, masa.Miktar1, masa.Tutar, true), "DB.SqlInsert");

				IslemLogList l = new IslemLogList();
				TelneLorDb.Ok(l.Load(scn, trn, "Firma='F10'", "ID"), "3");
				// l[n] would be the list's own indexer by ID.
				IslemLog[] g = l.ToArray();
				// The flags follow the calls: the first entry is new, the second changed and the
				// third deleted.
				Assert.True(g[0].KalemYeni && !g[0].KalemSilindi && !g[0].KalemDegiti);
				// A KIOSK source puts KaynakID 5 into KIOSKID and leaves MasaNo 0. The Masa 3
				// source below gives MasaNo 3, DepoID 40 and KIOSKID 0.
				Assert.Equal(5, g[0].KIOSKID);
				Assert.Equal(41, g[0].DepoID);
				Assert.Equal(0, g[0].MasaNo);
				Assert.Equal(2.0, g[0].MiktarYeni);
				Assert.True(g[1].KalemDegiti);
				Assert.Equal(3, g[1].MasaNo);
				Assert.Equal(40, g[1].DepoID);
				Assert.Equal(0, g[1].KIOSKID);
				// Old and new sides of the update: quantity goes from 2 to 3 and total from 30 to
				// 45.
				Assert.Equal(new[] { 2.0, 3.0, 30.0, 45.0 }, new[] { g[1].MiktarEski, g[1].MiktarYeni, g[1].TutarEski, g[1].TutarYeni });
				Assert.True(g[2].KalemSilindi && !g[2].KalemYeni);
				// On a delete, KIOSKID and KullaniciID come from IptalKIOSKID 8 and
				// IptalKullaniciID 9.
				Assert.Equal(8, g[2].KIOSKID);
				Assert.Equal(9, g[2].KullaniciID);
				Assert.Equal(zaman.Date, g[2].Tarih);
				Assert.Equal(8, new IslemLog(scn, trn, g[2].ID).KIOSKID);

				// Kayit fails for a Masa source whose suffix is not a number or is missing, for
				// another source type, and for a null connection.
				Assert.False(IslemLog.Kayit(scn, trn, TelneLorDb.Kalem("F10", "Masa x", 40, zaman, 2), "", 0, 0, false).Success);
				Assert.False(IslemLog.Kayit(scn, trn, TelneLorDb.Kalem("F10", "Masa ", 40, zaman, 2), "", 0, 0, false).Success);
				Assert.False(IslemLog.Kayit(scn, trn, TelneLorDb.Kalem("F10", "PAKET", 40, zaman, 2), "", 0, 0, false).Success);
				Assert.False(IslemLog.Kayit(null, trn, kiosk, "", 0, 0, false).Success);
				// Still 3 rows: none of the refused calls wrote anything.
				TelneLorDb.Ok(l.Load(scn, trn, "Firma='F10'", ""), "3");
			}
		}

		[Fact]
		public void IslemLog_KayitPurgesThisFirmasRowsMoreThanSevenDaysBeforeItsNewest()
		{
			DateTime yeni = new DateTime(2024, 6, 20, 8, 0, 0);
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				foreach (int gun in new[] { 7, 8 })
				{
					IslemLog eski = new IslemLog();
					// MasaNo holds the day offset so that the row that survives can be identified.
					eski.Firma = "F11"; eski.Tarih = yeni.Date.AddDays(-gun).AddHours(23); eski.MasaNo = gun;
					TelneLorDb.Ok(eski.Save(scn, trn), "DB.SqlInsert");
				}
				IslemLog baska = new IslemLog();
				baska.Firma = "F12"; baska.Tarih = yeni.AddDays(-30);
				TelneLorDb.Ok(baska.Save(scn, trn), "DB.SqlInsert");

				// Logging a line for F11 purges that firm's older rows: the row eight days back is
				// removed and the seven-day row stays.
				TelneLorDb.Ok(IslemLog.Kayit(scn, trn, TelneLorDb.Kalem("F11", "KIOSK", 1, yeni, 1), "", 0, 0, false), "DB.SqlInsert");
				IslemLogList l = new IslemLogList();
				TelneLorDb.Ok(l.Load(scn, trn, "Firma='F11'", "Tarih"), "2");
				Assert.Equal(7, l.ToArray()[0].MasaNo);
				// F12's 30-day-old row is kept, because only the logging firm's rows are purged.
				TelneLorDb.Ok(l.Load(scn, trn, "Firma='F12'", ""), "1");
			}
		}
	}

	public class TelneLorDbTanimTests : IClassFixture<TelneLorDbFixture>
	{
		private readonly StandIn s;
		public TelneLorDbTanimTests(TelneLorDbFixture f) { s = f.S; }

		/// <summary>
		/// Runs the whole Tanim cycle for one firm; the test calls it twice so that a committed run
		/// and a rolled-back run can be compared.
		/// </summary>
		private static void TanimAkisi(SqlConnection scn, SqlTransaction trn, string firma)
		{
			Tanim t = new Tanim(firma, "B");
			t.ID = 2; t.Isim = "Birim";
			TelneLorDb.Ok(t.Save(scn, trn), "DB.SqlInsert");
			Tanim y = new Tanim(scn, trn, firma, "B");
			Assert.Equal(2, y.ID);
			Assert.Equal("Birim", y.Isim);
			y.Data = "<x/>";
			TelneLorDb.Ok(y.Save(scn, trn), "DB.SqlUpdate");
			TelneLorDb.Ok(new Tanim(firma, "A").Save(scn, trn), "DB.SqlInsert");
			TanimList l = new TanimList();
			// Empty filter, ordered by Firma desc. In the second call F21 sorts before the
			// committed F20 rows, so l[0] and l[1] are still this firm's B and A.
			Assert.True(l.Load(scn, trn, "", "Firma desc, Kod desc").Success);
			Assert.Equal("B", l[0].Kod);
			Assert.Equal("A", l[1].Kod);
			Assert.Equal("<x/>", l[firma, "B"].Data);
			TelneLorDb.Ok(new Tanim(firma, "A").Delete(scn, trn), "1");
		}

		[Fact]
		public void Tanim_InsertLoadUpdateListDelete_CommitKeepsRollbackDrops()
		{
			using (SqlConnection scn = s.Open("telneLor"))
			{
				SqlTransaction trn = scn.BeginTransaction();
				TanimAkisi(scn, trn, "F20");
				// Only F20's work is committed; the F21 transaction below is rolled back.
				trn.Commit();
				trn = scn.BeginTransaction();
				TanimAkisi(scn, trn, "F21");
				trn.Rollback();

				TanimList l = new TanimList();
				// A null transaction reads outside any transaction. Only F20's B is left: A was
				// deleted inside the committed work and all of F21 was rolled back.
				TelneLorDb.Ok(l.Load(scn, null, "Firma in ('F20','F21')", "Firma,Kod"), "1");
				Assert.Equal("F20", l[0].Firma);
				Assert.Equal("B", l[0].Kod);
				Assert.Equal("<x/>", l[0].Data);
			}
		}

		[Fact]
		public void LoadOfAMissingTable_FailsWithDbSqlSelect()
		{
			using (SqlConnection scn = s.Open("bos"))
			{
				// Database bos has no such table. The failure comes back as Success false, Info
				// DB.SqlSelect and the SqlException in Error, not as a thrown exception.
				ResultInfo ri = new TanimList().Load(scn, null, "", "");
				Assert.False(ri.Success);
				Assert.Equal("DB.SqlSelect", ri.Info);
				Assert.IsType<SqlException>(ri.Error);
				Assert.Equal("DB.SqlSelect", new Tanim().Load(scn, null, "Kod='A'").Info);
				// Save also reports DB.SqlSelect here, so its first step against the table is a
				// select.
				Assert.Equal("DB.SqlSelect", new StokTeslimat().Save(scn, null).Info);
			}
		}

		[Fact]
		public void Iskonto_TanimDetayKapsamBarkod()
		{
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				// ID 0 goes in; after a reload by firm, type and code the row has a positive ID,
				// so the database assigns it.
				IskontoTanim t = new IskontoTanim(0, "F22", "SATIS", "YAZ");
				t.Isim = "Yaz indirimi"; t.Aktif = true;
				TelneLorDb.Ok(t.Save(scn, trn), "DB.SqlInsert");
				IskontoTanim ty = new IskontoTanim(scn, trn, "F22", "SATIS", "YAZ");
				Assert.True(ty.ID > 0);
				Assert.True(ty.Aktif);
				ty.POSIsim = "YAZ";
				TelneLorDb.Ok(ty.Save(scn, trn), "DB.SqlUpdate");
				IskontoTanimList tl = new IskontoTanimList();
				TelneLorDb.Ok(tl.Load(scn, trn, "Firma='F22'", ""), "1");
				Assert.Equal(ty.ID, tl["F22", "SATIS", "YAZ"].ID);

				IskontoDetay d = new IskontoDetay(ty.ID, "", 9);
				d.IskontoTip = IskontoTipi.Miktar; d.Iskonto = 2;
				TelneLorDb.Ok(d.Save(scn, trn), "DB.SqlInsert");
				IskontoDetay dy = new IskontoDetay(scn, trn, ty.ID, "", 9);
				Assert.Equal(IskontoTipi.Miktar, dy.IskontoTip);
				dy.IskontoTip = IskontoTipi.Tutar;
				TelneLorDb.Ok(dy.Save(scn, trn), "DB.SqlUpdate");
				IskontoDetayList dl = new IskontoDetayList();
				dl.Load(scn, trn, "", "");
				Assert.Equal(IskontoTipi.Tutar, dl[ty.ID, "", 9].IskontoTip);
				TelneLorDb.Ok(dy.Delete(scn, trn), "1");

				IskontoKapsam k = new IskontoKapsam(ty.ID, 1, 3);
				k.Dahil = true;
				TelneLorDb.Ok(k.Save(scn, trn), "DB.SqlInsert");
				Assert.True(new IskontoKapsam(scn, trn, ty.ID, 1, 3).Dahil);
				// The key constructor for a row that does not exist leaves Dahil false.
				Assert.False(new IskontoKapsam(scn, trn, ty.ID, 2, 3).Dahil);
				IskontoKapsamList kl = new IskontoKapsamList();
				kl.Load(scn, trn, "", "");
				Assert.NotNull(kl[ty.ID, 1, 3]);
				TelneLorDb.Ok(k.Delete(scn, trn), "1");

				// The barcode row is keyed by its text alone; IskontoID links it to the discount.
				IskontoBarkod b = new IskontoBarkod("KART1");
				b.IskontoID = ty.ID; b.Baslangic = new DateTime(2024, 6, 1); b.Bitis = new DateTime(2024, 8, 31); b.Aktif = true;
				TelneLorDb.Ok(b.Save(scn, trn), "DB.SqlInsert");
				IskontoBarkod by = new IskontoBarkod(scn, trn, "KART1");
				Assert.Equal(new DateTime(2024, 8, 31), by.Bitis);
				by.KartYazi = "Yaz";
				TelneLorDb.Ok(by.Save(scn, trn), "DB.SqlUpdate");
				IskontoBarkodList bl = new IskontoBarkodList();
				bl.Load(scn, trn, "", "");
				Assert.Equal("Yaz", bl["KART1"].KartYazi);
				TelneLorDb.Ok(by.Delete(scn, trn), "1");
				TelneLorDb.Ok(ty.Delete(scn, trn), "1");
			}
		}

		[Fact]
		public void POSTanim_ListsItsBanksByBankaNo_OnlyForAYazarKasa_BankaListeSil()
		{
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				POSTanim p = new POSTanim("F23", "POS1");
				p.ID = 5; p.Isim = "Kasa 1"; p.BaglantiTip = 2; p.MaliBellek = true;
				TelneLorDb.Ok(p.Save(scn, trn), "DB.SqlInsert");
				POSTanim diger = new POSTanim("F23", "POS2");
				// POS2 has YazarKasa false, so its bank row saved below is not listed on it.
				diger.ID = 6; diger.YazarKasa = false;
				TelneLorDb.Ok(diger.Save(scn, trn), "DB.SqlInsert");
				foreach (long banka in new long[] { 11, 12 })
				{
					POSBanka b = new POSBanka("F23", 5, banka);
					// BankaNo is 13 minus the bank ID, so 11 gets 2 and 12 gets 1, and listing by
					// BankaNo puts 12 first.
					b.BankaNo = (int)(13 - banka); b.BankaYazi = "B" + banka;
					TelneLorDb.Ok(b.Save(scn, trn), "DB.SqlInsert");
				}
				TelneLorDb.Ok(new POSBanka("F23", 6, 11).Save(scn, trn), "DB.SqlInsert");
				POSBanka by = new POSBanka(scn, trn, "F23", 5, 11);
				Assert.Equal(2, by.BankaNo);
				by.BankaYazi = "Banka 11";
				TelneLorDb.Ok(by.Save(scn, trn), "DB.SqlUpdate");

				POSTanim y = new POSTanim(scn, trn, "F23", "POS1");
				Assert.Equal(2, y.BaglantiTip);
				Assert.Equal(new long[] { 12, 11 }, new[] { y.Bankalar[0].BankaID, y.Bankalar[1].BankaID });
				Assert.Equal("Banka 11", y.Bankalar["F23", 5, 11].BankaYazi);
				Assert.Empty(new POSTanim(scn, trn, "F23", "POS2").Bankalar);
				POSTanimList l = new POSTanimList();
				TelneLorDb.Ok(l.Load(scn, trn, "Firma='F23'", "Kod"), "2");
				// Load of the list fills Bankalar for each POS just as the key constructor does.
				Assert.Equal(2, l["F23", "POS1"].Bankalar.Count);
				Assert.Empty(l["F23", "POS2"].Bankalar);

				// Deletes this POS's two bank rows and leaves POS 6's row; BankaListele then
				// reloads Bankalar, which is now empty.
				TelneLorDb.Ok(y.BankaListeSil(scn, trn), "2");
				y.BankaListele(scn, trn);
				Assert.Empty(y.Bankalar);
				POSBankaList bl = new POSBankaList();
				TelneLorDb.Ok(bl.Load(scn, trn, "Firma='F23'", ""), "1");
				TelneLorDb.Ok(bl[0].Delete(scn, trn), "1");
				TelneLorDb.Ok(y.Delete(scn, trn), "1");
			}
		}

		[Fact]
		public void AracGuzergahWithDetay_SaveLoadListDelete()
		{
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				AracGuzergah g = new AracGuzergah("F24", "G1");
				// Route ID 4 is set by hand and used as GuzergahID for the detail rows.
				g.ID = 4; g.Isim = "Kuzey";
				TelneLorDb.Ok(g.Save(scn, trn), "DB.SqlInsert");
				AracGuzergah gy = new AracGuzergah(scn, trn, "F24", "G1");
				Assert.Equal(4, gy.ID);
				gy.Isim = "Guney";
				TelneLorDb.Ok(gy.Save(scn, trn), "DB.SqlUpdate");
				AracGuzergahList gl = new AracGuzergahList();
				TelneLorDb.Ok(gl.Load(scn, trn, "Firma='F24'", ""), "1");
				Assert.Equal("Guney", gl["F24", "G1"].Isim);

				for (int sira = 1; sira <= 2; sira++)
				{
					AracGuzergahDetay d = new AracGuzergahDetay("F24", gy.ID, sira);
					// Each step adds 1.5 to Mesafe, so row 2 gets 3.0.
					d.Bolge = "B" + sira; d.CariID = 10 + sira; d.Mesafe = 1.5 * sira;
					TelneLorDb.Ok(d.Save(scn, trn), "DB.SqlInsert");
				}
				AracGuzergahDetay dy = new AracGuzergahDetay(scn, trn, "F24", 4, 2);
				Assert.Equal(12, dy.CariID);
				Assert.Equal(3.0, dy.Mesafe);
				dy.Mesafe = 7;
				TelneLorDb.Ok(dy.Save(scn, trn), "DB.SqlUpdate");
				AracGuzergahDetayList dl = new AracGuzergahDetayList();
				TelneLorDb.Ok(dl.Load(scn, trn, "Firma='F24' and GuzergahID=4", "SiraNo desc"), "2");
				// Ordered by SiraNo desc, so row 2 comes first.
				Assert.Equal(2, dl[0].SiraNo);
				Assert.Equal(7.0, dl["F24", 4, 2].Mesafe);
				TelneLorDb.Ok(dy.Delete(scn, trn), "1");
				TelneLorDb.Ok(gy.Delete(scn, trn), "1");
			}
		}

		[Fact]
		public void EkranMasrafKullanici_SaveLoadListDelete()
		{
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				Ekran e = new Ekran("F25", "SATIS", 40, 1, 2, "Icecek");
				e.Data = "<ekran/>";
				TelneLorDb.Ok(e.Save(scn, trn), "DB.SqlInsert");
				// This key differs from the previous one only in its last value.
				TelneLorDb.Ok(new Ekran("F25", "SATIS", 40, 1, 2, "Tatli").Save(scn, trn), "DB.SqlInsert");
				Ekran ey = new Ekran(scn, trn, "F25", "SATIS", 40, 1, 2, "Icecek");
				Assert.Equal("<ekran/>", ey.Data);
				ey.Data = "<yeni/>";
				TelneLorDb.Ok(ey.Save(scn, trn), "DB.SqlUpdate");
				EkranList el = new EkranList();
				TelneLorDb.Ok(el.Load(scn, trn, "Firma='F25'", "Gurup"), "2");
				Assert.Equal("<yeni/>", el["F25", "SATIS", 40, 1, 2, "Icecek"].Data);
				// Data that was never set loads as an empty string.
				Assert.Equal("", el["F25", "SATIS", 40, 1, 2, "Tatli"].Data);
				TelneLorDb.Ok(ey.Delete(scn, trn), "1");

				Masraf m = new Masraf("F25", "M1");
				m.ID = 6; m.Isim = "Kira"; m.Merkez = true; m.Fonksiyon = 3;
				TelneLorDb.Ok(m.Save(scn, trn), "DB.SqlInsert");
				Masraf my = new Masraf(scn, trn, "F25", "M1");
				Assert.True(my.Merkez);
				Assert.Equal(3, my.Fonksiyon);
				my.MHK = "770";
				TelneLorDb.Ok(my.Save(scn, trn), "DB.SqlUpdate");
				MasrafList ml = new MasrafList();
				TelneLorDb.Ok(ml.Load(scn, trn, "Firma='F25'", ""), "1");
				Assert.Equal("770", ml["F25", "M1"].MHK);
				TelneLorDb.Ok(my.Delete(scn, trn), "1");

				// The user key is the user name alone, with no Firma; the like filter below limits
				// the list to this test's user.
				Kullanici k = new Kullanici("f25kasiyer");
				k.ID = 9; k.PIN = "1234"; k.Isim = "Ayse";
				TelneLorDb.Ok(k.Save(scn, trn), "DB.SqlInsert");
				Kullanici ky = new Kullanici(scn, trn, "f25kasiyer");
				Assert.Equal(9, ky.ID);
				Assert.Equal("1234", ky.PIN);
				ky.Soyad = "Kaya";
				TelneLorDb.Ok(ky.Save(scn, trn), "DB.SqlUpdate");
				KullaniciList kl = new KullaniciList();
				TelneLorDb.Ok(kl.Load(scn, trn, "KullaniciAdi like 'f25%'", ""), "1");
				Assert.Equal("Kaya", kl["f25kasiyer"].Soyad);
				TelneLorDb.Ok(ky.Delete(scn, trn), "1");
			}
		}

		[Fact]
		public void Arsiv_KeepsItsBytes_SaveLoadListDelete()
		{
			// The bytes include 0 and 255, so the round trip covers both ends of the byte range.
			byte[] veri = { 0, 1, 2, 255 };
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				Arsiv a = new Arsiv("F26", "KIOSK", "Stok", 9, "Resim", 1);
				a.ID = 3; a.Veri = veri; a.DosyaIsmi = "cay.png"; a.KayitZamani = new DateTime(2024, 1, 2, 3, 4, 5);
				TelneLorDb.Ok(a.Save(scn, trn), "DB.SqlInsert");
				Arsiv y = new Arsiv(scn, trn, "F26", "KIOSK", "Stok", 9, "Resim", 1);
				Assert.Equal(veri, y.Veri);
				Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5), y.KayitZamani);
				y.Aciklama = "Urun resmi";
				TelneLorDb.Ok(y.Save(scn, trn), "DB.SqlUpdate");
				ArsivList l = new ArsivList();
				TelneLorDb.Ok(l.Load(scn, trn, "Firma='F26'", "SiraNo"), "1");
				Assert.Equal("Urun resmi", l["F26", "KIOSK", "Stok", 9, "Resim", 1].Aciklama);
				// l[0] is by position, while the six-value indexer above is by key.
				Assert.Equal(veri, l[0].Veri);
				TelneLorDb.Ok(y.Delete(scn, trn), "1");
			}
		}

		[Fact]
		public void ParametreNesneBaglanti_SaveLoadListDelete()
		{
			DateTime tarih = new DateTime(2024, 7, 8, 9, 10, 11);
			using (SqlConnection scn = s.Open("telneLor"))
			using (SqlTransaction trn = scn.BeginTransaction())
			{
				Parametre p = new Parametre("F27", "KIOSK", "Yazici");
				// All three value fields are filled whatever VeriTipi says, and all three come
				// back.
				p.VeriTipi = "Metin"; p.MetinDeger = "EPSON"; p.SayisalDeger = 2.5; p.TarihSaatDeger = tarih;
				TelneLorDb.Ok(p.Save(scn, trn), "DB.SqlInsert");
				Parametre py = new Parametre(scn, trn, "F27", "KIOSK", "Yazici");
				Assert.Equal("EPSON", py.MetinDeger);
				Assert.Equal(2.5, py.SayisalDeger);
				Assert.Equal(tarih, py.TarihSaatDeger);
				py.Baslik = "Fis yazicisi";
				TelneLorDb.Ok(py.Save(scn, trn), "DB.SqlUpdate");
				ParametreList pl = new ParametreList();
				TelneLorDb.Ok(pl.Load(scn, trn, "Firma='F27'", ""), "1");
				Assert.Equal("Fis yazicisi", pl["F27", "KIOSK", "Yazici"].Baslik);
				TelneLorDb.Ok(py.Delete(scn, trn), "1");

				NesneBaglanti n = new NesneBaglanti("F27", "KIOSK", "Stok", 9, "Depo", 40);
				n.VeriTipi = "Sayi"; n.SayisalDeger = 3; n.TarihSaatDeger = tarih;
				TelneLorDb.Ok(n.Save(scn, trn), "DB.SqlInsert");
				// Differs only in its last value, 41 against 40, so the list ordered by HedefID
				// desc puts it first.
				TelneLorDb.Ok(new NesneBaglanti("F27", "KIOSK", "Stok", 9, "Depo", 41).Save(scn, trn), "DB.SqlInsert");
				NesneBaglanti ny = new NesneBaglanti(scn, trn, "F27", "KIOSK", "Stok", 9, "Depo", 40);
				Assert.Equal(3.0, ny.SayisalDeger);
				ny.MetinDeger = "Tezgah";
				TelneLorDb.Ok(ny.Save(scn, trn), "DB.SqlUpdate");
				NesneBaglantiList nl = new NesneBaglantiList();
				TelneLorDb.Ok(nl.Load(scn, trn, "Firma='F27'", "HedefID desc"), "2");
				Assert.Equal(41, nl[0].HedefID);
				Assert.Equal("Tezgah", nl["F27", "KIOSK", "Stok", 9, "Depo", 40].MetinDeger);
				TelneLorDb.Ok(ny.Delete(scn, trn), "1");
			}
		}
	}
}
