/*
 * xUnit checks of the priraTia helper library. Each test calls static helpers with fixed inputs
 * and asserts exact outputs. Areas covered: AES encryption of text and bytes, a per-file settings
 * store, enum lookup tables, number and text formatting, reflection over numbered properties,
 * filter building from a criteria table, a socket string protocol and license defaults. The
 * network tests share Peer, which runs the receiving side in a background task on a loopback
 * listener while the sending side runs on the test thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using priraTia;
using Xunit;

namespace Tests
{
	public class PriraTiaToolTests
	{
		[Fact]
		public void CryptoString_RoundTripsTextAndBytes_EmptyPasswordLeavesThem()
		{
			// Turkish letters check that non-ASCII text survives the round trip, and the
			// ciphertext must differ from the input.
			string enc = CryptoString.EncryptAES("Şube ığüşöç", "parola");
			Assert.NotEqual("Şube ığüşöç", enc);
			Assert.Equal("Şube ığüşöç", CryptoString.DecryptAES(enc, "parola"));
			byte[] data = { 0, 1, 2, 250 };
			Assert.Equal(data, CryptoString.DecryptAES(CryptoString.EncryptAES(data, "uzun bir parola 12345"), "uzun bir parola 12345"));
			// An empty password returns the input unchanged: the same text, and for bytes the very
			// same array instance.
			Assert.Equal("metin", CryptoString.EncryptAES("metin", ""));
			Assert.Same(data, CryptoString.DecryptAES(data, ""));
		}

		[Fact]
		public void AppConfig_WritesReadsRemoves_MissingFileReadsEmpty()
		{
			// A fresh GUID-named temp file keeps runs apart, and reading it before it exists must
			// give an empty string.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
			Assert.Equal("", AppConfig.ReadSetting(file, "Sunucu"));
			AppConfig.WriteSetting(file, "Sunucu", "127.0.0.1");
			// Writing the same key twice must replace the value rather than add a second entry.
			AppConfig.WriteSetting(file, "Sunucu", "127.0.0.2");
			Assert.Equal("127.0.0.2", AppConfig.ReadSetting(file, "Sunucu"));
			AppConfig.RemoveSetting(file, "Sunucu");
			Assert.Equal("", AppConfig.ReadSetting(file, "Sunucu"));
			File.Delete(file);
		}

		[Fact]
		public void EnumTablolari_EnumYaziFindsKnownCode_UnknownGivesEmpty()
		{
			DataTable dt = EnumTablolari.Stok_DepoTip();
			// The code is accepted both as an int and as its string form, while 21 is absent and
			// yields an empty string.
			Assert.Equal("Tezgah", EnumTablolari.EnumYazi(dt, 20));
			Assert.Equal("Tezgah", EnumTablolari.EnumYazi(dt, "20"));
			Assert.Equal("", EnumTablolari.EnumYazi(dt, 21));
		}

		[Fact]
		public void Araclar_NumberTools()
		{
			Assert.Equal("Z", Araclar.Sayi36(35));
			// 1296 is 36 squared, so its base-36 digits are 1, 0, 0 and the minus sign is kept.
			Assert.Equal("-100", Araclar.Sayi36(-1296));
			Assert.Equal("bin TL sıfır KR", Araclar.SayiYaziIle(1000));
			Assert.Equal("onbin TL sıfır KR", Araclar.SayiYaziIle(10000));
			Assert.Equal("yüzbinbeşyüz TL yirmibeş KR", Araclar.SayiYaziIle(100500.25));
			// 2.349 rounds to 2.35 at two digits, and a negative digit count gives 0.
			Assert.Equal(2.35, Araclar.SayiYuvarla(2.349, 2));
			Assert.Equal(0, Araclar.SayiYuvarla(2.349, -1));
			// The two-letter prefix is padded to six characters with random digits or capital
			// letters.
			string r = Araclar.RastgeleEkle("AB", 6);
			Assert.Matches("^AB[0-9A-Z]{4}$", r);
		}

		[Fact]
		public void Araclar_TextTools()
		{
			Assert.Equal("Isik Gules", Araclar.MetinEN("Işık Güleş"));
			// Spaces are trimmed and Turkish letters transliterated, an address without a domain
			// gives an empty string, and invalid list entries are dropped.
			Assert.Equal("ali@ornek.com", Araclar.EPosta(" ali@örnek.com "));
			Assert.Equal("", Araclar.EPosta("ali@"));
			Assert.Equal("a@b.com;c@d.com", Araclar.EPostaListe("a@b.com; yanlis ;c@d.com"));
			Assert.Equal(new[] { "a", "b;c", "d" }, Araclar.CSVSahaGetir("a;\"b;c\";d", ";", "\""));
			CultureInfo kultur = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
			try { Assert.Equal("isik ilce", Araclar.MetinKucultEN("IŞIK İLÇE")); }
			finally { CultureInfo.CurrentCulture = kultur; }
		}

		/// <summary>
		/// Kriter1 to Kriter3 share the prefix Kriterler works on, and the table check expects Sayi
		/// as a boxed int.
		/// </summary>
		public class KriterNesne
		{
			public string Kriter1 { get; set; }
			public string Kriter2 { get; set; }
			public string Kriter3 { get; set; }
			public int Sayi { get; set; }
		}

		[Fact]
		public void Araclar_KriterlerAndTables()
		{
			KriterNesne n = new KriterNesne { Kriter1 = "eski", Kriter3 = "x" };
			// Comma-separated values are trimmed and filled into the numbered properties in order,
			// Kriter3 beyond the list is cleared, and reading back joins them with commas.
			Araclar.Kriterler(n, "Kriter", "a, b");
			Assert.Equal("a", n.Kriter1);
			Assert.Equal("b", n.Kriter2);
			Assert.Equal("", n.Kriter3);
			Assert.Equal("a,b", Araclar.Kriterler(n, "Kriter"));

			n.Sayi = 7;
			DataTable dt = Araclar.NesnedenTabloOlustur(n, "Nesne");
			Assert.Equal(1, dt.Rows.Count);
			Assert.Equal(7, dt.Rows[0]["Sayi"]);
			// The serialize round trip must keep both the table name and the row values.
			DataTable back = Araclar.DeserializeDateTable(Araclar.SerializeDateTable(dt));
			Assert.Equal("Nesne", back.TableName);
			Assert.Equal("a", back.Rows[0]["Kriter1"]);
			Assert.Null(Araclar.NesnedenTabloOlustur(new List<object>(), "Bos"));
		}

		[Fact]
		public void Araclar_OzelKodKosul()
		{
			DataTable k = new DataTable();
			k.Columns.Add("KayitTip"); k.Columns.Add("Saha"); k.Columns.Add("Baslangic"); k.Columns.Add("Bitis");
			k.Rows.Add("StokKarti", "Kod", "A", "B");
			k.Rows.Add("StokKarti", "Grup", "O'K", "");
			k.Rows.Add("CariKart", "OdemeGun", "5,x", "");
			// Two values make a between range, a start alone becomes >= with the single quote
			// doubled, and the CariKart row is skipped.
			Assert.Equal("([Kod] between 'A' and 'B') and ([Grup]>='O''K')", Araclar.OzelKodKosul(k, "StokKarti"));
			// Comma-separated values become or-ed equality tests, with 5 unquoted and the
			// non-numeric x given as NULL.
			Assert.Equal("([OdemeGun]=5 or [OdemeGun]=NULL)", Araclar.OzelKodKosul(k, "CariKart"));
		}

		/// <summary>
		/// Port 0 lets the OS pick a free port, read back from LocalEndpoint, and the wait is
		/// capped at ten seconds so a hung server side cannot stall the run.
		/// </summary>
		static void Peer(Action<NetworkStream> server, Action<NetworkStream> client)
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			Task t = Task.Run(() => { using (TcpClient c = l.AcceptTcpClient()) server(c.GetStream()); });
			using (TcpClient c = new TcpClient("127.0.0.1", ((IPEndPoint)l.LocalEndpoint).Port))
				client(c.GetStream());
			t.Wait(10000);
			l.Stop();
		}

		[Fact]
		public void NetTools_SendStringReachesReceiveStringAndList()
		{
			string got = null;
			Peer(s => got = NetTools.ReceiveString(s), c => NetTools.SendString(c, "merhaba dünya"));
			Assert.Equal("merhaba dünya", got);

			ArrayList list = null;
			// The last element names the OK word and an item count, and since four items precede
			// it they come back as a string, a double, a Hashtable and null.
			Peer(s => list = NetTools.ReceiveList(s, "TAMAM", "HATA"), c => NetTools.SendString(c, "[\"a\", 2.5, {\"k\": true}, null, \"TAMAM:4\"]"));
			Assert.Equal(4, list.Count);
			Assert.Equal("a", list[0]);
			Assert.Equal(2.5, list[1]);
			Assert.Equal(true, ((Hashtable)list[2])["k"]);

			// A count of 5 against one item makes ReceiveList return null.
			Peer(s => list = NetTools.ReceiveList(s, "TAMAM", "HATA"), c => NetTools.SendString(c, "[\"a\", \"TAMAM:5\"]"));
			Assert.Null(list);
		}

		[Fact]
		public void NetTools_SendStringThrowsWhenPeerDoesNotAnswerOK()
		{
			Exception err = null;
			// The fake server reads the data and answers -ERR, which SendString must turn into an
			// exception.
			Peer(s => { s.Read(new byte[100], 0, 100); s.Write(Encoding.UTF8.GetBytes("-ERR"), 0, 4); },
				c => { try { NetTools.SendString(c, "veri"); } catch (Exception e) { err = e; } });
			Assert.NotNull(err);
		}

		[Fact]
		public void LisansData_EmptyInputIsClosed()
		{
			// Empty inputs must give the Kapali status and the Hicbiri option.
			LisansData l = new LisansData("", "");
			Assert.Equal(LisansDurum.Kapali, l.Durum);
			Assert.Equal(FennofenLisans.Hicbiri, l.FENNOFEN);
		}
	}
}
