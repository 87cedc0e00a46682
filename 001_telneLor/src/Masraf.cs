/*
 * Holds one row of the Masraf table, keyed by the pair Firma and Kod, and reads, inserts, updates
 * or deletes that row through a caller-supplied connection and transaction. Only a constructor or
 * Load sets Firma and Kod. Save and Delete both find the row by that pair, so a different pair
 * means working on a different row. Init gives every field an empty, zero or false default, which
 * stays when a column is null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	public class Masraf
	{
		private System.String m_strFirma;				public String Firma { get { return m_strFirma; } }
		private System.Int64 m_lngID;						public System.Int64 ID { get { return m_lngID; } set { m_lngID = value; } }
		private System.String m_strKod;					public String Kod { get { return m_strKod; } } 
		
		private System.String m_strIsim;					public System.String Isim { get { return m_strIsim; } set { m_strIsim = value; } }
		private System.Boolean m_blnMerkez;				public System.Boolean Merkez { get { return m_blnMerkez; } set { m_blnMerkez = value; } }
		private System.String m_strMHK;					public System.String MHK { get { return m_strMHK; } set { m_strMHK = value; } }
		private System.Int32 m_intFonksiyon;				public System.Int32 Fonksiyon { get { return m_intFonksiyon; } set { m_intFonksiyon = value; } }

		private void Init()
		{
			m_strFirma = "";
			m_lngID = 0;
			m_strKod = "";

			m_strIsim = "";
			m_blnMerkez = false;
			m_strMHK = "";
			m_intFonksiyon = 0;
		}

		public Masraf()
		{
			Init();
		}

		/// <summary>
		/// Sets only the key, and nothing is read from the database.
		/// </summary>
		public Masraf(string Firma, string Kod)
		{
			Init();
			m_strFirma = Firma;
			m_strKod = Kod;
		}

		public Masraf(SqlConnection scn, SqlTransaction trn, string Firma, string Kod)
		{
			Init();
			m_strFirma = Firma;
			m_strKod = Kod;
			// Both key parts have their single quotes doubled before they go into the where
			// clause; for example, Kod A'1 becomes 'A''1'. A failed query is thrown, while a
			// missing row leaves the defaults in place.
			ResultInfo result = this.Load(scn, trn, "Firma='" + m_strFirma.ToString().Replace("'", "''") + "' and Kod='" + m_strKod.ToString().Replace("'", "''") + "'");
			if (result.Error != null) throw result.Error;
		}

		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string strR = "";
			string strQS;
			SqlCommand scm;
			SqlDataReader drd;

			strQS = "select * from Masraf";
			if(SqlWhere != ""){ strQS = strQS + " where " + SqlWhere; }
			strQS = strQS + ";";

			scm = new SqlCommand(strQS, scn, trn);

			try { drd = scm.ExecuteReader(); }
			catch (SqlException e)
			{
				scm.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}

			// Only the first row is used. Load also overwrites Firma and Kod from that row, so a
			// where clause on other columns can move the object onto a different key.
			if(drd.Read())
			{
				strR = "Data.Found";

 				if(drd["Firma"] != System.DBNull.Value) { m_strFirma = drd["Firma"].ToString(); }
 				if(drd["ID"] != System.DBNull.Value) { m_lngID = (System.Int64)drd["ID"]; }
 				if(drd["Kod"] != System.DBNull.Value) { m_strKod = drd["Kod"].ToString(); }
 				if(drd["Isim"] != System.DBNull.Value) { m_strIsim = drd["Isim"].ToString(); }
 				if(drd["Merkez"] != System.DBNull.Value) { m_blnMerkez = (bool)drd["Merkez"]; }
 				if(drd["MHK"] != System.DBNull.Value) { m_strMHK = drd["MHK"].ToString(); }
 				// Fonksiyon is unboxed to int and Merkez to bool, so those columns must come back
 				// as exactly those types.
 				if(drd["Fonksiyon"] != System.DBNull.Value) { m_intFonksiyon = (int)drd["Fonksiyon"]; }
			}
			else
			{
				strR = "Data.NotFound";
			}

			drd.Close();
			drd.Dispose();

			return new ResultInfo(true, strR, null);
		}

		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			string strR = "";
			bool blnOld = false;
			SqlDataAdapter dataAdapter = new SqlDataAdapter("select * from Masraf where Firma=@Firma and Kod=@Kod", scn);
			dataAdapter.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
			dataAdapter.SelectCommand.Parameters.AddWithValue("@Kod", m_strKod);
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

			// If no row exists for the pair, a new row is inserted; otherwise the first row found
			// is overwritten and sent back as an update.
			if(dataTable.Rows.Count <= 0)
			{
				strR = "DB.SqlInsert";
				dataAdapter.InsertCommand = cmdBuilder.GetInsertCommand();
				// The generated insert command needs the caller's transaction as well, just like
				// the select.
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

			row["Firma"] = m_strFirma;
			row["ID"] = m_lngID;
			row["Kod"] = m_strKod;
			row["Isim"] = m_strIsim;
			row["Merkez"] = m_blnMerkez;
			row["MHK"] = m_strMHK;
			row["Fonksiyon"] = m_intFonksiyon;

			// Only a new row is added to the table; an existing row is already there and was
			// marked modified by the assignments above.
			if(!blnOld){ dataTable.Rows.Add(row); }
 
			try
			{
				dataAdapter.Update(dataTable);
				dataTable.AcceptChanges();
			}
			catch (SqlException e)
			{
				dataTable.Dispose(); cmdBuilder.Dispose(); dataAdapter.Dispose();
				// The returned message names the statement that failed, either the insert or the
				// update.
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
			SqlCommand scm = new SqlCommand("delete from Masraf where Firma=@Firma and Kod=@Kod", scn, trn);
			scm.Parameters.AddWithValue("@Firma", m_strFirma);
			scm.Parameters.AddWithValue("@Kod", m_strKod);
			try { r = scm.ExecuteNonQuery(); }
			catch (SqlException e)
			{
				scm.Dispose();
				return new ResultInfo(false, "DB.SqlDelete", e);
			}
			scm.Dispose();

			// The message is the count of deleted rows as text, and "0" means nothing matched the
			// pair.
			return new ResultInfo(true, r.ToString(), null);
		}
	}
}
