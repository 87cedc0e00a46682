/*
 * Maps one row of the StokFiyat table to an object, and loads, saves and deletes that row with SQL
 * text built from all eleven key values, BayatStok among them. The key fields can be set only by a
 * constructor or by Load, while Fiyat, AltLimit, UstLimit, IskontoYuzde and IskontoTutar have
 * public setters. Every database method runs on a connection and transaction that the caller
 * supplies, so the caller opens, commits and closes them. Load copies in the first matching row,
 * Save selects by the key and then inserts or updates, and Delete removes by the same key. Each
 * returns a ResultInfo whose message key is one listed in MsgList.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;
namespace telneLor
{
	// * MsgList for telneLor.StokFiyat
	public class StokFiyat
	{
		#region MsgList
		// For Load
		// Data.Found						: Data Found
		// Data.NotFound					: Data Not Found

		// For Save
		// DB.SqlInsert						: Save/Inserted
		// DB.SqlUpdate						: Save/Updated

		// For Delete
		// DB.SqlDelete						: Delete failed
		#endregion

		#region Common Fields
		private string m_strFirma;
		public string Firma
		{
			get { return m_strFirma; }
		}
		private int m_intIslemTipi;
		public int IslemTipi
		{
			get { return m_intIslemTipi; }
		}
		private int m_intListeNo;
		public int ListeNo
		{
			get { return m_intListeNo; }
		}
		private int m_intVadeGun;
		public int VadeGun
		{
			get { return m_intVadeGun; }
		}
		private long m_lngCariID;
		public long CariID
		{
			get { return m_lngCariID; }
		}
		private long m_lngStokID;
		public long StokID
		{
			get { return m_lngStokID; }
		}
		private bool m_blnBayatStok;
		public bool BayatStok
		{
			get { return m_blnBayatStok; }
		}
		private string m_strStokBirim;
		public string StokBirim
		{
			get { return m_strStokBirim; }
		}
		private DateTime m_dtmBaslangic;
		public DateTime Baslangic
		{
			get { return m_dtmBaslangic; }
		}
		private DateTime m_dtmBitis;
		public DateTime Bitis
		{
			get { return m_dtmBitis; }
		}
		private string m_strParaBirimi;
		public string ParaBirimi
		{
			get { return m_strParaBirimi; }
		}
		#endregion

		#region Normal Fields
		private double m_dblFiyat;
		/// <summary>
		/// Unlike the key properties, these have setters: a caller changes them and then calls Save
		/// to write them back.
		/// </summary>
		public double Fiyat
		{
			set { m_dblFiyat = value; }
			get { return m_dblFiyat; }
		}
		private double m_dblAltLimit;
		public double AltLimit
		{
			set { m_dblAltLimit = value; }
			get { return m_dblAltLimit; }
		}
		private double m_dblUstLimit;
		public double UstLimit
		{
			set { m_dblUstLimit = value; }
			get { return m_dblUstLimit; }
		}
		private double m_dblIskontoYuzde;
		public double IskontoYuzde
		{
			set { m_dblIskontoYuzde = value; }
			get { return m_dblIskontoYuzde; }
		}
		private double m_dblIskontoTutar;
		public double IskontoTutar
		{
			set { m_dblIskontoTutar = value; }
			get { return m_dblIskontoTutar; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Resets every field to an empty string, 0 or false; both dates take the current clock
		/// time.
		/// </summary>
		private void Init() // Variable Initializer
		{
			m_strFirma="";
			m_intIslemTipi=0;
			m_intListeNo=0;
			m_intVadeGun=0;
			m_lngCariID=0;
			m_lngStokID=0;
			m_blnBayatStok=false;
			m_strStokBirim="";
			m_dtmBaslangic=DateTime.Now;
			m_dtmBitis=DateTime.Now;
			m_strParaBirimi="";
			m_dblFiyat=0;
			m_dblAltLimit=0;
			m_dblUstLimit=0;
			m_dblIskontoYuzde=0;
			m_dblIskontoTutar=0;

		}	

		/// <summary>
		/// Leaves the key at the Init defaults, and since the key properties have no setters, such
		/// an object gets a real key only through Load.
		/// </summary>
		public StokFiyat() // Default Constructor
		{
			Init();

		} // public StokFiyat()

		/// <summary>
		/// Sets the key without touching the database, so the five value fields stay 0 until they
		/// are set or loaded; StokFiyatList.Load builds its items this way.
		/// </summary>
		public StokFiyat(
			string Firma									// varchar NOT NULL
			,int IslemTipi                                  // int NOT NULL
			,int ListeNo                                    // int NOT NULL
			,int VadeGun                                    // int NOT NULL
			,long CariID                                    // bigint NOT NULL
			,long StokID                                    // bigint NOT NULL
			,bool BayatStok									// bit NOT NULL
			,string StokBirim								// varchar NOT NULL
			,DateTime Baslangic								// smalldatetime NOT NULL
			,DateTime Bitis									// smalldatetime NOT NULL
			,string ParaBirimi								// varchar NOT NULL

			)
		{
			Init();
			m_strFirma = Firma; // varchar
			m_intIslemTipi = IslemTipi; // int
			m_intListeNo = ListeNo; // int
			m_intVadeGun = VadeGun; // int
			m_lngCariID = CariID; // bigint
			m_lngStokID = StokID; // bigint
			m_blnBayatStok = BayatStok; // bit
			m_strStokBirim = StokBirim; // varchar
			m_dtmBaslangic = Baslangic; // smalldatetime
			m_dtmBitis = Bitis; // smalldatetime
			m_strParaBirimi = ParaBirimi; // varchar

		}

		/// <summary>
		/// Copies the key and then runs Load at once, with a filter on every key column, so the
		/// value fields come from the matching row if one exists.
		/// </summary>
		public StokFiyat( SqlConnection scn, SqlTransaction trn // Query-Load Constructor
			,string Firma									// varchar NOT NULL
			,int IslemTipi                                  // int NOT NULL
			,int ListeNo                                    // int NOT NULL
			,int VadeGun                                    // int NOT NULL
			,long CariID                                    // bigint NOT NULL
			,long StokID                                    // bigint NOT NULL
			,bool BayatStok									// bit NOT NULL
			,string StokBirim								// varchar NOT NULL
			,DateTime Baslangic								// smalldatetime NOT NULL
			,DateTime Bitis									// smalldatetime NOT NULL
			,string ParaBirimi								// varchar NOT NULL

			)
		{
			Init();
			m_strFirma = Firma; // varchar
			m_intIslemTipi = IslemTipi; // int
			m_intListeNo = ListeNo; // int
			m_intVadeGun = VadeGun; // int
			m_lngCariID = CariID; // bigint
			m_lngStokID = StokID; // bigint
			m_blnBayatStok = BayatStok; // bit
			m_strStokBirim = StokBirim; // varchar
			m_dtmBaslangic = Baslangic; // smalldatetime
			m_dtmBitis = Bitis; // smalldatetime
			m_strParaBirimi = ParaBirimi; // varchar

			// The flag only decides whether the filter ends in BayatStok=1 or BayatStok=0; the
			// other conditions are the same in both branches.
			if ( BayatStok == true ) 
			{
				// Single quotes in text values are doubled so the literal stays closed, e.g. A'B
				// becomes 'A''B'; dates are written as yyyy-MM-ddTHH:mm:ss, which drops fractional
				// seconds.
				ResultInfo result = Load( scn, trn, "Firma='"+m_strFirma.Replace("'", "''")+"' and IslemTipi="+m_intIslemTipi.ToString()+" and ListeNo="+m_intListeNo.ToString()+" and VadeGun="+m_intVadeGun.ToString()+" and CariID="+m_lngCariID.ToString()+" and StokID="+m_lngStokID.ToString()+" and StokBirim='"+m_strStokBirim.Replace("'", "''")+"' and Baslangic='"+m_dtmBaslangic.ToString("yyyy-MM-ddTHH:mm:ss")+"' and Bitis='"+m_dtmBitis.ToString("yyyy-MM-ddTHH:mm:ss")+"' and ParaBirimi='"+m_strParaBirimi.Replace("'", "''")+"' and BayatStok=1" );
				// A select failure is rethrown here; Data.NotFound is a success result, so when no
				// row matches, the object keeps the given key with zeroed value fields.
				if (result.Error != null) throw result.Error;
			}
			else // ( BayatStok == false )
			{
				Load( scn, trn, "Firma='"+m_strFirma.Replace("'", "''")+"' and IslemTipi="+m_intIslemTipi.ToString()+" and ListeNo="+m_intListeNo.ToString()+" and VadeGun="+m_intVadeGun.ToString()+" and CariID="+m_lngCariID.ToString()+" and StokID="+m_lngStokID.ToString()+" and StokBirim='"+m_strStokBirim.Replace("'", "''")+"' and Baslangic='"+m_dtmBaslangic.ToString("yyyy-MM-ddTHH:mm:ss")+"' and Bitis='"+m_dtmBitis.ToString("yyyy-MM-ddTHH:mm:ss")+"' and ParaBirimi='"+m_strParaBirimi.Replace("'", "''")+"' and BayatStok=0" );
			}
		}
		#endregion

		#region Load
		/// <summary>
		/// Runs select * with the caller's raw filter text, omitted only when it is the empty
		/// string, and copies the first returned row into the fields; any further rows are ignored.
		/// </summary>
		public ResultInfo Load( SqlConnection scn, SqlTransaction trn
			, string SqlWhere                               // Load Where parameters
			)
		{
			string strResult="";
			string strSql = "select * from StokFiyat";
			if ( SqlWhere != "" ) { strSql += " where " + SqlWhere; }
			strSql += ";";

			SqlCommand cmd = new SqlCommand(strSql, scn, trn);
			SqlDataReader dr;

			// Only a SqlException raised while executing the query becomes a failed result with
			// DB.SqlSelect, and the command is disposed before that return.
			try { dr = cmd.ExecuteReader(); }
			catch (System.Data.SqlClient.SqlException ex) { cmd.Dispose(); return new ResultInfo(false, "DB.SqlSelect", ex); }

			// A column overwrites its field only when it is not DBNull, so a null column keeps the
			// value the field already had; the unboxing casts need exact column types, int for the
			// int fields, bigint for the IDs, bit for the flag and a type read as double for the
			// amounts.
			if ( dr.Read() )
			{
				strResult = "Data.Found";
				if ( dr["Firma"] != DBNull.Value ) { 
					m_strFirma = dr["Firma"].ToString();

					} // if ( dr["Firma"] != DBNull.Value )
				if ( dr["IslemTipi"] != DBNull.Value ) { 
					m_intIslemTipi = (int)dr["IslemTipi"];

					} // if ( dr["IslemTipi"] != DBNull.Value )
				if ( dr["ListeNo"] != DBNull.Value ) { 
					m_intListeNo = (int)dr["ListeNo"];

					} // if ( dr["ListeNo"] != DBNull.Value )
				if ( dr["VadeGun"] != DBNull.Value ) { 
					m_intVadeGun = (int)dr["VadeGun"];

					} // if ( dr["VadeGun"] != DBNull.Value )
				if ( dr["CariID"] != DBNull.Value ) { 
					m_lngCariID = (long)dr["CariID"];

					} // if ( dr["CariID"] != DBNull.Value )
				if ( dr["StokID"] != DBNull.Value ) { 
					m_lngStokID = (long)dr["StokID"];

					} // if ( dr["StokID"] != DBNull.Value )
				if ( dr["BayatStok"] != DBNull.Value ) { 
					m_blnBayatStok = (bool)dr["BayatStok"];

					} // if ( dr["BayatStok"] != DBNull.Value )
				if ( dr["StokBirim"] != DBNull.Value ) { 
					m_strStokBirim = dr["StokBirim"].ToString();

					} // if ( dr["StokBirim"] != DBNull.Value )
				if ( dr["Baslangic"] != DBNull.Value ) { 
					m_dtmBaslangic = (DateTime)dr["Baslangic"];

					} // if ( dr["Baslangic"] != DBNull.Value )
				if ( dr["Bitis"] != DBNull.Value ) { 
					m_dtmBitis = (DateTime)dr["Bitis"];

					} // if ( dr["Bitis"] != DBNull.Value )
				if ( dr["ParaBirimi"] != DBNull.Value ) { 
					m_strParaBirimi = dr["ParaBirimi"].ToString();

					} // if ( dr["ParaBirimi"] != DBNull.Value )
				if ( dr["Fiyat"] != DBNull.Value ) { 
					m_dblFiyat = (double)dr["Fiyat"];

					} // if ( dr["Fiyat"] != DBNull.Value )
				if ( dr["AltLimit"] != DBNull.Value ) { 
					m_dblAltLimit = (double)dr["AltLimit"];

					} // if ( dr["AltLimit"] != DBNull.Value )
				if ( dr["UstLimit"] != DBNull.Value ) { 
					m_dblUstLimit = (double)dr["UstLimit"];

					} // if ( dr["UstLimit"] != DBNull.Value )
				if ( dr["IskontoYuzde"] != DBNull.Value ) { 
					m_dblIskontoYuzde = (double)dr["IskontoYuzde"];

					} // if ( dr["IskontoYuzde"] != DBNull.Value )
				if ( dr["IskontoTutar"] != DBNull.Value ) { 
					m_dblIskontoTutar = (double)dr["IskontoTutar"];

					} // if ( dr["IskontoTutar"] != DBNull.Value )

			}
			else { strResult = "Data.NotFound"; }
			// The reader is closed before the command is disposed; while it is open, the
			// connection cannot run another command unless multiple active result sets are
			// enabled.
			dr.Close();  dr.Dispose();  cmd.Dispose();
			// Found and not found both return success, so callers tell them apart by the message
			// key.
			return new ResultInfo(true, strResult);
		} // public ResultInfo Load()
		#endregion

		#region Save
		/// <summary>
		/// Selects the row with the same eleven key values, inserts a new row when none comes back
		/// and otherwise updates the first one, using commands that SqlCommandBuilder generates
		/// from that select.
		/// </summary>
		public ResultInfo Save( SqlConnection scn, SqlTransaction trn )
		{
			string strResult="";
			bool update = false;

			// The select uses the same filter as the query-load constructor, and its result schema
			// is what the command builder uses to produce the INSERT and UPDATE statements.
			SqlDataAdapter da =  new SqlDataAdapter("select * from StokFiyat where Firma='"+m_strFirma.Replace("'", "''")+"' and IslemTipi="+m_intIslemTipi.ToString()+" and ListeNo="+m_intListeNo.ToString()+" and VadeGun="+m_intVadeGun.ToString()+" and CariID="+m_lngCariID.ToString()+" and StokID="+m_lngStokID.ToString()+" and StokBirim='"+m_strStokBirim.Replace("'", "''")+"' and Baslangic='"+m_dtmBaslangic.ToString("yyyy-MM-ddTHH:mm:ss")+"' and Bitis='"+m_dtmBitis.ToString("yyyy-MM-ddTHH:mm:ss")+"' and ParaBirimi='"+m_strParaBirimi.Replace("'", "''")+"'"+(m_blnBayatStok==true ? " and BayatStok=1" : " and BayatStok=0"), scn );
			SqlCommandBuilder cb = new SqlCommandBuilder(da);
			// Commands on a connection with a pending transaction must carry that transaction, so
			// trn is set here and also on the generated insert or update command below.
			da.SelectCommand.Transaction = trn;
			DataTable dt = new DataTable();

			try { da.Fill(dt); }
			catch (System.Data.SqlClient.SqlException ex) { dt.Dispose();cb.Dispose();da.Dispose(); return new ResultInfo(false, "DB.SqlSelect", ex); }

			DataRow dr;
			// Zero rows means an insert with DB.SqlInsert; one or more means an update with
			// DB.SqlUpdate, and only the first row is changed.
			if ( dt.Rows.Count <= 0 )
			{
				strResult = "DB.SqlInsert";
				da.InsertCommand = cb.GetInsertCommand(); da.InsertCommand.Transaction = trn;
				dr = dt.NewRow();
			}
			else
			{
				strResult = "DB.SqlUpdate";
				update = true;
				da.UpdateCommand = cb.GetUpdateCommand(); da.UpdateCommand.Transaction = trn;
				dr = dt.Rows[0];
			}
			// Every column is written, key columns included; on an update the key columns receive
			// the values the row was selected by.
			dr["Firma"] = m_strFirma;
			dr["IslemTipi"] = m_intIslemTipi;
			dr["ListeNo"] = m_intListeNo;
			dr["VadeGun"] = m_intVadeGun;
			dr["CariID"] = m_lngCariID;
			dr["StokID"] = m_lngStokID;
			dr["BayatStok"] = m_blnBayatStok;
			dr["StokBirim"] = m_strStokBirim;
			dr["Baslangic"] = m_dtmBaslangic;
			dr["Bitis"] = m_dtmBitis;
			dr["ParaBirimi"] = m_strParaBirimi;
			dr["Fiyat"] = m_dblFiyat;
			dr["AltLimit"] = m_dblAltLimit;
			dr["UstLimit"] = m_dblUstLimit;
			dr["IskontoYuzde"] = m_dblIskontoYuzde;
			dr["IskontoTutar"] = m_dblIskontoTutar;
			// A row from NewRow stays detached until it is added; in the update branch the row
			// already belongs to the table, so it is not added again.
			if ( ! update ) { dt.Rows.Add(dr); }

			// Update sends the one changed row through the generated command; on a SqlException
			// the message key still names the operation that was tried.
			try { da.Update(dt); dt.AcceptChanges(); }
			catch (System.Data.SqlClient.SqlException ex) { dt.Dispose();cb.Dispose();da.Dispose(); return new ResultInfo(false, strResult, ex); }

			// The table, builder and adapter are disposed on each return path after they are
			// created.
			dt.Dispose();cb.Dispose();da.Dispose(); return new ResultInfo(true, strResult);
		} // public ResultInfo Save()
		#endregion

		#region InUse
		public long InUse( SqlConnection scn, SqlTransaction trn )
		{
			long lngInUseCount = 0;

			return lngInUseCount;
		} // public long InUse()
		#endregion

		#region Delete
		/// <summary>
		/// Deletes by the same key filter and reports the affected row count as the message, e.g.
		/// "1" when the row existed and "0" when nothing matched; both are success results.
		/// </summary>
		public ResultInfo Delete( SqlConnection scn, SqlTransaction trn )
		{
			int intCount = 0;

			// The filter is built as in Save, with BayatStok appended afterwards as 1 or 0.
			string strSql = "delete from StokFiyat where Firma='"+m_strFirma.Replace("'", "''")+"' and IslemTipi="+m_intIslemTipi.ToString()+" and ListeNo="+m_intListeNo.ToString()+" and VadeGun="+m_intVadeGun.ToString()+" and CariID="+m_lngCariID.ToString()+" and StokID="+m_lngStokID.ToString()+" and StokBirim='"+m_strStokBirim.Replace("'", "''")+"' and Baslangic='"+m_dtmBaslangic.ToString("yyyy-MM-ddTHH:mm:ss")+"' and Bitis='"+m_dtmBitis.ToString("yyyy-MM-ddTHH:mm:ss")+"' and ParaBirimi='"+m_strParaBirimi.Replace("'", "''")+"'";
			if ( m_blnBayatStok ) { strSql+=" and BayatStok=1"; } else { strSql+=" and BayatStok=0"; }

			SqlCommand cmd = new SqlCommand(strSql, scn, trn);

			try { intCount = cmd.ExecuteNonQuery(); }
			catch (System.Data.SqlClient.SqlException ex) { cmd.Dispose(); return new ResultInfo(false, "DB.SqlDelete", ex); }

			cmd.Dispose();
			return new ResultInfo(true, intCount.ToString() );
		}	// public ResultInfo Delete()
		#endregion

	} // public class StokFiyat
} // namespace telneLor
