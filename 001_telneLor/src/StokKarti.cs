/*
 * Maps rows of the StokKarti table to StokKarti objects and back, using Firma and Kod as the key.
 * A card is filled by Load, which reads the first matching row through a data reader and then
 * reloads its unit, barcode and criteria lists by Firma and ID. Save writes the main row as an
 * insert or an update through a command builder, and Delete removes it. StokKartiList.Load reads a
 * whole result set into a DataTable, builds one card per row and loads each card's three child
 * lists. Every database method works on the caller's connection and transaction and catches
 * SqlException into a priraTia.ResultInfo with a message key; the loading constructor instead
 * throws the returned error.
 */
namespace telneLor
{
	public class StokKarti
	{
		#region Public Members

		/// <summary>
		/// Firma and Kod together identify the row: Save and Delete select by them, and the loading
		/// constructor builds its filter from them. They have no public setter, so they change only
		/// through a constructor or when Load copies the columns of the row it reads.
		/// </summary>
		private string m_strFirma;
		/// <summary>
		/// ID is the value used as StokID when the unit, barcode and criteria lists are loaded or
		/// filtered; setting it does not reload those lists.
		/// </summary>
		private long m_lngID;
		private string m_strKod;
		private int m_intTip;
		private string m_strIsim;
		private string m_strBirim;
		private double m_dblKDVYuzde;
		private bool m_blnKDVDahil;
		private bool m_blnStokAlis;
		private bool m_blnStokSatis;
		private bool m_blnStokRapor;
		private bool m_blnStokSevk;
		private bool m_blnStokSevkAktif;
		private bool m_blnStokSevkIade;
		private string m_strOzelKod1;
		private string m_strOzelKod2;
		private string m_strOzelKod3;
		private string m_strOzelKod4;
		private string m_strOzelKod5;
		private string m_strPOSIsim;
		private int m_intPOSDepartman;
		private string m_strPOSDepartmanIsim;
		private long m_lngPOSPLU;
		private string m_strMHKAlis;
		private string m_strMHKSatis;
		private string m_strMHKSatisIade;
		private string m_strMHKAlisIade;
		private string m_strIslemGurubu;
		/// <summary>
		/// The three child lists are created once here and afterwards only cleared, never replaced,
		/// so a reference taken from Birimler, Barkodlar or Kriterler stays tied to this card
		/// across Init and reloads.
		/// </summary>
		private StokBirimList m_objBirimler = new StokBirimList();
		private StokBarkodList m_objBarkodlar = new StokBarkodList();
		private StokKriterList m_objKriterler = new StokKriterList();

		public string Firma
		{
			get { return m_strFirma; }
		}

		public long ID
		{
			get { return m_lngID; }
			set { m_lngID = value; }
		}

		/// <summary>
		/// Stok Karti
		/// </summary> 
		public string Kod
		{
			get { return m_strKod; }
		}

		public int Tip
		{
			get { return m_intTip; }
			set { m_intTip = value; }
		}

		public string Isim
		{
			get { return m_strIsim; }
			set { m_strIsim = value; }
		}

		public string Birim
		{
			get { return m_strBirim; }
			set { m_strBirim = value; }
		}

		public double KDVYuzde
		{
			get { return m_dblKDVYuzde; }
			set { m_dblKDVYuzde = value; }
		}

		public bool KDVDahil
		{
			get { return m_blnKDVDahil; }
			set { m_blnKDVDahil = value; }
		}

		public bool StokAlis
		{
			get { return m_blnStokAlis; }
			set { m_blnStokAlis = value; }
		}

		public bool StokSatis
		{
			get { return m_blnStokSatis; }
			set { m_blnStokSatis = value; }
		}

		public bool StokRapor
		{
			get { return m_blnStokRapor; }
			set { m_blnStokRapor = value; }
		}

		public bool StokSevk
		{
			get { return m_blnStokSevk; }
			set { m_blnStokSevk = value; }
		}

		public bool StokSevkAktif
		{
			get { return m_blnStokSevkAktif; }
			set { m_blnStokSevkAktif = value; }
		}

		public bool StokSevkIade
		{
			get { return m_blnStokSevkIade; }
			set { m_blnStokSevkIade = value; }
		}

		public string OzelKod1
		{
			get { return m_strOzelKod1; }
			set { m_strOzelKod1 = value; }
		}

		public string OzelKod2
		{
			get { return m_strOzelKod2; }
			set { m_strOzelKod2 = value; }
		}

		public string OzelKod3
		{
			get { return m_strOzelKod3; }
			set { m_strOzelKod3 = value; }
		}

		public string OzelKod4
		{
			get { return m_strOzelKod4; }
			set { m_strOzelKod4 = value; }
		}

		public string OzelKod5
		{
			get { return m_strOzelKod5; }
			set { m_strOzelKod5 = value; }
		}

		public string POSIsim
		{
			get { return m_strPOSIsim; }
			set { m_strPOSIsim = value; }
		}

		public int POSDepartman
		{
			get { return m_intPOSDepartman; }
			set { m_intPOSDepartman = value; }
		}

		public string POSDepartmanIsim
		{
			get { return m_strPOSDepartmanIsim; }
			set { m_strPOSDepartmanIsim = value; }
		}

		public long POSPLU
		{
			get { return m_lngPOSPLU; }
			set { m_lngPOSPLU = value; }
		}

		/// <summary>
		/// Malzeme Hareket Kodu Alis
		/// </summary> 
		public string MHKAlis
		{
			get { return m_strMHKAlis; }
			set { m_strMHKAlis = value; }
		}

		/// <summary>
		/// Malzeme Hareket Kodu Satis
		/// </summary> 
		public string MHKSatis
		{
			get { return m_strMHKSatis; }
			set { m_strMHKSatis = value; }
		}

		/// <summary>
		/// Malzeme Hareket Kodu Satis Iade
		/// </summary> 
		public string MHKSatisIade
		{
			get { return m_strMHKSatisIade; }
			set { m_strMHKSatisIade = value; }
		}

		/// <summary>
		/// Malzeme Hareket Kodu Alis Iade
		/// </summary> 
		public string MHKAlisIade
		{
			get { return m_strMHKAlisIade; }
			set { m_strMHKAlisIade = value; }
		}

		public string IslemGurubu
		{
			get { return m_strIslemGurubu; }
			set { m_strIslemGurubu = value; }
		}

		public StokBirimList Birimler
		{
			get { return m_objBirimler; }
		}

		public StokBarkodList Barkodlar
		{
			get { return m_objBarkodlar; }
		}

		public StokKriterList Kriterler
		{
			get { return m_objKriterler; }
		}

		#endregion

		#region Private Meths

		/// <summary>
		/// Sets every field to an empty string, zero or false and empties the child lists; each
		/// constructor calls it first, so a column that Load finds NULL keeps the value set here,
		/// or whatever an earlier Load left.
		/// </summary>
		private void Init()
		{
			m_strFirma = "";
			m_lngID = 0;
			m_strKod = "";
			m_intTip = 0;
			m_strIsim = "";
			m_strBirim = "";
			m_dblKDVYuzde = 0.0;
			m_blnKDVDahil = false;
			m_blnStokAlis = false;
			m_blnStokSatis = false;
			m_blnStokRapor = false;
			m_blnStokSevk = false;
			m_blnStokSevkAktif = false;
			m_blnStokSevkIade = false;
			m_strOzelKod1 = "";
			m_strOzelKod2 = "";
			m_strOzelKod3 = "";
			m_strOzelKod4 = "";
			m_strOzelKod5 = "";
			m_strPOSIsim = "";
			m_intPOSDepartman = 0;  
			m_strPOSDepartmanIsim = "";
			m_lngPOSPLU = 0;
			m_strMHKAlis = "";
			m_strMHKSatis = "";
			m_strMHKSatisIade = "";
			m_strMHKAlisIade = "";
			m_strIslemGurubu = ""; 
			m_objBirimler.Clear();
			m_objBarkodlar.Clear();
			m_objKriterler.Clear();
		}

		#endregion

		#region Public Meths

		public StokKarti()
		{
			Init();
		}

		/// <summary>
		/// Builds a card with only its key set; Save on it inserts a row when none exists yet for
		/// this Firma and Kod.
		/// </summary>
		public StokKarti(string Firma, string Kod) 
		{
			Init(); 
			m_strFirma = Firma;
			m_strKod = Kod;
		}

		/// <summary>
		/// Reads the card for Firma and Kod at construction and throws the returned error if the
		/// select fails. A missing row is not an error: the defaults from Init stay and the child
		/// lists are loaded for ID 0.
		/// </summary>
		public StokKarti(System.Data.SqlClient.SqlConnection scn, System.Data.SqlClient.SqlTransaction trn, string Firma, string Kod) 
		{
			Init(); 
			m_strFirma = Firma;
			m_strKod = Kod;
			// Single quotes are doubled because the value is pasted into the SQL text: a Kod of
			// A'B becomes Kod='A''B'.
			priraTia.ResultInfo result = Load(scn,trn,"Firma='" + m_strFirma.ToString().Replace("'", "''") + "' and Kod='" + m_strKod.ToString().Replace("'", "''") + "'");
			if (result.Error != null) throw result.Error;
		}

		/// <summary>
		/// Reads the first row that SqlWhere selects into this card, then reloads the units,
		/// barcodes and criteria by Firma and ID. SqlWhere goes into the SQL as raw text, so the
		/// caller must quote and escape values, as the constructor does; an empty string selects
		/// the whole table and only its first row is read. The result is successful with key
		/// Data.Found or Data.NotFound; only a failing select returns false with DB.SqlSelect.
		/// </summary>
		public priraTia.ResultInfo Load(System.Data.SqlClient.SqlConnection scn, System.Data.SqlClient.SqlTransaction trn, string SqlWhere) 
		{
			string strMsgKey;
			string strSQL;
			System.Data.SqlClient.SqlCommand cmd;
			System.Data.SqlClient.SqlDataReader dtrIn;

			strMsgKey = "";

			strSQL = "select * from StokKarti";
			if (SqlWhere != "")
			{
				strSQL += " where " + SqlWhere;
			}

			strSQL += ";";

			cmd = new System.Data.SqlClient.SqlCommand(strSQL, scn, trn);
			try
			{
				dtrIn = cmd.ExecuteReader();
			}
			catch (System.Data.SqlClient.SqlException exc)
			{
				cmd.Dispose();
				return new priraTia.ResultInfo(false, "DB.SqlSelect",exc);
			}

			// Only one row is read even when several match; NULL columns are skipped, so their
			// fields keep their previous values.
			if (dtrIn.Read() == true)
			{
				strMsgKey = "Data.Found";

				if (dtrIn["Firma"] != System.DBNull.Value) 
				{
					m_strFirma = dtrIn["Firma"].ToString();
				}
				if (dtrIn["ID"] != System.DBNull.Value) 
				{
					// These are unboxing casts and need the column's exact .NET type: ID and
					// POSPLU must come back as long (bigint), Tip and POSDepartman as int,
					// KDVYuzde as double (float). Any other type throws InvalidCastException,
					// which is not caught here.
					m_lngID = (long)dtrIn["ID"];
				}
				if (dtrIn["Kod"] != System.DBNull.Value) 
				{
					m_strKod = dtrIn["Kod"].ToString();
				}
				if (dtrIn["Tip"] != System.DBNull.Value) 
				{
					m_intTip = (int)dtrIn["Tip"];
				}
				if (dtrIn["Isim"] != System.DBNull.Value) 
				{
					m_strIsim = dtrIn["Isim"].ToString();
				}
				if (dtrIn["Birim"] != System.DBNull.Value) 
				{
					m_strBirim = dtrIn["Birim"].ToString();
				}
				if (dtrIn["KDVYuzde"] != System.DBNull.Value) 
				{
					m_dblKDVYuzde = (double)dtrIn["KDVYuzde"];
				}
				if (dtrIn["KDVDahil"] != System.DBNull.Value) 
				{
					m_blnKDVDahil = (bool)dtrIn["KDVDahil"];
				}
				if (dtrIn["StokAlis"] != System.DBNull.Value) 
				{
					m_blnStokAlis = (bool)dtrIn["StokAlis"];
				}
				if (dtrIn["StokSatis"] != System.DBNull.Value) 
				{
					m_blnStokSatis = (bool)dtrIn["StokSatis"];
				}
				if (dtrIn["StokRapor"] != System.DBNull.Value) 
				{
					m_blnStokRapor = (bool)dtrIn["StokRapor"];
				}
				if (dtrIn["StokSevk"] != System.DBNull.Value) 
				{
					m_blnStokSevk = (bool)dtrIn["StokSevk"];
				}
				if (dtrIn["StokSevkAktif"] != System.DBNull.Value) 
				{
					m_blnStokSevkAktif = (bool)dtrIn["StokSevkAktif"];
				}
				if (dtrIn["StokSevkIade"] != System.DBNull.Value) 
				{
					m_blnStokSevkIade = (bool)dtrIn["StokSevkIade"];
				}
				if (dtrIn["OzelKod1"] != System.DBNull.Value) 
				{
					m_strOzelKod1 = dtrIn["OzelKod1"].ToString();
				}
				if (dtrIn["OzelKod2"] != System.DBNull.Value) 
				{
					m_strOzelKod2 = dtrIn["OzelKod2"].ToString();
				}
				if (dtrIn["OzelKod3"] != System.DBNull.Value) 
				{
					m_strOzelKod3 = dtrIn["OzelKod3"].ToString();
				}
				if (dtrIn["OzelKod4"] != System.DBNull.Value) 
				{
					m_strOzelKod4 = dtrIn["OzelKod4"].ToString();
				}
				if (dtrIn["OzelKod5"] != System.DBNull.Value) 
				{
					m_strOzelKod5 = dtrIn["OzelKod5"].ToString();
				}
				if (dtrIn["POSIsim"] != System.DBNull.Value) 
				{
					m_strPOSIsim = dtrIn["POSIsim"].ToString();
				}
				if (dtrIn["POSDepartman"] != System.DBNull.Value) 
				{
					m_intPOSDepartman = (int)dtrIn["POSDepartman"];
				}
				if (dtrIn["POSPLU"] != System.DBNull.Value) 
				{
					m_lngPOSPLU = (long)dtrIn["POSPLU"];
				}
				if (dtrIn["POSDepartmanIsim"] != System.DBNull.Value) 
				{
					m_strPOSDepartmanIsim = dtrIn["POSDepartmanIsim"].ToString();
				}
				if (dtrIn["MHKAlis"] != System.DBNull.Value) 
				{
					m_strMHKAlis = dtrIn["MHKAlis"].ToString();
				}
				if (dtrIn["MHKSatis"] != System.DBNull.Value) 
				{
					m_strMHKSatis = dtrIn["MHKSatis"].ToString();
				}
				if (dtrIn["MHKSatisIade"] != System.DBNull.Value) 
				{
					m_strMHKSatisIade = dtrIn["MHKSatisIade"].ToString();
				}
				if (dtrIn["MHKAlisIade"] != System.DBNull.Value) 
				{
					m_strMHKAlisIade = dtrIn["MHKAlisIade"].ToString();
				}
			}
			else
			{
				strMsgKey = "Data.NotFound";
			}

			// The reader is closed before the child lists load, because a SqlConnection without
			// multiple active result sets allows only one open reader and the child loads query
			// the same connection.
			dtrIn.Close();
			dtrIn.Dispose();
			cmd.Dispose();
			// The child lists are reloaded even when no row was found; they are then selected with
			// the ID the card already had, 0 after a constructor.
			LoadUnits(scn,trn);
			LoadBarcodes(scn,trn);
			LoadCriterias(scn,trn);
			return new priraTia.ResultInfo(true, strMsgKey, null);
		}

		/// <summary>
		/// Writes the card's fields to the StokKarti row with the same Firma and Kod. The row is
		/// selected into a DataTable and changed or newly added, and the SqlCommandBuilder turns
		/// this into an UPDATE or an INSERT. Only the main row is written; the three child lists
		/// are not saved here. The message key is DB.SqlInsert or DB.SqlUpdate on success and
		/// failure alike, and DB.SqlSelect if the select fails.
		/// </summary>
		public priraTia.ResultInfo Save(System.Data.SqlClient.SqlConnection scn, System.Data.SqlClient.SqlTransaction trn) 
		{
			string strMsgKey;
			string strSQL;
			bool blnOld;
			System.Data.SqlClient.SqlDataAdapter dta;
			System.Data.SqlClient.SqlCommandBuilder BLD;
			System.Data.DataTable dttIn;
			System.Data.DataRow dtrIn;

			strMsgKey = "";
			blnOld = false;

			strSQL = "select * from StokKarti";
			strSQL += " where Firma=@Firma";
			strSQL += " and Kod=@Kod";

			dta = new System.Data.SqlClient.SqlDataAdapter(strSQL, scn);
			dta.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
			dta.SelectCommand.Parameters.AddWithValue("@Kod", m_strKod);
			BLD = new System.Data.SqlClient.SqlCommandBuilder(dta);

			// A command on a connection with a pending local transaction must carry that
			// transaction or SqlClient refuses to run it; the generated insert and update commands
			// are given it below for the same reason.
			dta.SelectCommand.Transaction = trn;
			dttIn = new System.Data.DataTable();

			try
			{
				dta.Fill(dttIn);
			}
			catch (System.Data.SqlClient.SqlException exc)
			{
				dttIn.Dispose();
				BLD.Dispose();
				dta.Dispose();
				return new priraTia.ResultInfo(false, "DB.SqlSelect", exc);
			}

			// Zero rows means insert; otherwise the first row is updated. GetUpdateCommand needs
			// the selected columns to include a primary key or unique column and throws if they do
			// not.
			if (dttIn.Rows.Count <= 0)
			{
				strMsgKey = "DB.SqlInsert";
				dta.InsertCommand = BLD.GetInsertCommand();
				dta.InsertCommand.Transaction = trn;
				dtrIn = dttIn.NewRow();
			}
			else
			{
				strMsgKey = "DB.SqlUpdate";
				blnOld = true;
				dta.UpdateCommand = BLD.GetUpdateCommand();
				dta.UpdateCommand.Transaction = trn;
				dtrIn = dttIn.Rows[0];
			}

			// Every mapped column is assigned on both paths, so an update overwrites the whole row
			// with the object's current values, ID included.
			dtrIn["Firma"] = m_strFirma;
			dtrIn["ID"] = m_lngID;
			dtrIn["Kod"] = m_strKod;
			dtrIn["Tip"] = m_intTip;
			dtrIn["Isim"] = m_strIsim;
			dtrIn["Birim"] = m_strBirim;
			dtrIn["KDVYuzde"] = m_dblKDVYuzde;
			dtrIn["KDVDahil"] = m_blnKDVDahil;
			dtrIn["StokAlis"] = m_blnStokAlis;
			dtrIn["StokSatis"] = m_blnStokSatis;
			dtrIn["StokRapor"] = m_blnStokRapor;
			dtrIn["StokSevk"] = m_blnStokSevk;
			dtrIn["StokSevkAktif"] = m_blnStokSevkAktif;
			dtrIn["StokSevkIade"] = m_blnStokSevkIade;
			dtrIn["OzelKod1"] = m_strOzelKod1;
			dtrIn["OzelKod2"] = m_strOzelKod2;
			dtrIn["OzelKod3"] = m_strOzelKod3;
			dtrIn["OzelKod4"] = m_strOzelKod4;
			dtrIn["OzelKod5"] = m_strOzelKod5;
			dtrIn["POSIsim"] = m_strPOSIsim;
			dtrIn["POSDepartman"] = m_intPOSDepartman;
			dtrIn["POSDepartmanIsim"] = m_strPOSDepartmanIsim;
			dtrIn["POSPLU"] = m_lngPOSPLU;
			dtrIn["MHKAlis"] = m_strMHKAlis;
			dtrIn["MHKSatis"] = m_strMHKSatis;
			dtrIn["MHKSatisIade"] = m_strMHKSatisIade;
			dtrIn["MHKAlisIade"] = m_strMHKAlisIade;

			// A new row must be added to the table before Update, or the adapter sees no change
			// and sends nothing; a fetched row is already in the table and is now marked Modified.
			if (blnOld == false)
			{
				dttIn.Rows.Add(dtrIn);
			}

			try
			{
				dta.Update(dttIn);
				dttIn.AcceptChanges();
			}
			catch (System.Data.SqlClient.SqlException exc)
			{
				dttIn.Dispose();
				BLD.Dispose();
				dta.Dispose();
				return new priraTia.ResultInfo(false, strMsgKey, exc);
			}

			dttIn.Dispose();
			BLD.Dispose();
			dta.Dispose();
            return new priraTia.ResultInfo(true, strMsgKey, null);
		}

		public long InUse(System.Data.SqlClient.SqlConnection scn, System.Data.SqlClient.SqlTransaction trn) 
		{
			long lngCount;

			lngCount = 0;
			return lngCount;
		}

		/// <summary>
		/// Deletes the StokKarti row for this Firma and Kod through parameters; the child rows are
		/// not touched and the object's fields stay as they are.
		/// </summary>
		public priraTia.ResultInfo Delete(System.Data.SqlClient.SqlConnection scn, System.Data.SqlClient.SqlTransaction trn) 
		{
			string strSQL;
			long lngLines;
			System.Data.SqlClient.SqlCommand cmd;

			lngLines = 0;

			strSQL = "delete from StokKarti";
			strSQL += " where Firma=@Firma";
			strSQL += " and Kod=@Kod";

			cmd = new System.Data.SqlClient.SqlCommand(strSQL, scn, trn);
			cmd.Parameters.AddWithValue("@Firma", m_strFirma);
			cmd.Parameters.AddWithValue("@Kod", m_strKod);

			try
			{
				lngLines = cmd.ExecuteNonQuery();
			}
			catch (System.Data.SqlClient.SqlException exc)
			{
				cmd.Dispose();
				return new priraTia.ResultInfo(false, "DB.SqlDelete", exc);
			}

			cmd.Dispose();
			// On success the message key carries the affected row count as text, for example 1
			// when the row existed and 0 when it did not.
			return new priraTia.ResultInfo(true, lngLines.ToString(), null);
		}

		/// <summary>
		/// Reloads the unit list for this card with an empty order string, then puts the card's own
		/// Birim in front as an extra entry with Carpan 1.0, Bolen 1.0 and Degisken false.
		/// </summary>
		public void LoadUnits(System.Data.SqlClient.SqlConnection scn, System.Data.SqlClient.SqlTransaction trn) 
		{
			m_objBirimler.Clear();
			m_objBirimler.Load(scn,trn,"Firma='" + (m_strFirma ?? "").Replace("'", "''") + "' and StokID=" + m_lngID.ToString(),"");

			StokBirim objBirim;
            objBirim = new StokBirim(m_strFirma, m_lngID, m_strBirim);
			objBirim.Carpan = 1.0;
			objBirim.Bolen = 1.0;
			objBirim.Degisken = false;

			// Inserting at index 0 after the load keeps this entry first; it is built here from
			// the card's fields, not read from the unit rows.
			m_objBirimler.Insert(0,objBirim);
		}

		/// <summary>
		/// Replaces the unit list with only those items of Birimler whose Firma and StokID equal
		/// this card's Firma and ID. No entry for the card's own Birim is added, as LoadUnits does.
		/// </summary>
		public void SetUnits(StokBirimList Birimler) 
		{
			m_objBirimler.Clear();
			foreach(StokBirim objLoop in Birimler)
			{
                // String == is ordinal and case-sensitive, so a Firma differing only in case does
                // not match, and a null Firma matches only a null one.
                if ((objLoop.Firma == m_strFirma) && (objLoop.StokID == m_lngID))
				{
					m_objBirimler.Add(objLoop);
				}
			}
		}

		/// <summary>
		/// Reloads the barcodes for this card's Firma and ID, ordered by StokBirim, then Barkod.
		/// </summary>
		public void LoadBarcodes(System.Data.SqlClient.SqlConnection scn, System.Data.SqlClient.SqlTransaction trn) 
		{
			m_objBarkodlar.Clear();
			m_objBarkodlar.Load(scn,trn,"Firma='" + (m_strFirma ?? "").Replace("'", "''") + "' and StokID=" + m_lngID.ToString(),"StokBirim,Barkod");
		}

		/// <summary>
		/// Same filter as SetUnits, applied to barcodes.
		/// </summary>
		public void SetBarcodes(StokBarkodList Barkodlar) 
		{
			m_objBarkodlar.Clear();
			foreach(StokBarkod objLoop in Barkodlar)
			{
                if ((objLoop.Firma == m_strFirma) && (objLoop.StokID == m_lngID))
				{
					m_objBarkodlar.Add(objLoop);
				}
			}
		}

		/// <summary>
		/// Reloads the criteria for this card's Firma and ID, ordered by KriterTip, then GurupNo,
		/// then KriterNo.
		/// </summary>
		public void LoadCriterias(System.Data.SqlClient.SqlConnection scn, System.Data.SqlClient.SqlTransaction trn) 
		{
			m_objKriterler.Clear();
			m_objKriterler.Load(scn,trn,"Firma='" + (m_strFirma ?? "").Replace("'", "''") + "' and StokID=" + m_lngID.ToString(),"KriterTip,GurupNo,KriterNo");
		}

		/// <summary>
		/// Same filter as SetUnits, applied to criteria.
		/// </summary>
		public void SetCriterias(StokKriterList Kriterler) 
		{
			m_objKriterler.Clear();
			foreach(StokKriter objLoop in Kriterler)
			{
                if ((objLoop.Firma == m_strFirma) && (objLoop.StokID == m_lngID))
				{
					m_objKriterler.Add(objLoop);
				}
			}
		}

		#endregion
	}

	public class StokKartiList : System.Collections.Generic.List<StokKarti>
	{
		#region Public Meths

		public void Init()
		{
			Clear();
		}

		/// <summary>
		/// Clears the list, runs the select with the given filter and order (both raw SQL text,
		/// empty meaning none) and adds one card per row. The whole result is read into a DataTable
		/// before any card is built, so the per-card child queries can use the same connection. The
		/// message key is the row count as text, for example 3 for three rows.
		/// </summary>
		public priraTia.ResultInfo Load(System.Data.SqlClient.SqlConnection scn, System.Data.SqlClient.SqlTransaction trn, string SqlWhere, string SqlOrder) 
		{
			Init();

			string strSQL;

			strSQL = "select * from StokKarti";
			if (SqlWhere != "")
			{
				strSQL += " where " + SqlWhere;
			}
			if (SqlOrder != "")
			{
				strSQL += " order by " + SqlOrder;
			}

			strSQL += ";";

			System.Data.DataTable dttIn;
			System.Data.SqlClient.SqlDataAdapter dta;

			dttIn = new System.Data.DataTable();
			dta = new System.Data.SqlClient.SqlDataAdapter(strSQL, scn);
			dta.SelectCommand.Transaction = trn;

			try
			{
				dta.Fill(dttIn);
			}
			catch (System.Data.SqlClient.SqlException exc)
			{
				dttIn.Dispose();
				dta.Dispose();
				return new priraTia.ResultInfo(false, "DB.SqlSelect", exc);
			}
			dta.Dispose();

			string strMsgKey;

			strMsgKey = dttIn.Rows.Count.ToString();

			StokKarti objItem;

			foreach(System.Data.DataRow dtrIn in dttIn.Rows)
			{
				// Firma and Kod are cast straight to string, so a NULL in either column throws
				// InvalidCastException; every other column is NULL-checked on its own.
				objItem = new StokKarti((string)dtrIn["Firma"], (string)dtrIn["Kod"]);
				if (dtrIn["ID"] != System.DBNull.Value)
				{
					objItem.ID = (long)dtrIn["ID"];
				}
				if (dtrIn["Tip"] != System.DBNull.Value)
				{
					objItem.Tip = (int)dtrIn["Tip"];
				}
				if (dtrIn["Isim"] != System.DBNull.Value)
				{
					objItem.Isim = (string)dtrIn["Isim"];
				}
				if (dtrIn["Birim"] != System.DBNull.Value)
				{
					objItem.Birim = (string)dtrIn["Birim"];
				}
				if (dtrIn["KDVYuzde"] != System.DBNull.Value)
				{
					objItem.KDVYuzde = (double)dtrIn["KDVYuzde"];
				}
				if (dtrIn["KDVDahil"] != System.DBNull.Value)
				{
					objItem.KDVDahil = (bool)dtrIn["KDVDahil"];
				}
				if (dtrIn["StokAlis"] != System.DBNull.Value)
				{
					objItem.StokAlis = (bool)dtrIn["StokAlis"];
				}
				if (dtrIn["StokSatis"] != System.DBNull.Value)
				{
					objItem.StokSatis = (bool)dtrIn["StokSatis"];
				}
				if (dtrIn["StokRapor"] != System.DBNull.Value)
				{
					objItem.StokRapor = (bool)dtrIn["StokRapor"];
				}
				if (dtrIn["StokSevk"] != System.DBNull.Value)
				{
					objItem.StokSevk = (bool)dtrIn["StokSevk"];
				}
				if (dtrIn["StokSevkAktif"] != System.DBNull.Value)
				{
					objItem.StokSevkAktif = (bool)dtrIn["StokSevkAktif"];
				}
				if (dtrIn["StokSevkIade"] != System.DBNull.Value)
				{
					objItem.StokSevkIade = (bool)dtrIn["StokSevkIade"];
				}
				if (dtrIn["OzelKod1"] != System.DBNull.Value)
				{
					objItem.OzelKod1 = (string)dtrIn["OzelKod1"];
				}
				if (dtrIn["OzelKod2"] != System.DBNull.Value)
				{
					objItem.OzelKod2 = (string)dtrIn["OzelKod2"];
				}
				if (dtrIn["OzelKod3"] != System.DBNull.Value)
				{
					objItem.OzelKod3 = (string)dtrIn["OzelKod3"];
				}
				if (dtrIn["OzelKod4"] != System.DBNull.Value)
				{
					objItem.OzelKod4 = (string)dtrIn["OzelKod4"];
				}
				if (dtrIn["OzelKod5"] != System.DBNull.Value)
				{
					objItem.OzelKod5 = (string)dtrIn["OzelKod5"];
				}
				if (dtrIn["POSIsim"] != System.DBNull.Value)
				{
					objItem.POSIsim = (string)dtrIn["POSIsim"];
				}
				if (dtrIn["POSDepartman"] != System.DBNull.Value)
				{
					objItem.POSDepartman = (int)dtrIn["POSDepartman"];
				}
				if (dtrIn["POSDepartmanIsim"] != System.DBNull.Value)
				{
					objItem.POSDepartmanIsim = dtrIn["POSDepartmanIsim"].ToString();
				}
				if (dtrIn["POSPLU"] != System.DBNull.Value)
				{
					objItem.POSPLU = (long)dtrIn["POSPLU"];
				}
				if (dtrIn["MHKAlis"] != System.DBNull.Value)
				{
					objItem.MHKAlis = (string)dtrIn["MHKAlis"];
				}
				if (dtrIn["MHKSatis"] != System.DBNull.Value)
				{
					objItem.MHKSatis = (string)dtrIn["MHKSatis"];
				}
				if (dtrIn["MHKSatisIade"] != System.DBNull.Value)
				{
					objItem.MHKSatisIade = (string)dtrIn["MHKSatisIade"];
				}
				if (dtrIn["MHKAlisIade"] != System.DBNull.Value)
				{
					objItem.MHKAlisIade = (string)dtrIn["MHKAlisIade"];
				}
				// Each card runs three more queries, so 50 rows lead to 150 child selects after
				// the main one.
				objItem.LoadUnits(scn,trn);
				objItem.LoadBarcodes(scn,trn);
				objItem.LoadCriterias(scn,trn);
				Add(objItem);
			}

			dttIn.Dispose();
			return new priraTia.ResultInfo(true, strMsgKey, null);
		}

		/// <summary>
		/// Linear search for the first card with equal Firma and Kod, compared ordinally and
		/// case-sensitively; returns -1 when none matches. base.IndexOf then finds the matched card
		/// again by equality to get its position.
		/// </summary>
		public int IndexOf(string Firma, string Kod)
		{
			bool blnValid;

			foreach(StokKarti objItem in this)
			{
				blnValid = true;
				if (objItem.Firma != Firma)
				{
					blnValid = false;
				}
				if (objItem.Kod != Kod)
				{
					blnValid = false;
				}
				if (blnValid == true)
				{
					return base.IndexOf(objItem);
				}
			}

			return -1;
		}

		/// <summary>
		/// Returns the first card with this Firma and Kod, or null instead of throwing when there
		/// is none.
		/// </summary>
		public virtual StokKarti this[string Firma, string Kod]
		{
			get
			{
				int intIndex;
                
				intIndex = IndexOf(Firma, Kod);

				if (intIndex < 0)
				{
					return null;
				}

				return base[intIndex];
			}
		}

		#endregion
	}
}
