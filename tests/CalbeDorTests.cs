/*
 * Tests fill a telneLor database opened on a StandIn with counters, customers, stock and sale
 * lines through Kur, then check that Icerik and the frmTezgahSatisBilgi form show the newest sale
 * of the counter named in SharedStrings.TezgahKod. Each test builds its own StandIn and calls Kur,
 * which also copies the server, user and password into SharedStrings, before it creates Icerik or
 * the form.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using calbeDor;
using Shared;
using Xunit;

namespace Tests
{
    /// <summary>The counter sale display (004_calbeDor) on a stand-in telneLor database.</summary>
    public class CalbeDorTests
    {
        /// <summary>
        /// Static and never reset, so KalemNo keeps counting across the tests of a run and no two
        /// inserted lines share a number.
        /// </summary>
        private static int kalemNo;

        private static void Sql(SqlConnection scn, string sql, params object[] v)
        {
            using (SqlCommand cmd = new SqlCommand(sql, scn))
            {
                for (int i = 0; i < v.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, v[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Tutar is computed as miktar * fiyat, e.g. 3 x 4 gives 12; a nonzero iptal marks the line
        /// cancelled.
        /// </summary>
        private static void Satir(SqlConnection scn, string barkod, long depo, long cari, long stok, double miktar, double fiyat, int iptal)
        {
            Sql(scn, "insert into IslemKalem (Firma, KaynakTip, KaynakID, KullaniciID, IslemZamani, IslemKod, KalemNo, IslemBarkod, DepoID, CariID, StokID, Miktar1, Fiyat, Tutar, IptalKod)"
                + " values ('F', 'K', 1, 1, @p0, 'SATIS', @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                DateTime.Now, ++kalemNo, barkod, depo, cari, stok, miktar, fiyat, miktar * fiyat, iptal);
        }

        // Counters T1 and T2 with a sale each (T2 also has an older sale and a cancelled line), T3 with none.
        private static void Kur(StandIn s)
        {
            SqlConnection scn = s.Open("telneLor");
            for (int i = 1; i <= 3; i++)
                Sql(scn, "insert into StokDepo (Firma, ID, Kod, Tip, Isim, CariID) values ('F', @p0, @p1, 20, @p2, 0)", i, "T" + i, "Kasa " + i);
            Sql(scn, "insert into CariKart (Firma, ID, Kod, Tip, ResmiUnvan) values ('F', 1, 'C1', 10, 'Bir A.S.')");
            Sql(scn, "insert into CariKart (Firma, ID, Kod, Tip, ResmiUnvan) values ('F', 2, 'C2', 20, 'Iki Ltd.')");
            Sql(scn, "insert into StokKarti (Firma, ID, Kod, Isim, Birim) values ('F', 1, 'S1', 'Cay', 'KG')");
            Sql(scn, "insert into StokKarti (Firma, ID, Kod, Isim, Birim) values ('F', 2, 'S2', 'Seker', 'AD')");
            // Depot 2, code T2, gets the older sale B0 and then sale B2: 1 x 10 of stock 1, 3 x 4
            // of stock 2 and a cancelled 9 x 9 of stock 1.
            Satir(scn, "B0", 2, 1, 1, 1, 1, 0);
            Satir(scn, "B1", 1, 1, 1, 2, 5, 0);
            Satir(scn, "B2", 2, 2, 1, 1, 10, 0);
            Satir(scn, "B2", 2, 2, 2, 3, 4, 0);
            Satir(scn, "B2", 2, 2, 1, 9, 9, 1);
            SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(s.ConnectionString("telneLor"));
            SharedStrings.ServerName = b.DataSource;
            SharedStrings.DatabaseName = "telneLor";
            SharedStrings.UserName = b.UserID;
            SharedStrings.Password = b.Password;
            SharedStrings.TezgahKod = "T2";
        }

        [Fact]
        public void Guncelle_ReadsTheCountersNewestSale()
        {
            using (StandIn s = new StandIn())
            {
                Kur(s);
                Icerik ic = new Icerik();
                // Expected values come from sale B2: its cancelled last line is skipped, so the
                // fields show the 3 x 4 = 12 line of stock S2, and customer C2 of Tip 20 is
                // expected to read as Bayi.
                Assert.True(ic.Guncelle());
                Assert.Equal(new[] { "T2", "Kasa 2", "C2", "Bayi", "Iki Ltd.", "S2", "Seker", "AD" },
                    new[] { ic.TezgahKod, ic.TezgahIsim, ic.CariKod, ic.CariTip, ic.CariUnvan, ic.StokKod, ic.StokIsim, ic.Birim });
                Assert.Equal(new[] { 4.0, 3.0, 12.0 }, new[] { ic.Fiyat, ic.Miktar, ic.Tutar });
                // Only the two active B2 lines appear, in this order; the cancelled line and sale
                // B0 do not.
                Assert.Equal(new[] { "3|4|12", "1|10|10" }, ic.Kalem.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + r[2]));
                SharedStrings.TezgahKod = "T3";
                ic = new Icerik();
                // Depot T3 has no sale lines, so Guncelle returns false and Kalem stays empty.
                Assert.False(ic.Guncelle());
                Assert.Equal(0, ic.Kalem.Rows.Count);
            }
        }

        // The form is reached through dynamic and reflection: the test project does not reference System.Windows.Forms.
        [Fact]
        public void Yenile_FillsTheLabelsAndTheGrid()
        {
            using (StandIn s = new StandIn())
            {
                Kur(s);
                dynamic f = Activator.CreateInstance(typeof(Icerik).Assembly.GetType("calbeDor.frmTezgahSatisBilgi"));
                Func<string, dynamic> alan = n => f.GetType().GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                try
                {
                    f.Show();
                    f.Yenile();
                    Assert.Equal(new[] { "T2", "Kasa 2", "C2", "Bayi", "Iki Ltd.", "S2", "Seker" },
                        new[] { "lblTezgah", "lblTezgahIsim", "lblCariKod", "lblCariTip", "lblCariUnvan", "lblStokKod", "lblStokIsim" }.Select(n => (string)alan(n).Text));
                    // The expected numbers are built with ToString in the current culture rather
                    // than written as fixed text, so the test does not depend on the decimal
                    // separator.
                    string miktar = alan("lblMiktar").Text;
                    Assert.StartsWith("4/", miktar);
                    Assert.Contains(3.0.ToString("#,##0.00") + " AD", miktar);
                    Assert.EndsWith(12.0.ToString("#,##0.00"), miktar);
                    // Single requires gridKalem to hold exactly one child control, the table whose
                    // columns bind ID, ID1 and ID2.
                    dynamic tablo = ((IEnumerable)alan("gridKalem").Controls).Cast<dynamic>().Single();
                    Assert.Equal(new[] { "ID", "ID1", "ID2" }, ((IEnumerable)tablo.Columns).Cast<dynamic>().Select(c => (string)c.DataPropertyName));
                    Assert.Equal(new[] { "3", "1" }, ((IEnumerable)tablo.Rows).Cast<dynamic>().Select(r => (string)r.Cells[0].Value.ToString()));
                }
                finally
                {
                    f.Dispose();
                }
            }
        }
    }
}
