/*
 * Maps one row of the StokIslemPlan table to an object, keyed by Firma, Islem, DepoID, IslemGun,
 * IslemNo and StokID, and loads, saves and deletes it with SQL text built from those six values.
 * The key can be set only by a constructor or by Load; Gurup and SiraNo have public setters and
 * are the only values an update can change. All database methods run on the caller's connection
 * and transaction and return a ResultInfo whose message key is one listed in MsgList.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;
namespace telneLor
{
	// * Column Count is 8
	// * MsgList for telneLor.StokIslemPlan
	public class StokIslemPlan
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
		private string m_strIslem;
		public string Islem
		{
			get { return m_strIslem; }
		}
		private long m_lngDepoID;
		public long DepoID
		{
			get { return m_lngDepoID; }
		}
		private int m_intIslemGun;
		public int IslemGun
		{
			get { return m_intIslemGun; }
		}
		private int m_intIslemNo;
		public int IslemNo
		{
			get { return m_intIslemNo; }
		}
		private long m_lngStokID;
		public long StokID
		{
			get { return m_lngStokID; }
		}
		#endregion

		#region Normal Fields
		private string m_strGurup;
		public string Gurup
		{
			set { m_strGurup = value; }
			get { return m_strGurup; }
		}
		private long m_lngSiraNo;
		public long SiraNo
		{
			set { m_lngSiraNo = value; }
			get { return m_lngSiraNo; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Sets every field to an empty string or 0, which is what a default-constructed object
		/// keeps until Load finds a row.
		/// </summary>
		private void Init() // Variable Initializer
		{
			m_strFirma="";
			m_strIslem="";
			m_lngDepoID=0;
			m_intIslemGun=0;
			m_intIslemNo=0;
			m_lngStokID=0;
			m_strGurup="";
			m_lngSiraNo=0;
		}	

		public StokIslemPlan() // Default Constructor
		{
			Init();

		} // public StokIslemPlan()

		/// <summary>
		/// Sets the six key values without querying, so Gurup and SiraNo stay empty and 0;
		/// StokIslemPlanList.Load builds its items this way.
		/// </summary>
		public StokIslemPlan(
			string Firma									// varchar NOT NULL
			,string Islem									// varchar NOT NULL
			,long DepoID                                    // bigint NOT NULL
			,int IslemGun                                   // int NOT NULL
			,int IslemNo                                    // int NOT NULL
			,long StokID                                    // bigint NOT NULL

			)
		{
			Init();
			m_strFirma = Firma; // varchar
			m_strIslem = Islem; // varchar
			m_lngDepoID = DepoID; // bigint
			m_intIslemGun = IslemGun; // int
			m_intIslemNo = IslemNo; // int
			m_lngStokID = StokID; // bigint
		}

		/// <summary>
		/// Copies the key and loads the matching row at once.
		/// </summary>
		public StokIslemPlan( SqlConnection scn, SqlTransaction trn // Query-Load Constructor
			,string Firma									// varchar NOT NULL
			,string Islem									// varchar NOT NULL
			,long DepoID                                    // bigint NOT NULL
			,int IslemGun                                   // int NOT NULL
			,int IslemNo                                    // int NOT NULL
			,long StokID                                    // bigint NOT NULL

			)
		{
			Init();
			m_strFirma = Firma; // varchar
			m_strIslem = Islem; // varchar
			m_lngDepoID = DepoID; // bigint
			m_intIslemGun = IslemGun; // int
			m_intIslemNo = IslemNo; // int
			m_lngStokID = StokID; // bigint

			// Single quotes in text values are doubled, e.g. A'B becomes 'A''B', and numbers are
			// written with ToString; the filter has no flag or date, unlike the one in StokFiyat.
			ResultInfo result = Load( scn, trn, "Firma='"+m_strFirma.Replace("'", "''")+"' and Islem='"+m_strIslem.Replace("'", "''")+"' and DepoID="+m_lngDepoID.ToString()+" and IslemGun="+m_intIslemGun.ToString()+" and IslemNo="+m_intIslemNo.ToString()+" and StokID="+m_lngStokID.ToString() );
			// A failed select is rethrown; no match is not an error, so the object keeps the given
			// key with an empty Gurup and a SiraNo of 0.
			if (result.Error != null) throw result.Error;
		}
		#endregion

		#region Load
		/// <summary>
		/// Runs select * with the raw filter text, omitted only when it is empty, and copies the
		/// first row's non-null columns into the fields; a null column leaves its field unchanged
		/// and any extra rows are ignored.
		/// </summary>
		public ResultInfo Load( SqlConnection scn, SqlTransaction trn
			, string SqlWhere                               // Load Where parameters
			)
		{
			string strResult="";
			string strSql = "select * from StokIslemPlan";
			if ( SqlWhere != "" ) { strSql += " where " + SqlWhere; }
			strSql += ";";

			SqlCommand cmd = new SqlCommand(strSql, scn, trn);
			SqlDataReader dr;

			// A SqlException during execution gives a failed result with DB.SqlSelect.
			try { dr = cmd.ExecuteReader(); }
			catch (System.Data.SqlClient.SqlException ex) { cmd.Dispose(); return new ResultInfo(false, "DB.SqlSelect", ex); }

			if ( dr.Read() )
			{
				strResult = "Data.Found";
				if ( dr["Firma"] != DBNull.Value ) { 
					m_strFirma = dr["Firma"].ToString();

					} // if ( dr["Firma"] != DBNull.Value )
				if ( dr["Islem"] != DBNull.Value ) { 
					m_strIslem = dr["Islem"].ToString();

					} // if ( dr["Islem"] != DBNull.Value )
				// The long unboxing needs a bigint column and the int unboxing an int column; any
				// other column type throws at the cast.
				if ( dr["DepoID"] != DBNull.Value ) { 
					m_lngDepoID = (long)dr["DepoID"];

					} // if ( dr["DepoID"] != DBNull.Value )
				if ( dr["IslemGun"] != DBNull.Value ) { 
					m_intIslemGun = (int)dr["IslemGun"];

					} // if ( dr["IslemGun"] != DBNull.Value )
				if ( dr["IslemNo"] != DBNull.Value ) { 
					m_intIslemNo = (int)dr["IslemNo"];

					} // if ( dr["IslemNo"] != DBNull.Value )
				if ( dr["StokID"] != DBNull.Value ) { 
					m_lngStokID = (long)dr["StokID"];

					} // if ( dr["StokID"] != DBNull.Value )
				if ( dr["Gurup"] != DBNull.Value ) { 
					m_strGurup = dr["Gurup"].ToString();

					} // if ( dr["Gurup"] != DBNull.Value )
				if ( dr["SiraNo"] != DBNull.Value ) { 
					m_lngSiraNo = (long)dr["SiraNo"];

					} // if ( dr["SiraNo"] != DBNull.Value )

			}
			else { strResult = "Data.NotFound"; }
			// The reader must be closed before another command can run on this connection.
			dr.Close();  dr.Dispose();  cmd.Dispose();
			return new ResultInfo(true, strResult);
		} // public ResultInfo Load()
		#endregion

		#region Save
		/// <summary>
		/// Selects by the six key values, then inserts a new row if none matched or updates the
		/// first matched row, through commands that SqlCommandBuilder generates from this select.
		/// </summary>
		public ResultInfo Save( SqlConnection scn, SqlTransaction trn )
		{
			string strResult="";
			bool update = false;

			SqlDataAdapter da =  new SqlDataAdapter("select * from StokIslemPlan where Firma='"+m_strFirma.Replace("'", "''")+"' and Islem='"+m_strIslem.Replace("'", "''")+"' and DepoID="+m_lngDepoID.ToString()+" and IslemGun="+m_intIslemGun.ToString()+" and IslemNo="+m_intIslemNo.ToString()+" and StokID="+m_lngStokID.ToString(), scn );
			SqlCommandBuilder cb = new SqlCommandBuilder(da);
			// Every command run inside the caller's transaction must have trn set, including the
			// generated ones below.
			da.SelectCommand.Transaction = trn;
			DataTable dt = new DataTable();

			try { da.Fill(dt); }
			catch (System.Data.SqlClient.SqlException ex) { dt.Dispose();cb.Dispose();da.Dispose(); return new ResultInfo(false, "DB.SqlSelect", ex); }

			DataRow dr;
			// No rows means an insert with the message DB.SqlInsert; otherwise the first row is
			// updated with DB.SqlUpdate.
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
			dr["Firma"] = m_strFirma;
			dr["Islem"] = m_strIslem;
			dr["DepoID"] = m_lngDepoID;
			dr["IslemGun"] = m_intIslemGun;
			dr["IslemNo"] = m_intIslemNo;
			dr["StokID"] = m_lngStokID;
			dr["Gurup"] = m_strGurup;
			dr["SiraNo"] = m_lngSiraNo;
			// Only a new row needs adding; the row being updated is already in the table.
			if ( ! update ) { dt.Rows.Add(dr); }

			// On a SqlException the result keeps the message of the operation that was attempted.
			try { da.Update(dt); dt.AcceptChanges(); }
			catch (System.Data.SqlClient.SqlException ex) { dt.Dispose();cb.Dispose();da.Dispose(); return new ResultInfo(false, strResult, ex); }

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
		/// Deletes by the same six-value filter and returns the number of deleted rows as the
		/// message, where "0" means nothing matched but is still a success.
		/// </summary>
		public ResultInfo Delete( SqlConnection scn, SqlTransaction trn )
		{
			int intCount = 0;

			SqlCommand cmd = new SqlCommand("delete from StokIslemPlan where Firma='"+m_strFirma.Replace("'", "''")+"' and Islem='"+m_strIslem.Replace("'", "''")+"' and DepoID="+m_lngDepoID.ToString()+" and IslemGun="+m_intIslemGun.ToString()+" and IslemNo="+m_intIslemNo.ToString()+" and StokID="+m_lngStokID.ToString(), scn, trn);

			try { intCount = cmd.ExecuteNonQuery(); }
			catch (System.Data.SqlClient.SqlException ex) { cmd.Dispose(); return new ResultInfo(false, "DB.SqlDelete", ex); }

			cmd.Dispose();
			return new ResultInfo(true, intCount.ToString() );
		}	// public ResultInfo Delete()
		#endregion

	} // public class StokIslemPlan
} // namespace telneLor
