/*
 * Builds small code-to-label tables for many business domains and looks labels up in them. Every
 * factory method creates a new DataTable with a non-null int column EnumKod and a non-null string
 * column EnumYazi, adds a fixed list of rows in a set order, and ends with AcceptChanges so the
 * rows come back in the Unchanged state. The two EnumYazi overloads take any table of that shape,
 * scan every row for a code and return its label, or an empty string when none matches. Nothing is
 * cached or shared between calls, so a caller may edit or bind a returned table without affecting
 * later calls.
 */
using System.Data;

namespace priraTia
{
	/// <summary>
	/// Every member is static and no state is kept; the class has no static modifier, so instances
	/// can still be created, though they carry nothing.
	/// </summary>
	public class EnumTablolari
	{
		//'********************** PUBLIC FONKSİYONLAR ******************************
		public static string EnumYazi(DataTable dt, int EnumKod)
		{
			// The empty string is the not-found result, and also the result for an empty table. It
			// is also the label of code 0 in Cari_OdemeTip, EFatura_Tip, EFatura_CariTip,
			// EIrsaliye_Tip and EIrsaliye_CariTip, so the return value alone cannot tell those
			// cases apart.
			string sonuc = "";
			// There is no break, so every row is visited, and if a table holds the same code twice
			// the last matching row's label wins. The tables have no primary key, so AllowDBNull
			// alone does not stop such duplicates.
			foreach (DataRow dr in dt.Rows) {
				// The unboxing cast needs the stored value to be exactly int, which holds for
				// every table built here; a table whose EnumKod column is long or decimal, or
				// holds DBNull, throws InvalidCastException. Example: with Cari_Tip and 33, the
				// fourth row matches and "Dağıtım Merkezi" is returned.
				if (((int)dr["EnumKod"]) == EnumKod) {
					// ToString turns a DBNull label into an empty string rather than throwing.
					sonuc = dr["EnumYazi"].ToString();
				}
			}
			// Each call rescans the whole table, so n rows cost n comparisons per lookup.
			return sonuc;
		}

		/// <summary>
		/// Same scan as the int overload, but comparing text, so a caller holding the code as a
		/// string need not parse it first.
		/// </summary>
		public static string EnumYazi(DataTable dt, string EnumKod)
		{
			string sonuc = "";
			foreach (DataRow dr in dt.Rows) {
				// The comparison is exact and case-sensitive: with Stok_Tip, "10" finds "Hammadde"
				// while "010" or " 10" return empty. Converting the cell with ToString avoids the
				// cast, so this overload also works on tables whose EnumKod column is not int, and
				// a DBNull cell matches only an empty input.
				if ((dr["EnumKod"].ToString() == EnumKod)) {
					sonuc = dr["EnumYazi"].ToString();
				}
			}
			return sonuc;
		}

		//'********************** PUBLIC TABLOLAR ******************************
		public static DataTable Cari_Tip()
		{
			// Cari_Tip: ten account-type rows. Every factory below repeats this same setup, so a
			// change to the column layout has to be made in each one and kept in step with the
			// EnumYazi lookups.
			DataTable dt = new DataTable();
			// These column names are the keys EnumYazi reads; renaming either here breaks every
			// lookup against the table.
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			// With AllowDBNull off, Rows.Add rejects a row that leaves either field unset, so each
			// row below must assign both code and label before it is added.
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			// One variable is reused, but NewRow is called again for each entry because a DataRow
			// can be added to a table only once.
			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			// Codes are not contiguous (10, 20, 30, 33, 40, 50, 70, 80, 90, 100), so a row's
			// position is not its code; look labels up by code rather than by index.
			dr["EnumKod"] = 10;
			dr["EnumYazi"] = "Tedarikçi";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 20;
			dr["EnumYazi"] = "Bayi";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 30;
			dr["EnumYazi"] = "Üretim Merkezi";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 33;
			dr["EnumYazi"] = "Dağıtım Merkezi";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 40;
			dr["EnumYazi"] = "Tezgah";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 50;
			dr["EnumYazi"] = "Sürücü";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 70;
			dr["EnumYazi"] = "Kasa";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 80;
			dr["EnumYazi"] = "Banka";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 90;
			dr["EnumYazi"] = "Personel";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 100;
			dr["EnumYazi"] = "Cari";
			dt.Rows.Add(dr);

			// Marks all added rows Unchanged, so GetChanges on a new table returns null and only
			// edits the caller makes afterwards show up as changes.
			dt.AcceptChanges();
			// A new table is returned on every call; two calls never return the same instance, so
			// identity comparisons between them fail.
			return dt;
		}

		public static DataTable Cari_IslemTip()
		{
			// Cari_IslemTip: account transaction types grouped by hundreds. Codes 110, 410 to 430,
			// 500, 610 to 640 and 900 carry the same labels as in Stok_IslemTip, while 120, 210,
			// 220 and 700 exist in both with different labels (120 is "Bakiye Düzeltme" here,
			// "Sayım Farkı" there), so a code must be read against the table of its own domain.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 110;
			dr["EnumYazi"] = "Devir";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 120;
			dr["EnumYazi"] = "Bakiye Düzeltme";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 210;
			dr["EnumYazi"] = "Tahsilat";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 220;
			dr["EnumYazi"] = "Ödeme";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 230;
			dr["EnumYazi"] = "Virman";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 410;
			dr["EnumYazi"] = "Sevkiyat";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 420;
			dr["EnumYazi"] = "Sevkiyat İade";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 430;
			dr["EnumYazi"] = "Sevkiyat (Bayat)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 500;
			dr["EnumYazi"] = "G.H.K.";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 610;
			dr["EnumYazi"] = "Alış";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 620;
			dr["EnumYazi"] = "Satış";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 630;
			dr["EnumYazi"] = "Alış İade";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 640;
			dr["EnumYazi"] = "Satış İade";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 700;
			dr["EnumYazi"] = "Çek / Senet";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 810;
			dr["EnumYazi"] = "Vadelendirme";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 820;
			dr["EnumYazi"] = "Vade Farkı";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 900;
			dr["EnumYazi"] = "Diğer";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable Cari_OdemeTip()
		{
			// Cari_OdemeTip: payment methods, beginning with a code 0 row whose label is empty, so
			// looking up 0 yields the same empty string as an unknown code.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 0;
			dr["EnumYazi"] = "";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			// Codes group by hundreds: 110 to 140 in one block, 210 and 310 alone, 410 to 430 in
			// another.
			dr["EnumKod"] = 110;
			dr["EnumYazi"] = "Nakit";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 120;
			dr["EnumYazi"] = "Kredi Kartı";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 130;
			dr["EnumYazi"] = "Havale";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 140;
			dr["EnumYazi"] = "EFT";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 210;
			dr["EnumYazi"] = "Çek";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 310;
			dr["EnumYazi"] = "Senet";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 410;
			dr["EnumYazi"] = "Yemek Kuponu";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 420;
			dr["EnumYazi"] = "Yemek Çeki";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 430;
			dr["EnumYazi"] = "Yemek Kartı";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable Cari_OdemeGunTip()
		{
			// Cari_OdemeGunTip: payment day choices, 0 for daily, 1 to 7 for the weekdays from
			// Monday to Sunday, and 30 for monthly.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 0;
			dr["EnumYazi"] = "Günlük";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			// Numbering starts with Monday at 1 and ends with Sunday at 7, unlike .NET DayOfWeek,
			// where Sunday is 0 and Monday 1; casting a DayOfWeek straight to a code would turn
			// Sunday into 0, which is "Günlük" here.
			dr["EnumKod"] = 1;
			dr["EnumYazi"] = "Pazartesi";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 2;
			dr["EnumYazi"] = "Salı";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 3;
			dr["EnumYazi"] = "Çarşamba";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 4;
			dr["EnumYazi"] = "Perşembe";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 5;
			dr["EnumYazi"] = "Cuma";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 6;
			dr["EnumYazi"] = "Cumartesi";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 7;
			dr["EnumYazi"] = "Pazar";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			// 30 follows 7 with no codes between, so a range check of 0 to 7 leaves out the
			// monthly option.
			dr["EnumKod"] = 30;
			dr["EnumYazi"] = "Aylık";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable Cari_EvrakTip()
		{
			// Cari_EvrakTip: document kinds. 110 to 140 are entries for purchase, purchase return,
			// sale and sale return in that order; 210 to 270 are orders and 310 and 330 offers,
			// with 220, 240 and 320 unused.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 110;
			dr["EnumYazi"] = "Evrak Girişi (Alış)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 120;
			dr["EnumYazi"] = "Evrak Girişi (Alış İade)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 130;
			dr["EnumYazi"] = "Evrak Girişi (Satış)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 140;
			dr["EnumYazi"] = "Evrak Girişi (Satış İade)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 210;
			dr["EnumYazi"] = "Sipariş (Alış)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 230;
			dr["EnumYazi"] = "Sipariş (Satış)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 250;
			dr["EnumYazi"] = "Sipariş (Bayi)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 260;
			dr["EnumYazi"] = "Sipariş (Araç)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 270;
			dr["EnumYazi"] = "Sipariş (Tezgah)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 310;
			dr["EnumYazi"] = "Teklif (Alış)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 330;
			dr["EnumYazi"] = "Teklif (Satış)";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable Cari_IrsaliyeFaturaTip()
		{
			// Cari_IrsaliyeFaturaTip: waybill kinds at 110 to 150 and invoice kinds at 210 to 240.
			// The last digit follows the same order as Cari_EvrakTip's 110 to 140 (purchase,
			// purchase return, sale, sale return), and 150 for dispatch exists only on the waybill
			// side.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 110;
			dr["EnumYazi"] = "İrsaliye (Alış)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 120;
			dr["EnumYazi"] = "İrsaliye (Alış İade)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 130;
			dr["EnumYazi"] = "İrsaliye (Satış)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 140;
			dr["EnumYazi"] = "İrsaliye (Satış İade)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 150;
			dr["EnumYazi"] = "İrsaliye (Sevk)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 210;
			dr["EnumYazi"] = "Fatura (Alış)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 220;
			dr["EnumYazi"] = "Fatura (Alış İade)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 230;
			dr["EnumYazi"] = "Fatura (Satış)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 240;
			dr["EnumYazi"] = "Fatura (Satış İade)";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable EFatura_Tip()
		{
			// EFatura_Tip: an empty-label 0 followed by 1 and 2; EIrsaliye_Tip has only 0 and 1,
			// so looking up 2 there returns an empty string.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 0;
			dr["EnumYazi"] = "";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 1;
			dr["EnumYazi"] = "Temel";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 2;
			dr["EnumYazi"] = "Ticari";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable EFatura_CariTip()
		{
			// Holds the same four rows (0 empty, 1, 2, 3) as EIrsaliye_CariTip but is built
			// separately, so changing one list does not change the other.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 0;
			dr["EnumYazi"] = "";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 1;
			dr["EnumYazi"] = "Özel";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 2;
			dr["EnumYazi"] = "Kamu";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 3;
			dr["EnumYazi"] = "SGK";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable EIrsaliye_Tip()
		{
			// Two rows only: the empty-label 0 and 1 "Temel".
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 0;
			dr["EnumYazi"] = "";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 1;
			dr["EnumYazi"] = "Temel";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable EIrsaliye_CariTip()
		{
			// Same content as EFatura_CariTip; both must be edited together if the two lists are
			// to stay equal.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 0;
			dr["EnumYazi"] = "";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 1;
			dr["EnumYazi"] = "Özel";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 2;
			dr["EnumYazi"] = "Kamu";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 3;
			dr["EnumYazi"] = "SGK";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable CekSenet_Tip()
		{
			// CekSenet_Tip: the hundreds digit separates cheques (110, 120) from notes (210, 220),
			// and the last digit separates customer items (ending in 10) from debt items (ending
			// in 20).
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 110;
			dr["EnumYazi"] = "Müşteri Çeki";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 120;
			dr["EnumYazi"] = "Borç Çeki";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 210;
			dr["EnumYazi"] = "Müşteri Senedi";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 220;
			dr["EnumYazi"] = "Borç Senedi";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable CekSenet_Durum()
		{
			// CekSenet_Durum: statuses in steps of 100 from 0 "İşlem Yok" to 1000. Many
			// CekSenet_Islem codes share their hundreds with a related label here, for example 620
			// "Tahsil Edildi (Banka)" and 600 "Tahsil Edildi"; the lookups in this class do not
			// convert between the two tables.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 0;
			dr["EnumYazi"] = "İşlem Yok";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 100;
			dr["EnumYazi"] = "Portföyde";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 200;
			dr["EnumYazi"] = "Ciro";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 300;
			dr["EnumYazi"] = "Geri Alındı";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 400;
			dr["EnumYazi"] = "Karşılıksız";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 500;
			dr["EnumYazi"] = "İade";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 600;
			dr["EnumYazi"] = "Tahsil Edildi";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 700;
			dr["EnumYazi"] = "Ödendi";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 800;
			dr["EnumYazi"] = "İptal";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 900;
			dr["EnumYazi"] = "Parça Tahsil";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 1000;
			dr["EnumYazi"] = "Parça Ödeme";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable CekSenet_Islem()
		{
			// Includes the partial rows by default, so this returns the same 25 rows as
			// CekSenet_Islem(true).
			return CekSenet_Islem(true);
		}

		public static DataTable CekSenet_Islem(bool ParcaIslem)
		{
			// Builds 21 rows, plus four more when ParcaIslem is true; callers that want no partial
			// collection or payment entries pass false.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			// Code 0 is "Kapandı" here but "İşlem Yok" in CekSenet_Durum, so the meaning of 0
			// depends on which table it is read against.
			dr["EnumKod"] = 0;
			dr["EnumYazi"] = "Kapandı";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 110;
			dr["EnumYazi"] = "Alım";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 120;
			dr["EnumYazi"] = "Kesim";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 130;
			dr["EnumYazi"] = "Transfer";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 210;
			dr["EnumYazi"] = "Cirolama";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 220;
			dr["EnumYazi"] = "Tahsile Verme";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 230;
			dr["EnumYazi"] = "Teminata Verme";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 310;
			dr["EnumYazi"] = "Geri Alma";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 320;
			dr["EnumYazi"] = "Tahsilattan Geri Alma";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 330;
			dr["EnumYazi"] = "Teminattan Geri Alma";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 410;
			dr["EnumYazi"] = "Karşılıksız (Cari)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 420;
			dr["EnumYazi"] = "Karşılıksız (Tahsilat)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 430;
			dr["EnumYazi"] = "Karşılıksız (Teminat)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 440;
			dr["EnumYazi"] = "Karşılıksız (Portföy)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 510;
			dr["EnumYazi"] = "İade";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 610;
			dr["EnumYazi"] = "Tahsil Edildi (Kasa)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 620;
			dr["EnumYazi"] = "Tahsil Edildi (Banka)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 710;
			dr["EnumYazi"] = "Ödendi (Kasa)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 720;
			dr["EnumYazi"] = "Ödendi (Banka)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 730;
			dr["EnumYazi"] = "Ödendi (Ciro)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 810;
			dr["EnumYazi"] = "Borç Çek/Senetİptali";
			dt.Rows.Add(dr);

			// Only this block depends on the flag. With false, codes 910, 920, 1010 and 1020 are
			// absent, so EnumYazi with 910 on that table returns an empty string, while the true
			// variant gives "Parça Tahsil (Kasa)".
			if ((ParcaIslem)) {
				dr = dt.NewRow();
				dr["EnumKod"] = 910;
				dr["EnumYazi"] = "Parça Tahsil (Kasa)";
				dt.Rows.Add(dr);

				dr = dt.NewRow();
				dr["EnumKod"] = 920;
				dr["EnumYazi"] = "Parça Tahsil (Banka)";
				dt.Rows.Add(dr);

				dr = dt.NewRow();
				dr["EnumKod"] = 1010;
				dr["EnumYazi"] = "Parça Ödeme (Kasa)";
				dt.Rows.Add(dr);

				dr = dt.NewRow();
				dr["EnumKod"] = 1020;
				dr["EnumYazi"] = "Parça Ödeme (Banka)";
				dt.Rows.Add(dr);
			}

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable Stok_Tip()
		{
			// Stok_Tip: stock kinds at 10 to 70 in steps of 10, then 90, with no row for 80.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 10;
			dr["EnumYazi"] = "Hammadde";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 20;
			dr["EnumYazi"] = "Ara Ürün";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 30;
			dr["EnumYazi"] = "Ürün";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 40;
			dr["EnumYazi"] = "Stok";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 50;
			dr["EnumYazi"] = "Paket";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 60;
			dr["EnumYazi"] = "Ambalaj";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 70;
			dr["EnumYazi"] = "Demirbaş";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 90;
			dr["EnumYazi"] = "Genel";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable Stok_DepoTip()
		{
			// Stok_DepoTip: depot kinds beginning with 0 "Genel Depo"; 15 sits between 10 and 20,
			// so the codes do not follow a fixed step.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 0;
			dr["EnumYazi"] = "Genel Depo";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 10;
			dr["EnumYazi"] = "Üretim Yeri";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 15;
			dr["EnumYazi"] = "Dağıtım Yeri";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 20;
			dr["EnumYazi"] = "Tezgah";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 30;
			dr["EnumYazi"] = "Araç";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 40;
			dr["EnumYazi"] = "Cari";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable Stok_IslemTip()
		{
			// Stok_IslemTip: 25 stock movement types grouped by hundreds. Besides the codes it
			// shares with Cari_IslemTip, it has 130, 310 to 340, 510 and 650 to 690, which that
			// table lacks, while 230, 810 and 820 exist only there.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 110;
			dr["EnumYazi"] = "Devir";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 120;
			dr["EnumYazi"] = "Sayım Farkı";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 130;
			dr["EnumYazi"] = "Kullanım";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 210;
			dr["EnumYazi"] = "Üretim";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 220;
			dr["EnumYazi"] = "Üretim Fire";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 310;
			dr["EnumYazi"] = "Araç Sevk";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 320;
			dr["EnumYazi"] = "Araç Sevk İade";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 330;
			dr["EnumYazi"] = "Araç Sevk (Bayat)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 340;
			dr["EnumYazi"] = "Araç Sevk İade (Bayat)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 410;
			dr["EnumYazi"] = "Sevkiyat";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 420;
			dr["EnumYazi"] = "Sevkiyat İade";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 430;
			dr["EnumYazi"] = "Sevkiyat (Bayat)";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 500;
			dr["EnumYazi"] = "G.H.K.";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			// 510 follows 500 as a separate code; looking up 510 in Cari_IslemTip returns an empty
			// string, because that table goes from 500 straight to 610.
			dr["EnumKod"] = 510;
			dr["EnumYazi"] = "K.D.K.";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 610;
			dr["EnumYazi"] = "Alış";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 620;
			dr["EnumYazi"] = "Satış";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 630;
			dr["EnumYazi"] = "Alış İade";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 640;
			dr["EnumYazi"] = "Satış İade";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 650;
			dr["EnumYazi"] = "Ödünç Alma";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 660;
			dr["EnumYazi"] = "Ödünç Verme";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 670;
			dr["EnumYazi"] = "Hibe";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 680;
			dr["EnumYazi"] = "Fire";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 690;
			dr["EnumYazi"] = "Transfer";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 700;
			dr["EnumYazi"] = "Paketleme";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 900;
			dr["EnumYazi"] = "Diğer";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable Personel_IslemTip()
		{
			// Personel_IslemTip: personnel actions in three blocks, 110 to 160, 210 to 230 and 310
			// to 350. "Devir" is 150 here but 110 in Cari_IslemTip and Stok_IslemTip, and EnumYazi
			// matches codes only, never labels.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 110;
			dr["EnumYazi"] = "İşe Giriş";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 120;
			dr["EnumYazi"] = "İşten Çıkış";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 130;
			dr["EnumYazi"] = "Maaş Değişikliği";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 140;
			dr["EnumYazi"] = "Hesap Kapama";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 150;
			dr["EnumYazi"] = "Devir";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 160;
			dr["EnumYazi"] = "Cari Fark";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 210;
			dr["EnumYazi"] = "Ücretli İzin";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 220;
			dr["EnumYazi"] = "Ücretsiz İzin";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 230;
			dr["EnumYazi"] = "Raporlu";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 310;
			dr["EnumYazi"] = "Hakediş";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 320;
			dr["EnumYazi"] = "Kesinti";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 330;
			dr["EnumYazi"] = "Avans";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 340;
			dr["EnumYazi"] = "Ödeme";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 350;
			dr["EnumYazi"] = "Tahsilat";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable Masraf_IsletmeFonksiyon()
		{
			// Masraf_IsletmeFonksiyon: nine functions at 100 to 900 in steps of 100, with no code
			// 0, so a zero value looks up as an empty string.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 100;
			dr["EnumYazi"] = "Tedarik";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 200;
			dr["EnumYazi"] = "Üretim";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 300;
			dr["EnumYazi"] = "Pazarlama";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 400;
			dr["EnumYazi"] = "Finansman";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 500;
			dr["EnumYazi"] = "İnsan Kaynakları";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 600;
			dr["EnumYazi"] = "Muhasebe";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 700;
			dr["EnumYazi"] = "Araştırma / Geliştirme";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 800;
			dr["EnumYazi"] = "Halkla İlişkiler";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 900;
			dr["EnumYazi"] = "Yönetim";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable Ajanda_Tipi()
		{
			// Ajanda_Tipi: 0 "Genel", then 110 "Tahsilat" and 120 "Ödeme"; Cari_IslemTip gives
			// those two labels the codes 210 and 220, so values are not interchangeable between
			// the tables.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 0;
			dr["EnumYazi"] = "Genel";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 110;
			dr["EnumYazi"] = "Tahsilat";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 120;
			dr["EnumYazi"] = "Ödeme";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable Ajanda_OnemDerecesi()
		{
			// Ajanda_OnemDerecesi: levels 1 to 5, with labels running in numeric order from "Çok
			// Önemsiz" to "Çok Önemli", so sorting by code also sorts by importance. There is no 0
			// row, so a zero looks up as empty.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 1;
			dr["EnumYazi"] = "Çok Önemsiz";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 2;
			dr["EnumYazi"] = "Önemsiz";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 3;
			dr["EnumYazi"] = "Normal";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 4;
			dr["EnumYazi"] = "Önemli";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 5;
			dr["EnumYazi"] = "Çok Önemli";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}

		public static DataTable Ajanda_Sonuc()
		{
			// Ajanda_Sonuc: 0 "Yok", 110 and 120 in one block, and 210 "İptal" alone in the next.
			DataTable dt = new DataTable();
			dt.Columns.Add("EnumKod", typeof(int));
			dt.Columns.Add("EnumYazi", typeof(string));
			foreach (DataColumn dc in dt.Columns) {
				dc.AllowDBNull = false;
			}
			dt.AcceptChanges();

			DataRow dr = null;

			//'************************ KAYITLARIN AÇIKLAMALARI **********************************
			dr = dt.NewRow();
			dr["EnumKod"] = 0;
			dr["EnumYazi"] = "Yok";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 110;
			dr["EnumYazi"] = "Tamam";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 120;
			dr["EnumYazi"] = "Ertelendi";
			dt.Rows.Add(dr);

			dr = dt.NewRow();
			dr["EnumKod"] = 210;
			dr["EnumYazi"] = "İptal";
			dt.Rows.Add(dr);

			dt.AcceptChanges();
			return dt;
		}
	}

}
