/*
 * Decrypts a license payload and splits it into license state, several timestamps, an edition
 * value and per-module counts. All of this happens in the constructor, and the properties are
 * read-only afterwards. Every field first gets a default: counts 0, each date set to a fixed early
 * date, Durum set to Kapali and FENNOFEN set to Hicbiri. These defaults remain when either input
 * string is empty.
 */
using System;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Net.Security;
using System.Security.Cryptography;

using System.Management;

namespace priraTia
{
	public class LisansData
	{
		private string m_strMesaj;
		public string Mesaj 
		{
			get 
			{ 
				return m_strMesaj; 
			}
		}

		private LisansDurum m_objDurum;
		public LisansDurum Durum 
		{
			get 
			{ 
				return m_objDurum; 
			}
		}

		private DateTime m_dtmRegLastCheck;
		public DateTime RegLastCheck 
		{
			get 
			{ 
				return m_dtmRegLastCheck; 

			}
		}

		private DateTime m_dtmServerTime;
		public DateTime ServerTime
		{
			get 
			{ 
				return m_dtmServerTime; 
			}
		}

		private DateTime m_dtmValidationStart;
		public DateTime ValidationStart 
		{
			get 
			{ 
				return m_dtmValidationStart; 
			}
		}
		
		private DateTime m_dtmValidationEnd;
		public DateTime ValidationEnd 
		{
			get 
			{ 
				return m_dtmValidationEnd; 
			}
		}

		private FennofenLisans m_objFENNOFEN;
		public FennofenLisans FENNOFEN
		{
			get 
			{ 
				return m_objFENNOFEN; 
			}
		}

		private int m_intTerminal;
		public int Terminal

		{
			get 
			{ 
				return m_intTerminal; 
			}
		}

		private int m_intGenelDepo;
		public int GenelDepo
		{
			get 
			{ 
				return m_intGenelDepo; 
			}
		}

		private int m_intUretim;
		public int Uretim
		{
			get 
			{ 
				return m_intUretim; 
			}
		}

		private int m_intDagitim;
		public int Dagitim
		{
			get 
			{ 
				return m_intDagitim; 
			}
		}

		private int m_intTezgah;
		public int Tezgah
		{
			get 
			{ 
				return m_intTezgah; 
			}
		}

		private int m_intKIOSK;
		public int KIOSK
		{
			get 
			{ 
				return m_intKIOSK; 
			}
		}

		private int m_intMobil;
		public int Mobil
		{
			get 
			{ 
				return m_intMobil; 
			}
		}

		private int m_intMobilMT;
		public int MobilMT
		{
			get 
			{ 
				return m_intMobilMT; 
			}
		}

		private int m_intMobilTD;
		public int MobilTD
		{
			get 
			{ 
				return m_intMobilTD; 
			}
		}

		private int m_intToleransGun;
		public int ToleransGun
		{
			get 
			{ 
				return m_intToleransGun; 
			}
		}

		private string m_strOzellikler;
		public string Ozellikler 
		{
			get 
			{ 
				return m_strOzellikler; 
			}
		}

		public LisansData(string ServiceData, string Key)
		{
			m_objFENNOFEN=FennofenLisans.Hicbiri;
			m_intTerminal=0;
			m_intGenelDepo=0;
			m_intUretim=0;
			m_intDagitim=0;
			m_intTezgah=0;
			m_intKIOSK=0;
			m_intMobil=0;
			m_intMobilMT=0;
			m_intMobilTD=0;
            m_intToleransGun = 0;
			m_objDurum=LisansDurum.Kapali;
			m_dtmRegLastCheck=new DateTime(1900,1,1,0,0,0);
			m_dtmServerTime=new DateTime(1900,1,1,0,0,0);
			m_dtmValidationStart=new DateTime(1900,1,1,0,0,0);
			m_dtmValidationEnd=new DateTime(1900,1,1,0,0,0);
			m_strMesaj="";
			m_strOzellikler="";
			// Skipping here avoids decrypting an empty payload or using a key made only of the
			// prefix.
			if(ServiceData==""||Key=="") return;
            // Eighteen semicolons are appended before splitting so that indexes 0 to 17 always
            // exist, even when the decrypted text has fewer fields. For example, "a;b" becomes 20
            // elements, and the extra elements are empty strings.
            string[] LIC = (CryptoString.DecryptAES(ServiceData, "<LICENSE_KEY_PREFIX>" + Key) + ";;;;;;;;;;;;;;;;;;").Split(';'); //En sonda double ; konulmasýnýn amacý boþ kalan eleman sayýsý
            // When TryParse fails it sets the out value to DateTime.MinValue, not the early
            // default assigned above. Likewise, a failed int.TryParse below sets the count to 0.
            DateTime.TryParse(LIC[0], out m_dtmRegLastCheck); // en son baþarýlý reg. kontrol
            DateTime.TryParse(LIC[1], out m_dtmServerTime); //sunucu zamaný
			// Enum fields go through Convert.ToInt32, which throws on non-numeric text instead of
			// falling back like TryParse. An empty field keeps the default.
			if (LIC[2] != "") m_objFENNOFEN = (FennofenLisans)Convert.ToInt32(LIC[2]);
			int.TryParse(LIC[3], out m_intTerminal);
			int.TryParse(LIC[4], out m_intGenelDepo);
			int.TryParse(LIC[5], out m_intUretim);
			int.TryParse(LIC[6], out m_intDagitim);
			int.TryParse(LIC[7], out m_intTezgah);
			int.TryParse(LIC[8], out m_intKIOSK);
			int.TryParse(LIC[9], out m_intMobil);
			int.TryParse(LIC[10], out m_intMobilMT);
			int.TryParse(LIC[11], out m_intMobilTD);
			int.TryParse(LIC[12], out m_intToleransGun);
			// Ozellikler and Mesaj are copied unchanged from positions 13 and 17, and are empty
			// when those positions are missing.
			m_strOzellikler=LIC[13].ToString();
			if (LIC[14] != "") m_objDurum = (LisansDurum)Convert.ToInt32(LIC[14]);
			// The validation dates come last in the payload, after Durum at position 14.
			DateTime.TryParse(LIC[15], out m_dtmValidationStart);
			DateTime.TryParse(LIC[16], out m_dtmValidationEnd);
			m_strMesaj=LIC[17].ToString();
		}
	}
}
