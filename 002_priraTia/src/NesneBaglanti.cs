/*
 * Maps one row of the NesneBaglanti table to an object. The row is keyed by Modul, KaynakTip,
 * KaynakID, HedefTip and HedefID, and the value fields VeriTipi, MetinDeger, SayisalDeger and
 * TarihSaatDeger can be set. The database constructor builds a WHERE clause from the key and calls
 * Load, which copies the first matching row into the fields. Save upserts by selecting on the same
 * key and then choosing an update or an insert, and Delete removes rows by that key. Each database
 * call uses the caller's connection and optional transaction and reports through a ResultInfo
 * whose message names the operation or its outcome.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace priraTia {
	public class NesneBaglanti {
		//DataFields
		private string  m_strModul;
		private string  m_strKaynakTip;
		private long    m_lngKaynakID;
		private string  m_strHedefTip;
		private long    m_lngHedefID;
		private string  m_strVeriTipi;
		private string  m_strMetinDeger;
		private double  m_dblSayisalDeger;
		/// <summary>
		/// Init sets this to the time the object was built, so a row saved without setting it
		/// stores that moment.
		/// </summary>
		private DateTime m_dtmTarihSaatDeger;
		//Properties
		public  string  Modul {
			get { return m_strModul; }
		}
		public  string  KaynakTip {
			get { return m_strKaynakTip; }
		}
		public  long    KaynakID {
			get { return m_lngKaynakID; }
		}
		public  string  HedefTip {
			get { return m_strHedefTip; }
		}
		public  long    HedefID {
			get { return m_lngHedefID; }
		}
		public  string  VeriTipi {
			get { return m_strVeriTipi; }
			set { m_strVeriTipi = value; }
		}
		public  string  MetinDeger {
			get { return m_strMetinDeger; }
			set { m_strMetinDeger = value; }
		}
		public  double  SayisalDeger {
			get { return m_dblSayisalDeger; }
			set { m_dblSayisalDeger = value; }
		}
		public  DateTime TarihSaatDeger {
			get { return m_dtmTarihSaatDeger; }
			set { m_dtmTarihSaatDeger = value; }
		}

		/// <summary>
		/// Every constructor calls this first, so a field that a later step leaves alone, or that
		/// Load skips because its column is NULL, keeps the neutral value set here.
		/// </summary>
		private void Init() {
			m_strModul = "";
			m_strKaynakTip = "";
			m_lngKaynakID = 0;
			m_strHedefTip = "";
			m_lngHedefID = 0;
			m_strVeriTipi = "";
			m_strMetinDeger = "";
			m_dblSayisalDeger = 0;
			m_dtmTarihSaatDeger = System.DateTime.Now;
		}
		//Constructors
		public NesneBaglanti() {
			Init();
		}

		/// <summary>
		/// Builds the object in memory only: nothing is read, so the value fields keep the Init
		/// defaults until they are set or loaded.
		/// </summary>
		public NesneBaglanti(string Modul, string KaynakTip, long KaynakID, string HedefTip, long HedefID) {
			Init();
			m_strModul = Modul;
			m_strKaynakTip = KaynakTip;
			m_lngKaynakID = KaynakID;
			m_strHedefTip = HedefTip;
			m_lngHedefID = HedefID;
		}

		/// <summary>
		/// Loads the row with the given key. The string arguments must not be null, because
		/// ToString is called on them. If no row matches, the object keeps the given key and the
		/// Init defaults, and no error is raised.
		/// </summary>
		public NesneBaglanti(SqlConnection scn, SqlTransaction trn, string Modul, string KaynakTip, long KaynakID, string HedefTip, long HedefID) {
			Init();
			m_strModul = Modul;
			m_strKaynakTip = KaynakTip;
			m_lngKaynakID = KaynakID;
			m_strHedefTip = HedefTip;
			m_lngHedefID = HedefID;
			// String keys are embedded by doubling single quotes, so a'b becomes 'a''b'; the
			// numeric keys are written as plain digits.
			ResultInfo result = Load(scn, trn,
			     "Modul='" + m_strModul.ToString().Replace("'", "''") + "'" +
			     " and KaynakTip='" + m_strKaynakTip.ToString().Replace("'", "''") + "'" +
			     " and KaynakID=" + m_lngKaynakID.ToString() +
			     " and HedefTip='" + m_strHedefTip.ToString().Replace("'", "''") + "'" +
			     " and HedefID=" + m_lngHedefID.ToString()
			    );
			// A missing row returns a non-error result (Data.NotFound), so this throws only when
			// the select itself failed with a SqlException.
			if (result.Error != null) throw result.Error;
		}
		//Functions
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere) {
			string strResult = "";
			string strSql = "select * from NesneBaglanti";
			if(SqlWhere != "") { strSql += " where " + SqlWhere; }
			strSql += ";";
			SqlCommand cmd = new SqlCommand(strSql, scn, trn);
			SqlDataReader srd;
			try {
				srd = cmd.ExecuteReader();
			} catch(SqlException e) {
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}
			// A NULL column leaves the field's current value in place rather than clearing it.
			if(srd.Read()) {
				strResult = "Data.Found";
				if(srd["Modul"] != System.DBNull.Value) { m_strModul = srd["Modul"].ToString(); }
				if(srd["KaynakTip"] != System.DBNull.Value) { m_strKaynakTip = srd["KaynakTip"].ToString(); }
				// The unboxing casts need exact column types: KaynakID and HedefID must come back
				// as bigint, SayisalDeger as float and TarihSaatDeger as datetime. Any other type
				// throws InvalidCastException.
				if(srd["KaynakID"] != System.DBNull.Value) { m_lngKaynakID = (long) srd["KaynakID"]; }
				if(srd["HedefTip"] != System.DBNull.Value) { m_strHedefTip = srd["HedefTip"].ToString(); }
				if(srd["HedefID"] != System.DBNull.Value) { m_lngHedefID = (long) srd["HedefID"]; }
				if(srd["VeriTipi"] != System.DBNull.Value) { m_strVeriTipi = srd["VeriTipi"].ToString(); }
				if(srd["MetinDeger"] != System.DBNull.Value) { m_strMetinDeger = srd["MetinDeger"].ToString(); }
				if(srd["SayisalDeger"] != System.DBNull.Value) { m_dblSayisalDeger = (double) srd["SayisalDeger"]; }
				if(srd["TarihSaatDeger"] != System.DBNull.Value) { m_dtmTarihSaatDeger = (System.DateTime) srd["TarihSaatDeger"]; }
			} else {
				strResult = "Data.NotFound";
			}
			// Closing the reader frees the connection, because without MARS a connection runs no
			// other command while a reader is open.
			srd.Close();
			srd.Dispose();
			return new ResultInfo(true, strResult, null);
		}

		/// <summary>
		/// Upserts this object by its key. It fills a DataTable with the matching row and lets
		/// SqlCommandBuilder derive an UPDATE or INSERT from that select. It then writes every
		/// field into the row and pushes it with Update. The message is DB.SqlUpdate or
		/// DB.SqlInsert whether the call succeeds or fails, and DB.SqlSelect if the lookup failed.
		/// </summary>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn) {
			string               cmdText;
			bool                 boolUpdate = false;
			SqlDataAdapter       sda;
			DataTable            dtb;
			DataRow              drw;
			SqlCommandBuilder    scb;
			cmdText = "select * from NesneBaglanti where Modul=@Modul and KaynakTip=@KaynakTip and KaynakID=@KaynakID and HedefTip=@HedefTip and HedefID=@HedefID";
			sda = new SqlDataAdapter(cmdText, scn);
			sda.SelectCommand.Parameters.AddWithValue("@Modul", m_strModul);
			sda.SelectCommand.Parameters.AddWithValue("@KaynakTip", m_strKaynakTip);
			sda.SelectCommand.Parameters.AddWithValue("@KaynakID", m_lngKaynakID);
			sda.SelectCommand.Parameters.AddWithValue("@HedefTip", m_strHedefTip);
			sda.SelectCommand.Parameters.AddWithValue("@HedefID", m_lngHedefID);
			// GetUpdateCommand needs a primary key or unique column among the selected columns to
			// build its WHERE clause.
			scb = new SqlCommandBuilder(sda);
			// A command run inside a pending transaction must carry that transaction, so the
			// select and the update or insert generated below are each given trn.
			if(trn != null) { sda.SelectCommand.Transaction = trn; }
			dtb = new DataTable();
			try {
				sda.Fill(dtb);
			} catch(SqlException e) {
				dtb.Dispose();
				scb.Dispose();
				sda.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}
			// Rows.Count above 0 means the key exists, and only the first row is rewritten.
			// Otherwise a new row is built and added, so the adapter treats it as an insert.
			// cmdText is reused from here on as the result label.
			if(dtb.Rows.Count > 0) {
				cmdText = "DB.SqlUpdate";
				boolUpdate = true;
				sda.UpdateCommand = scb.GetUpdateCommand();
				if(trn != null) { sda.UpdateCommand.Transaction = trn; }
				drw = dtb.Rows[0];
			} else {
				cmdText = "DB.SqlInsert";
				sda.InsertCommand = scb.GetInsertCommand();
				if(trn != null) { sda.InsertCommand.Transaction = trn; }
				drw = dtb.NewRow();
			}
			// Every column is written, key included, so an update also overwrites database values
			// with the in-memory ones, NULLs among them.
			drw["Modul"] = m_strModul;
			drw["KaynakTip"] = m_strKaynakTip;
			drw["KaynakID"] = m_lngKaynakID;
			drw["HedefTip"] = m_strHedefTip;
			drw["HedefID"] = m_lngHedefID;
			drw["VeriTipi"] = m_strVeriTipi;
			drw["MetinDeger"] = m_strMetinDeger;
			drw["SayisalDeger"] = m_dblSayisalDeger;
			drw["TarihSaatDeger"] = m_dtmTarihSaatDeger;
			if(!boolUpdate) { dtb.Rows.Add(drw); }
			try {
				sda.Update(dtb);
				dtb.AcceptChanges();
			} catch(SqlException e) {
				dtb.Dispose();
				scb.Dispose();
				sda.Dispose();
				return new ResultInfo(false, cmdText, e);
			}
			dtb.Dispose();
			scb.Dispose();
			sda.Dispose();
			return new ResultInfo(true, cmdText, null);
		}

		public long InUse(SqlConnection scn, SqlTransaction trn) {
			return 0;
		}

		/// <summary>
		/// Deletes the rows that match all five key values, passed as parameters. The success
		/// message is the affected-row count as text, for example "0" when nothing matched, so a
		/// missing row is not an error.
		/// </summary>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn) {
			int intAffected = 0;
			string cmdText = "delete from NesneBaglanti where Modul=@Modul and KaynakTip=@KaynakTip and KaynakID=@KaynakID and HedefTip=@HedefTip and HedefID=@HedefID";
			SqlCommand cmd = new SqlCommand(cmdText, scn, trn);
			cmd.Parameters.AddWithValue("@Modul", m_strModul);
			cmd.Parameters.AddWithValue("@KaynakTip", m_strKaynakTip);
			cmd.Parameters.AddWithValue("@KaynakID", m_lngKaynakID);
			cmd.Parameters.AddWithValue("@HedefTip", m_strHedefTip);
			cmd.Parameters.AddWithValue("@HedefID", m_lngHedefID);
			try {
				intAffected = cmd.ExecuteNonQuery();
			} catch(SqlException e) {
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlDelete", e);
			}
			cmd.Dispose();
			return new ResultInfo(true, intAffected.ToString(), null);
		}
	}
}
