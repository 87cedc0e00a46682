/*
 * Fills this GunlukKur from a select on the GunlukKur table, using a where fragment supplied by
 * the caller, inside the caller's transaction.
 */
using System;
using System.Data.SqlClient;

namespace priraTia
{
    public partial class GunlukKur
    {
		#region Load
		
		public ResultInfo Load(SqlConnection scn,SqlTransaction trn,string SqlWhere)
		{
			string strTransactionDescription="";
			string strSQL="select * from GunlukKur";
			if (SqlWhere != "") strSQL+=" where "+SqlWhere;
			strSQL+=";";
			SqlCommand cmd = new SqlCommand(strSQL,scn,trn);
			SqlDataReader dr;
			try { dr = cmd.ExecuteReader(); }
			catch (SqlException SqlError)
			{
				cmd.Dispose();
				return new ResultInfo(false,"DB.SqlSelect",SqlError);
			}
			
			// Only the first row is read, and any further matches are ignored. When no row
			// matches, the fields keep their earlier values and the result is still a success
			// marked Data.NotFound, so callers must check the description and not just the error.
			if (dr.Read())
			{
				strTransactionDescription="Data.Found";
				if (dr["Doviz"] != DBNull.Value) m_strDoviz=dr["Doviz"].ToString();
				if (dr["Tarih"] != DBNull.Value) m_dtmTarih=(DateTime)dr["Tarih"];
				if (dr["Kaynak"] != DBNull.Value) m_strKaynak=dr["Kaynak"].ToString();
				if (dr["Kur"] != DBNull.Value) m_dblKur=(double)dr["Kur"];
			}					
			else strTransactionDescription="Data.NotFound";
			dr.Close();
			dr.Dispose();
			return new ResultInfo(true,strTransactionDescription,null);
		}
		
		#endregion
    }
}
