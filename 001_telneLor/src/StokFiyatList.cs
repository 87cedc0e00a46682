/*
 * Holds StokFiyat objects loaded in bulk from the StokFiyat table and finds them by their full
 * key. Load clears the list, fills a DataTable with one query built from the caller's raw filter
 * and order text, and turns each row into a StokFiyat without any further database access. IndexOf
 * and the key indexer then search the list in memory by comparing all eleven key values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using priraTia;

namespace telneLor
{
	public class StokFiyatList : List<StokFiyat>
	{
		/// <summary>
		/// Empties the list; because Load calls this first, a failed query leaves the list empty
		/// rather than holding its previous contents.
		/// </summary>
		public void Init()
		{
			this.Clear();
		} // public void Init()

		/// <summary>
		/// Filter and order text are appended as given, each omitted only when it is the empty
		/// string; a successful result carries the row count as text, e.g. "3" for three rows.
		/// </summary>
		public ResultInfo Load( SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder )
		{
			Init();
			string strSql = "select * from StokFiyat";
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
				// Uses the non-loading constructor, so no query runs per row; the key columns are
				// cast without a DBNull check and must not be null, while the five value columns
				// below are set only when present.
				StokFiyat stokfiyat = new StokFiyat( (string)dr["Firma"], (int)dr["IslemTipi"], (int)dr["ListeNo"], (int)dr["VadeGun"], (long)dr["CariID"], (long)dr["StokID"], (bool)dr["BayatStok"], (string)dr["StokBirim"], (DateTime)dr["Baslangic"], (DateTime)dr["Bitis"], (string)dr["ParaBirimi"] );
				if ( dr["Fiyat"] != DBNull.Value ) {
					stokfiyat.Fiyat = (double)dr["Fiyat"];

					} // if ( dr["Fiyat"] != DBNull.Value )
				if ( dr["AltLimit"] != DBNull.Value ) {
					stokfiyat.AltLimit = (double)dr["AltLimit"];

					} // if ( dr["AltLimit"] != DBNull.Value )
				if ( dr["UstLimit"] != DBNull.Value ) {
					stokfiyat.UstLimit = (double)dr["UstLimit"];

					} // if ( dr["UstLimit"] != DBNull.Value )
				if ( dr["IskontoYuzde"] != DBNull.Value ) {
					stokfiyat.IskontoYuzde = (double)dr["IskontoYuzde"];

					} // if ( dr["IskontoYuzde"] != DBNull.Value )
				if ( dr["IskontoTutar"] != DBNull.Value ) {
					stokfiyat.IskontoTutar = (double)dr["IskontoTutar"];

					} // if ( dr["IskontoTutar"] != DBNull.Value )

				this.Add( stokfiyat );
			}

			dt.Dispose();
			return new ResultInfo(true, strResult);
		} 	// public ResultInfo Load()


		/// <summary>
		/// Compares each item on every key value, strings and dates by exact equality, and returns
		/// the position of the first item that matches all of them, or -1 when none does.
		/// </summary>
		public int IndexOf( string Firma, int IslemTipi, int ListeNo, int VadeGun, long CariID, long StokID, bool BayatStok, string StokBirim, DateTime Baslangic, DateTime Bitis, string ParaBirimi )
		{
			bool match;
			foreach ( StokFiyat stokfiyat in this ) {
				match = true;
				if ( stokfiyat.Firma != Firma ) { match = false; }
				if ( stokfiyat.IslemTipi != IslemTipi ) { match = false; }
				if ( stokfiyat.ListeNo != ListeNo ) { match = false; }
				if ( stokfiyat.VadeGun != VadeGun ) { match = false; }
				if ( stokfiyat.CariID != CariID ) { match = false; }
				if ( stokfiyat.StokID != StokID ) { match = false; }
				if ( stokfiyat.BayatStok != BayatStok ) { match = false; }
				if ( stokfiyat.StokBirim != StokBirim ) { match = false; }
				if ( stokfiyat.Baslangic != Baslangic ) { match = false; }
				if ( stokfiyat.Bitis != Bitis ) { match = false; }
				if ( stokfiyat.ParaBirimi != ParaBirimi ) { match = false; }

				// This one-argument IndexOf is the List method, which returns this same object's
				// position.
				if ( match ) { return this.IndexOf(stokfiyat); }
			}
			return -1;
		} // public int IndexOf()

		public virtual StokFiyat this[  string Firma, int IslemTipi, int ListeNo, int VadeGun, long CariID, long StokID, bool BayatStok, string StokBirim, DateTime Baslangic, DateTime Bitis, string ParaBirimi ]
		{
			get
			{
				// Returns null instead of throwing when no item has this key.
				int i = IndexOf( Firma, IslemTipi, ListeNo, VadeGun, CariID, StokID, BayatStok, StokBirim, Baslangic, Bitis, ParaBirimi );
				if ( i < 0 ) { return null; }
				return this[i];
			}
		} // public virtual StokFiyat this[  string Firma, int IslemTipi, int ListeNo, int VadeGun, long CariID, long StokID, bool BayatStok, string StokBirim, DateTime Baslangic, DateTime Bitis, string ParaBirimi ]

	} // public class StokFiyatList : List<StokFiyat>
} // namespace telneLor
