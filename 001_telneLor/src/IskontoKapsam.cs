using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	////////////////////////////////////////////////////////
	// IskontoKapsam Class
	////////////////////////////////////////////////////////

	/// <summary>
	/// Represents a record of IskontoKapsam database table.
	/// </summary>
	public class IskontoKapsam
	{
		#region Data Members

		/// <summary>
		/// IskontoID, CariTip and CariID identify the row and are read-only after construction. All
		/// three are numeric, so no key needs quoting.
		/// </summary>
		private long m_lngIskontoID;
		private int m_intCariTip;
		private long m_lngCariID;
		private bool m_blnDahil;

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
		/// Gets integer type CariTip field value.
		/// </summary>
		public int CariTip
		{
			get { return m_intCariTip; }
		}
		/// <summary>
		/// Gets integer type CariID field value.
		/// </summary>
		public long CariID
		{
			get { return m_lngCariID; }
		}
		/// <summary>
		/// Gets or sets boolean type Dahil field value.
		/// </summary>
		public bool Dahil
		{
			get { return m_blnDahil; }
			set { m_blnDahil = value; }			
		}		

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes class specific variables.
		/// </summary>
		private void Init()
		{
			m_lngIskontoID = 0;
			m_intCariTip = 0;
			m_lngCariID = 0;
			// Dahil stays false when no row is found or the column is NULL.
			m_blnDahil = false;					
		}
		
		/// <summary>
		/// Initializes a new instance of the IskontoKapsam class.
		/// </summary>
		public IskontoKapsam()
		{
			Init();
		}
		
		/// <summary>
		/// Initializes a new instance of the IskontoKapsam class. 
		/// </summary>
		public IskontoKapsam(long IskontoID, int CariTip, long CariID)
		{
			Init();
			m_lngIskontoID = IskontoID;
			m_intCariTip = CariTip;
			m_lngCariID = CariID;			
		}
		
		/// <summary>
		/// Initializes a new instance of the IskontoKapsam class. 
		/// </summary>
		public IskontoKapsam(SqlConnection scn, SqlTransaction trn, long IskontoID, int CariTip, long CariID)
		{
			Init();
			m_lngIskontoID = IskontoID;
			m_intCariTip = CariTip;
			m_lngCariID = CariID;
			// A failed query is thrown; a missing row leaves the key with Dahil false.
			ResultInfo result = Load(scn, trn, "IskontoID=" + m_lngIskontoID + " and CariTip=" + m_intCariTip + " and CariID=" + m_lngCariID);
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
			string strExp = "select * from IskontoKapsam";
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
					// Unboxing casts need bigint, int and bit columns. Other types throw
					// InvalidCastException, which is not caught.
					m_lngIskontoID = (long)dr["IskontoID"];
				}
				if (dr["CariTip"] != DBNull.Value)
				{
					m_intCariTip = (int)dr["CariTip"];
				}
				if (dr["CariID"] != DBNull.Value)
				{
					m_lngCariID = (long)dr["CariID"];
				}
				if (dr["Dahil"] != DBNull.Value)
				{
					m_blnDahil = (bool)dr["Dahil"];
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

			// This select on the key decides between insert and update and is the source for the
			// builder's commands.
			SqlDataAdapter da = new SqlDataAdapter("select * from IskontoKapsam where IskontoID=" + m_lngIskontoID + " and CariTip=" + m_intCariTip + " and CariID=" + m_lngCariID, scn);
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
			dr["IskontoID"] = m_lngIskontoID;
			dr["CariTip"] = m_intCariTip;
			dr["CariID"] = m_lngCariID;
			dr["Dahil"] = m_blnDahil;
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
			strExp += "delete from IskontoKapsam where IskontoID=" + m_lngIskontoID + " and CariTip=" + m_intCariTip + " and CariID=" + m_lngCariID;
			SqlCommand cmd = new SqlCommand(strExp, scn, trn);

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
