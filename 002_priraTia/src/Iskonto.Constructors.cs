/*
 * Creates Iskonto records in three ways: empty, from given values, or by loading the row keyed by
 * IslemTipi, IskontoNo, Baslangic and Bitis.
 */
using System;
using System.Data.SqlClient;

namespace priraTia
{
    public partial class Iskonto
    {
		#region Constructor
		
		public Iskonto()
		{
			Init();
		}

		public Iskonto(long ID,int IslemTipi,int IskontoNo,DateTime Baslangic,DateTime Bitis)
		{
			Init();
			this.m_lngID=ID;
			this.m_intIslemTipi=IslemTipi;
			this.m_intIskontoNo=IskontoNo;
			this.m_dtmBaslangic=Baslangic;
			this.m_dtmBitis=Bitis;
		}
		
		/// <summary>
		/// This constructor takes no ID, so ID comes only from a loaded row and stays 0 if no row
		/// matches. Dates are matched to whole seconds, and a SQL error from Load is thrown.
		/// </summary>
		public Iskonto(SqlConnection scn,SqlTransaction trn,int IslemTipi,int IskontoNo,DateTime Baslangic,DateTime Bitis)
		{
			Init();
			this.m_intIslemTipi=IslemTipi;
			this.m_intIskontoNo=IskontoNo;
			this.m_dtmBaslangic=Baslangic;
			this.m_dtmBitis=Bitis;
			ResultInfo result = this.Load(scn,trn,"IslemTipi="+m_intIslemTipi.ToString()+" and IskontoNo="+m_intIskontoNo.ToString()+" and Baslangic='"+m_dtmBaslangic.ToString("yyyy-MM-ddTHH:mm:ss")+"' and Bitis='"+m_dtmBitis.ToString("yyyy-MM-ddTHH:mm:ss")+"'");
			if (result.Error != null) throw result.Error;
		}

        #endregion
    }
}
