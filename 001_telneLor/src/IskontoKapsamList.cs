/*
 * Reads IskontoKapsam rows into a list of IskontoKapsam objects and looks entries up by IskontoID,
 * CariTip and CariID. Load empties the list, builds a select from caller-supplied filter and sort
 * text, fills a DataTable and adds one object per row. IndexOf and the key indexer scan only this
 * in-memory copy.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	////////////////////////////////////////////////////////
	// IskontoKapsamList Class
	////////////////////////////////////////////////////////

	/// <summary>
	/// Represents a strongly typed list of IskontoKapsam classes.
	/// </summary>
	public class IskontoKapsamList : System.Collections.Generic.List<IskontoKapsam>
	{
		#region Methods

		public void Init()
		{
			this.Clear();
		}

		/// <summary>
		/// Where and order text go into the SQL unchanged; passing "" for either leaves that clause
		/// out.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			// Emptying the list before the query means a select error returns with no entries
			// left.
			Init();
			string strExp = "select * from IskontoKapsam";
			if (SqlWhere != "")
			{
				strExp += " where " + SqlWhere;
			}
			if (SqlOrder != "")
			{
				strExp += " order by " + SqlOrder;
			}
			strExp += ";";
			DataTable dt = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter(strExp, scn);
			da.SelectCommand.Transaction = trn;
			try
			{
				da.Fill(dt);
			}
			catch (SqlException e)
			{
				dt.Dispose();
				da.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}
			da.Dispose();
			// The success message carries the number of rows read, e.g. "0" when nothing matched.
			string strRecords = dt.Rows.Count.ToString();
			IskontoKapsam o;
			foreach (DataRow dr in dt.Rows)
			{
				// The three key columns are cast directly, so a DBNull in any of them throws
				// InvalidCastException out of Load.
				o = new IskontoKapsam((long)dr["IskontoID"], (int)dr["CariTip"], (long)dr["CariID"]);
				///////////////////////////////////////////////////////////////////////////////////////////////
				// BEGIN - Load Fields
				///////////////////////////////////////////////////////////////////////////////////////////////
				if (dr["Dahil"] != DBNull.Value)
				{
					// A null Dahil keeps the constructor default of false.
					o.Dahil = (bool)dr["Dahil"];
				}				
				///////////////////////////////////////////////////////////////////////////////////////////////
				// END - Load Fields
				///////////////////////////////////////////////////////////////////////////////////////////////
				this.Add(o);
			}
			dt.Dispose();
			return new ResultInfo(true, strRecords, null);
		}

		/// <summary>
		/// Gets the index of the IskontoKapsam class with the given property values.
		/// </summary>
		public int IndexOf(long IskontoID, int CariTip, long CariID)
		{
			foreach (IskontoKapsam o in this)
			{
				bool blnFound = true;
				if (o.IskontoID != IskontoID)
				{
					blnFound = false;
				}
				if (o.CariTip != CariTip)
				{
					blnFound = false;
				}
				if (o.CariID != CariID)
				{
					blnFound = false;
				}
				if (blnFound)
				{
					// Returns the first position whose three keys all equal the arguments.
					return this.IndexOf(o);
				}
			}
			return -1;
		}
		/// <summary>
		/// Gets the IskontoKapsam class with the given property values.
		/// </summary>
		public virtual IskontoKapsam this[long IskontoID, int CariTip, long CariID]
		{
			get
			{
				int i = this.IndexOf(IskontoID, CariTip, CariID);
				// A negative index means no entry matched, and the indexer then gives null.
				if (i < 0)
				{
					return null;
				}				
				else
				{
					return this[i];
				}
			}
		}

		#endregion
	}
}
