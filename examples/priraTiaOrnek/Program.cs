/*
 * Exercises priraTia on the database named by its one argument. Inside one transaction it saves
 * three Parametre rows and one EvrakKalem, then commits. It then reads them back one by one,
 * through Araclar and as lists, printing each step. Each Save's ResultInfo is printed whether it
 * failed or not, and the run goes on to commit either way.
 */
using System;
using System.Data.SqlClient;
using priraTia;

namespace priraTiaOrnek
{
	/// <summary>
	/// Saves a few settings (Parametre) and one document line (EvrakKalem) through priraTia, loads
	/// them back and lists them. Usage: mono priraTiaOrnek.exe "Server=127.0.0.1,PORT;Database=priraTia;User ID=sa;Password=x"
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: priraTiaOrnek.exe <connection string>");
				return 2;
			}
			using (SqlConnection scn = new SqlConnection(args[0]))
			{
				scn.Open();
				// All saves share this transaction; the loads after Commit pass null because no
				// transaction is open any more.
				SqlTransaction trn = scn.BeginTransaction();
				ResultInfo ri;

				string[] kodlar = { "SevkSayi", "Birim.KG.Ondalik", "FirmaAdi" };
				string[] moduller = { "AracSevk", "Stok", "Sistem" };
				for (int i = 0; i < kodlar.Length; i++)
				{
					Parametre p = new Parametre(moduller[i], kodlar[i]);
					p.Baslik = kodlar[i];
					// The ternaries give i = 0 a TamSayi of 12, i = 1 a TamSayi of 3, and i = 2 a
					// Metin setting holding the company name with number 0.
					p.VeriTipi = i < 2 ? "TamSayi" : "Metin";
					p.SayisalDeger = i == 0 ? 12 : i == 1 ? 3 : 0;
					p.MetinDeger = i == 2 ? "Ornek Firma" : "";
					ri = p.Save(scn, trn);
					Console.WriteLine("Parametre " + moduller[i] + "/" + kodlar[i] + " Save: " + ri.Info + (ri.Success ? "" : " HATA " + ri.Error));
				}

				EvrakKalem kalem = new EvrakKalem("FaturaSatis", new DateTime(2024, 3, 1), "A-1", 1);
				kalem.StokKod = "STK001";
				kalem.Birim1 = "KG";
				kalem.KDVYuzde = 20;
				kalem.Miktar1 = 2;
				kalem.DFiyat = 100;
				kalem.IskontoYuzde = 10;
				ri = kalem.Save(scn, trn);
				Console.WriteLine("EvrakKalem FaturaSatis/A-1/1 Save: " + (ri.Success ? "tamam" : "HATA " + ri.Info + " " + ri.Error));
				// Committed before the loads, so they read the saved rows outside the finished
				// transaction.
				trn.Commit();

				Parametre yuklenen = new Parametre(scn, null, "Sistem", "FirmaAdi");
				Console.WriteLine("Parametre Sistem/FirmaAdi Load: " + yuklenen.VeriTipi + " " + yuklenen.MetinDeger);
				Console.WriteLine("AracSevk sevk sayisi: " + Araclar.PrmAracSevk_SevkSayi(scn, null));

				ParametreList liste = new ParametreList();
				ri = liste.Load(scn, null, "", "Modul, Kod");
				Console.WriteLine("ParametreList Load: " + ri.Info + " satir");
				foreach (Parametre p in liste)
				{
					Console.WriteLine("  " + p.Modul + " " + p.Kod + " " + p.VeriTipi + " " + p.SayisalDeger + " " + p.MetinDeger);
				}

				EvrakKalemList kalemler = new EvrakKalemList();
				ri = kalemler.Load(scn, null, "EvrakSeriNo='A-1'", "SatirNo");
				Console.WriteLine("EvrakKalemList Load: " + ri.Info + " satir");
				foreach (EvrakKalem k in kalemler)
				{
					Console.WriteLine("  " + k.EvrakTip + " " + k.EvrakSeriNo + " " + k.SatirNo + " " + k.StokKod + " " + k.Miktar1 + " " + k.Birim1
						+ " (ondalik " + k.OndalikMiktar1 + ") matrah " + k.MatrahTutar + " KDV " + k.KDVTutar + " tutar " + k.Tutar);
				}
			}
			return 0;
		}
	}
}
