/*
 * Holds one discount rule: ID and the key of IslemTipi, IskontoNo, Baslangic and Bitis, all
 * read-only, plus settable Isim, IsontoTip, IskontoDegeri, AltLimit and UstLimit.
 */
using System;
using System.Data.SqlClient;

namespace priraTia
{
    public partial class Iskonto
    {
		/// <summary>
		/// ID is set only by the second constructor or a loaded row, and Save never writes it back.
		/// </summary>
		private long m_lngID;
		private int m_intIslemTipi;
		private int m_intIskontoNo;
		private string m_strIsim;
		private DateTime m_dtmBaslangic;
		private DateTime m_dtmBitis;
		private int m_intIsontoTip;
		private double m_dblIskontoDegeri;
		private double m_dblAltLimit;
		private double m_dblUstLimit;

		#region Properties
		
		public long ID
		{ 
			get { return m_lngID; } 
		}
		public int IslemTipi
		{ 
			get { return m_intIslemTipi; } 
		}
		public int IskontoNo
		{ 
			get { return m_intIskontoNo; } 
		}
		public string Isim
		{ 
			get { return m_strIsim; } 
			set { m_strIsim=value; } 
		}
		public DateTime Baslangic
		{ 
			get { return m_dtmBaslangic; } 
		}
		public DateTime Bitis
		{ 
			get { return m_dtmBitis; } 
		}
		public int IsontoTip
		{ 
			get { return m_intIsontoTip; } 
			set { m_intIsontoTip=value; } 
		}
		public double IskontoDegeri
		{ 
			get { return m_dblIskontoDegeri; } 
			set { m_dblIskontoDegeri=value; } 
		}
		public double AltLimit
		{ 
			get { return m_dblAltLimit; } 
			set { m_dblAltLimit=value; } 
		}
		public double UstLimit
		{ 
			get { return m_dblUstLimit; } 
			set { m_dblUstLimit=value; } 
		}
		
		#endregion
    }
}
