/*
 * Loads StokBarkod rows into a List<StokBarkod> with one select and finds items by the four-part
 * key in memory. Load builds each item through the key constructor, since those fields have no
 * setters, then sets the other columns that are not NULL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace telneLor
{
    public class StokBarkodList : List<StokBarkod>
    {
        public void Init()
        {
            this.Clear();
        }
        /// <summary>
        /// Clears the list first, so it is left empty on failure. Appends SqlWhere and SqlOrder
        /// verbatim when they are non-empty, and returns the row count as text or a failure tagged
        /// DB.SqlSelect.
        /// </summary>
        public priraTia.ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
        {
            this.Init();
            string sql = "select * from StokBarkod";
            if (SqlWhere != "") sql = sql + " where " + SqlWhere;
            if (SqlOrder != "") sql = sql + " order by " + SqlOrder;
            sql = sql + ";";
            DataTable dt = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter(sql, scn);
            sda.SelectCommand.Transaction = trn;
            try
            {
                sda.Fill(dt);
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                sda.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlSelect", ex);
            }
            sda.Dispose();
            string ReturnValue = dt.Rows.Count.ToString();
            foreach (DataRow dr in dt.Rows)
            {
                // The key casts need Firma, StokBirim and Barkod as non-NULL strings and StokID as
                // a non-NULL bigint; a NULL in any of them throws InvalidCastException.
                StokBarkod item = new StokBarkod((string)dr["Firma"], (long)dr["StokID"], (string)dr["StokBirim"], (string)dr["Barkod"]);
                if (dr["BarkodTip"] != DBNull.Value) item.BarkodTip = (int)dr["BarkodTip"];
                if (dr["BarkodFormat"] != DBNull.Value) item.BarkodFormat = (string)dr["BarkodFormat"];
                if (dr["MiktarCarpan"] != DBNull.Value) item.MiktarCarpan = (double)dr["MiktarCarpan"];
                if (dr["FiyatCarpan"] != DBNull.Value) item.FiyatCarpan = (double)dr["FiyatCarpan"];
                this.Add(item);
            }
            dt.Dispose();
            return new priraTia.ResultInfo(true, ReturnValue, null);
        }
        /// <summary>
        /// Returns the first item matching all four parts, with strings compared ordinally and
        /// case-sensitively, or -1 when none does; the indexer below maps -1 to null.
        /// </summary>
        public int IndexOf(string Firma, long StokID, string StokBirim, string Barkod)
        {
            bool blnFind;
            foreach (StokBarkod item in this)
            {
                blnFind = true;
                if (item.Firma != Firma) blnFind = false;
                if (item.StokID != StokID) blnFind = false;
                if (item.StokBirim != StokBirim) blnFind = false;
                if (item.Barkod != Barkod) blnFind = false;
                if (blnFind == true) return this.IndexOf(item);
            }
            return -1;
        }
        public virtual StokBarkod this[string Firma, long StokID, string StokBirim, string Barkod]
        {
            get { int intPos = this.IndexOf(Firma, StokID, StokBirim, Barkod); if (intPos < 0) return null; return this[intPos]; }
        }
    }
}
