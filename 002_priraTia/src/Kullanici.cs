/*
 * Maps rows of the Kullanici table to Kullanici objects and back. A Kullanici can be built empty,
 * built from ID and KullaniciAdi, or loaded by KullaniciAdi in its constructor. Load copies the
 * first matching row into the fields, Save inserts or updates the row keyed by KullaniciAdi, and
 * Delete removes rows with that name. KullaniciList loads many rows at once and finds users by
 * name. Each database call runs on the caller's connection and transaction and reports failures
 * through a ResultInfo; only the loading constructor throws.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace priraTia
{
	public class Kullanici
	{
		private long m_lngID;
		public long ID
		{
			get {return m_lngID;}
		}


		private string m_strKullaniciAdi;
		public string KullaniciAdi
		{
			get {return m_strKullaniciAdi;}
		}


		private string m_strSifre;
		public string Sifre
		{
			get {return m_strSifre;}
			set {m_strSifre = value;}
		}



		/// <summary>
		/// Sets ID to 0 and both strings to empty, so any field that Load does not fill keeps these
		/// values.
		/// </summary>
		private void Init()
		{
			m_lngID=0;
			m_strKullaniciAdi="";
			m_strSifre="";
		}

		/// <summary>
		/// NEW BOS NESNE
		/// </summary>
		public Kullanici()
		{
			Init();
		}

		/// <summary>
		/// NEW PK
		/// </summary>
		public Kullanici(long ID, string KullaniciAdi)
		{
			Init();
			m_lngID = ID;
			m_strKullaniciAdi = KullaniciAdi;
		}
			
		/// <summary>
		/// NEW PK2
		/// </summary>
		public Kullanici(SqlConnection scn, SqlTransaction trn, string KullaniciAdi)
		{
			Init();
			m_strKullaniciAdi = KullaniciAdi;
			// Single quotes in the name are doubled so the value stays inside the SQL literal; for
			// example, a'b becomes 'a''b'. Only an SQL error throws. If no row matches, ID stays 0
			// and Sifre stays empty.
			ResultInfo result = Load(scn, trn, "KullaniciAdi='"+m_strKullaniciAdi.ToString().Replace("'","''")+"'");
			if (result.Error != null) throw result.Error;
		}


		/// <summary>
		/// SqlWhere is raw SQL, and an empty string selects the whole table. Only the first
		/// returned row is read, and a NULL column leaves the current field unchanged. The message
		/// is "Data.Found" or "Data.NotFound", and the success flag is true in both cases.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string retValue="";

			string strSql;
			strSql = "select * from Kullanici";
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
				if(dr["ID"]!=DBNull.Value) m_lngID = (long)dr["ID"];
				if(dr["KullaniciAdi"]!=DBNull.Value) m_strKullaniciAdi = dr["KullaniciAdi"].ToString();
				if(dr["Sifre"]!=DBNull.Value) m_strSifre = dr["Sifre"].ToString();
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
		/// Looks up the row by KullaniciAdi. If none is found it inserts a new row; otherwise it
		/// updates the first row found. ID is written in both cases, so an update can change the
		/// stored ID. The message names the operation that was attempted, "DB.SqlInsert" or
		/// "DB.SqlUpdate", even when that operation fails.
		/// </summary>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			string retValue="";
			bool exist=false;

			SqlDataAdapter da = new SqlDataAdapter("select * from Kullanici where KullaniciAdi=@KullaniciAdi", scn);
			da.SelectCommand.Parameters.AddWithValue("@KullaniciAdi", m_strKullaniciAdi);
			// The builder generates the insert and update statements from this select. Generating
			// the update statement requires Kullanici to have a primary key or unique column.
			SqlCommandBuilder cb = new SqlCommandBuilder(da);
			// A command on a connection with an open local transaction must carry that
			// transaction, or SqlClient refuses to run it. The generated insert and update
			// commands receive the transaction the same way below.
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
			if(dt.Rows.Count<=0)
			{
				retValue="DB.SqlInsert";
				da.InsertCommand = cb.GetInsertCommand();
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

			dr["ID"]=m_lngID;
			dr["KullaniciAdi"]=m_strKullaniciAdi;
			dr["Sifre"]=m_strSifre;
			// A new row has to be added to the table so that Update sees it as Added. An existing
			// row is already in the table and becomes Modified through the assignments above.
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
		/// Deletes by KullaniciAdi, not by ID. The message is the affected row count, which is "0"
		/// when no such user exists.
		/// </summary>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			int rowAff=0;
			SqlCommand cmd = new SqlCommand("delete from Kullanici where KullaniciAdi=@KullaniciAdi", scn, trn);
			cmd.Parameters.AddWithValue("@KullaniciAdi", m_strKullaniciAdi);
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
	public class KullaniciList : List<Kullanici>
	{
		public void Init()
		{
			Clear();
		}
			
		/// <summary>
		/// Works like the single-object Load but keeps every row. The message is the row count, and
		/// on an SQL error the list stays empty.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			Init();

			string strSql;
			strSql = "select * from Kullanici";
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
				// A NULL ID or KullaniciAdi makes these casts throw. Sifre is only assigned when
				// it is not NULL.
				Kullanici temp = new Kullanici((long)dr["ID"], (string)dr["KullaniciAdi"]);
				if(dr["Sifre"]!=DBNull.Value) temp.Sifre = (string)dr["Sifre"];
				Add(temp);
			}
			dt.Dispose();
			return new ResultInfo(true,retValue,null);
		}


		/// <summary>
		/// Compares KullaniciAdi exactly, with case counting. Returns the first matching index, or
		/// -1.
		/// </summary>
		public int IndexOf(string KullaniciAdi)
		{
			bool match;
			foreach(Kullanici temp in this)
			{
				match=true;
				if(temp.KullaniciAdi!=KullaniciAdi) match=false;
				if(match) return IndexOf(temp);
			}
			return -1;
		}

		/// <summary>
		/// Returns null instead of throwing when no user has this name.
		/// </summary>
		public virtual Kullanici this[string KullaniciAdi]
		{
			get
			{
				int index=IndexOf(KullaniciAdi);
				if(index<0) return null;
				return this[index];
			}
		}
	}

	/////////////////////////////////////////////////////////////////
	/// File related with Table : Kullanici						
	/////////////////////////////////////////////////////////////////
}
