/*
 * Loads rows of the Kullanici table into a list of Kullanici objects and finds entries by user
 * name. Load clears the list and runs a select built from optional where and order fragments in
 * the caller's transaction. It then copies each row into a new object, and the lookups search only
 * what is in memory.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	public class KullaniciList : System.Collections.Generic.List<Kullanici>
	{
		public void Init() { Clear(); }

		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			Init();
			string strQS;
			string strR;
			Kullanici tmpKullanici;

			strQS = "select * from Kullanici";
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
				// KullaniciAdi goes straight into the constructor without a DBNull check, so a
				// null name makes the cast throw.
				tmpKullanici = new Kullanici((System.String)row["KullaniciAdi"]);
				if(row["ID"] != System.DBNull.Value){ tmpKullanici.ID = (System.Int64)row["ID"]; }
				if(row["Sifre"] != System.DBNull.Value){ tmpKullanici.Sifre = (System.String)row["Sifre"]; }
				if(row["PIN"] != System.DBNull.Value){ tmpKullanici.PIN = (System.String)row["PIN"]; }
				if(row["Isim"] != System.DBNull.Value){ tmpKullanici.Isim = (System.String)row["Isim"]; }
				if(row["Soyad"] != System.DBNull.Value){ tmpKullanici.Soyad = (System.String)row["Soyad"]; }
				if(row["EPosta"] != System.DBNull.Value){ tmpKullanici.EPosta = (System.String)row["EPosta"]; }

				Add(tmpKullanici);
			}
			dataTable.Dispose();

			return new ResultInfo(true, strR, null);
		}

		public int IndexOf(System.String KullaniciAdi)
		{
			bool blnFound;

			foreach(Kullanici obj in this)
			{
				blnFound = true;
				// The string comparison is ordinal and case-sensitive, so "Ali" does not match
				// "ali".
				if(obj.KullaniciAdi != KullaniciAdi){ blnFound = false; }

				if(blnFound) { return base.IndexOf(obj); }
			}
			return -1;
		}

		public virtual Kullanici this[System.String KullaniciAdi]
		{
			get {
				int r = IndexOf(KullaniciAdi);

				// A missing name returns null.
				if(r < 0) { return null; }
				// r is an int, so this calls the list's positional indexer and not the name
				// indexer again.
				return this[r];
			}
		}
	}
}
