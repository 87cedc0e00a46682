/*
 * Holds one row of the Kullanici table, keyed by the user name, and reads, writes or deletes that
 * row through a caller-supplied connection and transaction. The three-argument constructor and
 * Load fill the fields from the first row of a select. Save looks the row up by name and then
 * inserts or updates it, and Delete removes the rows with that name. Init sets every field to 0 or
 * an empty string, and columns that are null keep those values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	public class Kullanici
	{
		private System.Int64 m_lngID;						public System.Int64 ID { get { return m_lngID; } set { m_lngID = value; } }
		/// <summary>
		/// The user name has no setter: a constructor fixes it or Load replaces it, and Save and
		/// Delete use it as the row key.
		/// </summary>
		private System.String m_strKullaniciAdi;	public string KullaniciAdi { get { return m_strKullaniciAdi; } }
		
		private System.String m_strSifre;				public System.String Sifre { get { return m_strSifre; } set { m_strSifre = value; } }
		private System.String m_strPIN;					public System.String PIN { get { return m_strPIN; } set { m_strPIN = value; } }
		private System.String m_strIsim;					public System.String Isim { get { return m_strIsim; } set { m_strIsim = value; } }
		private System.String m_strSoyad;					public System.String Soyad { get { return m_strSoyad; } set { m_strSoyad = value; } }
		private System.String m_strEPosta;				public System.String EPosta { get { return m_strEPosta; } set { m_strEPosta = value; } }

		private void Init()
		{
			m_lngID = 0;
			m_strKullaniciAdi = "";

			m_strSifre = "";
			m_strPIN = "";
			m_strIsim = "";
			m_strSoyad = "";
			m_strEPosta = "";
		}

		public Kullanici()
		{
			Init();
		}

		public Kullanici(string KullaniciAdi)
		{
			Init();
			m_strKullaniciAdi = KullaniciAdi;
		}

		public Kullanici(SqlConnection scn, SqlTransaction trn, string KullaniciAdi)
		{
			Init();
			m_strKullaniciAdi = KullaniciAdi;
			// Single quotes in the name are doubled so that it stays one string literal; for
			// example, O'Neil becomes 'O''Neil'. A database error is rethrown, but a missing row
			// is not treated as an error, and the object then keeps its defaults with the given
			// name.
			ResultInfo result = this.Load(scn, trn, "KullaniciAdi='" + m_strKullaniciAdi.ToString().Replace("'", "''") + "'");
			if (result.Error != null) throw result.Error;
		}

		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string strR = "";
			string strQS;
			SqlCommand scm;
			SqlDataReader drd;

			strQS = "select * from Kullanici";
			if(SqlWhere != ""){ strQS = strQS + " where " + SqlWhere; }
			strQS = strQS + ";";

			scm = new SqlCommand(strQS, scn, trn);

			try { drd = scm.ExecuteReader(); }
			catch (SqlException e)
			{
				scm.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}

			// Only the first row is read, and any further matches are ignored.
			if(drd.Read())
			{
				strR = "Data.Found";

 				if(drd["ID"] != System.DBNull.Value) { m_lngID = (System.Int64)drd["ID"]; }
 				if(drd["KullaniciAdi"] != System.DBNull.Value) { m_strKullaniciAdi = drd["KullaniciAdi"].ToString(); }
 				if(drd["Sifre"] != System.DBNull.Value) { m_strSifre = drd["Sifre"].ToString(); }
 				if(drd["PIN"] != System.DBNull.Value) { m_strPIN = drd["PIN"].ToString(); }
 				if(drd["Isim"] != System.DBNull.Value) { m_strIsim = drd["Isim"].ToString(); }
 				if(drd["Soyad"] != System.DBNull.Value) { m_strSoyad = drd["Soyad"].ToString(); }
 				if(drd["EPosta"] != System.DBNull.Value) { m_strEPosta = drd["EPosta"].ToString(); }
			}
			else
			{
				strR = "Data.NotFound";
			}

			drd.Close();
			drd.Dispose();
			scm.Dispose();

			return new ResultInfo(true, strR, null);
		}

		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			string strR = "";
			bool blnOld = false;
			SqlDataAdapter dataAdapter = new SqlDataAdapter("select * from Kullanici where KullaniciAdi=@KullaniciAdi", scn);
			dataAdapter.SelectCommand.Parameters.AddWithValue("@KullaniciAdi", m_strKullaniciAdi);
			SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(dataAdapter);

			dataAdapter.SelectCommand.Transaction = trn;

			DataTable dataTable = new DataTable();
			DataRow row;

			try { dataAdapter.Fill(dataTable); }
			catch (SqlException e)
			{
				dataTable.Dispose(); cmdBuilder.Dispose(); dataAdapter.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}

			// If no row matches, a new row is inserted; otherwise the first matching row is
			// updated in place. SqlCommandBuilder can only produce the update command when the
			// select returns key column information for the table.
			if(dataTable.Rows.Count <= 0)
			{
				strR = "DB.SqlInsert";
				dataAdapter.InsertCommand = cmdBuilder.GetInsertCommand();
				// The commands generated by the builder get the caller's transaction set here as
				// well, just as the select did, before Update runs them.
				dataAdapter.InsertCommand.Transaction = trn;

				row = dataTable.NewRow();
			}
			else
			{
				strR = "DB.SqlUpdate";
				blnOld = true;
				dataAdapter.UpdateCommand = cmdBuilder.GetUpdateCommand();
				dataAdapter.UpdateCommand.Transaction = trn;

				row = dataTable.Rows[0];
			}

			row["ID"] = m_lngID;
			row["KullaniciAdi"] = m_strKullaniciAdi;
			row["Sifre"] = m_strSifre;
			row["PIN"] = m_strPIN;
			row["Isim"] = m_strIsim;
			row["Soyad"] = m_strSoyad;
			row["EPosta"] = m_strEPosta;

			// A new row must be added to the table so that Update sees it as added; an existing
			// row is already tracked and was marked modified by the assignments above.
			if(!blnOld){ dataTable.Rows.Add(row); }
 
			try
			{
				dataAdapter.Update(dataTable);
				dataTable.AcceptChanges();
			}
			catch (SqlException e)
			{
				dataTable.Dispose(); cmdBuilder.Dispose(); dataAdapter.Dispose();
				// On failure the message tells whether the insert or the update was attempted.
				return new ResultInfo(false, strR, e);
			}

			dataTable.Dispose();
			cmdBuilder.Dispose();
			dataAdapter.Dispose();

			return new ResultInfo(true, strR, null);
		}

		public System.Int64 InUse(SqlConnection scn, SqlTransaction trn)
		{
			return 0;
		}

		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			int r = 0;
			SqlCommand scm = new SqlCommand("delete from Kullanici where KullaniciAdi=@KullaniciAdi", scn, trn);
			scm.Parameters.AddWithValue("@KullaniciAdi", m_strKullaniciAdi);
			try { r = scm.ExecuteNonQuery(); }
			catch (SqlException e)
			{
				scm.Dispose();
				return new ResultInfo(false, "DB.SqlDelete", e);
			}
			scm.Dispose();

			// The message is the number of deleted rows as text, and it is "0" when no row had
			// this name.
			return new ResultInfo(true, r.ToString(), null);
		}
	}
}
