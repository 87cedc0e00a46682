/*
 * Holds one daily rate: a key of Doviz, Tarih and Kaynak that is read-only after construction or
 * loading, plus a settable Kur.
 */
using System;
using System.Data.SqlClient;

namespace priraTia
{
    public partial class GunlukKur
    {
		private string m_strDoviz;
		private DateTime m_dtmTarih;
		private string m_strKaynak;
		private double m_dblKur;

		#region Properties

		public string Doviz
		{ 
			get { return m_strDoviz; } 
		}
		public DateTime Tarih
		{ 
			get { return m_dtmTarih; } 
		}
		public string Kaynak
		{ 
			get { return m_strKaynak; } 
		}
		public double Kur
		{ 
			get { return m_dblKur; } 
			set { m_dblKur=value; } 
		}

		#endregion
    }
}
