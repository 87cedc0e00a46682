/*
 * Holds NesneBilgi objects loaded by one query and finds them by their four-part key. Load clears
 * the list and then reads a filtered and ordered select into a DataTable. It builds each object
 * with the in-memory constructor and copies the non-NULL value columns. The key indexer and
 * IndexOf then search the list without touching the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace priraTia {
	public class NesneBilgiList : System.Collections.Generic.List<NesneBilgi> {
		public void Init() {
			Clear();
		}

		/// <summary>
		/// SqlWhere and SqlOrder are appended verbatim, and "" omits either clause. A failed select
		/// leaves the list empty. On success the message is the row count as text, for example "0"
		/// for no matches.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder) {
			Init();
			string    cmdText = "select * from NesneBilgi";
			if(SqlWhere != "") { cmdText += " where " + SqlWhere; }
			if(SqlOrder != "") { cmdText += " order by " + SqlOrder; }
			cmdText += ";";
			DataTable dtb = new DataTable();
			SqlDataAdapter sda = new SqlDataAdapter(cmdText, scn);
			if(trn != null) { sda.SelectCommand.Transaction = trn; }
			try {
				sda.Fill(dtb);
			} catch(SqlException e) {
				dtb.Dispose();
				sda.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}
			sda.Dispose();
			string strResult = dtb.Rows.Count.ToString();
			foreach(DataRow dro in dtb.Rows) {
				// The key columns are cast without a NULL check and must be non-NULL, with NesneID
				// as bigint and BilgiNo as int. VeriTipi unboxes from int, and an unknown number
				// gives a value that makes Bilgi return null.
				NesneBilgi obj = new NesneBilgi((string) dro["Modul"], (string) dro["NesneTip"], (long) dro["NesneID"], (int) dro["BilgiNo"]);
				if(dro["Baslik"] != System.DBNull.Value) { obj.Baslik = (string) dro["Baslik"]; }
				if(dro["VeriTipi"] != System.DBNull.Value) { obj.VeriTipi = (NesneBilgi.BilgiVeriTipi) dro["VeriTipi"]; }
				if(dro["VeriFormat"] != System.DBNull.Value) { obj.VeriFormat = (string) dro["VeriFormat"]; }
				if(dro["MetinDeger"] != System.DBNull.Value) { obj.MetinDeger = (string) dro["MetinDeger"]; }
				if(dro["SayisalDeger"] != System.DBNull.Value) { obj.SayisalDeger = (double) dro["SayisalDeger"]; }
				if(dro["TarihSaatDeger"] != System.DBNull.Value) { obj.TarihSaatDeger = (System.DateTime) dro["TarihSaatDeger"]; }
				Add(obj);
			}
			dtb.Dispose();
			return new ResultInfo(true, strResult, null);
		}

		/// <summary>
		/// Returns null when no item has the key.
		/// </summary>
		public virtual NesneBilgi this[string Modul, string NesneTip, long NesneID, int BilgiNo] {
			get {
				int intFound;
				intFound = IndexOf(Modul, NesneTip, NesneID, BilgiNo);
				if(intFound < 0) { return null; }
				return this[intFound];
			}
		}
		/// <summary>
		/// Linear scan using case-sensitive ordinal string comparison; it returns the first
		/// matching position or -1. base.IndexOf finds the item by reference, because NesneBilgi
		/// does not override Equals.
		/// </summary>
		public int IndexOf(string Modul, string NesneTip, long NesneID, int BilgiNo) {
			int intIndex = -1;
			bool boolFound;
			foreach (NesneBilgi item in this) {
				boolFound = true;
				if(item.Modul != Modul) { boolFound = false; }
				if(item.NesneTip != NesneTip) { boolFound = false; }
				if(item.NesneID != NesneID) { boolFound = false; }
				if(item.BilgiNo != BilgiNo) { boolFound = false; }
				if(boolFound) { return base.IndexOf(item); }
			}
			return intIndex;
		}
	}
}
