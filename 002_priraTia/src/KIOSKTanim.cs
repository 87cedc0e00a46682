using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace priraTia
{
	public class KIOSKTanim
	{
		private long m_lngID;
		public long ID
		{
			get {return m_lngID;}
		}


		private string m_strKod;
		public string Kod
		{
			get {return m_strKod;}
		}


		private string m_strIsim;
		public string Isim
		{
			get {return m_strIsim;}
			set {m_strIsim = value;}
		}


		private string m_strData;
		public string Data
		{
			get {return m_strData;}
			set {m_strData = value;}
		}



		private void Init()
		{
			m_lngID=0;
			m_strKod="";
			m_strIsim="";
			m_strData="";
		}

		/// <summary>
		/// NEW PK
		/// </summary>
		public KIOSKTanim(long ID, string Kod)
		{
			Init();
			m_lngID = ID;
			m_strKod = Kod;
		}
			
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string retValue="";

			string strSql;
			strSql = "select * from KIOSKTanim";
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
				if(dr["Kod"]!=DBNull.Value) m_strKod = dr["Kod"].ToString();
				if(dr["Isim"]!=DBNull.Value) m_strIsim = dr["Isim"].ToString();
				if(dr["Data"]!=DBNull.Value) m_strData = dr["Data"].ToString();
			}
			else
			{
				retValue="Data.NotFound";
			}
			dr.Close();
			dr.Dispose();

			return new ResultInfo(true,retValue,null);
		}


		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			string retValue="";
			bool exist=false;

			SqlDataAdapter da = new SqlDataAdapter("select * from KIOSKTanim where Kod=@Kod", scn);
			da.SelectCommand.Parameters.AddWithValue("@Kod", m_strKod);
			SqlCommandBuilder cb = new SqlCommandBuilder(da);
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
			dr["Kod"]=m_strKod;
			dr["Isim"]=m_strIsim;
			dr["Data"]=m_strData;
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

		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			int rowAff=0;
			SqlCommand cmd = new SqlCommand("delete from KIOSKTanim where Kod=@Kod", scn, trn);
			cmd.Parameters.AddWithValue("@Kod", m_strKod);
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

	/////////////////////////////////////////////////////////////////
	/// File related with Table : KIOSKTanim						
	/////////////////////////////////////////////////////////////////
}
