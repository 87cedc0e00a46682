/*
 * Loads any number of NesneIslem rows with one query and keeps them as a list, adding lookup by
 * the same ten-part key. Each Load replaces the contents. IndexOf and the key indexer scan the
 * list in order, so when keys repeat the first match wins.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;

using priraTia;

namespace priraTia
{
	public class NesneIslemList : List<NesneIslem>
	{
		#region Initiate Function

		public void Init()
		{
			Clear();
		}

		#endregion

		#region Load Function

		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			// The list is cleared before the query runs, so a failed load leaves it empty rather
			// than holding the previous rows.
			Init();

			string strSql = "select * from NesneIslem";
			if(SqlWhere != "")
				strSql += " where " + SqlWhere;
			if(SqlOrder != "")
				strSql += " order by " + SqlOrder;
			strSql += ";";

			DataTable dtb = new DataTable();
			SqlDataAdapter sda = new SqlDataAdapter(strSql, scn);
			sda.SelectCommand.Transaction = trn;

			try
			{
				sda.Fill(dtb);
			}
			catch(SqlException e)
			{
				dtb.Dispose();
				sda.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}

			sda.Dispose();

			// The status text is the row count, for example "3" for three rows.
			string strResult = dtb.Rows.Count.ToString();

			NesneIslem c;

			foreach(DataRow drw in dtb.Rows)
			{
				// Key columns are cast directly, so a NULL in any of them raises
				// InvalidCastException; only Tarih is checked for NULL. This uses the in-memory
				// constructor, so no extra query runs per row.
				c = new NesneIslem((string)drw["IslemKod"], (long)drw["StokID"], (long)drw["DepoID"], (long)drw["CariID"], (string)drw["KaynakTip"], (string)drw["Marka"], (string)drw["Kod1"], (string)drw["Kod2"], (string)drw["Kod3"], (string)drw["Kod4"]);
				if(drw["Tarih"] != System.DBNull.Value)
					c.Tarih = (DateTime)drw["Tarih"];

				Add(c);
			}

			dtb.Dispose();

			return new ResultInfo(true, strResult, null);
		}


		#endregion

		#region Find Functions

		/// <summary>
		/// Strings are compared with exact, case-sensitive equality and IDs numerically. Returns -1
		/// when no element matches.
		/// </summary>
		public int IndexOf(string IslemKod, long StokID, long DepoID, long CariID, string KaynakTip, string Marka, string Kod1, string Kod2, string Kod3, string Kod4)
		{
			bool blnFound;
			foreach(NesneIslem c in this)
			{
				blnFound = true;
				if(c.IslemKod != IslemKod) blnFound = false;
				if(c.StokID != StokID) blnFound = false;
				if(c.DepoID != DepoID) blnFound = false;
				if(c.CariID != CariID) blnFound = false;
				if(c.KaynakTip != KaynakTip) blnFound = false;
				if(c.Marka != Marka) blnFound = false;
				if(c.Kod1 != Kod1) blnFound = false;
				if(c.Kod2 != Kod2) blnFound = false;
				if(c.Kod3 != Kod3) blnFound = false;
				if(c.Kod4 != Kod4) blnFound = false;
				if (blnFound)
					return IndexOf(c);
			}

			return -1;
		}

		public virtual NesneIslem this[string IslemKod, long StokID, long DepoID, long CariID, string KaynakTip, string Marka, string Kod1, string Kod2, string Kod3, string Kod4]
		{
			get
			{
				int intIndex = this.IndexOf(IslemKod, StokID, DepoID, CariID, KaynakTip, Marka, Kod1, Kod2, Kod3, Kod4);
				if(intIndex < 0)
					return null;
				else
					return base[intIndex];
			}
		}

		#endregion

	}
}
