/*
 * Keeps one row of the NesneKayit table, keyed by KayitTip, NesneTip and NesneID, with KayitZamani
 * and KayitIslem as the editable columns. It follows the same pattern as NesneIslem: the caller
 * passes an open connection and its transaction, Load copies the first matching row, and Save
 * inserts or updates by key. Errors return inside a ResultInfo, and only the loading constructor
 * throws.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using priraTia;

namespace priraTia
{
	public class NesneKayit
	{
		#region Fields

		private string m_strKayitTip;
		private string m_strNesneTip;
		private long m_lngNesneID;
		private DateTime m_dtmKayitZamani;
		/// <summary>
		/// Stored in the table and read back as the numeric value of the nested KayitIslemTipi
		/// enum.
		/// </summary>
		private KayitIslemTipi m_objKayitIslem;

		#endregion

		#region Properties

		public string KayitTip
		{
			get { return m_strKayitTip; }
		}
		public string NesneTip
		{
			get { return m_strNesneTip; }
		}
		public long NesneID
		{
			get { return m_lngNesneID; }
		}
		public DateTime KayitZamani
		{
			get { return m_dtmKayitZamani; }
			set
			{
				m_dtmKayitZamani = value;
			}
		}
		public KayitIslemTipi KayitIslem
		{
			get { return m_objKayitIslem; }
			set
			{
				m_objKayitIslem = value;
			}
		}

		#endregion

		#region Initiate Function

		private void Init()
		{
			m_strKayitTip = "";
			m_strNesneTip = "";
			m_lngNesneID = 0;
			// KayitZamani starts as the local time when the object is constructed, not when it is
			// saved. A later Save writes that time unless the property is set.
			m_dtmKayitZamani = DateTime.Now;
			// New objects are marked Yeni (0) until a caller or Load changes the value.
			m_objKayitIslem = KayitIslemTipi.Yeni;
		}

		#endregion

		#region Constructors

		public NesneKayit()
		{
			Init();
		}

		/// <summary>
		/// Sets the key in memory only; no query runs.
		/// </summary>
		public NesneKayit(string KayitTip, string NesneTip, long NesneID)
		{
			Init();

			m_strKayitTip = KayitTip;
			m_strNesneTip = NesneTip;
			m_lngNesneID = NesneID;
		}

		public NesneKayit(SqlConnection scn, SqlTransaction trn, string KayitTip, string NesneTip, long NesneID)
		{
			Init();
			
			m_strKayitTip = KayitTip;
			m_strNesneTip = NesneTip;
			m_lngNesneID = NesneID;

			// The WHERE text is built by concatenation with single quotes doubled, so a'b becomes
			// 'a''b'. If no row matches, the object keeps the given key, the construction time and
			// Yeni, and no exception is raised.
			ResultInfo result = Load(scn, trn, "KayitTip='" + m_strKayitTip.Replace("'", "''") + "' and NesneTip='" + m_strNesneTip.Replace("'", "''") + "' and NesneID=" + m_lngNesneID);
			if (result.Error != null) throw result.Error;
		}

		#endregion

		#region Load Function

		/// <summary>
		/// Copies the first row that matches the raw SqlWhere text. NULL columns leave their fields
		/// unchanged, and the status is Data.Found or Data.NotFound.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
		{
			string strResult = "";

			string strSql = "select * from NesneKayit";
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

				if(drd["KayitTip"]!=System.DBNull.Value)
					m_strKayitTip = drd["KayitTip"].ToString();
				if(drd["NesneTip"]!=System.DBNull.Value)
					m_strNesneTip = drd["NesneTip"].ToString();
				if(drd["NesneID"]!=System.DBNull.Value)
					m_lngNesneID = (long)(drd["NesneID"]);
				if(drd["KayitZamani"]!=System.DBNull.Value)
					m_dtmKayitZamani = (DateTime)(drd["KayitZamani"]);
				// Unboxing straight to the enum works only when the column comes back as a 32-bit
				// int, the enum's underlying type. A number outside 0 to 2 is kept as an unnamed
				// enum value.
				if(drd["KayitIslem"]!=System.DBNull.Value)
					m_objKayitIslem = (KayitIslemTipi)(drd["KayitIslem"]);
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
		/// Upserts by the three key columns. Zero fetched rows takes the insert path and returns
		/// DB.SqlInsert; otherwise the first row is updated and DB.SqlUpdate is returned. On an
		/// update only KayitZamani and KayitIslem can change.
		/// </summary>
		public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
		{
			string strResult = "";
			bool blnFound = false;

			SqlDataAdapter sda = new SqlDataAdapter("select * from NesneKayit where KayitTip=@KayitTip and NesneTip=@NesneTip and NesneID=@NesneID", scn);
			sda.SelectCommand.Parameters.AddWithValue("@KayitTip", m_strKayitTip);
			sda.SelectCommand.Parameters.AddWithValue("@NesneTip", m_strNesneTip);
			sda.SelectCommand.Parameters.AddWithValue("@NesneID", m_lngNesneID);
			SqlCommandBuilder cb = new SqlCommandBuilder(sda);
			// The transaction is attached to each command the adapter runs, because the connection
			// has a pending transaction.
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

			drw["KayitTip"] = m_strKayitTip;
			drw["NesneTip"] = m_strNesneTip;
			drw["NesneID"] = m_lngNesneID;
			drw["KayitZamani"] = m_dtmKayitZamani;
			drw["KayitIslem"] = m_objKayitIslem;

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
		/// Removes rows that match all three key values and reports the affected count as text, for
		/// example "1", or DB.SqlDelete on failure.
		/// </summary>
		public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
		{
			int intResult = 0;

			SqlCommand cmd = new SqlCommand("delete from NesneKayit where KayitTip=@KayitTip and NesneTip=@NesneTip and NesneID=@NesneID", scn, trn);
			cmd.Parameters.AddWithValue("@KayitTip", m_strKayitTip);
			cmd.Parameters.AddWithValue("@NesneTip", m_strNesneTip);
			cmd.Parameters.AddWithValue("@NesneID", m_lngNesneID);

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

        /// <summary>
        /// This enum is nested in NesneKayit, so other code names it NesneKayit.KayitIslemTipi. The
        /// explicit numbers are what the KayitIslem column holds.
        /// </summary>
        public enum KayitIslemTipi
        {
            Yeni = 0,
            Degisti = 1,
            Silindi = 2
        }
    }
}
