/*
 * Deletes the GunlukKur row that matches this object's Doviz, Tarih and Kaynak, inside the
 * caller's transaction.
 */
using System;
using System.Data.SqlClient;

namespace priraTia
{
    public partial class GunlukKur
    {
		#region Delete

		public long InUse(SqlConnection scn,SqlTransaction trn)
		{
			long lngKayitSayisi;
			lngKayitSayisi=0;
			return lngKayitSayisi;
		}		
			
		/// <summary>
		/// On success the result text is the number of rows removed, so "0" means no row matched. A
		/// SqlException returns a failed result tagged DB.SqlDelete.
		/// </summary>
		public ResultInfo Delete(SqlConnection scn,SqlTransaction trn)
		{
			int intEtkilenenSatir=0;
			SqlCommand cmd=new SqlCommand("delete from GunlukKur where Doviz='"+m_strDoviz.ToString().Replace("'","''")+"' and Tarih='"+m_dtmTarih.ToString("yyyy-MM-ddTHH:mm:ss")+"' and Kaynak='"+m_strKaynak.ToString().Replace("'","''")+"'",scn,trn);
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
