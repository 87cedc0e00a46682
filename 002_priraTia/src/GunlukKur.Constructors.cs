/*
 * Creates GunlukKur records in three ways: empty, from key values only, or by loading the matching
 * row from the database.
 */
using System;
using System.Data.SqlClient;

namespace priraTia
{
    public partial class GunlukKur
    {
		#region Constructor
		
		public GunlukKur()
		{
			Init();
		}

		public GunlukKur(string Doviz,DateTime Tarih,string Kaynak)
		{
			Init();
			this.m_strDoviz=Doviz;
			this.m_dtmTarih=Tarih;
			this.m_strKaynak=Kaynak;
		}
		
		/// <summary>
		/// A missing row is not an error, so the object keeps the given keys and a Kur of 0. Tarih
		/// is matched only to whole seconds, and a SQL error from Load is thrown.
		/// </summary>
		public GunlukKur(SqlConnection scn,SqlTransaction trn,string Doviz,DateTime Tarih,string Kaynak)
		{
			Init();
			this.m_strDoviz=Doviz;
			this.m_dtmTarih=Tarih;
			this.m_strKaynak=Kaynak;
			ResultInfo result = this.Load(scn,trn,"Doviz='"+m_strDoviz.ToString().Replace("'","''")+"' and Tarih='"+m_dtmTarih.ToString("yyyy-MM-ddTHH:mm:ss")+"' and Kaynak='"+m_strKaynak.ToString().Replace("'","''")+"'");
			if (result.Error != null) throw result.Error;
		}

        #endregion
    }
}
