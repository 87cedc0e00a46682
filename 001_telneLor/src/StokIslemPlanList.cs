/*
 * Holds StokIslemPlan objects loaded with one query and finds them by their six key values. Load
 * clears the list, fills a DataTable from the caller's raw filter and order text, and builds each
 * item with the non-loading constructor, so nothing more is read per row. IndexOf and the key
 * indexer then search the list in memory.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using priraTia;

namespace telneLor
{
	// * Column Count is 8

	public class StokIslemPlanList : List<StokIslemPlan>
	{
		public void Init()
		{
			this.Clear();
		} // public void Init()

		/// <summary>
		/// A successful result carries the row count as text; a failed query returns DB.SqlSelect
		/// with the list already emptied by Init.
		/// </summary>
		public ResultInfo Load( SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder )
		{
			Init();
			string strSql = "select * from StokIslemPlan";
			if ( SqlWhere != "" ) { strSql += " where " + SqlWhere; }
			if ( SqlOrder != "" ) { strSql += " order by " + SqlOrder; }
			strSql += ";";

			DataTable dt = new DataTable();
			SqlDataAdapter da =  new SqlDataAdapter(strSql, scn);
			da.SelectCommand.Transaction = trn;
			try { da.Fill(dt); }
			catch (System.Data.SqlClient.SqlException ex) { dt.Dispose();da.Dispose(); return new ResultInfo(false, "DB.SqlSelect", ex); }

			da.Dispose();
			string strResult = dt.Rows.Count.ToString();

			foreach ( DataRow dr in dt.Rows )
			{
				// Key columns are cast without a null check; Gurup and SiraNo are set only when
				// not DBNull, otherwise they keep Init's empty string and 0.
				StokIslemPlan stokislemplan = new StokIslemPlan( (string)dr["Firma"], (string)dr["Islem"], (long)dr["DepoID"], (int)dr["IslemGun"], (int)dr["IslemNo"], (long)dr["StokID"] );
				if ( dr["Gurup"] != DBNull.Value ) {
					stokislemplan.Gurup = (string)dr["Gurup"];

					} // if ( dr["Gurup"] != DBNull.Value )
				if ( dr["SiraNo"] != DBNull.Value ) {
					stokislemplan.SiraNo = (long)dr["SiraNo"];

					} // if ( dr["SiraNo"] != DBNull.Value )

				this.Add( stokislemplan );
			}

			dt.Dispose();
			return new ResultInfo(true, strResult);
		} 	// public ResultInfo Load()


		/// <summary>
		/// Scans the list comparing all six values exactly and returns the first matching position
		/// or -1; the indexer below turns -1 into null.
		/// </summary>
		public int IndexOf( string Firma, string Islem, long DepoID, int IslemGun, int IslemNo, long StokID )
		{
			bool match;
			foreach ( StokIslemPlan stokislemplan in this ) {
				match = true;
				if ( stokislemplan.Firma != Firma ) { match = false; }
				if ( stokislemplan.Islem != Islem ) { match = false; }
				if ( stokislemplan.DepoID != DepoID ) { match = false; }
				if ( stokislemplan.IslemGun != IslemGun ) { match = false; }
				if ( stokislemplan.IslemNo != IslemNo ) { match = false; }
				if ( stokislemplan.StokID != StokID ) { match = false; }

				if ( match ) { return this.IndexOf(stokislemplan); }
			}
			return -1;
		} // public int IndexOf()

		public virtual StokIslemPlan this[  string Firma, string Islem, long DepoID, int IslemGun, int IslemNo, long StokID ]
		{
			get
			{
				int i = IndexOf( Firma, Islem, DepoID, IslemGun, IslemNo, StokID );
				if ( i < 0 ) { return null; }
				return this[i];
			}
		} // public virtual StokIslemPlan this[  string Firma, string Islem, long DepoID, int IslemGun, int IslemNo, long StokID ]

	} // public class StokIslemPlanList : List<StokIslemPlan>
} // namespace telneLor
