/*
 * Holds a list of Parametre objects filled from one query on the Parametre table, with lookup by
 * the Modul and Kod pair. Load clears the list, runs the select with optional filter and order,
 * and builds one object per row; IndexOf and the two-key indexer scan linearly and use the first
 * match.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace priraTia
{
	/// <summary>
	/// Summary description for ParametreList.
	/// </summary>
	public class ParametreList : List<Parametre>
	{
		/// <summary>
		/// Load calls this first, so a reload replaces the list instead of appending.
		/// </summary>
		public void Init() {
			Clear();
		}


		/// <summary>
		/// SqlWhere and SqlOrder are inserted as written and skipped when empty. Info is the row
		/// count as text, e.g. "3"; on a select error the list stays empty.
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			Init();
			string		strSql		= "select * from Parametre";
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
			Parametre		o;

			foreach (DataRow dr in dt.Rows)
			{
				// Modul and Kod are cast with no DBNull check, so every row must carry both; other
				// NULL columns keep the Parametre defaults.
				o						= new Parametre((string)dr["Modul"], (string)dr["Kod"]);
				if (dr["Baslik"] != DBNull.Value)				o.Baslik			= (string)dr["Baslik"];
				if (dr["VeriTipi"] != DBNull.Value)				o.VeriTipi			= (string)dr["VeriTipi"];
				if (dr["MetinDeger"] != DBNull.Value)			o.MetinDeger		= (string)dr["MetinDeger"];
				if (dr["SayisalDeger"] != DBNull.Value)			o.SayisalDeger		= (double)dr["SayisalDeger"];
				if (dr["TarihSaatDeger"] != DBNull.Value)		o.TarihSaatDeger	= (DateTime)dr["TarihSaatDeger"];
				this.Add(o);
			}


			dt.Dispose();

			return new ResultInfo(true, strInfo, null);
		}


		/// <summary>
		/// Returns -1 when no element has both values; the string comparison is ordinal and
		/// case-sensitive.
		/// </summary>
		public int IndexOf(string Modul, string Kod)
		{
			bool blnFound;

			foreach (Parametre obj in this)
			{
				blnFound					= true;
				if (obj.Modul != Modul)		blnFound	= false;
				if (obj.Kod != Kod)		blnFound	= false;

				if (blnFound)
				{
					return this.IndexOf(obj);
				}
			}

			return -1;
		}

		/// <summary>
		/// Returns null instead of throwing when the pair is absent.
		/// </summary>
		public virtual Parametre this[string Modul, string Kod]
		{
			get {
				int		i	= IndexOf(Modul, Kod);
				if (i < 0)	return null;
				return base[i];
			}
		}
	}
}
