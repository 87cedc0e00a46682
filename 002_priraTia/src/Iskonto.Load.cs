/*
 * Fills this Iskonto from a select on the Iskonto table, filtered by a where fragment supplied by
 * the caller.
 */
using System;
using System.Data.SqlClient;

namespace priraTia
{
    public partial class Iskonto
    {
		#region Load
		
		public ResultInfo Load(SqlConnection scn,SqlTransaction trn,string SqlWhere)
		{
			string strTransactionDescription="";

			string strSQL="select * from Iskonto";
			if (SqlWhere != "") strSQL+=" where "+SqlWhere;
			strSQL+=";";
			SqlCommand cmd=new SqlCommand(strSQL,scn,trn);
			SqlDataReader dr;
			try { dr=cmd.ExecuteReader(); }
			catch (SqlException SqlError)
			{
				cmd.Dispose();
				return new ResultInfo(false,"DB.SqlSelect",SqlError);
			}
			
			// Only the first row is read. A match overwrites the field of each non-null column, ID
			// included. No match still reports success, marked Data.NotFound, and changes nothing.
			if (dr.Read())
			{
				strTransactionDescription="Data.Found";
				// These are unboxing casts, so the columns must come back as bigint for ID, int
				// for the integer fields and float for the value and limits, or the cast throws.
				if (dr["ID"] != DBNull.Value) m_lngID=(long)dr["ID"];
				if (dr["IslemTipi"] != DBNull.Value) m_intIslemTipi=(int)dr["IslemTipi"];
				if (dr["IskontoNo"] != DBNull.Value) m_intIskontoNo=(int)dr["IskontoNo"];
				if (dr["Isim"] != DBNull.Value) m_strIsim=dr["Isim"].ToString();
				if (dr["Baslangic"] != DBNull.Value) m_dtmBaslangic=(DateTime)dr["Baslangic"];
				if (dr["Bitis"] != DBNull.Value) m_dtmBitis=(DateTime)dr["Bitis"];
				if (dr["IsontoTip"] != DBNull.Value) m_intIsontoTip=(int)dr["IsontoTip"];
				if (dr["IskontoDegeri"] != DBNull.Value) m_dblIskontoDegeri=(double)dr["IskontoDegeri"];
				if (dr["AltLimit"] != DBNull.Value) m_dblAltLimit=(double)dr["AltLimit"];
				if (dr["UstLimit"] != DBNull.Value) m_dblUstLimit=(double)dr["UstLimit"];
			}					
			else strTransactionDescription="Data.NotFound";
			dr.Close();
			dr.Dispose();
			return new ResultInfo(true,strTransactionDescription,null);
		}
		
		#endregion
    }
}
