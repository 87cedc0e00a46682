/*
 * Resets every field to zero or empty. Baslangic and Bitis each take the current local time from
 * separate calls.
 */
using System;
using System.Data.SqlClient;

namespace priraTia
{
    public partial class Iskonto
    {
		#region Init

		void Init()
		{
			m_lngID=0;
			m_intIslemTipi=0;
			m_intIskontoNo=0;
			m_strIsim="";
			m_dtmBaslangic=DateTime.Now;
			m_dtmBitis=DateTime.Now;
			m_intIsontoTip=0;
			m_dblIskontoDegeri=0;
			m_dblAltLimit=0;
			m_dblUstLimit=0;
		}
		
		#endregion
    }
}
