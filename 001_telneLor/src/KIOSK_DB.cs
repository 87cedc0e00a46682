/*
 * Maps the NesneBaglanti, Parametre and POSBanka tables onto pairs of classes. Each entity class
 * reads, writes and deletes one row identified by a composite key. Each List subclass loads many
 * rows and finds one of them in memory by that key. Load, Save and Delete use an open
 * SqlConnection and SqlTransaction supplied by the caller, catch SqlException from their command
 * calls and return it in a ResultInfo; only the loading constructors rethrow. Key fields are set
 * only by constructors or Load, while value fields have setters, so the usual order is to
 * construct or load an entity, change its values, then call Save, which inserts or updates
 * depending on whether the key already exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using priraTia;
using System.Data;

namespace telneLor
{
	/// <summary>
	/// NesneBaglanti nesnesi
	/// </summary>
	public class NesneBaglanti
	{
		/// <summary>
		/// Key fields: together these six identify one NesneBaglanti row. They have only getters,
		/// so they change only through the constructors or through a Load that finds a row.
		/// </summary>
		private string m_strFirma;
		private string m_strModul;
		private string m_strKaynakTip;
		private long m_lngKaynakID;
		private string m_strHedefTip;
		private long m_lngHedefID;
		/// <summary>
		/// Value fields stored under the key; each has a public setter and is written back by Save.
		/// </summary>
		private string m_strVeriTipi;
		private string m_strMetinDeger;
		private double m_dblSayisalDeger;
		private DateTime m_dtmTarihSaatDeger;

		/// <summary>
		/// Firma
		/// </summary>
		public string Firma
		{
			get
			{
				return m_strFirma;
			}
		}

		/// <summary>
		/// Modul
		/// </summary>
		public string Modul
		{
			get
			{
				return m_strModul;
			}
		}

		/// <summary>
		/// KaynakTip
		/// </summary>
		public string KaynakTip
		{
			get
			{
				return m_strKaynakTip;
			}
		}

		/// <summary>
		/// KaynakID
		/// </summary>
		public long KaynakID
		{
			get
			{
				return m_lngKaynakID;
			}
		}

		/// <summary>
		/// HedefTip
		/// </summary>
		public string HedefTip
		{
			get
			{
				return m_strHedefTip;
			}
		}

		/// <summary>
		/// HedefID
		/// </summary>
		public long HedefID
		{
			get
			{
				return m_lngHedefID;
			}
		}

		/// <summary>
		/// VeriTipi
		/// </summary>
		public string VeriTipi
		{
			get
			{
				return m_strVeriTipi;
			}
			set
			{
				m_strVeriTipi = value;
			}
		}

		/// <summary>
		/// MetinDeger
		/// </summary>
		public string MetinDeger
		{
			get
			{
				return m_strMetinDeger;
			}
			set
			{
				m_strMetinDeger = value;
			}
		}

		/// <summary>
		/// SayisalDeger
		/// </summary>
		public double SayisalDeger
		{
			get
			{
				return m_dblSayisalDeger;
			}
			set
			{
				m_dblSayisalDeger = value;
			}
		}

		/// <summary>
		/// TarihSaatDeger
		/// </summary>
		public DateTime TarihSaatDeger
		{
			get
			{
				return m_dtmTarihSaatDeger;
			}
			set
			{
				m_dtmTarihSaatDeger = value;
			}
		}
		/// <summary>
		/// Resets every field to an empty or zero default. The timestamp starts as the current
		/// local time, so an entity saved without setting it stores the moment it was constructed.
		/// </summary>
		private void Init()
		{
			m_strFirma = "";
			m_strModul = "";
			m_strKaynakTip = "";
			m_lngKaynakID = 0;
			m_strHedefTip = "";
			m_lngHedefID = 0;
			m_strVeriTipi = "";
			m_strMetinDeger = "";
			m_dblSayisalDeger = 0.0;
			m_dtmTarihSaatDeger = DateTime.Now;
		}
		/// <summary>
		/// NesneBaglanti nesnesi
		/// </summary>
		public NesneBaglanti()
		{
			Init();
		}
		/// <summary>
		/// NesneBaglanti nesnesi
		/// </summary>
		/// <param name="Firma">Firma</param>
		/// <param name="Modul">Modul</param>
		/// <param name="KaynakTip">KaynakTip</param>
		/// <param name="KaynakID">KaynakID</param>
		/// <param name="HedefTip">HedefTip</param>
		/// <param name="HedefID">HedefID</param>
		public NesneBaglanti(string Firma, string Modul, string KaynakTip, long KaynakID, string HedefTip, long HedefID)
		{
			// Keys are assigned after Init so the defaults do not overwrite them; this constructor
			// does not access the database.
			Init();
			m_strFirma = Firma;
			m_strModul = Modul;
			m_strKaynakTip = KaynakTip;
			m_lngKaynakID = KaynakID;
			m_strHedefTip = HedefTip;
			m_lngHedefID = HedefID;
		}
		/// <summary>
		/// NesneBaglanti nesnesi
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		/// <param name="Firma">Firma</param>
		/// <param name="Modul">Modul</param>
		/// <param name="KaynakTip">KaynakTip</param>
		/// <param name="KaynakID">KaynakID</param>
		/// <param name="HedefTip">HedefTip</param>
		/// <param name="HedefID">HedefID</param>
		public NesneBaglanti(SqlConnection scn, SqlTransaction trn, string Firma, string Modul, string KaynakTip, long KaynakID, string HedefTip, long HedefID)
		{
			Init();
			m_strFirma = Firma;
			m_strModul = Modul;
			m_strKaynakTip = KaynakTip;
			m_lngKaynakID = KaynakID;
			m_strHedefTip = HedefTip;
			m_lngHedefID = HedefID;
			// Builds the WHERE text by doubling each single quote in the string keys, so a key a'b
			// is written as 'a''b'; numeric keys are written with ToString. If no row matches,
			// Load still reports success and the object keeps these keys with default values.
			ResultInfo result = Load(scn, trn, "Firma='" + m_strFirma.Replace("'", "''") + "' and Modul='" + m_strModul.Replace("'", "''") + "' and KaynakTip='" + m_strKaynakTip.Replace("'", "''") + "' and KaynakID=" + m_lngKaynakID.ToString() + " and HedefTip='" + m_strHedefTip.Replace("'", "''") + "' and HedefID=" + m_lngHedefID.ToString());
			// Throws whatever Error the Load result carries. Load passes an exception only from
			// its SqlException path and null otherwise, so a missing row does not throw.
			if (result.Error != null) throw result.Error;
		}

		/// <summary>
		/// Nesneyi veritabanın'dan okur
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		/// <param name="SqlWhere">Veritabanından okuma ifadesine eklenecek WHERE bölümü</param>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string strResult = "";
			// An empty SqlWhere selects the whole table. In either case only the first returned
			// row is read, and the status string is Data.Found or Data.NotFound.
			string cmdSelect = "select * from NesneBaglanti";
			if(SqlWhere != "")
			{
				cmdSelect += " where " + SqlWhere;
			}
			cmdSelect += ";";
			SqlCommand cmd = new SqlCommand(cmdSelect, scn, trn);
			SqlDataReader dr;
			try
			{
				// The reader is opened inside the supplied transaction. Only SqlException is
				// caught; the command is disposed before the failure is returned with the step
				// name DB.SqlSelect.
				dr = cmd.ExecuteReader();
			}
			catch(SqlException ex)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", ex);
			}
			// Columns holding DBNull are skipped, so the field keeps its prior value, either the
			// constructor's key or Init's default. The casts unbox directly, so KaynakID and
			// HedefID must come back as bigint and SayisalDeger as float, or an
			// InvalidCastException leaves this method.
			if(dr.Read())
			{
				strResult = "Data.Found";
				if(dr["Firma"] != System.DBNull.Value)
				{
					m_strFirma = dr["Firma"].ToString();
				}
				if(dr["Modul"] != System.DBNull.Value)
				{
					m_strModul = dr["Modul"].ToString();
				}
				if(dr["KaynakTip"] != System.DBNull.Value)
				{
					m_strKaynakTip = dr["KaynakTip"].ToString();
				}
				if(dr["KaynakID"] != System.DBNull.Value)
				{
					m_lngKaynakID = (long)dr["KaynakID"];
				}
				if(dr["HedefTip"] != System.DBNull.Value)
				{
					m_strHedefTip = dr["HedefTip"].ToString();
				}
				if(dr["HedefID"] != System.DBNull.Value)
				{
					m_lngHedefID = (long)dr["HedefID"];
				}
				if(dr["VeriTipi"] != System.DBNull.Value)
				{
					m_strVeriTipi = dr["VeriTipi"].ToString();
				}
				if(dr["MetinDeger"] != System.DBNull.Value)
				{
					m_strMetinDeger = dr["MetinDeger"].ToString();
				}
				if(dr["SayisalDeger"] != System.DBNull.Value)
				{
					m_dblSayisalDeger = (double)dr["SayisalDeger"];
				}
				if(dr["TarihSaatDeger"] != System.DBNull.Value)
				{
					m_dtmTarihSaatDeger = (DateTime)dr["TarihSaatDeger"];
				}
			}
			else
			{
				strResult = "Data.NotFound";
			}
			// The reader is closed before the command is disposed. Without MARS a connection
			// allows only one open reader, so an open reader would block later commands on scn.
			dr.Close();
			dr.Dispose();
			cmd.Dispose();
			return new ResultInfo(true, strResult, null);
		}
		/// <summary>
		/// Nesneyi veritabanına kaydeder
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			// Reads the row with this key through an adapter and lets SqlCommandBuilder derive an
			// INSERT or UPDATE from that SELECT, then writes every field back.
			string strResult = "";
			bool boolUpdate = false;
			SqlDataAdapter da = new SqlDataAdapter("select * from NesneBaglanti where Firma=@Firma and Modul=@Modul and KaynakTip=@KaynakTip and KaynakID=@KaynakID and HedefTip=@HedefTip and HedefID=@HedefID", scn);
			da.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
			da.SelectCommand.Parameters.AddWithValue("@Modul", m_strModul);
			da.SelectCommand.Parameters.AddWithValue("@KaynakTip", m_strKaynakTip);
			da.SelectCommand.Parameters.AddWithValue("@KaynakID", m_lngKaynakID);
			da.SelectCommand.Parameters.AddWithValue("@HedefTip", m_strHedefTip);
			da.SelectCommand.Parameters.AddWithValue("@HedefID", m_lngHedefID);
			// The builder generates its commands from the adapter's SELECT. The transaction is
			// attached to the select before Fill because SqlClient rejects a command on a
			// connection with a pending local transaction unless the command carries that
			// transaction.
			SqlCommandBuilder cb = new SqlCommandBuilder(da);
			da.SelectCommand.Transaction = trn;
			DataTable tbl = new DataTable();
			DataRow row;
			try
			{
				da.Fill(tbl);
			}
			catch(SqlException ex)
			{
				tbl.Dispose();
				cb.Dispose();
				da.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", ex);
			}
			// Zero rows means the key is new, so a detached row is created and the insert command
			// is generated. Otherwise the first matched row is edited with the update command,
			// which needs a key or unique column in the selected data, or GetUpdateCommand throws.
			// strResult names the step, so a failure below reports DB.SqlInsert or DB.SqlUpdate.
			if(tbl.Rows.Count <= 0)
			{
				strResult = "DB.SqlInsert";
				da.InsertCommand = cb.GetInsertCommand();
				da.InsertCommand.Transaction = trn;
				row = tbl.NewRow();
			}
			else
			{
				strResult = "DB.SqlUpdate";
				boolUpdate = true;
				da.UpdateCommand = cb.GetUpdateCommand();
				da.UpdateCommand.Transaction = trn;
				row = tbl.Rows[0];
			}
			// Key columns are written as well: on insert they fill the new row, and on update they
			// hold the same values the SELECT matched.
			row["Firma"] = m_strFirma;
			row["Modul"] = m_strModul;
			row["KaynakTip"] = m_strKaynakTip;
			row["KaynakID"] = m_lngKaynakID;
			row["HedefTip"] = m_strHedefTip;
			row["HedefID"] = m_lngHedefID;
			row["VeriTipi"] = m_strVeriTipi;
			row["MetinDeger"] = m_strMetinDeger;
			row["SayisalDeger"] = m_dblSayisalDeger;
			row["TarihSaatDeger"] = m_dtmTarihSaatDeger;
			// Only a new row is added, which gives it the Added state and makes Update send an
			// INSERT. The fetched row is already in the table and is now Modified, which makes
			// Update send an UPDATE.
			if(!boolUpdate)
			{
				tbl.Rows.Add(row);
			}
			try
			{
				// Update sends the one changed row through the generated command, and
				// AcceptChanges then marks the table unchanged. A SqlException, such as a
				// constraint failure, is returned with the step name and the exception.
				da.Update(tbl);
				tbl.AcceptChanges();
			}
			catch(SqlException ex)
			{
				tbl.Dispose();
				cb.Dispose();
				da.Dispose();
				return new ResultInfo(false, strResult, ex);
			}
			tbl.Dispose();
			cb.Dispose();
			da.Dispose();
			return new ResultInfo(true, strResult, null);
		}

		/// <summary>
		/// Nesneyi kullanan nesnelerin sayısını döndürür; şimdilik her zaman 0.
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		public long InUse(SqlConnection scn, SqlTransaction trn)
		{
			long lngInUse = 0;

			return lngInUse;
		}

		/// <summary>
		/// Nesneyi veritabanından siler
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			// Deletes by all six key values passed as parameters. The status string is the
			// affected row count, so "0" means no row matched, and that is still reported as
			// success.
			int intRowCount = 0;
			SqlCommand cmd = new SqlCommand("delete from NesneBaglanti where Firma=@Firma and Modul=@Modul and KaynakTip=@KaynakTip and KaynakID=@KaynakID and HedefTip=@HedefTip and HedefID=@HedefID", scn, trn);
			cmd.Parameters.AddWithValue("@Firma", m_strFirma);
			cmd.Parameters.AddWithValue("@Modul", m_strModul);
			cmd.Parameters.AddWithValue("@KaynakTip", m_strKaynakTip);
			cmd.Parameters.AddWithValue("@KaynakID", m_lngKaynakID);
			cmd.Parameters.AddWithValue("@HedefTip", m_strHedefTip);
			cmd.Parameters.AddWithValue("@HedefID", m_lngHedefID);
			try
			{
				intRowCount = cmd.ExecuteNonQuery();
			}
			catch(SqlException ex)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlDelete", ex);
			}
			cmd.Dispose();
			return new ResultInfo(true, intRowCount.ToString(), null);
		}
	}

	/// <summary>
	/// NesneBaglanti nesne listesi
	/// </summary>
	public class NesneBaglantiList : List<NesneBaglanti>
	{
		/// <summary>
		/// Nesne listesini sıfırlar
		/// </summary>
		public void Init()
		{
			this.Clear();
		}

		/// <summary>
		/// Nesne listesini veritabanından okur
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		/// <param name="SqlWhere">Veritabanından okuma listeksine eklenecek WHERE bölümü</param>
		/// <param name="SqlOrder">Veritabanından okuma ifadesine eklenecek ORDER BY bölümü</param>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			// Clears the list first, so a failed query leaves it empty rather than holding old
			// items.
			this.Init();
			// Assembles select, an optional where and an optional order by. For example, SqlWhere
			// Firma='A' with SqlOrder HedefID gives select * from NesneBaglanti where Firma='A'
			// order by HedefID;.
			string cmdSelect = "select * from NesneBaglanti";
			if(SqlWhere != "")
			{
				cmdSelect += " where " + SqlWhere;
			}
			if(SqlOrder != "")
			{
				cmdSelect += " order by " + SqlOrder;
			}
			cmdSelect += ";";
			DataTable tbl = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter(cmdSelect, scn);
			// The transaction is set on the select command before Fill for the same reason as in
			// Save.
			da.SelectCommand.Transaction = trn;
			try
			{
				da.Fill(tbl);
			}
			catch(SqlException ex)
			{
				tbl.Dispose();
				da.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", ex);
			}
			da.Dispose();
			// The success status is the row count as text, for example "3" for three rows.
			string ret = tbl.Rows.Count.ToString();
			foreach(DataRow dr in tbl.Rows)
			{
				// Key columns are cast directly, so a DBNull or a different type in any of them
				// throws InvalidCastException out of this method. Value columns are guarded
				// against DBNull, and this constructor does not touch the database.
				NesneBaglanti item = new NesneBaglanti((string)dr["Firma"], (string)dr["Modul"], (string)dr["KaynakTip"], (long)dr["KaynakID"], (string)dr["HedefTip"], (long)dr["HedefID"]);
				if(dr["VeriTipi"] != System.DBNull.Value)
				{
					item.VeriTipi = (string)dr["VeriTipi"];
				}
				if(dr["MetinDeger"] != System.DBNull.Value)
				{
					item.MetinDeger = (string)dr["MetinDeger"];
				}
				if(dr["SayisalDeger"] != System.DBNull.Value)
				{
					item.SayisalDeger = (double)dr["SayisalDeger"];
				}
				// A row with a null TarihSaatDeger leaves the item with the time it was
				// constructed.
				if(dr["TarihSaatDeger"] != System.DBNull.Value)
				{
					item.TarihSaatDeger = (DateTime)dr["TarihSaatDeger"];
				}
				this.Add(item);
			}
			tbl.Dispose();
			return new ResultInfo(true, ret, null);
		}

		/// <summary>
		/// Nesnenin liste içindeki sırasını döndürür
		/// </summary>
		/// <param name="Firma">Firma</param>
		/// <param name="Modul">Modul</param>
		/// <param name="KaynakTip">KaynakTip</param>
		/// <param name="KaynakID">KaynakID</param>
		/// <param name="HedefTip">HedefTip</param>
		/// <param name="HedefID">HedefID</param>
		public int IndexOf(string Firma, string Modul, string KaynakTip, long KaynakID, string HedefTip, long HedefID)
		{
			// Linear scan that tests all six key fields. String keys compare with the string !=
			// operator, which is ordinal and case-sensitive. The first match wins, so a later
			// duplicate is never returned.
			bool boolFound;
			foreach(NesneBaglanti item in this)
			{
				boolFound = true;
				if(item.Firma != Firma)
				{
					boolFound = false;
				}
				if(item.Modul != Modul)
				{
					boolFound = false;
				}
				if(item.KaynakTip != KaynakTip)
				{
					boolFound = false;
				}
				if(item.KaynakID != KaynakID)
				{
					boolFound = false;
				}
				if(item.HedefTip != HedefTip)
				{
					boolFound = false;
				}
				if(item.HedefID != HedefID)
				{
					boolFound = false;
				}
				if(boolFound)
				{
					// NesneBaglanti does not override Equals, so base.IndexOf finds this same
					// object by reference and returns its position after scanning again from the
					// start.
					return base.IndexOf(item);
				}
			}
			// Returns -1 when nothing matches, including when the list is empty.
			return -1;
		}

		/// <summary>
		/// Nesneyi liste içinde arar
		/// </summary>
		/// <param name="Firma">Firma</param>
		/// <param name="Modul">Modul</param>
		/// <param name="KaynakTip">KaynakTip</param>
		/// <param name="KaynakID">KaynakID</param>
		/// <param name="HedefTip">HedefTip</param>
		/// <param name="HedefID">HedefID</param>
		public virtual NesneBaglanti this[string Firma, string Modul, string KaynakTip, long KaynakID, string HedefTip, long HedefID]
		{
			get
			{
				// Returns null rather than throwing when the key is not in the list.
				int i = IndexOf(Firma, Modul, KaynakTip, KaynakID, HedefTip, HedefID);
				if(i < 0)
				{
					return null;
				}
				else
				{
					return base[i];
				}
			}
		}
	}

	/// <summary>
	/// Parametre nesnesi
	/// </summary>
	public class Parametre
	{
		/// <summary>
		/// Key fields: Firma, Modul and Kod identify one Parametre row. They are read-only from
		/// outside and set by the constructors or by Load.
		/// </summary>
		private string m_strFirma;
		private string m_strModul;
		private string m_strKod;
		/// <summary>
		/// Baslik and the typed value fields are editable, and Save writes all of them.
		/// </summary>
		private string m_strBaslik;
		private string m_strVeriTipi;
		private string m_strMetinDeger;
		private double m_dblSayisalDeger;
		private DateTime m_dtmTarihSaatDeger;

		/// <summary>
		/// Firma
		/// </summary>
		public string Firma
		{
			get
			{
				return m_strFirma;
			}
		}

		/// <summary>
		/// Modul
		/// </summary>
		public string Modul
		{
			get
			{
				return m_strModul;
			}
		}

		/// <summary>
		/// Kod
		/// </summary>
		public string Kod
		{
			get
			{
				return m_strKod;
			}
		}

		/// <summary>
		/// Baslik
		/// </summary>
		public string Baslik
		{
			get
			{
				return m_strBaslik;
			}
			set
			{
				m_strBaslik = value;
			}
		}

		/// <summary>
		/// VeriTipi
		/// </summary>
		public string VeriTipi
		{
			get
			{
				return m_strVeriTipi;
			}
			set
			{
				m_strVeriTipi = value;
			}
		}

		/// <summary>
		/// MetinDeger
		/// </summary>
		public string MetinDeger
		{
			get
			{
				return m_strMetinDeger;
			}
			set
			{
				m_strMetinDeger = value;
			}
		}

		/// <summary>
		/// SayisalDeger
		/// </summary>
		public double SayisalDeger
		{
			get
			{
				return m_dblSayisalDeger;
			}
			set
			{
				m_dblSayisalDeger = value;
			}
		}

		/// <summary>
		/// TarihSaatDeger
		/// </summary>
		public DateTime TarihSaatDeger
		{
			get
			{
				return m_dtmTarihSaatDeger;
			}
			set
			{
				m_dtmTarihSaatDeger = value;
			}
		}
		/// <summary>
		/// Uses the same defaults as NesneBaglanti: empty strings, 0.0 and the current local time.
		/// </summary>
		private void Init()
		{
			m_strFirma = "";
			m_strModul = "";
			m_strKod = "";
			m_strBaslik = "";
			m_strVeriTipi = "";
			m_strMetinDeger = "";
			m_dblSayisalDeger = 0.0;
			m_dtmTarihSaatDeger = DateTime.Now;
		}
		/// <summary>
		/// Parametre nesnesi
		/// </summary>
		public Parametre()
		{
			Init();
		}
		/// <summary>
		/// Parametre nesnesi
		/// </summary>
		/// <param name="Firma">Firma</param>
		/// <param name="Modul">Modul</param>
		/// <param name="Kod">Kod</param>
		public Parametre(string Firma, string Modul, string Kod)
		{
			Init();
			m_strFirma = Firma;
			m_strModul = Modul;
			m_strKod = Kod;
		}
		/// <summary>
		/// Parametre nesnesi
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		/// <param name="Firma">Firma</param>
		/// <param name="Modul">Modul</param>
		/// <param name="Kod">Kod</param>
		public Parametre(SqlConnection scn, SqlTransaction trn, string Firma, string Modul, string Kod)
		{
			Init();
			m_strFirma = Firma;
			m_strModul = Modul;
			m_strKod = Kod;
			// Every key here is a string, so each one has its quotes doubled; for example, Kod x'y
			// is written as 'x''y'.
			ResultInfo result = Load(scn, trn, "Firma='" + m_strFirma.Replace("'", "''") + "' and Modul='" + m_strModul.Replace("'", "''") + "' and Kod='" + m_strKod.Replace("'", "''") + "'");
			if (result.Error != null) throw result.Error;
		}

		/// <summary>
		/// Nesneyi veritabanın'dan okur
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		/// <param name="SqlWhere">Veritabanından okuma ifadesine eklenecek WHERE bölümü</param>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string strResult = "";
			// Reads only the first Parametre row that matches; an empty SqlWhere reads the whole
			// table.
			string cmdSelect = "select * from Parametre";
			if(SqlWhere != "")
			{
				cmdSelect += " where " + SqlWhere;
			}
			cmdSelect += ";";
			SqlCommand cmd = new SqlCommand(cmdSelect, scn, trn);
			SqlDataReader dr;
			try
			{
				dr = cmd.ExecuteReader();
			}
			catch(SqlException ex)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", ex);
			}
			// Columns holding DBNull leave their fields unchanged. SayisalDeger must be a float
			// column for the double unbox to succeed.
			if(dr.Read())
			{
				strResult = "Data.Found";
				if(dr["Firma"] != System.DBNull.Value)
				{
					m_strFirma = dr["Firma"].ToString();
				}
				if(dr["Modul"] != System.DBNull.Value)
				{
					m_strModul = dr["Modul"].ToString();
				}
				if(dr["Kod"] != System.DBNull.Value)
				{
					m_strKod = dr["Kod"].ToString();
				}
				if(dr["Baslik"] != System.DBNull.Value)
				{
					m_strBaslik = dr["Baslik"].ToString();
				}
				if(dr["VeriTipi"] != System.DBNull.Value)
				{
					m_strVeriTipi = dr["VeriTipi"].ToString();
				}
				if(dr["MetinDeger"] != System.DBNull.Value)
				{
					m_strMetinDeger = dr["MetinDeger"].ToString();
				}
				if(dr["SayisalDeger"] != System.DBNull.Value)
				{
					m_dblSayisalDeger = (double)dr["SayisalDeger"];
				}
				if(dr["TarihSaatDeger"] != System.DBNull.Value)
				{
					m_dtmTarihSaatDeger = (DateTime)dr["TarihSaatDeger"];
				}
			}
			else
			{
				strResult = "Data.NotFound";
			}
			// Closing the reader frees the connection for the next command in the transaction.
			dr.Close();
			dr.Dispose();
			return new ResultInfo(true, strResult, null);
		}
		/// <summary>
		/// Nesneyi veritabanına kaydeder
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			// Uses the same insert-or-update sequence as NesneBaglanti.Save, keyed on Firma, Modul
			// and Kod.
			string strResult = "";
			bool boolUpdate = false;
			SqlDataAdapter da = new SqlDataAdapter("select * from Parametre where Firma=@Firma and Modul=@Modul and Kod=@Kod", scn);
			da.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
			da.SelectCommand.Parameters.AddWithValue("@Modul", m_strModul);
			da.SelectCommand.Parameters.AddWithValue("@Kod", m_strKod);
			SqlCommandBuilder cb = new SqlCommandBuilder(da);
			da.SelectCommand.Transaction = trn;
			DataTable tbl = new DataTable();
			DataRow row;
			try
			{
				da.Fill(tbl);
			}
			catch(SqlException ex)
			{
				tbl.Dispose();
				cb.Dispose();
				da.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", ex);
			}
			// For example, if Kod X is absent, Fill yields zero rows, so a new row is added and
			// strResult is DB.SqlInsert. If Kod X exists, row 0 is edited and strResult is
			// DB.SqlUpdate.
			if(tbl.Rows.Count <= 0)
			{
				strResult = "DB.SqlInsert";
				da.InsertCommand = cb.GetInsertCommand();
				da.InsertCommand.Transaction = trn;
				row = tbl.NewRow();
			}
			else
			{
				strResult = "DB.SqlUpdate";
				boolUpdate = true;
				da.UpdateCommand = cb.GetUpdateCommand();
				da.UpdateCommand.Transaction = trn;
				row = tbl.Rows[0];
			}
			// Every column is overwritten from the object, Baslik included. An object built from
			// keys alone and saved over an existing key therefore replaces the stored values with
			// Init's defaults.
			row["Firma"] = m_strFirma;
			row["Modul"] = m_strModul;
			row["Kod"] = m_strKod;
			row["Baslik"] = m_strBaslik;
			row["VeriTipi"] = m_strVeriTipi;
			row["MetinDeger"] = m_strMetinDeger;
			row["SayisalDeger"] = m_dblSayisalDeger;
			row["TarihSaatDeger"] = m_dtmTarihSaatDeger;
			if(!boolUpdate)
			{
				tbl.Rows.Add(row);
			}
			try
			{
				// On SqlException the table, builder and adapter are disposed, and the failure
				// carries the step name chosen above.
				da.Update(tbl);
				tbl.AcceptChanges();
			}
			catch(SqlException ex)
			{
				tbl.Dispose();
				cb.Dispose();
				da.Dispose();
				return new ResultInfo(false, strResult, ex);
			}
			tbl.Dispose();
			cb.Dispose();
			da.Dispose();
			return new ResultInfo(true, strResult, null);
		}

		/// <summary>
		/// Nesneyi kullanan nesnelerin sayısını döndürür; şimdilik her zaman 0.
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		public long InUse(SqlConnection scn, SqlTransaction trn)
		{
			long lngInUse = 0;

			return lngInUse;
		}

		/// <summary>
		/// Nesneyi veritabanından siler
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			int intRowCount = 0;
			// Returns the affected row count as text: "1" when the key existed, "0" otherwise.
			SqlCommand cmd = new SqlCommand("delete from Parametre where Firma=@Firma and Modul=@Modul and Kod=@Kod", scn, trn);
			cmd.Parameters.AddWithValue("@Firma", m_strFirma);
			cmd.Parameters.AddWithValue("@Modul", m_strModul);
			cmd.Parameters.AddWithValue("@Kod", m_strKod);
			try
			{
				intRowCount = cmd.ExecuteNonQuery();
			}
			catch(SqlException ex)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlDelete", ex);
			}
			cmd.Dispose();
			return new ResultInfo(true, intRowCount.ToString(), null);
		}
	}

	/// <summary>
	/// Parametre nesne listesi
	/// </summary>
	public class ParametreList : List<Parametre>
	{
		/// <summary>
		/// Nesne listesini sıfırlar
		/// </summary>
		public void Init()
		{
			this.Clear();
		}

		/// <summary>
		/// Nesne listesini veritabanından okur
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		/// <param name="SqlWhere">Veritabanından okuma listeksine eklenecek WHERE bölümü</param>
		/// <param name="SqlOrder">Veritabanından okuma ifadesine eklenecek ORDER BY bölümü</param>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			// Clears the list first, so it holds only rows from this call.
			this.Init();
			string cmdSelect = "select * from Parametre";
			if(SqlWhere != "")
			{
				cmdSelect += " where " + SqlWhere;
			}
			if(SqlOrder != "")
			{
				cmdSelect += " order by " + SqlOrder;
			}
			cmdSelect += ";";
			DataTable tbl = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter(cmdSelect, scn);
			da.SelectCommand.Transaction = trn;
			try
			{
				da.Fill(tbl);
			}
			catch(SqlException ex)
			{
				tbl.Dispose();
				da.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", ex);
			}
			da.Dispose();
			// The status is the number of rows fetched, as text.
			string ret = tbl.Rows.Count.ToString();
			foreach(DataRow dr in tbl.Rows)
			{
				// Firma, Modul and Kod must be non-null strings in every row. The value columns
				// are optional and stay at their defaults when they hold DBNull.
				Parametre item = new Parametre((string)dr["Firma"], (string)dr["Modul"], (string)dr["Kod"]);
				if(dr["Baslik"] != System.DBNull.Value)
				{
					item.Baslik = (string)dr["Baslik"];
				}
				if(dr["VeriTipi"] != System.DBNull.Value)
				{
					item.VeriTipi = (string)dr["VeriTipi"];
				}
				if(dr["MetinDeger"] != System.DBNull.Value)
				{
					item.MetinDeger = (string)dr["MetinDeger"];
				}
				if(dr["SayisalDeger"] != System.DBNull.Value)
				{
					item.SayisalDeger = (double)dr["SayisalDeger"];
				}
				if(dr["TarihSaatDeger"] != System.DBNull.Value)
				{
					item.TarihSaatDeger = (DateTime)dr["TarihSaatDeger"];
				}
				this.Add(item);
			}
			tbl.Dispose();
			return new ResultInfo(true, ret, null);
		}

		/// <summary>
		/// Nesnenin liste içindeki sırasını döndürür
		/// </summary>
		/// <param name="Firma">Firma</param>
		/// <param name="Modul">Modul</param>
		/// <param name="Kod">Kod</param>
		public int IndexOf(string Firma, string Modul, string Kod)
		{
			// Matches on Firma, Modul and Kod using ordinal string equality, and returns the first
			// match or -1.
			bool boolFound;
			foreach(Parametre item in this)
			{
				boolFound = true;
				if(item.Firma != Firma)
				{
					boolFound = false;
				}
				if(item.Modul != Modul)
				{
					boolFound = false;
				}
				if(item.Kod != Kod)
				{
					boolFound = false;
				}
				if(boolFound)
				{
					// The matched item is found again by reference to get its position.
					return base.IndexOf(item);
				}
			}
			return -1;
		}

		/// <summary>
		/// Nesneyi liste içinde arar
		/// </summary>
		/// <param name="Firma">Firma</param>
		/// <param name="Modul">Modul</param>
		/// <param name="Kod">Kod</param>
		public virtual Parametre this[string Firma, string Modul, string Kod]
		{
			get
			{
				// An unknown key yields null.
				int i = IndexOf(Firma, Modul, Kod);
				if(i < 0)
				{
					return null;
				}
				else
				{
					return base[i];
				}
			}
		}
	}

	/// <summary>
	/// POSBanka nesnesi
	/// </summary>
	public class POSBanka
	{
		/// <summary>
		/// Key fields: Firma, POSID and BankaID identify one POSBanka row and are read-only from
		/// outside.
		/// </summary>
		private string m_strFirma;
		private long m_lngPOSID;
		private long m_lngBankaID;
		/// <summary>
		/// Editable values that Save writes back.
		/// </summary>
		private int m_intBankaNo;
		private string m_strBankaYazi;

		/// <summary>
		/// Firma
		/// </summary>
		public string Firma
		{
			get
			{
				return m_strFirma;
			}
		}

		/// <summary>
		/// POSID
		/// </summary>
		public long POSID
		{
			get
			{
				return m_lngPOSID;
			}
		}

		/// <summary>
		/// BankaID
		/// </summary>
		public long BankaID
		{
			get
			{
				return m_lngBankaID;
			}
		}

		/// <summary>
		/// BankaNo
		/// </summary>
		public int BankaNo
		{
			get
			{
				return m_intBankaNo;
			}
			set
			{
				m_intBankaNo = value;
			}
		}

		/// <summary>
		/// BankaYazi
		/// </summary>
		public string BankaYazi
		{
			get
			{
				return m_strBankaYazi;
			}
			set
			{
				m_strBankaYazi = value;
			}
		}
		/// <summary>
		/// Resets the keys and values; unlike the other two entities, this one has no timestamp
		/// field.
		/// </summary>
		private void Init()
		{
			m_strFirma = "";
			m_lngPOSID = 0;
			m_lngBankaID = 0;
			m_intBankaNo = 0;
			m_strBankaYazi = "";
		}
		/// <summary>
		/// POSBanka nesnesi
		/// </summary>
		public POSBanka()
		{
			Init();
		}
		/// <summary>
		/// POSBanka nesnesi
		/// </summary>
		/// <param name="Firma">Firma</param>
		/// <param name="POSID">POSID</param>
		/// <param name="BankaID">BankaID</param>
		public POSBanka(string Firma, long POSID, long BankaID)
		{
			Init();
			m_strFirma = Firma;
			m_lngPOSID = POSID;
			m_lngBankaID = BankaID;
		}
		/// <summary>
		/// POSBanka nesnesi
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		/// <param name="Firma">Firma</param>
		/// <param name="POSID">POSID</param>
		/// <param name="BankaID">BankaID</param>
		public POSBanka(SqlConnection scn, SqlTransaction trn, string Firma, long POSID, long BankaID)
		{
			Init();
			m_strFirma = Firma;
			m_lngPOSID = POSID;
			m_lngBankaID = BankaID;
			// Only Firma needs its quotes doubled. With Firma A, POSID 5 and BankaID 2, the clause
			// is Firma='A' and POSID=5 and BankaID=2.
			ResultInfo result = Load(scn, trn, "Firma='" + m_strFirma.Replace("'", "''") + "' and POSID=" + m_lngPOSID.ToString() + " and BankaID=" + m_lngBankaID.ToString());
			if (result.Error != null) throw result.Error;
		}

		/// <summary>
		/// Nesneyi veritabanın'dan okur
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		/// <param name="SqlWhere">Veritabanından okuma ifadesine eklenecek WHERE bölümü</param>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string strResult = "";
			// Reads only the first matching row; an empty SqlWhere reads the whole table.
			string cmdSelect = "select * from POSBanka";
			if(SqlWhere != "")
			{
				cmdSelect += " where " + SqlWhere;
			}
			cmdSelect += ";";
			SqlCommand cmd = new SqlCommand(cmdSelect, scn, trn);
			SqlDataReader dr;
			try
			{
				dr = cmd.ExecuteReader();
			}
			catch(SqlException ex)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", ex);
			}
			// For the direct unbox casts, POSID and BankaID must come back as bigint and BankaNo
			// as int.
			if(dr.Read())
			{
				strResult = "Data.Found";
				if(dr["Firma"] != System.DBNull.Value)
				{
					m_strFirma = dr["Firma"].ToString();
				}
				if(dr["POSID"] != System.DBNull.Value)
				{
					m_lngPOSID = (long)dr["POSID"];
				}
				if(dr["BankaID"] != System.DBNull.Value)
				{
					m_lngBankaID = (long)dr["BankaID"];
				}
				if(dr["BankaNo"] != System.DBNull.Value)
				{
					m_intBankaNo = (int)dr["BankaNo"];
				}
				if(dr["BankaYazi"] != System.DBNull.Value)
				{
					m_strBankaYazi = dr["BankaYazi"].ToString();
				}
			}
			else
			{
				strResult = "Data.NotFound";
			}
			dr.Close();
			dr.Dispose();
			return new ResultInfo(true, strResult, null);
		}
		/// <summary>
		/// Nesneyi veritabanına kaydeder
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			// Uses the same insert-or-update sequence as the other Save methods, keyed on three
			// columns.
			string strResult = "";
			bool boolUpdate = false;
			SqlDataAdapter da = new SqlDataAdapter("select * from POSBanka where Firma=@Firma and POSID=@POSID and BankaID=@BankaID", scn);
			da.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
			da.SelectCommand.Parameters.AddWithValue("@POSID", m_lngPOSID);
			da.SelectCommand.Parameters.AddWithValue("@BankaID", m_lngBankaID);
			SqlCommandBuilder cb = new SqlCommandBuilder(da);
			da.SelectCommand.Transaction = trn;
			DataTable tbl = new DataTable();
			DataRow row;
			try
			{
				da.Fill(tbl);
			}
			catch(SqlException ex)
			{
				tbl.Dispose();
				cb.Dispose();
				da.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", ex);
			}
			// If no stored row has this key, a new row is inserted; otherwise the existing row is
			// updated.
			if(tbl.Rows.Count <= 0)
			{
				strResult = "DB.SqlInsert";
				da.InsertCommand = cb.GetInsertCommand();
				da.InsertCommand.Transaction = trn;
				row = tbl.NewRow();
			}
			else
			{
				strResult = "DB.SqlUpdate";
				boolUpdate = true;
				da.UpdateCommand = cb.GetUpdateCommand();
				da.UpdateCommand.Transaction = trn;
				row = tbl.Rows[0];
			}
			// All five columns are assigned. On update only BankaNo and BankaYazi can differ,
			// because the keys came from the matching SELECT.
			row["Firma"] = m_strFirma;
			row["POSID"] = m_lngPOSID;
			row["BankaID"] = m_lngBankaID;
			row["BankaNo"] = m_intBankaNo;
			row["BankaYazi"] = m_strBankaYazi;
			if(!boolUpdate)
			{
				tbl.Rows.Add(row);
			}
			try
			{
				// Update writes the single changed row, and AcceptChanges then clears its changed
				// state.
				da.Update(tbl);
				tbl.AcceptChanges();
			}
			catch(SqlException ex)
			{
				tbl.Dispose();
				cb.Dispose();
				da.Dispose();
				return new ResultInfo(false, strResult, ex);
			}
			tbl.Dispose();
			cb.Dispose();
			da.Dispose();
			return new ResultInfo(true, strResult, null);
		}

		/// <summary>
		/// Nesneyi kullanan nesnelerin sayısını döndürür; şimdilik her zaman 0.
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		public long InUse(SqlConnection scn, SqlTransaction trn)
		{
			long lngInUse = 0;

			return lngInUse;
		}

		/// <summary>
		/// Nesneyi veritabanından siler
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			int intRowCount = 0;
			// Deletes by the three keys. The count string reports how many rows were removed, with
			// "0" still counted as success.
			SqlCommand cmd = new SqlCommand("delete from POSBanka where Firma=@Firma and POSID=@POSID and BankaID=@BankaID", scn, trn);
			cmd.Parameters.AddWithValue("@Firma", m_strFirma);
			cmd.Parameters.AddWithValue("@POSID", m_lngPOSID);
			cmd.Parameters.AddWithValue("@BankaID", m_lngBankaID);
			try
			{
				intRowCount = cmd.ExecuteNonQuery();
			}
			catch(SqlException ex)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlDelete", ex);
			}
			cmd.Dispose();
			return new ResultInfo(true, intRowCount.ToString(), null);
		}
	}

	/// <summary>
	/// POSBanka nesne listesi
	/// </summary>
	public class POSBankaList : List<POSBanka>
	{
		/// <summary>
		/// Nesne listesini sıfırlar
		/// </summary>
		public void Init()
		{
			this.Clear();
		}

		/// <summary>
		/// Nesne listesini veritabanından okur
		/// </summary>
		/// <param name="scn">Veritabanı bağlantıhandle'ı</param>
		/// <param name="trn">SQL transaction handle'ı</param>
		/// <param name="SqlWhere">Veritabanından okuma listeksine eklenecek WHERE bölümü</param>
		/// <param name="SqlOrder">Veritabanından okuma ifadesine eklenecek ORDER BY bölümü</param>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			// Clears the list before querying, so it holds only rows from this call.
			this.Init();
			string cmdSelect = "select * from POSBanka";
			if(SqlWhere != "")
			{
				cmdSelect += " where " + SqlWhere;
			}
			if(SqlOrder != "")
			{
				cmdSelect += " order by " + SqlOrder;
			}
			cmdSelect += ";";
			DataTable tbl = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter(cmdSelect, scn);
			da.SelectCommand.Transaction = trn;
			try
			{
				da.Fill(tbl);
			}
			catch(SqlException ex)
			{
				tbl.Dispose();
				da.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", ex);
			}
			da.Dispose();
			// The status is the number of rows fetched, as text.
			string ret = tbl.Rows.Count.ToString();
			foreach(DataRow dr in tbl.Rows)
			{
				// Firma must be a non-null string and both IDs must be bigint in every row, or the
				// cast throws. BankaNo and BankaYazi are optional.
				POSBanka item = new POSBanka((string)dr["Firma"], (long)dr["POSID"], (long)dr["BankaID"]);
				if(dr["BankaNo"] != System.DBNull.Value)
				{
					item.BankaNo = (int)dr["BankaNo"];
				}
				if(dr["BankaYazi"] != System.DBNull.Value)
				{
					item.BankaYazi = (string)dr["BankaYazi"];
				}
				this.Add(item);
			}
			tbl.Dispose();
			return new ResultInfo(true, ret, null);
		}

		/// <summary>
		/// Nesnenin liste içindeki sırasını döndürür
		/// </summary>
		/// <param name="Firma">Firma</param>
		/// <param name="POSID">POSID</param>
		/// <param name="BankaID">BankaID</param>
		public int IndexOf(string Firma, long POSID, long BankaID)
		{
			// Compares Firma with ordinal string equality and the IDs numerically, and returns the
			// first full match or -1.
			bool boolFound;
			foreach(POSBanka item in this)
			{
				boolFound = true;
				if(item.Firma != Firma)
				{
					boolFound = false;
				}
				if(item.POSID != POSID)
				{
					boolFound = false;
				}
				if(item.BankaID != BankaID)
				{
					boolFound = false;
				}
				if(boolFound)
				{
					// POSBanka does not override Equals, so this lookup is by reference.
					return base.IndexOf(item);
				}
			}
			return -1;
		}

		/// <summary>
		/// Nesneyi liste içinde arar
		/// </summary>
		/// <param name="Firma">Firma</param>
		/// <param name="POSID">POSID</param>
		/// <param name="BankaID">BankaID</param>
		public virtual POSBanka this[string Firma, long POSID, long BankaID]
		{
			get
			{
				// Returns null instead of throwing when the key is absent.
				int i = IndexOf(Firma, POSID, BankaID);
				if(i < 0)
				{
					return null;
				}
				else
				{
					return base[i];
				}
			}
		}
	}
}
