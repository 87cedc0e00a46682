/*
 * Maps one row of the Parametre table, keyed by the pair Modul and Kod, to an object, and reads,
 * writes and removes that row through a caller-supplied connection and transaction. Load copies
 * the first row a select returns into the fields. Save fetches the row by key and then inserts a
 * new row or updates the found one through a command builder. Delete removes rows matching the
 * key. Each of these turns a SqlException into a failed ResultInfo, while the loading constructor
 * rethrows it; columns that are NULL in the database leave the defaults set by Init.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace priraTia
{
	/// <summary>
	/// Summary description for Parametre.
	/// </summary>
	public class Parametre
	{
		/// <summary>
		/// Modul and Kod together form the key that Save and Delete match on; they have no setter
		/// and change only through the constructors or Load.
		/// </summary>
		private string		m_strModul;
		private string		m_strKod;
		private string		m_strBaslik;
		private string		m_strVeriTipi;
		private string		m_strMetinDeger;
		private double		m_dblSayisalDeger;
		private DateTime	m_dtmTarihSaatDeger;

		public string				Modul						{ get { return m_strModul; } }
		public string				Kod							{ get { return m_strKod; } }
		public string				Baslik						{ get { return m_strBaslik;						} set { m_strBaslik						= value; } }
		public string				VeriTipi					{ get { return m_strVeriTipi;					} set { m_strVeriTipi					= value; } }
		public string				MetinDeger					{ get { return m_strMetinDeger;					} set { m_strMetinDeger					= value; } }
		public double				SayisalDeger				{ get { return m_dblSayisalDeger;				} set { m_dblSayisalDeger				= value; } }
		public DateTime				TarihSaatDeger				{ get { return m_dtmTarihSaatDeger;				} set { m_dtmTarihSaatDeger				= value; } }

		/// <summary>
		/// Gives every field a non-null default; TarihSaatDeger starts at the current local time,
		/// so a parameter never loaded, or loaded with a NULL date, saves the moment it was
		/// constructed.
		/// </summary>
		private void Init()
		{
			m_strModul					= "";
			m_strKod					= "";
			m_strBaslik					= "";
			m_strVeriTipi				= "";
			m_strMetinDeger				= "";
			m_dblSayisalDeger			= 0;
			m_dtmTarihSaatDeger			= DateTime.Now;
		}

		public Parametre()
		{
			Init();
		}

		public Parametre(string Modul, string Kod)
		{
			Init();
			m_strModul					= Modul;
			m_strKod					= Kod;
		}

		/// <summary>
		/// Loads the row for Modul and Kod at once; single quotes are doubled so they stay inside
		/// the literal, e.g. a'b becomes 'a''b'. A SqlException is rethrown, but a missing row does
		/// not throw and leaves the defaults.
		/// </summary>
		public Parametre(SqlConnection scn, SqlTransaction trn, string Modul, string Kod)
		{
			Init();
			m_strModul					= Modul;
			m_strKod					= Kod;
			ResultInfo result = Load(scn, trn, "Modul='" + m_strModul.Replace("'", "''") + "' and Kod='" + m_strKod.Replace("'", "''") + "'");
			if (result.Error != null) throw result.Error;
		}


		/// <summary>
		/// SqlWhere is appended verbatim after "where", and an empty string selects the whole
		/// table. Only the first row read is used, so a filter matching several rows loads
		/// whichever the server returns first. Success with Info "Data.NotFound" means no row
		/// matched and the fields keep their current values.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string	strInfo			= "";
			string	strSql			= "select * from Parametre";

			if (SqlWhere != "")
			{
				strSql					= strSql + " where " + SqlWhere;
			}

			strSql					= strSql + ";";

			SqlCommand				cmd			= new SqlCommand(strSql, scn, trn);
			SqlDataReader			rdr;

			try
			{
				rdr						= cmd.ExecuteReader();
			}
			catch (SqlException e)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}


			// Each column is copied only when not DBNull, so a NULL keeps the previous value;
			// SayisalDeger and TarihSaatDeger are unboxed directly, so those columns must come
			// back as double and DateTime, or an uncaught InvalidCastException follows.
			if (rdr.Read())
			{
				strInfo					= "Data.Found";
				if (rdr["Modul"] != DBNull.Value)						m_strModul						= rdr["Modul"].ToString();
				if (rdr["Kod"] != DBNull.Value)							m_strKod						= rdr["Kod"].ToString();
				if (rdr["Baslik"] != DBNull.Value)						m_strBaslik						= rdr["Baslik"].ToString();
				if (rdr["VeriTipi"] != DBNull.Value)					m_strVeriTipi					= rdr["VeriTipi"].ToString();
				if (rdr["MetinDeger"] != DBNull.Value)					m_strMetinDeger					= rdr["MetinDeger"].ToString();
				if (rdr["SayisalDeger"] != DBNull.Value)				m_dblSayisalDeger				= (double)rdr["SayisalDeger"];
				if (rdr["TarihSaatDeger"] != DBNull.Value)				m_dtmTarihSaatDeger				= (DateTime)rdr["TarihSaatDeger"];
			}
			else
			{
				strInfo					= "Data.NotFound";
			}

			rdr.Close();
			rdr.Dispose();

			return new ResultInfo(true, strInfo, null);
		}


		/// <summary>
		/// Reads the row with the current key inside the transaction, then lets SqlCommandBuilder
		/// derive the insert or update from that select. Info names the branch taken,
		/// "DB.SqlInsert" or "DB.SqlUpdate", on failure as well as success.
		/// </summary>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			string					strInfo	= "";
			bool					blnUpdate		= false;

			SqlDataAdapter			da				= new SqlDataAdapter("select * from Parametre where Modul=@Modul and Kod=@Kod", scn);
			SqlCommandBuilder		cmdb			= new SqlCommandBuilder(da);
			// The select and each generated command must carry trn, because a command run on a
			// connection with a pending transaction is rejected without it.
			da.SelectCommand.Transaction	= trn;
			da.SelectCommand.Parameters.AddWithValue("@Modul", m_strModul);
			da.SelectCommand.Parameters.AddWithValue("@Kod", m_strKod);

			DataTable				dt				= new DataTable();

			try
			{
				da.Fill(dt);
			}
			catch (SqlException e)
			{
				dt.Dispose();
				cmdb.Dispose();
				da.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}


			DataRow					dr;

			// No row for the key means an insert built from a new detached row; otherwise the
			// first fetched row is edited in place and becomes Modified.
			if (dt.Rows.Count <= 0)
			{
				strInfo				= "DB.SqlInsert";
				da.InsertCommand	= cmdb.GetInsertCommand();
				da.InsertCommand.Transaction	= trn;
				dr					= dt.NewRow();
			}
			else
			{
				strInfo				= "DB.SqlUpdate";
				blnUpdate			= true;
				da.UpdateCommand	= cmdb.GetUpdateCommand();
				da.UpdateCommand.Transaction	= trn;
				dr					= dt.Rows[0];
			}

			dr["Modul"]				= m_strModul;
			dr["Kod"]				= m_strKod;
			dr["Baslik"]			= m_strBaslik;
			dr["VeriTipi"]			= m_strVeriTipi;
			dr["MetinDeger"]		= m_strMetinDeger;
			dr["SayisalDeger"]		= m_dblSayisalDeger;
			dr["TarihSaatDeger"]	= m_dtmTarihSaatDeger;


			// Only a new row has to be added to the table; the fetched row already belongs to it.
			if (!blnUpdate)
			{
				dt.Rows.Add(dr);
			}

			try
			{
				// Update runs the insert or update command for the changed row; AcceptChanges then
				// marks the table as unchanged.
				da.Update(dt);
				dt.AcceptChanges();
			}
			catch (SqlException e)
			{
				dt.Dispose();
				cmdb.Dispose();
				da.Dispose();
				return new ResultInfo(false, strInfo, e);
			}

			dt.Dispose();
			cmdb.Dispose();
			da.Dispose();
			
			return new ResultInfo(true, strInfo, null);
		}


		public long InUse(SqlConnection scn, SqlTransaction trn)
		{
			return 0;
		}


		/// <summary>
		/// Removes every row whose Modul and Kod match; Info holds the affected-row count as text,
		/// so "0" means nothing matched although Success is true.
		/// </summary>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			int				i				= 0;
			SqlCommand		cmd				= new SqlCommand("delete from Parametre where Modul=@Modul and Kod=@Kod", scn, trn);
			cmd.Parameters.AddWithValue("@Modul", m_strModul);
			cmd.Parameters.AddWithValue("@Kod", m_strKod);

			try
			{
				i					= cmd.ExecuteNonQuery();
			}
			catch (SqlException e)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlDelete", e);
			}

			cmd.Dispose();

			return new ResultInfo(true, i.ToString(), null);
		}
	}
}
