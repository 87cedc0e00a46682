/*
 * Loads rows of the Masraf table into a list of Masraf objects and finds entries by the Firma and
 * Kod pair. Load clears the list first, so each call replaces the contents. It fills a DataTable
 * in the caller's transaction, and the lookups search only the loaded objects.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	public class MasrafList : System.Collections.Generic.List<Masraf>
	{
		public void Init() { Clear(); }

		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			Init();
			string strQS;
			string strR;
			Masraf tmpMasraf;

			strQS = "select * from Masraf";
			if(SqlWhere != ""){ strQS = strQS + " where " + SqlWhere; }
			if(SqlOrder != ""){ strQS = strQS + " order by " + SqlOrder; }
			strQS = strQS + ";";
			DataTable dataTable = new DataTable();

			SqlDataAdapter dataAdapter = new SqlDataAdapter(strQS, scn);
			dataAdapter.SelectCommand.Transaction = trn;

			try { dataAdapter.Fill(dataTable); }
			catch (SqlException e)
			{
				dataTable.Dispose(); dataAdapter.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}
			dataAdapter.Dispose();
			strR = dataTable.Rows.Count.ToString();

			foreach(DataRow row in dataTable.Rows)
			{
				// Firma and Kod are cast without a DBNull check, so a null in either column makes
				// the cast throw.
				tmpMasraf = new Masraf((System.String)row["Firma"], (System.String)row["Kod"]);
				if(row["ID"] != System.DBNull.Value){ tmpMasraf.ID = (System.Int64)row["ID"]; }
				if(row["Isim"] != System.DBNull.Value){ tmpMasraf.Isim = (System.String)row["Isim"]; }
				if(row["Merkez"] != System.DBNull.Value){ tmpMasraf.Merkez = (System.Boolean)row["Merkez"]; }
				if(row["MHK"] != System.DBNull.Value){ tmpMasraf.MHK = (System.String)row["MHK"]; }
				if(row["Fonksiyon"] != System.DBNull.Value){ tmpMasraf.Fonksiyon = (System.Int32)row["Fonksiyon"]; }

				Add(tmpMasraf);
			}
			dataTable.Dispose();

			return new ResultInfo(true, strR, null);
		}

		public int IndexOf(System.String Firma, System.String Kod)
		{
			bool blnFound;

			foreach(Masraf obj in this)
			{
				blnFound = true;
				// Both parts must match, and they are compared case-sensitively; for example,
				// searching for Firma "A", Kod "01" skips an entry with Firma "A", Kod "02".
				if(obj.Firma != Firma){ blnFound = false; } 
				if(obj.Kod != Kod){ blnFound = false; }

				if(blnFound) { return base.IndexOf(obj); }
			}
			return -1;
		}

		public virtual Masraf this[System.String Firma, System.String Kod]
		{
			get {
				int r = IndexOf(Firma, Kod);

				// No match returns null; otherwise the int indexer returns the stored object.
				if(r < 0) { return null; }
				return this[r];
			}
		}
	}
}
