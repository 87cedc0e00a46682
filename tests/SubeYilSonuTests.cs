/*
 * Drives frmSubeYilSonu end to end against a StandIn server. The constructor seeds StokDepo in
 * telneLor for firms F01 and F02 and points AppInfo.ConnectionString at that database, and each
 * test then seeds StokDurum and calls Basla. Basla shows the form, starts a timer that closes any
 * message box, checks the firm and branch lists, shows that Escape changes no rows, clicks
 * btnBasla and returns the form's dtHatalar table. The tests then compare StokDurum row by row:
 * only the chosen depot's rows move to next year with net stock, and a save that fails leaves
 * every row as it was and records one error.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using fennofenSubeYilSonu;
using Information;
using Xunit;

namespace Tests
{
	/// <summary>The branch year-end form (003) on stand-in data: two firms, F01 with depots 1 (MERKEZ) and 2 (SUBE1).</summary>
	public class SubeYilSonuTests : IDisposable
	{
		readonly StandIn server = new StandIn();
		readonly SqlConnection scn;

		/// <summary>
		/// F01 stock: depot 1 item 10 with 50 in and 20 out, depot 2 item 10 with 30 and 5, depot 2
		/// item 11 with 9 and 9.
		/// </summary>
		const string StokDurumRows = "insert into StokDurum values ('F01', 1, 10, 0, '2025-03-01 00:00:00', 50, 20); insert into StokDurum values ('F01', 2, 10, 0, '2025-03-01 00:00:00', 30, 5);"
			+ " insert into StokDurum values ('F01', 2, 11, 0, '2025-03-01 00:00:00', 9, 9);";

		public SubeYilSonuTests()
		{
			scn = server.Open("telneLor");
			Exec("insert into StokDepo (Firma, ID, Kod) values ('F01', 1, 'MERKEZ'); insert into StokDepo (Firma, ID, Kod) values ('F01', 2, 'SUBE1');"
				+ " insert into StokDepo (Firma, ID, Kod) values ('F02', 3, 'MERKEZ');");
			// This is a static, so each test's constructor overwrites the value left by the
			// previous test.
			AppInfo.ConnectionString = server.ConnectionString("telneLor");
		}

		void Exec(string sql) { new SqlCommand(sql, scn).ExecuteNonQuery(); }

		public void Dispose() { scn.Dispose(); server.Dispose(); }

		string Rows()
		{
			DataTable dt = new DataTable();
			new SqlDataAdapter("select DepoID, StokID, GuncellemeZamani, ToplamGiris, ToplamCikis from StokDurum order by DepoID, StokID", scn).Fill(dt);
			// Dates are cut to the day and the other values are joined with spaces, so the
			// expected strings do not depend on the time of day.
			return string.Join("; ", dt.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => v is DateTime d ? d.ToString("yyyy-MM-dd") : v.ToString()))));
		}

		// Shows the form, picks the firm and branch as a user would, presses Escape, then Başla; the message box it shows is closed.
		// The WinForms types are reached through dynamic and reflection: the test project does not reference System.Windows.Forms.
		DataTable Basla(string firma, string sube)
		{
			dynamic form = Activator.CreateInstance(typeof(frmSubeYilSonu));
			Func<string, dynamic> control = name => typeof(frmSubeYilSonu).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			Assembly forms = typeof(frmSubeYilSonu).BaseType.BaseType.Assembly;
			// The WinForms timer ticks on the UI message loop, so it can close a message box that
			// the click below shows and lets the click return.
			dynamic timer = Activator.CreateInstance(forms.GetType("System.Windows.Forms.Timer"));
			timer.Interval = 200;
			timer.Tick += new EventHandler((s, e) =>
			{
				// ToList copies OpenForms first, because closing a form changes that live
				// collection.
				foreach (dynamic f in ((IEnumerable)forms.GetType("System.Windows.Forms.Application").GetProperty("OpenForms").GetValue(null)).Cast<object>().ToList())
					if (f.GetType().Name == "MessageBoxForm") f.Close();
			});
			timer.Start();
			form.Show();
			// Joins a combo's Properties.Items with spaces so the whole list can be compared as
			// one string.
			Func<string, string> items = name => string.Join(" ", Enumerable.Range(0, (int)control(name).Properties.Items.Count).Select(i => control(name).Properties.Items[i]));
			Assert.Equal("F01 F02", items("cbFirma"));
			control("cbFirma").EditValue = firma;
			// Once F01 is chosen, cbSube lists only that firm's depots, so F02's MERKEZ is not in
			// it.
			Assert.Equal("MERKEZ SUBE1", items("cbSube"));
			control("cbSube").EditValue = sube;
			// Escape starts no transfer.
			string once = Rows();
			// ProcessDialogKey is protected on the form's grandparent type, so it is found there
			// by reflection and called with Keys.Escape parsed from the WinForms assembly.
			typeof(frmSubeYilSonu).BaseType.BaseType.GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { Enum.Parse(forms.GetType("System.Windows.Forms.Keys"), "Escape") });
			Assert.Equal(once, Rows());
			control("btnBasla").PerformClick();
			// Disposed right after the click returns, before the form, so no later tick runs.
			timer.Dispose();
			DataTable hatalar = control("dtHatalar");
			form.Dispose();
			return hatalar;
		}

		[Fact]
		public void Basla_CarriesOnlyTheChosenBranchOver()
		{
			Exec(StokDurumRows);
			Assert.Equal(0, Basla("F01", "SUBE1").Rows.Count);
			int yeni = DateTime.Now.Year + 1;
			// Depot 1 keeps its row. Each depot 2 row gets the first day of next year, net stock
			// in ToplamGiris and 0 in ToplamCikis: 30-5 = 25 and 9-9 = 0.
			Assert.Equal($"1 10 2025-03-01 50 20; 2 10 {yeni}-01-01 25 0; 2 11 {yeni}-01-01 0 0", Rows());
			Assert.True(DevirIslem.Sonuc.Success);
			Assert.Equal("2", DevirIslem.Sonuc.Info);
		}

		[Fact]
		public void Basla_FailingSave_RollsEveryRowBack()
		{
			// A StokDurum that refuses a zero ToplamGiris: StokID 10 saves, then StokID 11 (9 - 9) fails.
			Exec("drop table StokDurum; create table StokDurum (Firma nvarchar(50) not null, DepoID bigint not null, StokID bigint not null, Bayat bit not null,"
				+ " GuncellemeZamani datetime null, ToplamGiris float null, ToplamCikis float null, primary key (Firma, DepoID, StokID, Bayat), check (ToplamGiris > 0));" + StokDurumRows);
			// Snapshot taken after seeding the constrained table, to compare with once the failed
			// run has been rolled back.
			string before = Rows();
			DataTable hatalar = Basla("F01", "SUBE1");
			Assert.Equal(before, Rows());
			Assert.Equal(1, hatalar.Rows.Count);
			Assert.Equal(1, hatalar.Rows[0][0]);
			Assert.Equal("StokDurum", hatalar.Rows[0][1]);
			// The single error row has 1 in its first column, names StokDurum and carries a
			// DB.SqlUpdate message, which matches the update of StokID 11 that the check refuses.
			Assert.StartsWith("DB.SqlUpdate ", (string)hatalar.Rows[0][2]);
			Assert.False(DevirIslem.Sonuc.Success);
		}
	}
}
