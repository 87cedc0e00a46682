/*
 * Reads IskontoTanim rows into a list of IskontoTanim objects and finds entries by Firma, Islem
 * and Kod. Load clears the list, composes one select from the caller's where and order strings,
 * fills a DataTable and builds an object per row from its ID, key strings and optional columns.
 * IndexOf and the string-key indexer search only the loaded copy, not the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	////////////////////////////////////////////////////////
	// IskontoTanimList Class
	////////////////////////////////////////////////////////

	/// <summary>
	/// Represents a strongly typed list of IskontoTanim classes.
	/// </summary>
	public class IskontoTanimList : System.Collections.Generic.List<IskontoTanim>
	{
		#region Methods

		public void Init()
		{
			this.Clear();
		}

		/// <summary>
		/// Both clause strings are inserted into the SQL verbatim, and an empty one drops its
		/// clause, so empty arguments return every row.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			// The list is cleared first, so after a failed select it is empty.
			Init();
			string strExp = "select * from IskontoTanim";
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
			// Success reports how many rows came back, as text such as "12".
			string strRecords = dt.Rows.Count.ToString();
			IskontoTanim o;
			foreach (DataRow dr in dt.Rows)
			{
				// ID, Firma, Islem and Kod are cast without a DBNull check; a null in any of them
				// throws InvalidCastException out of Load.
				o = new IskontoTanim((long)dr["ID"], (string)dr["Firma"], (string)dr["Islem"], (string)dr["Kod"]);
				///////////////////////////////////////////////////////////////////////////////////////////////
				// BEGIN - Load Fields
				///////////////////////////////////////////////////////////////////////////////////////////////
				if (dr["Isim"] != DBNull.Value)
				{
					// Null Isim, POSIsim or Aktif columns keep the constructor defaults of "" and
					// false.
					o.Isim = (string)dr["Isim"];
				}
				if (dr["POSIsim"] != DBNull.Value)
				{
					o.POSIsim = (string)dr["POSIsim"];
				}
				if (dr["Aktif"] != DBNull.Value)
				{
					o.Aktif = (bool)dr["Aktif"];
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
		/// Gets the index of the IskontoTanim class with the given property values.
		/// </summary>
		public int IndexOf(string Firma, string Islem, string Kod)
		{
			foreach (IskontoTanim o in this)
			{
				bool blnFound = true;
				if (o.Firma != Firma)
				{
					blnFound = false;
				}
				if (o.Islem != Islem)
				{
					blnFound = false;
				}
				if (o.Kod != Kod)
				{
					blnFound = false;
				}
				if (blnFound)
				{
					// All three strings use ordinal, case-sensitive equality; only an entry
					// matching all three gives its position.
					return this.IndexOf(o);
				}
			}
			return -1;
		}
		/// <summary>
		/// Gets the IskontoTanim class with the given property values.
		/// </summary>
		public virtual IskontoTanim this[string Firma, string Islem, string Kod]
		{
			get
			{
				int i = this.IndexOf(Firma, Islem, Kod);
				// No match gives -1 from IndexOf, so the indexer returns null.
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
