/*
 * Loads rows of the KIOSKTanim table into this list and finds items by Kod. Load clears the list
 * first, then builds a select from optional where and order-by text. It fills a DataTable inside
 * the caller's transaction and turns each row into a KIOSKTanim. The string indexer relies on
 * IndexOf, which scans the list in order and stops at the first match.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace priraTia
{
	public class KIOSKTanimList : List<KIOSKTanim>
	{
		public void Init()
		{
			Clear();
		}
			
		/// <summary>
		/// SqlWhere and SqlOrder are added to the statement as raw SQL text, and an empty string
		/// leaves that clause out. On success the ResultInfo message holds the row count, for
		/// example "3" for three rows. On a SqlException the list is left empty, because Init
		/// already cleared it.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			Init();

			string strSql;
			strSql = "select * from KIOSKTanim";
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
				// ID and Kod are cast directly, so a NULL in either column throws here. Isim and
				// Data are only assigned when they are not NULL.
				KIOSKTanim temp = new KIOSKTanim((long)dr["ID"], (string)dr["Kod"]);
				if(dr["Isim"]!=DBNull.Value) temp.Isim = (string)dr["Isim"];
				if(dr["Data"]!=DBNull.Value) temp.Data = (string)dr["Data"];
				Add(temp);
			}
			dt.Dispose();
			return new ResultInfo(true,retValue,null);
		}


		/// <summary>
		/// Kod must match exactly, with case counting, so "ab" does not match "AB". The method
		/// returns the first matching index, or -1 when nothing matches.
		/// </summary>
		public int IndexOf(string Kod)
		{
			bool match;
			foreach(KIOSKTanim temp in this)
			{
				match=true;
				if(temp.Kod!=Kod) match=false;
				if(match) return IndexOf(temp);
			}
			return -1;
		}

		public virtual KIOSKTanim this[string Kod]
		{
			get
			{
				int index=IndexOf(Kod);
				if(index<0) return null;
				return this[index];
			}
		}
	}

	/////////////////////////////////////////////////////////////////
	/// File related with Table : KIOSKTanim						
	/////////////////////////////////////////////////////////////////
}
