/*
 * Maps one row of the NesneBilgi table, keyed by Modul, NesneTip, NesneID and BilgiNo, to a typed
 * value. The value has a title, a BilgiVeriTipi, a format string and three storage fields for
 * text, number and date. The Bilgi property reads or writes whichever storage field the current
 * type selects, so VeriTipi must be set before Bilgi is assigned. Load, Save and Delete work by
 * key in the same way as in NesneBaglanti, and each returns a ResultInfo.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace priraTia {
	public class NesneBilgi {
		/// <summary>
		/// The values are grouped by hundreds: 1xx is text, 2xx numeric and 3xx date or time,
		/// matching the three storage fields that Bilgi picks from. Load casts the stored int back
		/// to these values, so changing a number misreads rows already saved.
		/// </summary>
		public enum BilgiVeriTipi:int
		{
			Metin = 110,
			Sayi = 210,
			Miktar = 220,
			Fiyat = 230,
			Tutar = 240,
			Tarih = 310,
			Saat = 320,
			TarihSaat = 330
		}
		//DataFields
		private string  m_strModul;
		private string  m_strNesneTip;
		private long    m_lngNesneID;
		private int     m_intBilgiNo;
		private string  m_strBaslik;
		private BilgiVeriTipi m_objVeriTipi;
		private string  m_strVeriFormat;
		private string  m_strMetinDeger;
		private double  m_dblSayisalDeger;
		private DateTime m_dtmTarihSaatDeger;
		//Properties
		public  string  Modul
		{
			get { return m_strModul; }
		}
		public  string  NesneTip
		{
			get { return m_strNesneTip; }
		}
		public  long    NesneID
		{
			get { return m_lngNesneID; }
		}
		public  int     BilgiNo
		{
			get { return m_intBilgiNo; }
		}
		public  string  Baslik
		{
			get { return m_strBaslik; }
			set { m_strBaslik = value; }
		}
		public  BilgiVeriTipi VeriTipi
		{
			get { return m_objVeriTipi; }
			set { m_objVeriTipi = value; }
		}
		public  string  VeriFormat
		{
			get { return m_strVeriFormat; }
			set { m_strVeriFormat = value; }
		}
		public  string  MetinDeger
		{
			get { return m_strMetinDeger; }
			set { m_strMetinDeger = value; }
		}
		public  double  SayisalDeger
		{
			get { return m_dblSayisalDeger; }
			set { m_dblSayisalDeger = value; }
		}
		public  DateTime TarihSaatDeger
		{
			get { return m_dtmTarihSaatDeger; }
			set { m_dtmTarihSaatDeger = value; }
		}
		/// <summary>
		/// Returns the storage field chosen by VeriTipi, boxed; with VeriTipi Tutar and
		/// SayisalDeger 12.5 it returns the double 12.5. A VeriTipi outside the enum, which Load
		/// can produce from an unknown int, yields null.
		/// </summary>
		public  object  Bilgi
		{
			get {
				switch(m_objVeriTipi) {
					case BilgiVeriTipi.Metin: return m_strMetinDeger;
					case BilgiVeriTipi.Sayi:
					case BilgiVeriTipi.Miktar:
					case BilgiVeriTipi.Fiyat:
					case BilgiVeriTipi.Tutar: return m_dblSayisalDeger;
					case BilgiVeriTipi.Tarih:
					case BilgiVeriTipi.Saat:
					case BilgiVeriTipi.TarihSaat: return m_dtmTarihSaatDeger;
				}
				return null;
			}
			set {
				switch(m_objVeriTipi) {
					case BilgiVeriTipi.Metin: m_strMetinDeger = value.ToString();
						break;
					case BilgiVeriTipi.Sayi:
					case BilgiVeriTipi.Miktar:
					case BilgiVeriTipi.Fiyat:
					case BilgiVeriTipi.Tutar: m_dblSayisalDeger = System.Convert.ToDouble(value);
						break;
					case BilgiVeriTipi.Tarih:
					case BilgiVeriTipi.Saat:
					case BilgiVeriTipi.TarihSaat: m_dtmTarihSaatDeger = System.Convert.ToDateTime(value);
						break;
				}
			}
		}

		/// <summary>
		/// The defaults are text type and a fixed 1900-01-01 date; every constructor calls this
		/// first.
		/// </summary>
		private void Init() {
			m_strModul = "";
			m_strNesneTip = "";
			m_lngNesneID = 0;
			m_intBilgiNo = 0;
			m_strBaslik = "";
			m_objVeriTipi = BilgiVeriTipi.Metin;
			m_strVeriFormat = "";
			m_strMetinDeger = "";
			m_dblSayisalDeger = 0;
			m_dtmTarihSaatDeger = new System.DateTime(1900, 1, 1, 0, 0, 0);
		}
		//Constructors
		public NesneBilgi() {
			Init();
		}

		/// <summary>
		/// Builds the object in memory only; no database access happens.
		/// </summary>
		public NesneBilgi(string Modul, string NesneTip, long NesneID, int BilgiNo) {
			Init();
			m_strModul = Modul;
			m_strNesneTip = NesneTip;
			m_lngNesneID = NesneID;
			m_intBilgiNo = BilgiNo;
		}

		/// <summary>
		/// Loads by key, with strings quoted by doubling single quotes and numbers written as
		/// digits. A missing row leaves the given key and the Init defaults and raises nothing;
		/// only a failed select is rethrown.
		/// </summary>
		public NesneBilgi(SqlConnection scn, SqlTransaction trn, string Modul, string NesneTip, long NesneID, int BilgiNo) {
			Init();
			m_strModul = Modul;
			m_strNesneTip = NesneTip;
			m_lngNesneID = NesneID;
			m_intBilgiNo = BilgiNo;
			ResultInfo result = Load(scn, trn,
			     "Modul='" + m_strModul.ToString().Replace("'", "''") + "'" +
			     " and NesneTip='" + m_strNesneTip.ToString().Replace("'", "''") + "'" +
			     " and NesneID=" + m_lngNesneID.ToString() +
			     " and BilgiNo=" + m_intBilgiNo.ToString()
			    );
			if (result.Error != null) throw result.Error;
		}
		//Functions
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere) {
			string strResult = "";
			string strSql = "select * from NesneBilgi";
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
			if(srd.Read()) {
				strResult = "Data.Found";
				if(srd["Modul"] != System.DBNull.Value) { m_strModul = srd["Modul"].ToString(); }
				if(srd["NesneTip"] != System.DBNull.Value) { m_strNesneTip = srd["NesneTip"].ToString(); }
				// The unboxing casts need NesneID as bigint, BilgiNo and VeriTipi as int (an enum
				// unboxes from its int underlying type) and SayisalDeger as float. Any other type
				// throws InvalidCastException.
				if(srd["NesneID"] != System.DBNull.Value) { m_lngNesneID = (long) srd["NesneID"]; }
				if(srd["BilgiNo"] != System.DBNull.Value) { m_intBilgiNo = (int) srd["BilgiNo"]; }
				if(srd["Baslik"] != System.DBNull.Value) { m_strBaslik = srd["Baslik"].ToString(); }
				if(srd["VeriTipi"] != System.DBNull.Value) { m_objVeriTipi = (BilgiVeriTipi) srd["VeriTipi"]; }
				if(srd["VeriFormat"] != System.DBNull.Value) { m_strVeriFormat = srd["VeriFormat"].ToString(); }
				if(srd["MetinDeger"] != System.DBNull.Value) { m_strMetinDeger = srd["MetinDeger"].ToString(); }
				if(srd["SayisalDeger"] != System.DBNull.Value) { m_dblSayisalDeger = (double) srd["SayisalDeger"]; }
				if(srd["TarihSaatDeger"] != System.DBNull.Value) { m_dtmTarihSaatDeger = (System.DateTime) srd["TarihSaatDeger"]; }
			} else {
				strResult = "Data.NotFound";
			}
			// Closing the reader frees the connection for the caller's next command.
			srd.Close();
			srd.Dispose();
			return new ResultInfo(true, strResult, null);
		}

		/// <summary>
		/// Upserts by key. A matching row is updated, and otherwise a new row is inserted through
		/// commands built by SqlCommandBuilder. The message is DB.SqlUpdate or DB.SqlInsert, or
		/// DB.SqlSelect if the lookup failed.
		/// </summary>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn) {
			string               cmdText;
			bool                 boolUpdate = false;
			SqlDataAdapter       sda;
			DataTable            dtb;
			DataRow              drw;
			SqlCommandBuilder    scb;
			cmdText = "select * from NesneBilgi where Modul=@Modul and NesneTip=@NesneTip and NesneID=@NesneID and BilgiNo=@BilgiNo";
			sda = new SqlDataAdapter(cmdText, scn);
			sda.SelectCommand.Parameters.AddWithValue("@Modul", m_strModul);
			sda.SelectCommand.Parameters.AddWithValue("@NesneTip", m_strNesneTip);
			sda.SelectCommand.Parameters.AddWithValue("@NesneID", m_lngNesneID);
			sda.SelectCommand.Parameters.AddWithValue("@BilgiNo", m_intBilgiNo);
			scb = new SqlCommandBuilder(sda);
			// The select and the generated command below are given trn, because a command on a
			// connection with a pending transaction must carry that transaction.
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
			// When the key exists, only the first matching row is edited in place. Otherwise
			// NewRow plus Rows.Add marks the row for insert.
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
			// Every column is written, so the database takes all in-memory values, including
			// defaults that were never set.
			drw["Modul"] = m_strModul;
			drw["NesneTip"] = m_strNesneTip;
			drw["NesneID"] = m_lngNesneID;
			drw["BilgiNo"] = m_intBilgiNo;
			drw["Baslik"] = m_strBaslik;
			drw["VeriTipi"] = m_objVeriTipi;
			drw["VeriFormat"] = m_strVeriFormat;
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
		/// Deletes by all four key values. The success message is the affected-row count as text,
		/// so "0" means nothing matched and is not an error.
		/// </summary>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn) {
			int intAffected = 0;
			string cmdText = "delete from NesneBilgi where Modul=@Modul and NesneTip=@NesneTip and NesneID=@NesneID and BilgiNo=@BilgiNo";
			SqlCommand cmd = new SqlCommand(cmdText, scn, trn);
			cmd.Parameters.AddWithValue("@Modul", m_strModul);
			cmd.Parameters.AddWithValue("@NesneTip", m_strNesneTip);
			cmd.Parameters.AddWithValue("@NesneID", m_lngNesneID);
			cmd.Parameters.AddWithValue("@BilgiNo", m_intBilgiNo);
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
