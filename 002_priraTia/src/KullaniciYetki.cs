/*
 * Maps rows of the KullaniciYetki table, keyed by a user ID and a MenuKodu, to objects holding
 * eight permission flags: four plain flags and four Gecmis variants. An object can be built empty,
 * from the key pair, or loaded by the key pair in its constructor. Load copies the first matching
 * row into the fields, Save inserts or updates the row found by the key pair, and Delete removes
 * rows with that pair. KullaniciYetkiList loads many rows and looks entries up by both key parts.
 * Database calls use the caller's connection and transaction and report failures through
 * ResultInfo.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace priraTia
{
	public class KullaniciYetki
	{
		private long m_lngKullaniciID;
		public long KullaniciID
		{
			get {return m_lngKullaniciID;}
			set {m_lngKullaniciID = value;}
		}


		private string m_strMenuKodu;
		public string MenuKodu
		{
			get {return m_strMenuKodu;}
			set {m_strMenuKodu = value;}
		}


		private bool m_blnOkuma;
		public bool Okuma
		{
			get {return m_blnOkuma;}
			set {m_blnOkuma = value;}
		}


		private bool m_blnYeniKayit;
		public bool YeniKayit
		{
			get {return m_blnYeniKayit;}
			set {m_blnYeniKayit = value;}
		}


		private bool m_blnDegistirme;
		public bool Degistirme
		{
			get {return m_blnDegistirme;}
			set {m_blnDegistirme = value;}
		}


		private bool m_blnSilme;
		public bool Silme
		{
			get {return m_blnSilme;}
			set {m_blnSilme = value;}
		}


		private bool m_blnOkumaGecmis;
		public bool OkumaGecmis
		{
			get {return m_blnOkumaGecmis;}
			set {m_blnOkumaGecmis = value;}
		}


		private bool m_blnYeniKayitGecmis;
		public bool YeniKayitGecmis
		{
			get {return m_blnYeniKayitGecmis;}
			set {m_blnYeniKayitGecmis = value;}
		}


		private bool m_blnDegistirmeGecmis;
		public bool DegistirmeGecmis
		{
			get {return m_blnDegistirmeGecmis;}
			set {m_blnDegistirmeGecmis = value;}
		}


		private bool m_blnSilmeGecmis;
		public bool SilmeGecmis
		{
			get {return m_blnSilmeGecmis;}
			set {m_blnSilmeGecmis = value;}
		}



		/// <summary>
		/// Every flag starts as false, so a missing row or a NULL flag column reads as no
		/// permission.
		/// </summary>
		private void Init()
		{
			m_lngKullaniciID=0;
			m_strMenuKodu="";
			m_blnOkuma=false;
			m_blnYeniKayit=false;
			m_blnDegistirme=false;
			m_blnSilme=false;
			m_blnOkumaGecmis=false;
			m_blnYeniKayitGecmis=false;
			m_blnDegistirmeGecmis=false;
			m_blnSilmeGecmis=false;
		}

		/// <summary>
		/// NEW BOS NESNE
		/// </summary>
		public KullaniciYetki()
		{
			Init();
		}

		/// <summary>
		/// NEW PK
		/// </summary>
		public KullaniciYetki(long KullaniciID, string MenuKodu)
		{
			Init();
			m_lngKullaniciID = KullaniciID;
			m_strMenuKodu = MenuKodu;
		}
			
		/// <summary>
		/// NEW PK2
		/// </summary>
		public KullaniciYetki(SqlConnection scn, SqlTransaction trn, long KullaniciID, string MenuKodu)
		{
			Init();
			m_lngKullaniciID = KullaniciID;
			m_strMenuKodu = MenuKodu;
			// The ID is inserted as literal digits and MenuKodu as a quoted string with its quotes
			// doubled. For example, ID 7 and menu a'b give KullaniciID=7 and MenuKodu='a''b'. Only
			// SQL errors throw; a missing row leaves every flag false.
			ResultInfo result = Load(scn, trn, "KullaniciID="+m_lngKullaniciID.ToString()+" and MenuKodu='"+m_strMenuKodu.ToString().Replace("'","''")+"'");
			if (result.Error != null) throw result.Error;
		}


		/// <summary>
		/// Only the first returned row is read, and a NULL column keeps the field's current value.
		/// The flag columns are cast to bool, so they must come back as SQL bit values. The message
		/// is "Data.Found" or "Data.NotFound", and both count as success.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string retValue="";

			string strSql;
			strSql = "select * from KullaniciYetki";
			if(SqlWhere!="")
			{
				strSql=strSql+" where "+SqlWhere;
			}
			strSql=strSql+";";

			SqlCommand cmd = new SqlCommand(strSql, scn, trn);
			SqlDataReader dr;
			try { dr = cmd.ExecuteReader(); }
			catch(SqlException err) 
			{ 
				cmd.Dispose();
				return new ResultInfo(false,"DB.SqlSelect",err);
			}
			if(dr.Read()==true)
			{
				retValue="Data.Found";
				if(dr["KullaniciID"]!=DBNull.Value) m_lngKullaniciID = (long)dr["KullaniciID"];
				if(dr["MenuKodu"]!=DBNull.Value) m_strMenuKodu = dr["MenuKodu"].ToString();
				if(dr["Okuma"]!=DBNull.Value) m_blnOkuma = (bool)dr["Okuma"];
				if(dr["YeniKayit"]!=DBNull.Value) m_blnYeniKayit = (bool)dr["YeniKayit"];
				if(dr["Degistirme"]!=DBNull.Value) m_blnDegistirme = (bool)dr["Degistirme"];
				if(dr["Silme"]!=DBNull.Value) m_blnSilme = (bool)dr["Silme"];
				if(dr["OkumaGecmis"]!=DBNull.Value) m_blnOkumaGecmis = (bool)dr["OkumaGecmis"];
				if(dr["YeniKayitGecmis"]!=DBNull.Value) m_blnYeniKayitGecmis = (bool)dr["YeniKayitGecmis"];
				if(dr["DegistirmeGecmis"]!=DBNull.Value) m_blnDegistirmeGecmis = (bool)dr["DegistirmeGecmis"];
				if(dr["SilmeGecmis"]!=DBNull.Value) m_blnSilmeGecmis = (bool)dr["SilmeGecmis"];
			}
			else
			{
				retValue="Data.NotFound";
			}
			dr.Close();
			dr.Dispose();

			return new ResultInfo(true,retValue,null);
		}


		/// <summary>
		/// Finds the row by the inlined numeric ID and the MenuKodu parameter. If no row exists it
		/// inserts one; otherwise it updates the first row found. All ten columns are written. The
		/// two key columns are written back with the same values, so an update leaves the row's key
		/// unchanged. The message is "DB.SqlInsert" or "DB.SqlUpdate" whether the save succeeds or
		/// fails.
		/// </summary>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			string retValue="";
			bool exist=false;

			SqlDataAdapter da = new SqlDataAdapter("select * from KullaniciYetki where KullaniciID="+m_lngKullaniciID.ToString()+" and MenuKodu=@MenuKodu", scn);
			da.SelectCommand.Parameters.AddWithValue("@MenuKodu", m_strMenuKodu);
			// The builder derives the insert and update commands from this select. Building the
			// update command needs a primary key or unique column on KullaniciYetki.
			SqlCommandBuilder cb = new SqlCommandBuilder(da);
			// The select must carry the caller's transaction before Fill. SqlClient rejects
			// commands on a connection with an open local transaction unless they are enlisted in
			// it.
			da.SelectCommand.Transaction=trn;

			DataTable dt = new DataTable();
			try { da.Fill(dt); }
			catch(SqlException err) 
			{ 
				dt.Dispose();
				cb.Dispose();
				da.Dispose();
				return new ResultInfo(false,"DB.SqlSelect",err);
			}

			DataRow dr;
			// The count cannot be negative, so this branch means no row exists for the key pair.
			if(dt.Rows.Count<=0)
			{
				retValue="DB.SqlInsert";
				da.InsertCommand = cb.GetInsertCommand();
				// The generated command does not inherit the transaction, so it has to be set here
				// too.
				da.InsertCommand.Transaction=trn;
				dr = dt.NewRow();
			}
			else
			{
				retValue="DB.SqlUpdate";
				exist=true;
				da.UpdateCommand = cb.GetUpdateCommand();
				da.UpdateCommand.Transaction=trn;
				dr = dt.Rows[0];
			}

			dr["KullaniciID"]=m_lngKullaniciID;
			dr["MenuKodu"]=m_strMenuKodu;
			dr["Okuma"]=m_blnOkuma;
			dr["YeniKayit"]=m_blnYeniKayit;
			dr["Degistirme"]=m_blnDegistirme;
			dr["Silme"]=m_blnSilme;
			dr["OkumaGecmis"]=m_blnOkumaGecmis;
			dr["YeniKayitGecmis"]=m_blnYeniKayitGecmis;
			dr["DegistirmeGecmis"]=m_blnDegistirmeGecmis;
			dr["SilmeGecmis"]=m_blnSilmeGecmis;
			// Only a new row needs adding so that Update sees it as Added. The fetched row becomes
			// Modified through the assignments above.
			if(!exist) dt.Rows.Add(dr);
			try { da.Update(dt); dt.AcceptChanges();	}
			catch(SqlException err) 
			{ 
				dt.Dispose();
				cb.Dispose();
				da.Dispose();
				return new ResultInfo(false,retValue,err);
			}
			dt.Dispose();
			cb.Dispose();
			da.Dispose();
			return new ResultInfo(true,retValue,null);
		}

		public long InUse(SqlConnection scn, SqlTransaction trn)
		{
			long result=0;
			return result;
		}


		/// <summary>
		/// Removes every row with this ID and MenuKodu. The message is the affected row count, so
		/// "0" means nothing matched.
		/// </summary>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			int rowAff=0;
			SqlCommand cmd = new SqlCommand("delete from KullaniciYetki where KullaniciID="+m_lngKullaniciID.ToString()+" and MenuKodu=@MenuKodu", scn, trn);
			cmd.Parameters.AddWithValue("@MenuKodu", m_strMenuKodu);
			try { rowAff = cmd.ExecuteNonQuery(); }
			catch(SqlException err) 
			{ 
				cmd.Dispose();
				return new ResultInfo(false,"DB.SqlDelete",err);
			}
			cmd.Dispose();
			return new ResultInfo(true,rowAff.ToString(),null);
		}
	}
	public class KullaniciYetkiList : List<KullaniciYetki>
	{
		public void Init()
		{
			Clear();
		}
			
		/// <summary>
		/// SqlWhere and SqlOrder are raw SQL, and an empty string drops that clause. The list is
		/// cleared first, so an SQL error leaves it empty. The message is the row count.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			Init();

			string strSql;
			strSql = "select * from KullaniciYetki";
			if(SqlWhere!="")
			{
				strSql=strSql+" where "+SqlWhere;
			}
			if(SqlOrder!="")
			{
				strSql=strSql+" order by "+SqlOrder;
			}
			strSql=strSql+";";

            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(strSql, scn);
			da.SelectCommand.Transaction=trn;
			try { da.Fill(dt); }
			catch(SqlException err) 
			{ 
				dt.Dispose();
				da.Dispose();
				return new ResultInfo(false,"DB.SqlSelect",err);
			}
            da.Dispose();

            string retValue = dt.Rows.Count.ToString();
            foreach (DataRow dr in dt.Rows)
			{
				// A NULL KullaniciID or MenuKodu makes these casts throw. A NULL flag leaves that
				// flag false, as set by Init.
				KullaniciYetki temp = new KullaniciYetki((long)dr["KullaniciID"], (string)dr["MenuKodu"]);
				if(dr["Okuma"]!=DBNull.Value) temp.Okuma = (bool)dr["Okuma"];
				if(dr["YeniKayit"]!=DBNull.Value) temp.YeniKayit = (bool)dr["YeniKayit"];
				if(dr["Degistirme"]!=DBNull.Value) temp.Degistirme = (bool)dr["Degistirme"];
				if(dr["Silme"]!=DBNull.Value) temp.Silme = (bool)dr["Silme"];
				if(dr["OkumaGecmis"]!=DBNull.Value) temp.OkumaGecmis = (bool)dr["OkumaGecmis"];
				if(dr["YeniKayitGecmis"]!=DBNull.Value) temp.YeniKayitGecmis = (bool)dr["YeniKayitGecmis"];
				if(dr["DegistirmeGecmis"]!=DBNull.Value) temp.DegistirmeGecmis = (bool)dr["DegistirmeGecmis"];
				if(dr["SilmeGecmis"]!=DBNull.Value) temp.SilmeGecmis = (bool)dr["SilmeGecmis"];
				Add(temp);
			}
			dt.Dispose();
			return new ResultInfo(true,retValue,null);
		}


		/// <summary>
		/// Both key parts must match, and MenuKodu is compared with case counting. For example,
		/// with entries (1,"A") and (1,"B"), searching for (1,"B") returns 1, and searching for
		/// (2,"A") returns -1.
		/// </summary>
		public int IndexOf(long KullaniciID, string MenuKodu)
		{
			bool match;
			foreach(KullaniciYetki temp in this)
			{
				match=true;
				if(temp.KullaniciID!=KullaniciID) match=false;
				if(temp.MenuKodu!=MenuKodu) match=false;
				if(match) return IndexOf(temp);
			}
			return -1;
		}

		/// <summary>
		/// Returns null instead of throwing when no entry has this key pair.
		/// </summary>
		public virtual KullaniciYetki this[long KullaniciID, string MenuKodu]
		{
			get
			{
				int index=IndexOf(KullaniciID, MenuKodu);
				if(index<0) return null;
				return this[index];
			}
		}
	}

	/////////////////////////////////////////////////////////////////
	/// File related with Table : KullaniciYetki						
	/////////////////////////////////////////////////////////////////
}
