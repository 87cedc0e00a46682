using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	////////////////////////////////////////////////////////
	// IskontoTanim Class
	////////////////////////////////////////////////////////

	/// <summary>
	/// Represents a record of IskontoTanim database table.
	/// </summary>
	public class IskontoTanim
	{
		#region Data Members

		/// <summary>
		/// Firma, Islem and Kod identify the row and are read-only after construction. ID is loaded
		/// but is not part of the key.
		/// </summary>
		private long m_lngID;
		private string m_strFirma;
		private string m_strIslem;
		private string m_strKod;
		private string m_strIsim;
		private string m_strPOSIsim;
		private bool m_blnAktif;

		#endregion

		#region Properties

		/// <summary>
		/// Gets integer type ID field value.
		/// </summary>
		public long ID
		{
			get { return m_lngID; }
		}
		/// <summary>
		/// Gets String type Firma field value.
		/// </summary>
		public string Firma
		{
			get { return m_strFirma; }
		}
		/// <summary>
		/// Gets String type Islem field value.
		/// </summary>
		public string Islem
		{
			get { return m_strIslem; }
		}
		/// <summary>
		/// Gets String type Kod field value.
		/// </summary>
		public string Kod
		{
			get { return m_strKod; }
		}
		/// <summary>
		/// Gets or sets String type Isim field value.
		/// </summary>
		public string Isim
		{
			get { return m_strIsim; }
			set { m_strIsim = value; }
		}
		/// <summary>
		/// Gets or sets String type POSIsim field value.
		/// </summary>
		public string POSIsim
		{
			get { return m_strPOSIsim; }
			set { m_strPOSIsim = value; }
		}
		/// <summary>
		/// Gets or sets boolean type Aktif field value.
		/// </summary>
		public bool Aktif
		{
			get { return m_blnAktif; }
			set { m_blnAktif = value; }			
		}		

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes class specific variables.
		/// </summary>
		private void Init()
		{
			m_lngID = 0;
			m_strFirma = "";
			m_strIslem = "";
			m_strKod = "";
			m_strIsim = "";
			m_strPOSIsim = "";
			m_blnAktif = false;					
		}
		
		/// <summary>
		/// Initializes a new instance of the IskontoTanim class.
		/// </summary>
		public IskontoTanim()
		{
			Init();
		}
		
		/// <summary>
		/// Initializes a new instance of the IskontoTanim class. 
		/// </summary>
		public IskontoTanim(long ID, string Firma, string Islem, string Kod)
		{
			Init();
			m_lngID = ID;
			m_strFirma = Firma;
			m_strIslem = Islem;
			m_strKod = Kod;			
		}
		
		/// <summary>
		/// Initializes a new instance of the IskontoTanim class. 
		/// </summary>
		public IskontoTanim(SqlConnection scn, SqlTransaction trn, string Firma, string Islem, string Kod)
		{
			// ID is not set here and comes only from Load, so a missing row leaves it 0. A null
			// Firma, Islem or Kod throws at Replace.
			Init();
			m_strFirma = Firma;
			m_strIslem = Islem;
			m_strKod = Kod;
			// Apostrophes are doubled so each value stays inside its quoted literal.
			ResultInfo result = Load(scn, trn, "Firma='" + m_strFirma.Replace("'", "''") + "' and Islem='" + m_strIslem.Replace("'", "''") + "' and Kod='" + m_strKod.Replace("'", "''") + "'");
			if (result.Error != null) throw result.Error;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Loads a database record into this instance.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string strMsg = "";
			string strExp = "select * from IskontoTanim";
			// An empty SqlWhere selects the whole table, and only the first row read is loaded.
			if (SqlWhere != "")
			{
				strExp += " where " + SqlWhere;
			}
			strExp += ";";

			SqlCommand cmd = new SqlCommand(strExp, scn, trn);
			SqlDataReader dr;
			try
			{
				dr = cmd.ExecuteReader();
			}
			catch (SqlException e)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}
			// A missing row still returns success, with "Data.NotFound", and leaves the fields
			// unchanged.
			if (dr.Read())
			{
				strMsg = "Data.Found";
				
				///////////////////////////////////////////////////////////////////////////////////////////////
				// BEGIN - Load Fields
				///////////////////////////////////////////////////////////////////////////////////////////////
				if (dr["ID"] != DBNull.Value)
				{
					// ID must be bigint and Aktif bit for these unboxing casts. Other types throw
					// InvalidCastException, which is not caught.
					m_lngID = (long)dr["ID"];
				}
				if (dr["Firma"] != DBNull.Value)
				{
					m_strFirma = dr["Firma"].ToString();
				}
				if (dr["Islem"] != DBNull.Value)
				{
					m_strIslem = dr["Islem"].ToString();
				}
				if (dr["Kod"] != DBNull.Value)
				{
					m_strKod = dr["Kod"].ToString();
				}
				if (dr["Isim"] != DBNull.Value)
				{
					m_strIsim = dr["Isim"].ToString();
				}
				if (dr["POSIsim"] != DBNull.Value)
				{
					m_strPOSIsim = dr["POSIsim"].ToString();
				}
				if (dr["Aktif"] != DBNull.Value)
				{
					m_blnAktif = (bool)dr["Aktif"];
				}				
				///////////////////////////////////////////////////////////////////////////////////////////////
				// END - Load Fields
				///////////////////////////////////////////////////////////////////////////////////////////////				
			}
			else
			{
				strMsg = "Data.NotFound";
			}
			dr.Close();
			dr.Dispose();
			cmd.Dispose();
			return new ResultInfo(true, strMsg, null);
		}

		/// <summary>
		/// Update (or insert) this instance into the database.
		/// </summary>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			string strMsg = "";
			bool blnUpdate = false;

			// The key values travel as parameters. This select decides between insert and update
			// and is the source for the builder's commands.
			SqlDataAdapter da = new SqlDataAdapter("select * from IskontoTanim where Firma=@Firma and Islem=@Islem and Kod=@Kod", scn);
			da.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
			da.SelectCommand.Parameters.AddWithValue("@Islem", m_strIslem);
			da.SelectCommand.Parameters.AddWithValue("@Kod", m_strKod);
			SqlCommandBuilder cmb = new SqlCommandBuilder(da);
			da.SelectCommand.Transaction = trn;
			DataTable dt = new DataTable();
			try
			{
				da.Fill(dt);
			}
			catch (SqlException e)
			{	
				dt.Dispose();
				cmb.Dispose();
				da.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}
			DataRow dr;
			// With no row found a new row is inserted; otherwise the first row is updated.
			if (dt.Rows.Count <= 0)
			{
				strMsg = "DB.SqlInsert";
				da.InsertCommand = cmb.GetInsertCommand();
				da.InsertCommand.Transaction = trn;
				dr = dt.NewRow();
			}
			else
			{
				strMsg = "DB.SqlUpdate";
				blnUpdate = true;
				da.UpdateCommand = cmb.GetUpdateCommand();
				da.UpdateCommand.Transaction = trn;
				dr = dt.Rows[0];
			}
			
			///////////////////////////////////////////////////////////////////////////////////////////////
			// BEGIN - Save Fields
			///////////////////////////////////////////////////////////////////////////////////////////////
			dr["Firma"] = m_strFirma;
			dr["Islem"] = m_strIslem;
			dr["Kod"] = m_strKod;
			dr["Isim"] = m_strIsim;
			dr["POSIsim"] = m_strPOSIsim;
			dr["Aktif"] = m_blnAktif;
			///////////////////////////////////////////////////////////////////////////////////////////////
			// END - Save Fields
			///////////////////////////////////////////////////////////////////////////////////////////////
			
			if (!blnUpdate)
			{
				// An existing row is already in the table, so only a new row is added.
				dt.Rows.Add(dr);
			}
			
			try
			{
				da.Update(dt);
				dt.AcceptChanges();
			}
			catch (SqlException e)
			{	
				dt.Dispose();
				cmb.Dispose();
				da.Dispose();
				// The failure message names the attempted operation, "DB.SqlInsert" or
				// "DB.SqlUpdate".
				return new ResultInfo(false, strMsg, e);
			}
			dt.Dispose();
			cmb.Dispose();
			da.Dispose();
			return new ResultInfo(true, strMsg, null);
		}

		/// <summary>
		/// Checks if this exists in a child table.
		/// </summary>
		public long InUse(SqlConnection scn, SqlTransaction trn)
		{
		    long lngChildCount = 0;
		    
			return lngChildCount;
		}

		/// <summary>
		/// Deletes this instance from the database.
		/// </summary>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			string strExp = "";
			strExp += "delete from IskontoTanim where Firma=@Firma and Islem=@Islem and Kod=@Kod";
			SqlCommand cmd = new SqlCommand(strExp, scn, trn);
			cmd.Parameters.AddWithValue("@Firma", m_strFirma);
			cmd.Parameters.AddWithValue("@Islem", m_strIslem);
			cmd.Parameters.AddWithValue("@Kod", m_strKod);

			int intRecords = 0;
			try
			{
				intRecords = cmd.ExecuteNonQuery();
			}
			catch (SqlException e)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlDelete", e);
			}
			cmd.Dispose();
			// On success the message is the deleted row count as text, "0" when nothing matched.
			return new ResultInfo(true, intRecords.ToString(), null);
		}

		#endregion
	}
}
