/*
 * Deletes the Iskonto row that matches this object's IslemTipi, IskontoNo, Baslangic and Bitis
 * inside the caller's transaction; ID plays no part in the match.
 */
using System.Data.SqlClient;

namespace priraTia
{
    public partial class Iskonto
    {
		#region Delete
		
		public long InUse(SqlConnection scn,SqlTransaction trn)
		{
			long lngKayitSayisi;
			lngKayitSayisi=0;
			return lngKayitSayisi;
        }
			
		/// <summary>
		/// Returns the number of affected rows as text on success, or a failed DB.SqlDelete result
		/// on a SqlException.
		/// </summary>
		public ResultInfo Delete(SqlConnection scn,SqlTransaction trn)
		{
			int intEtkilenenSatir=0;
			SqlCommand cmd=new SqlCommand("delete from Iskonto where IslemTipi="+m_intIslemTipi.ToString()+" and IskontoNo="+m_intIskontoNo.ToString()+" and Baslangic='"+m_dtmBaslangic.ToString("yyyy-MM-ddTHH:mm:ss")+"' and Bitis='"+m_dtmBitis.ToString("yyyy-MM-ddTHH:mm:ss")+"'",scn,trn);
			try { intEtkilenenSatir = cmd.ExecuteNonQuery(); }
			catch (SqlException SqlError)
			{
				cmd.Dispose();
				return new ResultInfo(false,"DB.SqlDelete",SqlError);
			}
			cmd.Dispose();
			return new ResultInfo(true,intEtkilenenSatir.ToString(),null);
		}
		
		#endregion
    }
}
