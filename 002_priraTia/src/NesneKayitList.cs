/*
 * Loads NesneKayit rows into a list with one query built from optional WHERE and ORDER BY text. It
 * finds items by the three-part key with an in-order scan that returns the first match.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;

using priraTia;

namespace priraTia
{
	public class NesneKayitList : List<NesneKayit>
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
			// Clearing the list first means a failed query leaves it empty.
			Init();

			string strSql = "select * from NesneKayit";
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

			string strResult = dtb.Rows.Count.ToString();

			NesneKayit c;

			foreach(DataRow drw in dtb.Rows)
			{
				// Key columns are cast without a NULL check, so a NULL key raises
				// InvalidCastException. A NULL KayitZamani leaves the load time set by the
				// constructor, and a NULL KayitIslem leaves Yeni.
				c = new NesneKayit((string)drw["KayitTip"], (string)drw["NesneTip"], (long)drw["NesneID"]);
				if(drw["KayitZamani"] != System.DBNull.Value)
					c.KayitZamani = (DateTime)drw["KayitZamani"];

				if (drw["KayitIslem"] != System.DBNull.Value)
					c.KayitIslem = (NesneKayit.KayitIslemTipi)drw["KayitIslem"];

				Add(c);
			}

			dtb.Dispose();

			return new ResultInfo(true, strResult, null);
		}


		#endregion

		#region Find Functions

		/// <summary>
		/// Returns the index of the first element equal on all three key parts, or -1 if none is.
		/// Strings are compared case-sensitively.
		/// </summary>
		public int IndexOf(string KayitTip, string NesneTip, long NesneID)
		{
			bool blnFound;
			foreach(NesneKayit c in this)
			{
				blnFound = true;
				if(c.KayitTip != KayitTip) blnFound = false;
				if(c.NesneTip != NesneTip) blnFound = false;
				if(c.NesneID != NesneID) blnFound = false;
				if (blnFound)
					return IndexOf(c);
			}

			return -1;
		}

		/// <summary>
		/// Returns null rather than throwing when the key is absent.
		/// </summary>
		public virtual NesneKayit this[string KayitTip, string NesneTip, long NesneID]
		{
			get
			{
				int intIndex = this.IndexOf(KayitTip, NesneTip, NesneID);
				if(intIndex < 0)
					return null;
				else
					return base[intIndex];
			}
		}

		#endregion

	}
}
