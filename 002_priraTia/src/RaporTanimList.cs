/*
 * Holds a list of RaporTanim definitions filled from one query on the RaporTanim table, with
 * lookup by Kod. Load clears the list, runs the select with optional filter and order, and
 * converts each row through the two-argument constructor and the setters. IndexOf(string) and the
 * string indexer scan the list linearly and use the first match.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace priraTia
{
	/// <summary>
	/// Summary description for RaporTanimList.
	/// </summary>
	public class RaporTanimList : List<RaporTanim>
	{
		/// <summary>
		/// Load calls this first, so repeated loads replace the earlier contents.
		/// </summary>
		public void Init() {
			Clear();
		}


		/// <summary>
		/// SqlWhere and SqlOrder are inserted verbatim and omitted when empty, e.g. ("", "Kod")
		/// gives "select * from RaporTanim order by Kod;". Info is the row count as text, and on a
		/// select error the list stays empty.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			Init();
			string		strSql		= "select * from RaporTanim";
			if (SqlWhere != "")
			{
				strSql				= strSql + " where " + SqlWhere;
			}
			if (SqlOrder != "")
			{
				strSql				= strSql + " order by " + SqlOrder;
			}
			strSql					= strSql + ";";


			DataTable				dt				= new DataTable();
			SqlDataAdapter			da				= new SqlDataAdapter(strSql, scn);
			da.SelectCommand.Transaction	= trn;

			try
			{
				da.Fill(dt);
			}
			catch (SqlException e)
			{
				dt.Dispose();
				da.Dispose();
				return new ResultInfo(false, "DB.SqlSelect", e);
			}

			da.Dispose();


			string			strInfo			= dt.Rows.Count.ToString();
			RaporTanim		o;

			foreach (DataRow dr in dt.Rows)
			{
				// ID and Kod are cast without a DBNull check, so every row must carry both, and ID
				// must come back as long; other NULL columns keep the RaporTanim defaults.
				o						= new RaporTanim((long)dr["ID"], (string)dr["Kod"]);
				if (dr["Baslik"] != DBNull.Value)					o.Baslik					= (string)dr["Baslik"];
				if (dr["KaynakTablo"] != DBNull.Value)				o.KaynakTablo				= (string)dr["KaynakTablo"];
				if (dr["SabitKosul"] != DBNull.Value)				o.SabitKosul				= (string)dr["SabitKosul"];
				// Each integer column must hold a 32-bit int; another numeric type fails the
				// unbox, and the exception propagates with the rows already added left in the
				// list.
				if (dr["CariKriter"] != DBNull.Value)				o.CariKriter				= (int)dr["CariKriter"];
				if (dr["StokKriter"] != DBNull.Value)				o.StokKriter				= (int)dr["StokKriter"];
				if (dr["DepoKriter"] != DBNull.Value)				o.DepoKriter				= (int)dr["DepoKriter"];
				if (dr["TarihKriterTip"] != DBNull.Value)			o.TarihKriterTip			= (TarihKriterTipi)dr["TarihKriterTip"];
				if (dr["TarihKriterMiktar"] != DBNull.Value)		o.TarihKriterMiktar			= (int)dr["TarihKriterMiktar"];
				if (dr["VadeTarihiKriterTip"] != DBNull.Value)		o.VadeTarihiKriterTip		= (TarihKriterTipi)dr["VadeTarihiKriterTip"];
				if (dr["VadeTarihiKriterMiktar"] != DBNull.Value)	o.VadeTarihiKriterMiktar	= (int)dr["VadeTarihiKriterMiktar"];
				if (dr["Sahalar"] != DBNull.Value)					o.Sahalar					= (string)dr["Sahalar"];
				if (dr["SahaBaslik"] != DBNull.Value)				o.SahaBaslik				= (string)dr["SahaBaslik"];
				if (dr["SahaFormat"] != DBNull.Value)				o.SahaFormat				= (string)dr["SahaFormat"];
				if (dr["SahaToplam"] != DBNull.Value)				o.SahaToplam				= (string)dr["SahaToplam"];
				if (dr["SahaOzet"] != DBNull.Value)					o.SahaOzet					= (string)dr["SahaOzet"];
				if (dr["CariDurum"] != DBNull.Value)				o.CariDurum					= (int)dr["CariDurum"];
				if (dr["StokDurum"] != DBNull.Value)				o.StokDurum					= (int)dr["StokDurum"];
				if (dr["Siralama"] != DBNull.Value)					o.Siralama					= (string)dr["Siralama"];
				if (dr["Guruplama"] != DBNull.Value)				o.Guruplama					= (string)dr["Guruplama"];
				this.Add(o);
			}


			dt.Dispose();

			return new ResultInfo(true, strInfo, null);
		}


		/// <summary>
		/// Finds the first definition whose Kod equals the argument under ordinal, case-sensitive
		/// comparison, or returns -1. The position is then looked up again with List.IndexOf on the
		/// matched object, which compares by reference because RaporTanim does not override Equals.
		/// </summary>
		public int IndexOf(string Kod)
		{
			bool blnFound;

			foreach (RaporTanim obj in this)
			{
				blnFound					= true;
				if (obj.Kod != Kod)		blnFound	= false;

				if (blnFound)
				{
					return this.IndexOf(obj);
				}
			}

			return -1;
		}

		/// <summary>
		/// Returns null for an unknown Kod rather than throwing; lookup by integer position still
		/// comes from List&lt;T&gt;.
		/// </summary>
		public virtual RaporTanim this[string Kod]
		{
			get {
				int		i	= IndexOf(Kod);
				if (i < 0)	return null;
				return base[i];
			}
		}
	}
}
