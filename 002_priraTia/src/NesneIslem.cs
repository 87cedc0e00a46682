/*
 * Keeps one row of the NesneIslem table in memory, identified by ten key columns (IslemKod,
 * StokID, DepoID, CariID, KaynakTip, Marka, Kod1 to Kod4), plus Tarih. Every database method takes
 * an open SqlConnection and its SqlTransaction from the caller. Load copies the first row that
 * matches a raw WHERE text. Save looks up the key and then inserts or updates through a
 * SqlCommandBuilder. Delete removes rows that match the key. Database errors come back inside a
 * ResultInfo rather than being thrown, except in the loading constructor, which rethrows them.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using priraTia;

namespace priraTia
{
	public class NesneIslem
	{
		#region Fields

		/// <summary>
		/// This is the first of the ten key fields, which run through m_strKod4. Save and Delete
		/// match rows on all ten, so changing any one of them makes the object address a different
		/// row.
		/// </summary>
		private string m_strIslemKod;
		private long m_lngStokID;
		private long m_lngDepoID;
		private long m_lngCariID;
		private string m_strKaynakTip;
		private string m_strMarka;
		private string m_strKod1;
		private string m_strKod2;
		private string m_strKod3;
		private string m_strKod4;
		/// <summary>
		/// Tarih is the only non-key value. Init gives it a fixed early default, and Load
		/// overwrites it only when the column is not NULL.
		/// </summary>
		private DateTime m_dtmTarih;

		#endregion

		#region Properties

		/// <summary>
		/// The key properties are read-only, so the key can be set only by a constructor or by
		/// Load. Tarih alone has a setter.
		/// </summary>
		public string IslemKod
		{
			get { return m_strIslemKod; }
		}
		public long StokID
		{
			get { return m_lngStokID; }
		}
		public long DepoID
		{
			get { return m_lngDepoID; }
		}
		public long CariID
		{
			get { return m_lngCariID; }
		}
		public string KaynakTip
		{
			get { return m_strKaynakTip; }
		}
		public string Marka
		{
			get { return m_strMarka; }
		}
		public string Kod1
		{
			get { return m_strKod1; }
		}
		public string Kod2
		{
			get { return m_strKod2; }
		}
		public string Kod3
		{
			get { return m_strKod3; }
		}
		public string Kod4
		{
			get { return m_strKod4; }
		}
		public DateTime Tarih
		{
			get { return m_dtmTarih; }
			set
			{
				m_dtmTarih = value;
			}
		}

		#endregion

		#region Initiate Function

		/// <summary>
		/// Gives every field a non-null starting value, so a parameterless object binds empty
		/// strings and zero IDs in Save and Delete.
		/// </summary>
		private void Init()
		{
			m_strIslemKod = "";
			m_lngStokID = 0;
			m_lngDepoID = 0;
			m_lngCariID = 0;
			m_strKaynakTip = "";
			m_strMarka = "";
			m_strKod1 = "";
			m_strKod2 = "";
			m_strKod3 = "";
			m_strKod4 = "";
			m_dtmTarih = new DateTime(1900,1,1);
		}

		#endregion

		#region Constructors

		public NesneIslem()
		{
			Init();
		}

		/// <summary>
		/// Sets the key in memory only and runs no query. Tarih keeps its Init default until it is
		/// assigned.
		/// </summary>
		public NesneIslem(string IslemKod, long StokID, long DepoID, long CariID, string KaynakTip, string Marka, string Kod1, string Kod2, string Kod3, string Kod4)
		{
			Init();

			m_strIslemKod = IslemKod;
			m_lngStokID = StokID;
			m_lngDepoID = DepoID;
			m_lngCariID = CariID;
			m_strKaynakTip = KaynakTip;
			m_strMarka = Marka;
			m_strKod1 = Kod1;
			m_strKod2 = Kod2;
			m_strKod3 = Kod3;
			m_strKod4 = Kod4;
		}

		public NesneIslem(SqlConnection scn, SqlTransaction trn, string IslemKod, long StokID, long DepoID, long CariID, string KaynakTip, string Marka, string Kod1, string Kod2, string Kod3, string Kod4)
		{
			Init();
			
			m_strIslemKod = IslemKod;
			m_lngStokID = StokID;
			m_lngDepoID = DepoID;
			m_lngCariID = CariID;
			m_strKaynakTip = KaynakTip;
			m_strMarka = Marka;
			m_strKod1 = Kod1;
			m_strKod2 = Kod2;
			m_strKod3 = Kod3;
			m_strKod4 = Kod4;

			// The WHERE text is built by concatenation. Single quotes in strings are doubled, so
			// a'b becomes 'a''b', and IDs go in as plain numbers. A null string argument fails at
			// Replace.
			ResultInfo result = Load(scn, trn, "IslemKod='" + m_strIslemKod.Replace("'", "''") + "' and StokID=" + m_lngStokID + " and DepoID=" + m_lngDepoID + " and CariID=" + m_lngCariID + " and KaynakTip='" + m_strKaynakTip.Replace("'", "''") + "' and Marka='" + m_strMarka.Replace("'", "''") + "' and Kod1='" + m_strKod1.Replace("'", "''") + "' and Kod2='" + m_strKod2.Replace("'", "''") + "' and Kod3='" + m_strKod3.Replace("'", "''") + "' and Kod4='" + m_strKod4.Replace("'", "''") + "'");
			// Only a database error is thrown here. If no row matches, Load reports Data.NotFound
			// and the object keeps the given key and the default Tarih.
			if (result.Error != null) throw result.Error;
		}

		#endregion

		#region Load Function

		/// <summary>
		/// SqlWhere is appended verbatim after "where", and an empty SqlWhere reads the whole
		/// table. Only the first returned row is copied. The status is Data.Found or Data.NotFound,
		/// and both come with success set to true.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string strResult = "";

			string strSql = "select * from NesneIslem";
			if(SqlWhere != "")
				strSql += " where " + SqlWhere;
			strSql += ";";
			SqlCommand cmd = new SqlCommand(strSql, scn, trn);
			SqlDataReader drd;

			try
			{
				drd = cmd.ExecuteReader();
			}
			catch(SqlException e)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}

			if(drd.Read())
			{
				strResult = "Data.Found";

				// A NULL column leaves the field at its current value, which is either the Init
				// default or the constructor argument.
				if(drd["IslemKod"]!=System.DBNull.Value)
					m_strIslemKod = drd["IslemKod"].ToString();
				// Unboxing with (long) succeeds only when the column comes back as Int64, that is,
				// a bigint column.
				if(drd["StokID"]!=System.DBNull.Value)
					m_lngStokID = (long)(drd["StokID"]);
				if(drd["DepoID"]!=System.DBNull.Value)
					m_lngDepoID = (long)(drd["DepoID"]);
				if(drd["CariID"]!=System.DBNull.Value)
					m_lngCariID = (long)(drd["CariID"]);
				if(drd["KaynakTip"]!=System.DBNull.Value)
					m_strKaynakTip = drd["KaynakTip"].ToString();
				if(drd["Marka"]!=System.DBNull.Value)
					m_strMarka = drd["Marka"].ToString();
				if(drd["Kod1"]!=System.DBNull.Value)
					m_strKod1 = drd["Kod1"].ToString();
				if(drd["Kod2"]!=System.DBNull.Value)
					m_strKod2 = drd["Kod2"].ToString();
				if(drd["Kod3"]!=System.DBNull.Value)
					m_strKod3 = drd["Kod3"].ToString();
				if(drd["Kod4"]!=System.DBNull.Value)
					m_strKod4 = drd["Kod4"].ToString();
				if(drd["Tarih"]!=System.DBNull.Value)
					m_dtmTarih = (DateTime)(drd["Tarih"]);
			}
			else
				strResult = "Data.NotFound";

			drd.Close();
			drd.Dispose();
			
			return new ResultInfo(true, strResult, null);
		}

		#endregion

		#region Save Function

		/// <summary>
		/// Upserts on the ten key fields. A parameterized select finds any existing row, and the
		/// SqlCommandBuilder derives the insert or update command from that select. The status
		/// names the path taken, DB.SqlInsert or DB.SqlUpdate, in both success and failure results.
		/// </summary>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			string strResult = "";
			bool blnFound = false;

			SqlDataAdapter sda = new SqlDataAdapter("select * from NesneIslem where IslemKod=@IslemKod and StokID=@StokID and DepoID=@DepoID and CariID=@CariID and KaynakTip=@KaynakTip and Marka=@Marka and Kod1=@Kod1 and Kod2=@Kod2 and Kod3=@Kod3 and Kod4=@Kod4", scn);
			sda.SelectCommand.Parameters.AddWithValue("@IslemKod", m_strIslemKod);
			sda.SelectCommand.Parameters.AddWithValue("@StokID", m_lngStokID);
			sda.SelectCommand.Parameters.AddWithValue("@DepoID", m_lngDepoID);
			sda.SelectCommand.Parameters.AddWithValue("@CariID", m_lngCariID);
			sda.SelectCommand.Parameters.AddWithValue("@KaynakTip", m_strKaynakTip);
			sda.SelectCommand.Parameters.AddWithValue("@Marka", m_strMarka);
			sda.SelectCommand.Parameters.AddWithValue("@Kod1", m_strKod1);
			sda.SelectCommand.Parameters.AddWithValue("@Kod2", m_strKod2);
			sda.SelectCommand.Parameters.AddWithValue("@Kod3", m_strKod3);
			sda.SelectCommand.Parameters.AddWithValue("@Kod4", m_strKod4);
			SqlCommandBuilder cb = new SqlCommandBuilder(sda);
			// The transaction is set on the select and on each generated command, because
			// SqlClient rejects commands on a connection with a pending transaction unless they
			// carry that transaction.
			sda.SelectCommand.Transaction = trn;

			DataTable dtb = new DataTable();
			DataRow drw;

			try
			{
				sda.Fill(dtb);
			}
			catch(SqlException e)
			{
				dtb.Dispose();
				cb.Dispose();
				sda.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}

			// Example: a key that is not in the table fills zero rows, so a new detached row is
			// prepared and appended once its columns are set. Otherwise the first fetched row is
			// edited in place and is sent as an update.
			if(dtb.Rows.Count <= 0)
			{
				strResult = "DB.SqlInsert";
				sda.InsertCommand = cb.GetInsertCommand();
				sda.InsertCommand.Transaction = trn;
				drw = dtb.NewRow();
			}
			else
			{
				strResult = "DB.SqlUpdate";
				blnFound = true;
				sda.UpdateCommand = cb.GetUpdateCommand();
				sda.UpdateCommand.Transaction = trn;
				drw = dtb.Rows[0];
			}

			// On the update path the key columns receive the same values they were selected by, so
			// Tarih is the only column that can actually change.
			drw["IslemKod"] = m_strIslemKod;
			drw["StokID"] = m_lngStokID;
			drw["DepoID"] = m_lngDepoID;
			drw["CariID"] = m_lngCariID;
			drw["KaynakTip"] = m_strKaynakTip;
			drw["Marka"] = m_strMarka;
			drw["Kod1"] = m_strKod1;
			drw["Kod2"] = m_strKod2;
			drw["Kod3"] = m_strKod3;
			drw["Kod4"] = m_strKod4;
			drw["Tarih"] = m_dtmTarih;

			if(!blnFound)
				dtb.Rows.Add(drw);

			try
			{
				sda.Update(dtb);
				dtb.AcceptChanges();
			}
			catch(SqlException e)
			{
				dtb.Dispose();
				cb.Dispose();
				sda.Dispose();
				return new ResultInfo(false, strResult, e);
			}

			dtb.Dispose();
			cb.Dispose();
			sda.Dispose();
			return new ResultInfo(true, strResult, null);
		}

		#endregion

		#region InUse Function

		public long InUse(SqlConnection scn, SqlTransaction trn)
		{
			long lngResult = 0;

			return lngResult;
		}

		#endregion

		#region Delete Function

		/// <summary>
		/// Deletes every row that matches all ten key values. The status text is the affected row
		/// count, for example "0" when nothing matched, or DB.SqlDelete on failure.
		/// </summary>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			int intResult = 0;

			SqlCommand cmd = new SqlCommand("delete from NesneIslem where IslemKod=@IslemKod and StokID=@StokID and DepoID=@DepoID and CariID=@CariID and KaynakTip=@KaynakTip and Marka=@Marka and Kod1=@Kod1 and Kod2=@Kod2 and Kod3=@Kod3 and Kod4=@Kod4", scn, trn);
			cmd.Parameters.AddWithValue("@IslemKod", m_strIslemKod);
			cmd.Parameters.AddWithValue("@StokID", m_lngStokID);
			cmd.Parameters.AddWithValue("@DepoID", m_lngDepoID);
			cmd.Parameters.AddWithValue("@CariID", m_lngCariID);
			cmd.Parameters.AddWithValue("@KaynakTip", m_strKaynakTip);
			cmd.Parameters.AddWithValue("@Marka", m_strMarka);
			cmd.Parameters.AddWithValue("@Kod1", m_strKod1);
			cmd.Parameters.AddWithValue("@Kod2", m_strKod2);
			cmd.Parameters.AddWithValue("@Kod3", m_strKod3);
			cmd.Parameters.AddWithValue("@Kod4", m_strKod4);

			try
			{
				intResult = cmd.ExecuteNonQuery();
			}
			catch(SqlException e)
			{
				cmd.Dispose();
				return new ResultInfo(false, "DB.SqlDelete", e);
			}

			cmd.Dispose();

			return new ResultInfo(true, intResult.ToString(), null);
		}

		#endregion
	}
}
