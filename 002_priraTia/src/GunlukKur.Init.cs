/*
 * Resets the fields to empty texts, a Kur of zero and the current local time as Tarih.
 */
using System;
using System.Data.SqlClient;

namespace priraTia
{
    public partial class GunlukKur
    {
		#region Init
		
		void Init()
		{
			m_strDoviz="";
			m_dtmTarih=DateTime.Now;
			m_strKaynak="";
			m_dblKur=0;
		}

        #endregion
    }
}
