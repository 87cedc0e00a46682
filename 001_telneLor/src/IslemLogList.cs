/*
 * Loads rows of the IslemLog table into a list of IslemLog objects and lets callers find an entry
 * by its 64-bit ID. Load clears the list, builds one select statement from optional where and
 * order fragments, and fills a DataTable inside the caller's transaction. It then copies each row
 * into a new object. IndexOf and the ID indexer search only what Load left in memory.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	public class IslemLogList : System.Collections.Generic.List<IslemLog>
	{
		public void Init() { Clear(); }

		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			Init();
			string strQS;
			string strR;
			IslemLog tmpIslemLog;

			strQS = "select * from IslemLog";
			// SqlWhere and SqlOrder are pasted into the statement as they are, and an empty string
			// leaves the clause out; for example, where "KIOSKID=5" with order "" gives "select *
			// from IslemLog where KIOSKID=5;".
			if(SqlWhere != ""){ strQS = strQS + " where " + SqlWhere; }
			if(SqlOrder != ""){ strQS = strQS + " order by " + SqlOrder; }
			strQS = strQS + ";";
			DataTable dataTable = new DataTable();

			SqlDataAdapter dataAdapter = new SqlDataAdapter(strQS, scn);
			// The select has to run in the caller's transaction, because SqlClient refuses to
			// execute a command without it while the connection has a pending local transaction.
			dataAdapter.SelectCommand.Transaction = trn;

			try { dataAdapter.Fill(dataTable); }
			catch (SqlException e)
			{
				dataTable.Dispose(); dataAdapter.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}
			dataAdapter.Dispose();
			// On success the message is the number of rows read, as text; for an empty result it
			// is "0" and the list stays empty, since Init cleared it.
			strR = dataTable.Rows.Count.ToString();

			foreach(DataRow row in dataTable.Rows)
			{
				// ID is read without a DBNull check, and every cast unboxes. Each column must
				// therefore come back as exactly the shown .NET type, or the cast throws an
				// InvalidCastException that is not caught here. Columns that are null keep
				// whatever value the IslemLog constructor gave them.
				tmpIslemLog = new IslemLog((System.Int64)row["ID"]);
				if(row["Firma"] != System.DBNull.Value){ tmpIslemLog.Firma = (System.String)row["Firma"]; }
				if(row["KIOSKID"] != System.DBNull.Value){ tmpIslemLog.KIOSKID = (System.Int64)row["KIOSKID"]; }
				if(row["KullaniciID"] != System.DBNull.Value){ tmpIslemLog.KullaniciID = (System.Int64)row["KullaniciID"]; }
				if(row["CariID"] != System.DBNull.Value){ tmpIslemLog.CariID = (System.Int64)row["CariID"]; }
				if(row["KarsiCariID"] != System.DBNull.Value){ tmpIslemLog.KarsiCariID = (System.Int64)row["KarsiCariID"]; }
				if(row["DepoID"] != System.DBNull.Value){ tmpIslemLog.DepoID = (System.Int64)row["DepoID"]; }
				if(row["KarsiDepoID"] != System.DBNull.Value){ tmpIslemLog.KarsiDepoID = (System.Int64)row["KarsiDepoID"]; }
				if(row["Tarih"] != System.DBNull.Value){ tmpIslemLog.Tarih = (System.DateTime)row["Tarih"]; }
				if(row["IslemKod"] != System.DBNull.Value){ tmpIslemLog.IslemKod = (System.String)row["IslemKod"]; }
				if(row["IslemZamani"] != System.DBNull.Value){ tmpIslemLog.IslemZamani = (System.DateTime)row["IslemZamani"]; }
				if(row["IslemBarkod"] != System.DBNull.Value){ tmpIslemLog.IslemBarkod = (System.String)row["IslemBarkod"]; }
				if(row["MasaNo"] != System.DBNull.Value){ tmpIslemLog.MasaNo = (System.Int32)row["MasaNo"]; }
				if(row["StokID"] != System.DBNull.Value){ tmpIslemLog.StokID = (System.Int64)row["StokID"]; }
				if(row["BayatStok"] != System.DBNull.Value){ tmpIslemLog.BayatStok = (System.Boolean)row["BayatStok"]; }
				if(row["StokBirimEski"] != System.DBNull.Value){ tmpIslemLog.StokBirimEski = (System.String)row["StokBirimEski"]; }
				if(row["MiktarEski"] != System.DBNull.Value){ tmpIslemLog.MiktarEski = (System.Double)row["MiktarEski"]; }
				if(row["StokBirimYeni"] != System.DBNull.Value){ tmpIslemLog.StokBirimYeni = (System.String)row["StokBirimYeni"]; }
				if(row["MiktarYeni"] != System.DBNull.Value){ tmpIslemLog.MiktarYeni = (System.Double)row["MiktarYeni"]; }
				if(row["TutarEski"] != System.DBNull.Value){ tmpIslemLog.TutarEski = (System.Double)row["TutarEski"]; }
				if(row["TutarYeni"] != System.DBNull.Value){ tmpIslemLog.TutarYeni = (System.Double)row["TutarYeni"]; }
				if(row["IptalKod"] != System.DBNull.Value){ tmpIslemLog.IptalKod = (System.Int32)row["IptalKod"]; }

				Add(tmpIslemLog);
			}
			dataTable.Dispose();

			return new ResultInfo(true, strR, null);
		}

		public int IndexOf(System.Int64 ID)
		{
			bool blnFound;

			foreach(IslemLog obj in this)
			{
				blnFound = true;
				if(obj.ID != ID){ blnFound = false; }

				// Returns the position of the first entry whose ID matches, or -1 when none does.
				if(blnFound) { return base.IndexOf(obj); }
			}
			return -1;
		}

		public virtual IslemLog this[System.Int64 ID]
		{
			get {
				int r = IndexOf(ID);

				// An unknown ID gives null rather than an exception.
				if(r < 0) { return null; }
				return base[r];
			}
		}
	}
}
