using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	////////////////////////////////////////////////////////
	// IskontoDetay Class
	////////////////////////////////////////////////////////

	/// <summary>
	/// Represents a record of IskontoDetay database table.
	/// </summary>
	public class IskontoDetay
	{
		#region Data Members

		/// <summary>
		/// IskontoID, Gurup and StokID together identify the row and are read-only after
		/// construction. Only Load can change them.
		/// </summary>
		private long m_lngIskontoID;
		private string m_strGurup;
		private long m_lngStokID;
		private IskontoTipi m_objIskontoTip;
		private double m_dblIskonto;

		#endregion

		#region Properties

		/// <summary>
		/// Gets integer type IskontoID field value.
		/// </summary>
		public long IskontoID
		{
			get { return m_lngIskontoID; }
		}
		/// <summary>
		/// Gets String type Gurup field value.
		/// </summary>
		public string Gurup
		{
			get { return m_strGurup; }
		}
		/// <summary>
		/// Gets integer type StokID field value.
		/// </summary>
		public long StokID
		{
			get { return m_lngStokID; }
		}
		/// <summary>
		/// Gets or sets IskontoTipi type IskontoTip field value.
		/// </summary>
		public IskontoTipi IskontoTip
		{
			get { return m_objIskontoTip; }
			set { m_objIskontoTip = value; }
		}
		/// <summary>
		/// Gets or sets double type Iskonto field value.
		/// </summary>
		public double Iskonto
		{
			get { return m_dblIskonto; }
			set { m_dblIskonto = value; }			
		}		

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes class specific variables.
		/// </summary>
		private void Init()
		{
			m_lngIskontoID = 0;
			m_strGurup = "";
			m_lngStokID = 0;
			// Defaults kept when no row is found or a column is NULL: percentage type and a zero
			// amount.
			m_objIskontoTip = IskontoTipi.Yuzde;
			m_dblIskonto = 0;					
		}
		
		/// <summary>
		/// Initializes a new instance of the IskontoDetay class.
		/// </summary>
		public IskontoDetay()
		{
			Init();
		}
		
		/// <summary>
		/// Initializes a new instance of the IskontoDetay class. 
		/// </summary>
		public IskontoDetay(long IskontoID, string Gurup, long StokID)
		{
			Init();
			m_lngIskontoID = IskontoID;
			m_strGurup = Gurup;
			m_lngStokID = StokID;			
		}
		
		/// <summary>
		/// Initializes a new instance of the IskontoDetay class. 
		/// </summary>
		public IskontoDetay(SqlConnection scn, SqlTransaction trn, long IskontoID, string Gurup, long StokID)
		{
			Init();
			m_lngIskontoID = IskontoID;
			m_strGurup = Gurup;
			m_lngStokID = StokID;
			// Apostrophes are doubled so a Gurup such as "A'B" stays inside the quoted literal.
			// A failed query is thrown; a missing row leaves only the key and the Init
			// defaults.
			ResultInfo result = Load(scn, trn, "IskontoID=" + m_lngIskontoID + " and Gurup='" + m_strGurup.Replace("'", "''") + "' and StokID=" + m_lngStokID);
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
			string strExp = "select * from IskontoDetay";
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
				if (dr["IskontoID"] != DBNull.Value)
				{
					// These casts unbox, so they need a bigint column for long, float for double,
					// and an IskontoTip value of the enum's underlying type. Any other type throws
					// InvalidCastException, which is not caught here.
					m_lngIskontoID = (long)dr["IskontoID"];
				}
				if (dr["Gurup"] != DBNull.Value)
				{
					m_strGurup = dr["Gurup"].ToString();
				}
				if (dr["StokID"] != DBNull.Value)
				{
					m_lngStokID = (long)dr["StokID"];
				}
				if (dr["IskontoTip"] != DBNull.Value)
				{
					m_objIskontoTip = (IskontoTipi)dr["IskontoTip"];
				}
				if (dr["Iskonto"] != DBNull.Value)
				{
					m_dblIskonto = (double)dr["Iskonto"];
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
			return new ResultInfo(true, strMsg, null);
		}

		/// <summary>
		/// Update (or insert) this instance into the database.
		/// </summary>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			string strMsg = "";
			bool blnUpdate = false;

			// This select on the key decides between insert and update, and the command builder
			// derives both commands from it.
			SqlDataAdapter da = new SqlDataAdapter("select * from IskontoDetay where IskontoID=" + m_lngIskontoID + " and Gurup=@Gurup and StokID=" + m_lngStokID, scn);
			da.SelectCommand.Parameters.AddWithValue("@Gurup", m_strGurup);
			SqlCommandBuilder cmb = new SqlCommandBuilder(da);
			// Every command runs on trn. SqlClient rejects a command that has no transaction on a
			// connection with a pending one.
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
			dr["IskontoID"] = m_lngIskontoID;
			dr["Gurup"] = m_strGurup;
			dr["StokID"] = m_lngStokID;
			dr["IskontoTip"] = m_objIskontoTip;
			dr["Iskonto"] = m_dblIskonto;
			///////////////////////////////////////////////////////////////////////////////////////////////
			// END - Save Fields
			///////////////////////////////////////////////////////////////////////////////////////////////
			
			if (!blnUpdate)
			{
				// Only a new row is added. An existing row is already in the table and marked
				// modified by the assignments above.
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
			strExp += "delete from IskontoDetay where IskontoID=" + m_lngIskontoID + " and Gurup=@Gurup and StokID=" + m_lngStokID;
			SqlCommand cmd = new SqlCommand(strExp, scn, trn);
			cmd.Parameters.AddWithValue("@Gurup", m_strGurup);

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
