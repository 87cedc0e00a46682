/*
 * Exercises telneLor on the database named by its one argument. Inside one transaction it saves
 * three Tanim rows under Firma ORNEK, a StokKarti and one StokBarkod for it, then commits. It
 * reads them back singly and as a list, printing each ResultInfo and the loaded values.
 */
using System;
using System.Data.SqlClient;
using ResultInfo = priraTia.ResultInfo;
using telneLor;

namespace telneLorOrnek
{
	/// <summary>
	/// Saves a few definition rows and a stock card with one barcode through telneLor, loads them
	/// back and lists them. Usage: mono telneLorOrnek.exe "Server=127.0.0.1,PORT;Database=telneLor;User ID=sa;Password=x"
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: telneLorOrnek.exe <connection string>");
				return 2;
			}
			using (SqlConnection scn = new SqlConnection(args[0]))
			{
				scn.Open();
				SqlTransaction trn = scn.BeginTransaction();
				ResultInfo ri;

				string[] kodlar = { "BIRIM", "DEPO", "KASA" };
				for (int i = 0; i < kodlar.Length; i++)
				{
					Tanim t = new Tanim("ORNEK", kodlar[i]);
					// BIRIM, DEPO and KASA get IDs 1, 2 and 3.
					t.ID = i + 1;
					t.Isim = kodlar[i] + " tanimi";
					ri = t.Save(scn, trn);
					Console.WriteLine("Tanim " + kodlar[i] + " Save: " + ri.Info + (ri.Success ? "" : " HATA " + ri.Error));
				}

				StokKarti stok = new StokKarti("ORNEK", "STK001");
				stok.ID = 1001;
				stok.Isim = "Ornek stok";
				stok.Birim = "ADET";
				stok.KDVYuzde = 18;
				ri = stok.Save(scn, trn);
				Console.WriteLine("StokKarti STK001 Save: " + ri.Info + (ri.Success ? "" : " HATA " + ri.Error));
				// Passes 1001, the ID given to the stock card above, and the card's unit ADET.
				StokBarkod barkod = new StokBarkod("ORNEK", 1001, "ADET", "8690000000011");
				barkod.MiktarCarpan = 1;
				barkod.FiyatCarpan = 1;
				ri = barkod.Save(scn, trn);
				Console.WriteLine("StokBarkod Save: " + ri.Info + (ri.Success ? "" : " HATA " + ri.Error));
				trn.Commit();

				Tanim yuklenen = new Tanim(scn, null, "ORNEK", "DEPO");
				Console.WriteLine("Tanim DEPO Load: ID=" + yuklenen.ID + " Isim=" + yuklenen.Isim);

				TanimList liste = new TanimList();
				ri = liste.Load(scn, null, "Firma='ORNEK'", "Kod");
				Console.WriteLine("TanimList Load: " + ri.Info + " satir");
				foreach (Tanim t in liste)
				{
					Console.WriteLine("  " + t.Firma + " " + t.Kod + " " + t.ID + " " + t.Isim);
				}

				StokKarti stokYuklenen = new StokKarti(scn, null, "ORNEK", "STK001");
				// Barkodlar[0] is read only when the list is not empty, so a card loaded without
				// barcodes prints no index.
				Console.WriteLine("StokKarti STK001 Load: " + stokYuklenen.Isim + " " + stokYuklenen.Birim + " KDV " + stokYuklenen.KDVYuzde
					+ ", birim " + stokYuklenen.Birimler.Count + ", barkod " + stokYuklenen.Barkodlar.Count
					+ (stokYuklenen.Barkodlar.Count > 0 ? " (" + stokYuklenen.Barkodlar[0].Barkod + ")" : ""));
			}
			return 0;
		}
	}
}
