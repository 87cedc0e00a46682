/*
 * Reads IskontoDetay rows into a list of IskontoDetay objects and finds entries by their
 * three-part key. Load clears the list, runs one select built from caller text, and turns each
 * DataTable row into an object. IndexOf and the three-key indexer search only what Load left in
 * memory, so they do not see later database changes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	////////////////////////////////////////////////////////
	// IskontoDetayList Class
	////////////////////////////////////////////////////////

	/// <summary>
	/// Represents a strongly typed list of IskontoDetay classes.
	/// </summary>
	public class IskontoDetayList : System.Collections.Generic.List<IskontoDetay>
	{
		#region Methods

		public void Init()
		{
			this.Clear();
		}

		/// <summary>
		/// SqlWhere and SqlOrder are pasted into the statement as they are; an empty string drops
		/// that clause, so Load(scn, trn, "", "") reads the whole table.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			// Clearing first means a failed select leaves the list empty, not holding the previous
			// results.
			Init();
			string strExp = "select * from IskontoDetay";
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
			// On success the message is the row count as text, e.g. "3" for three rows.
			string strRecords = dt.Rows.Count.ToString();
			IskontoDetay o;
			foreach (DataRow dr in dt.Rows)
			{
				// Key columns are cast with no DBNull check, so a null key throws
				// InvalidCastException, which the SqlException handler does not catch.
				o = new IskontoDetay((long)dr["IskontoID"], (string)dr["Gurup"], (long)dr["StokID"]);
				///////////////////////////////////////////////////////////////////////////////////////////////
				// BEGIN - Load Fields
				///////////////////////////////////////////////////////////////////////////////////////////////
				if (dr["IskontoTip"] != DBNull.Value)
				{
					o.IskontoTip = (IskontoTipi)dr["IskontoTip"];
				}
				if (dr["Iskonto"] != DBNull.Value)
				{
					o.Iskonto = (double)dr["Iskonto"];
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
		/// Gets the index of the IskontoDetay class with the given property values.
		/// </summary>
		public int IndexOf(long IskontoID, string Gurup, long StokID)
		{
			foreach (IskontoDetay o in this)
			{
				bool blnFound = true;
				if (o.IskontoID != IskontoID)
				{
					blnFound = false;
				}
				if (o.Gurup != Gurup)
				{
					blnFound = false;
				}
				if (o.StokID != StokID)
				{
					blnFound = false;
				}
				if (blnFound)
				{
					// Gurup is compared with C# string equality, which is ordinal and
					// case-sensitive, so "a" never matches "A".
					return this.IndexOf(o);
				}
			}
			return -1;
		}
		/// <summary>
		/// Gets the IskontoDetay class with the given property values.
		/// </summary>
		public virtual IskontoDetay this[long IskontoID, string Gurup, long StokID]
		{
			get
			{
				int i = this.IndexOf(IskontoID, Gurup, StokID);
				// A -1 from IndexOf means no match, so the indexer returns null instead of
				// throwing.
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
