/*
 * Holds NesneBaglanti objects loaded by one query and finds them by their five-part key. Load
 * replaces the contents with the rows of a filtered and ordered select. It builds each object with
 * the in-memory constructor, so no per-row query runs. The key indexer and IndexOf search the
 * loaded list without touching the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace priraTia {
	public class NesneBaglantiList : System.Collections.Generic.List<NesneBaglanti> {
		public void Init() {
			Clear();
		}

		/// <summary>
		/// SqlWhere and SqlOrder are appended verbatim, and "" omits either clause. Init runs
		/// first, so a failed select leaves the list empty. On success the message is the row count
		/// as text, for example "3".
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder) {
			Init();
			string    cmdText = "select * from NesneBaglanti";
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
				// The key columns are cast without a NULL check, so a NULL key throws
				// InvalidCastException. A NULL value column keeps the constructor default; for
				// TarihSaatDeger that is the moment the object was built.
				NesneBaglanti obj = new NesneBaglanti((string) dro["Modul"], (string) dro["KaynakTip"], (long) dro["KaynakID"], (string) dro["HedefTip"], (long) dro["HedefID"]);
				if(dro["VeriTipi"] != System.DBNull.Value) { obj.VeriTipi = (string) dro["VeriTipi"]; }
				if(dro["MetinDeger"] != System.DBNull.Value) { obj.MetinDeger = (string) dro["MetinDeger"]; }
				if(dro["SayisalDeger"] != System.DBNull.Value) { obj.SayisalDeger = (double) dro["SayisalDeger"]; }
				if(dro["TarihSaatDeger"] != System.DBNull.Value) { obj.TarihSaatDeger = (System.DateTime) dro["TarihSaatDeger"]; }
				Add(obj);
			}
			dtb.Dispose();
			return new ResultInfo(true, strResult, null);
		}

		/// <summary>
		/// Returns null rather than throwing when no item has the key.
		/// </summary>
		public virtual NesneBaglanti this[string Modul, string KaynakTip, long KaynakID, string HedefTip, long HedefID] {
			get {
				int intFound;
				intFound = IndexOf(Modul, KaynakTip, KaynakID, HedefTip, HedefID);
				if(intFound < 0) { return null; }
				return this[intFound];
			}
		}
		/// <summary>
		/// Scans the list in order and returns the position of the first item whose five keys all
		/// match, or -1. String keys are compared with case-sensitive ordinal equality.
		/// base.IndexOf uses reference equality here, because NesneBaglanti does not override
		/// Equals.
		/// </summary>
		public int IndexOf(string Modul, string KaynakTip, long KaynakID, string HedefTip, long HedefID) {
			int intIndex = -1;
			bool boolFound;
			foreach (NesneBaglanti item in this) {
				boolFound = true;
				if(item.Modul != Modul) { boolFound = false; }
				if(item.KaynakTip != KaynakTip) { boolFound = false; }
				if(item.KaynakID != KaynakID) { boolFound = false; }
				if(item.HedefTip != HedefTip) { boolFound = false; }
				if(item.HedefID != HedefID) { boolFound = false; }
				if(boolFound) { return base.IndexOf(item); }
			}
			return intIndex;
		}
	}
}
