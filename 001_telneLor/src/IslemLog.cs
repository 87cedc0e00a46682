/*
 * Records changes to an IslemKalem line as rows of the IslemLog table, holding the old and new
 * unit, quantity and total side by side. Kayit maps the line's source to a kiosk or table number,
 * fills a log from the line and the caller's old values, saves it, and prunes old rows for the
 * same firm, all in the caller's transaction. Load, Save and Delete read, upsert and remove one
 * row by ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	public class IslemLog
	{
		/// <summary>
		/// Only the constructors and Load set this field. Save reads it to pick the row but never
		/// writes the ID column and does not update the field after an insert.
		/// </summary>
		private long			m_lngID;
		private string			m_strFirma;
		private long			m_lngKIOSKID;
		private long			m_lngKullaniciID;
		private long			m_lngCariID;
		private long			m_lngKarsiCariID;
		private long			m_lngDepoID;
		private long			m_lngKarsiDepoID;
		private DateTime		m_dtmTarih;
		private string			m_strIslemKod;
		private DateTime		m_dtmIslemZamani;
		private string			m_strIslemBarkod;
		private int				m_intMasaNo;
		private long			m_lngStokID;
		private bool			m_blnBayatStok;
		private string			m_strStokBirimEski;
		private double			m_dblMiktarEski;
		private string			m_strStokBirimYeni;
		private double			m_dblMiktarYeni;
		private double			m_dblTutarEski;
		private double			m_dblTutarYeni;
		private int				m_intIptalKod;

		public long ID
		{
			get { return m_lngID; }
		}

		public string Firma
		{
			get { return this.m_strFirma; }
			set { this.m_strFirma = value; }
		}

		public long KIOSKID
		{
			get { return this.m_lngKIOSKID; }
			set { this.m_lngKIOSKID = value; }
		}

		public long KullaniciID
		{
			get { return this.m_lngKullaniciID; }
			set { this.m_lngKullaniciID = value; }
		}

		public long CariID
		{
			get { return this.m_lngCariID; }
			set { this.m_lngCariID = value; }
		}

		public long KarsiCariID
		{
			get { return this.m_lngKarsiCariID; }
			set { this.m_lngKarsiCariID = value; }
		}

		public long DepoID
		{
			get { return this.m_lngDepoID; }
			set { this.m_lngDepoID = value; }
		}

		public long KarsiDepoID
		{
			get { return this.m_lngKarsiDepoID; }
			set { this.m_lngKarsiDepoID = value; }
		}

		public DateTime Tarih
		{
			get { return this.m_dtmTarih; }
			set { this.m_dtmTarih = value; }
		}

		public string IslemKod
		{
			get { return this.m_strIslemKod; }
			set { this.m_strIslemKod = value; }
		}

		public DateTime IslemZamani
		{
			get { return this.m_dtmIslemZamani; }
			set { this.m_dtmIslemZamani = value; }
		}

		public string IslemBarkod
		{
			get { return this.m_strIslemBarkod; }
			set { this.m_strIslemBarkod = value; }
		}

		public int MasaNo
		{
			get { return this.m_intMasaNo; }
			set { this.m_intMasaNo = value; }
		}

		public long StokID
		{
			get { return this.m_lngStokID; }
			set { this.m_lngStokID = value; }
		}

		public bool BayatStok
		{
			get { return this.m_blnBayatStok; }
			set { this.m_blnBayatStok = value; }
		}

		public string StokBirimEski
		{
			get { return this.m_strStokBirimEski; }
			set { this.m_strStokBirimEski = value; }
		}

		public double MiktarEski
		{
			get { return this.m_dblMiktarEski; }
			set { this.m_dblMiktarEski = value; }
		}

		public string StokBirimYeni
		{
			get { return this.m_strStokBirimYeni; }
			set { this.m_strStokBirimYeni = value; }
		}

		public double MiktarYeni
		{
			get { return this.m_dblMiktarYeni; }
			set { this.m_dblMiktarYeni = value; }
		}

		public double TutarEski
		{
			get { return this.m_dblTutarEski; }
			set { this.m_dblTutarEski = value; }
		}

		public double TutarYeni
		{
			get { return this.m_dblTutarYeni; }
			set { this.m_dblTutarYeni = value; }
		}

		public int IptalKod
		{
			get { return this.m_intIptalKod; }
			set { this.m_intIptalKod = value; }
		}

		/// <summary>
		/// True when the old side is blank ("" and zeros). An old unit of null makes this false
		/// even when the amounts are zero.
		/// </summary>
		public bool KalemYeni
		{
			get { return (m_strStokBirimEski == "" && m_dblMiktarEski == 0 && m_dblTutarEski == 0); }
		}

		/// <summary>
		/// Kayit leaves the new side blank for deletions and cancelled lines, so those logs read as
		/// deleted.
		/// </summary>
		public bool KalemSilindi
		{
			get { return (m_strStokBirimYeni == "" && m_dblMiktarYeni == 0 && m_dblTutarYeni == 0); }
		}

		/// <summary>
		/// If both sides are blank, KalemYeni and KalemSilindi are both true and this is false.
		/// </summary>
		public bool KalemDegiti
		{
			get { return (!KalemYeni && !KalemSilindi); }
		}

		/// <summary>
		/// Returns a bare failure when scn or kalem is null, or when the source type is neither
		/// "KIOSK" nor "Masa " followed by a whole number. New values come from kalem only when sil
		/// is false and IptalKod is not positive.
		/// </summary>
		public static ResultInfo Kayit( SqlConnection scn, SqlTransaction trn, IslemKalem kalem, string eskibirim, double eskimiktar, double eskitutar, bool sil )
		{
			if (scn == null || kalem == null) return new ResultInfo(false);
			IslemLog nlog = new IslemLog();
			ResultInfo result;
			// For "KIOSK" the source ID is the kiosk and the depot comes from the line. For "Masa
			// 12" the text after the five-character prefix parses to table 12 and the source ID
			// becomes the depot. "Masa " alone fails the length test and "Masa x" fails the parse.
			if (kalem.KaynakTip == "KIOSK")
			{
				nlog.KIOSKID = kalem.KaynakID;
				nlog.DepoID = kalem.DepoID;
			}
			else if (kalem.KaynakTip.StartsWith("Masa ") && kalem.KaynakTip.Length > 5)
			{
				int masano = 0;
				if (!int.TryParse(kalem.KaynakTip.Substring(5), out masano)) return new ResultInfo(false);
				nlog.MasaNo = masano;
				nlog.DepoID = kalem.KaynakID;
			}
			else return new ResultInfo(false);
			nlog.Firma = kalem.Firma;
			nlog.KullaniciID = kalem.KullaniciID;
			nlog.CariID = kalem.CariID;
			nlog.KarsiCariID = kalem.KarsiCariID;
			nlog.KarsiDepoID = kalem.KarsiDepoID;
			// Tarih takes the line's IslemTarih, while IslemZamani records when this log was
			// written; pruning measures age by Tarih.
			nlog.m_dtmTarih = kalem.IslemTarih;
			nlog.m_strIslemKod = kalem.IslemKod;
			nlog.m_dtmIslemZamani = DateTime.Now;
			nlog.IslemBarkod = kalem.IslemBarkod;
			nlog.m_lngStokID = kalem.StokID;
			nlog.m_strStokBirimEski = eskibirim;
			nlog.m_dblMiktarEski = eskimiktar;
			nlog.m_dblTutarEski = eskitutar;
			// In the delete or cancel branch the new side stays at Init's blanks. The cancelling
			// kiosk and user replace the earlier ones, so a table line cancelled from kiosk 4 logs
			// KIOSKID 4 next to its MasaNo.
			if (!sil && kalem.IptalKod <= 0)
			{
				nlog.m_strStokBirimYeni = kalem.Birim1;
				nlog.m_dblMiktarYeni = kalem.Miktar1;
				nlog.m_dblTutarYeni = kalem.Tutar;
			}
			else
			{
				nlog.KIOSKID = kalem.IptalKIOSKID;
				nlog.KullaniciID = kalem.IptalKullaniciID;
				nlog.m_intIptalKod = kalem.IptalKod;
			}
			// Pruning runs only after a successful save and in the same transaction, so the
			// caller's commit or rollback covers both.
			result = nlog.Save(scn, trn);
			if (result.Success)
			{
				// Log suresi 1 haftadan fazla olan kayitlari sil
				string cmdtext = "select max(Tarih) from IslemLog where Firma=@Firma";
				// Age is measured against the firm's newest Tarih, not the clock. With the newest
				// at day 10, a row from day 2 (difference 8) is deleted and one from day 3
				// (difference 7) is kept.
				cmdtext = "delete from IslemLog where Firma=@Firma and datediff(day,Tarih,(" + cmdtext + "))>7";
				SqlCommand cmd = new SqlCommand(cmdtext, scn, trn);
				cmd.Parameters.AddWithValue("@Firma", kalem.Firma ?? "");
				try
				{
					cmd.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					// A failed prune turns the whole result into a failure, even though the log
					// row was already written in the transaction.
					result = new ResultInfo(false, ex.Message, ex);
				}
				cmd.Dispose();
			}
			return result;
		}

		private void Init()
		{
			this.m_lngID			= 0;
			this.m_strFirma			= "";
			this.m_lngKIOSKID		= 0;
			this.m_lngKullaniciID	= 0;
			this.m_lngCariID		= 0;
			this.m_lngKarsiCariID	= 0;
			this.m_lngDepoID		= 0;
			this.m_lngKarsiDepoID	= 0;
			this.m_dtmTarih			= DateTime.Now;
			this.m_strIslemKod		= "";
			this.m_dtmIslemZamani	= DateTime.Now;
			this.m_strIslemBarkod	= "";
			this.m_intMasaNo		= 0;
			this.m_lngStokID		= 0;
			this.m_blnBayatStok		= false;
			this.m_strStokBirimEski = "";
			this.m_dblMiktarEski	= 0;
			this.m_strStokBirimYeni = "";
			this.m_dblMiktarYeni	= 0;
			this.m_dblTutarEski		= 0;
			this.m_dblTutarYeni		= 0;
			this.m_intIptalKod		= 0;
		}

		public IslemLog()
		{
			Init();
		}

		public IslemLog(long ID)
		{
			Init();
			m_lngID	= ID;
		}

		/// <summary>
		/// Throws only on a database error. A missing row is not an error, so the object keeps
		/// Init's defaults with the given ID.
		/// </summary>
		public IslemLog(SqlConnection scn, SqlTransaction trn, long ID)
		{
			Init();
			m_lngID	= ID;
			ResultInfo result = Load(scn, trn, "ID="+m_lngID.ToString());
			if (result.Error != null) throw result.Error;
		}

		/// <summary>
		/// Only the first returned row is read, and a DBNull column leaves its field unchanged.
		/// Both "Data.Found" and "Data.NotFound" come back as success.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string msg = "";
			string cmdtext = "select * from IslemLog";
			if (SqlWhere != "") cmdtext += " where " + SqlWhere;
			cmdtext += ";";
			SqlCommand cmd = new SqlCommand(cmdtext, scn, trn);
			SqlDataReader dr;
			try
			{
				dr = cmd.ExecuteReader();
			}
			catch (SqlException ex)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", ex);
			}
			if (dr.Read()) 
			{
				msg = "Data.Found";

				if (dr["ID"] != System.DBNull.Value) m_lngID = (long)dr["ID"];
				if (dr["Firma"] != System.DBNull.Value) m_strFirma = dr["Firma"].ToString();
				if (dr["KIOSKID"] != System.DBNull.Value) m_lngKIOSKID = (long)dr["KIOSKID"];
				if (dr["KullaniciID"] != System.DBNull.Value) m_lngKullaniciID = (long)dr["KullaniciID"];
				if (dr["CariID"] != System.DBNull.Value) m_lngCariID = (long)dr["CariID"];
				if (dr["KarsiCariID"] != System.DBNull.Value) m_lngKarsiCariID = (long)dr["KarsiCariID"];
				if (dr["DepoID"] != System.DBNull.Value) m_lngDepoID = (long)dr["DepoID"];
				if (dr["KarsiDepoID"] != System.DBNull.Value) m_lngKarsiDepoID = (long)dr["KarsiDepoID"];
				if (dr["Tarih"] != System.DBNull.Value) m_dtmTarih = (DateTime)dr["Tarih"];
				if (dr["IslemKod"] != System.DBNull.Value) m_strIslemKod = dr["IslemKod"].ToString();
				if (dr["IslemZamani"] != System.DBNull.Value) m_dtmIslemZamani = (DateTime)dr["IslemZamani"];
				if (dr["IslemBarkod"] != System.DBNull.Value) m_strIslemBarkod = dr["IslemBarkod"].ToString();
				if (dr["MasaNo"] != System.DBNull.Value) m_intMasaNo = (int)dr["MasaNo"];
				if (dr["StokID"] != System.DBNull.Value) m_lngStokID = (long)dr["StokID"];
				if (dr["BayatStok"] != System.DBNull.Value) m_blnBayatStok = (bool)dr["BayatStok"];
				if (dr["StokBirimEski"] != System.DBNull.Value) m_strStokBirimEski = dr["StokBirimEski"].ToString();
				if (dr["MiktarEski"] != System.DBNull.Value) m_dblMiktarEski = (double)dr["MiktarEski"];
				if (dr["StokBirimYeni"] != System.DBNull.Value) m_strStokBirimYeni = dr["StokBirimYeni"].ToString();
				if (dr["MiktarYeni"] != System.DBNull.Value) m_dblMiktarYeni = (double)dr["MiktarYeni"];
				if (dr["TutarEski"] != System.DBNull.Value) m_dblTutarEski = (double)dr["TutarEski"];
				if (dr["TutarYeni"] != System.DBNull.Value) m_dblTutarYeni = (double)dr["TutarYeni"];
				if (dr["IptalKod"] != System.DBNull.Value) m_intIptalKod = (int)dr["IptalKod"];
			}
			else
			{
				msg = "Data.NotFound";
			}
			dr.Close();
			dr.Dispose();
			return new ResultInfo(true, msg);
		}

		/// <summary>
		/// Works as an upsert on m_lngID: if no row has that ID it inserts, otherwise it updates
		/// the found row. "DB.SqlInsert" or "DB.SqlUpdate" is the message on success and on
		/// failure.
		/// </summary>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			string msg="";
			bool found = false;
			SqlDataAdapter da;
			DataTable dt;
			SqlCommandBuilder cb;
			DataRow dr;
			da = new SqlDataAdapter("select * from IslemLog where ID="+m_lngID.ToString(), scn);
			// The builder derives the insert and update commands from this select.
			// GetUpdateCommand needs the select to return a primary key or unique column.
			cb = new SqlCommandBuilder(da);
			da.SelectCommand.Transaction = trn;
			dt = new DataTable();
			try
			{
				da.Fill(dt);
			}
			catch (SqlException ex)
			{
				dt.Dispose();
				cb.Dispose();
				da.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", ex);
			}
			if (dt.Rows.Count <= 0)
			{
				msg = "DB.SqlInsert";
				da.InsertCommand = cb.GetInsertCommand();
				da.InsertCommand.Transaction = trn;
				dr = dt.NewRow();
			}
			else
			{
				msg = "DB.SqlUpdate";
				found = true;
				da.UpdateCommand = cb.GetUpdateCommand();
				da.UpdateCommand.Transaction = trn;
				dr = dt.Rows[0];
			}
			dr["Firma"] = m_strFirma;
			dr["KIOSKID"] = m_lngKIOSKID;
			dr["KullaniciID"] = m_lngKullaniciID;
			dr["CariID"] = m_lngCariID;
			dr["KarsiCariID"] = m_lngKarsiCariID;
			dr["DepoID"] = m_lngDepoID;
			dr["KarsiDepoID"] = m_lngKarsiDepoID;
			dr["Tarih"] = m_dtmTarih;
			dr["IslemKod"] = m_strIslemKod;
			dr["IslemZamani"] = m_dtmIslemZamani;
			dr["IslemBarkod"] = m_strIslemBarkod;
			dr["MasaNo"] = m_intMasaNo;
			dr["StokID"] = m_lngStokID;
			dr["BayatStok"] = m_blnBayatStok;
			dr["StokBirimEski"] = m_strStokBirimEski;
			dr["MiktarEski"] = m_dblMiktarEski;
			dr["StokBirimYeni"] = m_strStokBirimYeni;
			dr["MiktarYeni"] = m_dblMiktarYeni;
			dr["TutarEski"] = m_dblTutarEski;
			dr["TutarYeni"] = m_dblTutarYeni;
			dr["IptalKod"] = m_intIptalKod;
			// A new row must be added to the table before Update will insert it; an existing row
			// is already there and is updated in place.
			if (!found) dt.Rows.Add(dr);
			try
			{
				da.Update(dt);
				dt.AcceptChanges();
			}
			catch (SqlException ex)
			{
				dt.Dispose();
				cb.Dispose();
				da.Dispose();
				return new ResultInfo(false, msg, ex);
			}
			dt.Dispose();
			cb.Dispose();
			da.Dispose();
			return new ResultInfo(true, msg);
		}

		public long InUse(SqlConnection scn, SqlTransaction trn)
		{
			long result = 0;
			return result;
		}

		/// <summary>
		/// Returns the number of affected rows as the message, e.g. "0" when no row had that ID.
		/// </summary>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			int ret = 0;
			SqlCommand cmd = new SqlCommand("delete from IslemLog where ID="+m_lngID.ToString(), scn, trn);
			try
			{
				ret = cmd.ExecuteNonQuery();
			}
			catch (SqlException ex)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlDelete", ex);
			}
			cmd.Dispose();
			return new ResultInfo(true, ret.ToString());
		}
	}
}
