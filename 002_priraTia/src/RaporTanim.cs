/*
 * Maps one row of the RaporTanim table to a report definition object keyed on Kod alone, while ID
 * is read from the database and never written back. Load copies the first matching row into the
 * fields. Save selects by Kod and then inserts or updates through a SqlCommandBuilder, and Delete
 * removes by Kod. Each of these returns a ResultInfo instead of throwing a SqlException, while the
 * loading constructor rethrows the captured error. RaporTanimList builds its objects through the
 * two-argument constructor and the property setters rather than through Load.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace priraTia
{
	/// <summary>
	/// Summary description for RaporTanim.
	/// </summary>
	public class RaporTanim
	{
		/// <summary>
		/// Set only by Load or the two-argument constructor and never copied into a row by Save;
		/// Load unboxes it as long, so the column must come back as a 64-bit integer.
		/// </summary>
		private long				m_lngID;
		/// <summary>
		/// The sole key used by the loading constructor, Save and Delete; it has no setter.
		/// </summary>
		private string				m_strKod;
		private string				m_strBaslik;
		private string				m_strKaynakTablo;
		private string				m_strSabitKosul;
		/// <summary>
		/// Init sets these three to -1 rather than 0, so a new definition, or one loaded with
		/// NULLs, carries -1 unless a caller sets them.
		/// </summary>
		private int					m_intCariKriter;
		private int					m_intStokKriter;
		private int					m_intDepoKriter;
		/// <summary>
		/// A date criterion type with its amount, and below it the due-date pair; both types start
		/// at TarihKriterTipi.Yok with amount 0.
		/// </summary>
		private TarihKriterTipi		m_objTarihKriterTip;
		private int					m_intTarihKriterMiktar;
		private TarihKriterTipi		m_objVadeTarihiKriterTip;
		private int					m_intVadeTarihiKriterMiktar;
		/// <summary>
		/// These field settings are kept as plain strings; this class stores and saves them without
		/// parsing them.
		/// </summary>
		private string				m_strSahalar;
		private string				m_strSahaBaslik;
		private string				m_strSahaFormat;
		private string				m_strSahaToplam;
		private string				m_strSahaOzet;
		private int					m_intCariDurum;
		private int					m_intStokDurum;
		private string				m_strSiralama;
		private string				m_strGuruplama;

		public long					ID								{ get { return m_lngID; } }
		public string				Kod								{ get { return m_strKod; } }
		public string				Baslik							{ get { return m_strBaslik;					} set { m_strBaslik					= value;} }
		public string				KaynakTablo						{ get { return m_strKaynakTablo;			} set { m_strKaynakTablo			= value;} }
		public string				SabitKosul						{ get { return m_strSabitKosul;				} set { m_strSabitKosul				= value;} }
		public int					CariKriter						{ get { return m_intCariKriter;				} set { m_intCariKriter				= value;} }
		public int					StokKriter						{ get { return m_intStokKriter;				} set { m_intStokKriter				= value;} }
		public int					DepoKriter						{ get { return m_intDepoKriter;				} set { m_intDepoKriter				= value;} }
		public TarihKriterTipi		TarihKriterTip					{ get { return m_objTarihKriterTip;			} set { m_objTarihKriterTip			= value;} }
		public int					TarihKriterMiktar				{ get { return m_intTarihKriterMiktar;		} set { m_intTarihKriterMiktar		= value;} }
		public TarihKriterTipi		VadeTarihiKriterTip				{ get { return m_objVadeTarihiKriterTip;	} set { m_objVadeTarihiKriterTip	= value;} }
		public int					VadeTarihiKriterMiktar			{ get { return m_intVadeTarihiKriterMiktar;	} set { m_intVadeTarihiKriterMiktar	= value;} }
		public string				Sahalar							{ get { return m_strSahalar;				} set { m_strSahalar				= value;} }
		public string				SahaBaslik						{ get { return m_strSahaBaslik;				} set { m_strSahaBaslik				= value;} }
		public string				SahaFormat						{ get { return m_strSahaFormat;				} set { m_strSahaFormat				= value;} }
		public string				SahaToplam						{ get { return m_strSahaToplam;				} set { m_strSahaToplam				= value;} }
		public string				SahaOzet						{ get { return m_strSahaOzet;				} set { m_strSahaOzet				= value;} }
		public int					CariDurum						{ get { return m_intCariDurum;				} set { m_intCariDurum				= value;} }
		public int					StokDurum						{ get { return m_intStokDurum;				} set { m_intStokDurum				= value;} }
		public string				Siralama						{ get { return m_strSiralama;				} set { m_strSiralama				= value;} }
		public string				Guruplama						{ get { return m_strGuruplama;				} set { m_strGuruplama				= value;} }

		/// <summary>
		/// Every string starts as "" rather than null and ID as 0, so an unloaded definition saves
		/// empty strings.
		/// </summary>
		private void Init()
		{
			m_lngID						= 0;
			m_strKod					= "";
			m_strBaslik					= "";
			m_strKaynakTablo			= "";
			m_strSabitKosul				= "";
			m_intCariKriter				= -1;
			m_intStokKriter				= -1;
			m_intDepoKriter				= -1;
			m_objTarihKriterTip			= TarihKriterTipi.Yok;
			m_intTarihKriterMiktar		= 0;
			m_objVadeTarihiKriterTip	= TarihKriterTipi.Yok;
			m_intVadeTarihiKriterMiktar	= 0;
			m_strSahalar				= "";
			m_strSahaBaslik				= "";
			m_strSahaFormat				= "";
			m_strSahaToplam				= "";
			m_strSahaOzet				= "";
			m_intCariDurum				= 0;
			m_intStokDurum				= 0;
			m_strSiralama				= "";
			m_strGuruplama				= "";
		}


		public RaporTanim()
		{
			Init();
		}


		/// <summary>
		/// Used by RaporTanimList to seed an object from a fetched row; it sets the key fields
		/// without touching the database.
		/// </summary>
		public RaporTanim(long ID, string Kod)
		{
			Init();
			m_lngID						= ID;
			m_strKod					= Kod;
		}


		/// <summary>
		/// Loads by Kod with single quotes doubled, e.g. a'b becomes 'a''b'. A SqlException is
		/// rethrown, while a missing row leaves the Init defaults with ID 0.
		/// </summary>
		public RaporTanim(SqlConnection scn, SqlTransaction trn, string Kod)
		{
			Init();
			m_strKod					= Kod;
			ResultInfo result = Load(scn, trn, "Kod='" + m_strKod.Replace("'", "''") + "'");
			if (result.Error != null) throw result.Error;
		}


		/// <summary>
		/// SqlWhere goes in verbatim, an empty one means no filter, and only the first row returned
		/// is copied. Info is "Data.Found" or "Data.NotFound", both reported with success.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string	strInfo			= "";
			string	strSql			= "select * from RaporTanim";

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


			// Each non-NULL column overwrites its field. Integer columns are unboxed as int and
			// the two criterion types straight into TarihKriterTipi, so a column of another type,
			// such as smallint, throws an InvalidCastException that is not caught here.
			if (rdr.Read())
			{
				strInfo					= "Data.Found";
				if (rdr["ID"] != DBNull.Value)													m_lngID							= (long)rdr["ID"];
				if (rdr["Kod"] != DBNull.Value)													m_strKod						= rdr["Kod"].ToString();
				if (rdr["Baslik"] != DBNull.Value)												m_strBaslik						= rdr["Baslik"].ToString();
				if (rdr["KaynakTablo"] != DBNull.Value)											m_strKaynakTablo				= rdr["KaynakTablo"].ToString();
				if (rdr["SabitKosul"] != DBNull.Value)											m_strSabitKosul					= rdr["SabitKosul"].ToString();
				if (rdr["CariKriter"] != DBNull.Value)											m_intCariKriter					= (int)rdr["CariKriter"];
				if (rdr["StokKriter"] != DBNull.Value)											m_intStokKriter					= (int)rdr["StokKriter"];
				if (rdr["DepoKriter"] != DBNull.Value)											m_intDepoKriter					= (int)rdr["DepoKriter"];
				if (rdr["TarihKriterTip"] != DBNull.Value)										m_objTarihKriterTip				= (TarihKriterTipi)rdr["TarihKriterTip"];
				if (rdr["TarihKriterMiktar"] != DBNull.Value)									m_intTarihKriterMiktar			= (int)rdr["TarihKriterMiktar"];
				if (rdr["VadeTarihiKriterTip"] != DBNull.Value)									m_objVadeTarihiKriterTip		= (TarihKriterTipi)rdr["VadeTarihiKriterTip"];
				if (rdr["VadeTarihiKriterMiktar"] != DBNull.Value)								m_intVadeTarihiKriterMiktar		= (int)rdr["VadeTarihiKriterMiktar"];
				if (rdr["Sahalar"] != DBNull.Value)												m_strSahalar					= rdr["Sahalar"].ToString();
				if (rdr["SahaBaslik"] != DBNull.Value)											m_strSahaBaslik					= rdr["SahaBaslik"].ToString();
				if (rdr["SahaFormat"] != DBNull.Value)											m_strSahaFormat					= rdr["SahaFormat"].ToString();
				if (rdr["SahaToplam"] != DBNull.Value)											m_strSahaToplam					= rdr["SahaToplam"].ToString();
				if (rdr["SahaOzet"] != DBNull.Value)											m_strSahaOzet					= rdr["SahaOzet"].ToString();
				if (rdr["CariDurum"] != DBNull.Value)											m_intCariDurum					= (int)rdr["CariDurum"];
				if (rdr["StokDurum"] != DBNull.Value)											m_intStokDurum					= (int)rdr["StokDurum"];
				if (rdr["Siralama"] != DBNull.Value)											m_strSiralama					= rdr["Siralama"].ToString();
				if (rdr["Guruplama"] != DBNull.Value)											m_strGuruplama					= rdr["Guruplama"].ToString();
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
		/// Selects the current Kod inside trn, then has SqlCommandBuilder derive an insert when
		/// nothing is found or an update of the first row found. Info names the branch taken, also
		/// when the write fails.
		/// </summary>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			string					strInfo	= "";
			bool					blnUpdate		= false;

			SqlDataAdapter			da				= new SqlDataAdapter("select * from RaporTanim where Kod=@Kod", scn);
			SqlCommandBuilder		cmdb			= new SqlCommandBuilder(da);
			// The select and the generated command must both carry trn, since a command on a
			// connection with a pending transaction is rejected without it.
			da.SelectCommand.Transaction	= trn;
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

			// An empty result means a new row is built; otherwise the fetched row is edited in
			// place.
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

			// ID is not assigned here, so an update never changes it and an insert supplies no ID
			// value.
			dr["Kod"]				= m_strKod;
			dr["Baslik"]			= m_strBaslik;
			dr["KaynakTablo"]		= m_strKaynakTablo;
			dr["SabitKosul"]		= m_strSabitKosul;
			dr["CariKriter"]		= m_intCariKriter;
			dr["StokKriter"]		= m_intStokKriter;
			dr["DepoKriter"]		= m_intDepoKriter;
			dr["TarihKriterTip"]	= m_objTarihKriterTip;
			dr["TarihKriterMiktar"]	= m_intTarihKriterMiktar;
			dr["VadeTarihiKriterTip"]= m_objVadeTarihiKriterTip;
			dr["VadeTarihiKriterMiktar"]= m_intVadeTarihiKriterMiktar;
			dr["Sahalar"]			= m_strSahalar;
			dr["SahaBaslik"]		= m_strSahaBaslik;
			dr["SahaFormat"]		= m_strSahaFormat;
			dr["SahaToplam"]		= m_strSahaToplam;
			dr["SahaOzet"]			= m_strSahaOzet;
			dr["CariDurum"]			= m_intCariDurum;
			dr["StokDurum"]			= m_intStokDurum;
			dr["Siralama"]			= m_strSiralama;
			dr["Guruplama"]			= m_strGuruplama;


			// Only the new row needs adding; the fetched row already belongs to the table.
			if (!blnUpdate)
			{
				dt.Rows.Add(dr);
			}

			try
			{
				// Update executes the command for the changed row; AcceptChanges then clears the
				// row states.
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
		/// Removes all rows with this Kod; Info holds the affected count as text, so "0" signals
		/// that nothing matched although Success is true.
		/// </summary>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			int				i				= 0;
			SqlCommand		cmd				= new SqlCommand("delete from RaporTanim where Kod=@Kod", scn, trn);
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
