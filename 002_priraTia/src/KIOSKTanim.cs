/*
 * Holds one KIOSKTanim entry: ID and Kod are fixed by the constructor and read-only afterwards,
 * while Isim and Data start empty and can be set.
 */
using System;

namespace priraTia
{
	public class KIOSKTanim
	{
		private long m_lngID;
		public long ID
		{
			get {return m_lngID;}
		}


		private string m_strKod;
		public string Kod
		{
			get {return m_strKod;}
		}


		private string m_strIsim;
		public string Isim
		{
			get {return m_strIsim;}
			set {m_strIsim = value;}
		}


		private string m_strData;
		public string Data
		{
			get {return m_strData;}
			set {m_strData = value;}
		}



		private void Init()
		{
			m_lngID=0;
			m_strKod="";
			m_strIsim="";
			m_strData="";
		}

		/// <summary>
		/// NEW PK
		/// </summary>
		public KIOSKTanim(long ID, string Kod)
		{
			// Init runs first so Isim and Data are empty strings, not null.
			Init();
			m_lngID = ID;
			m_strKod = Kod;
		}
	}

	/////////////////////////////////////////////////////////////////
	/// File related with Table : KIOSKTanim						
	/////////////////////////////////////////////////////////////////
}
