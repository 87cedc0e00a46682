/*
 * Loads GunlukKur rows into a list with one query and looks entries up by Doviz, Tarih and Kaynak,
 * giving -1 or null when the key is absent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace priraTia
{
    public class GunlukKurList : List<priraTia.GunlukKur>
    {
		public void Init()
		{
			this.Clear();
		}

		/// <summary>
		/// Clears the list, appends the optional where and order by fragments, and on success
		/// reports the row count as text. A SqlException gives a failed DB.SqlSelect result with an
		/// empty list.
		/// </summary>
		public ResultInfo Load(SqlConnection scn,SqlTransaction trn,string SqlWhere,string SqlOrder)
		{
			this.Init();
			priraTia.GunlukKur a;
			string strTransactionDescription="";
			string strSQL="select * from GunlukKur";
			if (SqlWhere != "") strSQL+=" where "+SqlWhere;
			if (SqlOrder != "") strSQL+=" order by "+SqlOrder;
			strSQL+=";";
			DataTable dt=new DataTable();
			SqlDataAdapter sda=new SqlDataAdapter(strSQL,scn);
			sda.SelectCommand.Transaction=trn;
			try { sda.Fill(dt); }
			catch (SqlException SqlError)
			{
				dt.Dispose();
				sda.Dispose();
				return new ResultInfo(false,"DB.SqlSelect",SqlError);
			}
			sda.Dispose();
			strTransactionDescription=dt.Rows.Count.ToString();
			foreach (DataRow r in dt.Rows)
			{
				// The key columns must be non-null. A null Kur keeps the constructor's default of
				// 0.
				a=new priraTia.GunlukKur((string)r["Doviz"],(DateTime)r["Tarih"],(string)r["Kaynak"]);
				if (r["Kur"] != DBNull.Value) a.Kur=(double)r["Kur"];
				this.Add(a);
			}
			dt.Dispose();
			return new ResultInfo(true,strTransactionDescription,null);
		}

		public int IndexOf(string Doviz,DateTime Tarih,string Kaynak)
		{
			bool boolSonuc;
			foreach (GunlukKur Obj in this)
			{
				boolSonuc=true;
				if (Obj.Doviz != Doviz) boolSonuc=false;
				// Tarih is compared to the tick, so a lookup must pass the exact time that was
				// loaded.
				if (Obj.Tarih != Tarih) boolSonuc=false;
				if (Obj.Kaynak != Kaynak) boolSonuc=false;
				if (boolSonuc) return this.IndexOf(Obj);
			}
			return -1;
		}

		public virtual GunlukKur this[string Doviz,DateTime Tarih,string Kaynak]
		{
			get
			{
				int i=IndexOf(Doviz,Tarih,Kaynak);
				if (i < 0) return null; else return this[i];
			}
		}
    }
}
