/*
 * Collects EvrakKalemDetay objects read from the EvrakKalemDetay table and finds them by their
 * four key fields. Load clears the list, runs one select with optional caller-written filter and
 * ordering inside the caller's transaction, and adds one object per returned row in result order.
 * IndexOf and the four-key indexer search only the objects currently in memory, that is, what the
 * last Load or later Add calls put there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace priraTia
{
    public class EvrakKalemDetayList: List<EvrakKalemDetay>
    {
        /// <summary>
        /// Load calls this before querying, so a failed query leaves the list empty rather than
        /// holding the previous results.
        /// </summary>
        public void Init()
        {
            this.Clear();
        }
        /// <summary>
        /// SqlWhere and SqlOrder are appended as written, and "" leaves out the clause. For
        /// example, SqlWhere EvrakSeriNo='X' with SqlOrder SatirNo gives: select * from
        /// EvrakKalemDetay where EvrakSeriNo='X' order by SatirNo;
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, String SqlWhere, String SqlOrder)
        {
            Init();
            String sql = "select * from EvrakKalemDetay";
            if (SqlWhere != "")
            {
                sql = sql + " where " + SqlWhere;
            }
            if (SqlOrder != "")
            {
                sql = sql + " order by " + SqlOrder;
            }
            sql = sql + ";";
            DataTable dtbDb = new DataTable();
            SqlDataAdapter sdaDb = new SqlDataAdapter(sql, scn);
            sdaDb.SelectCommand.Transaction = trn;
            try
            {
                sdaDb.Fill(dtbDb);
            }
            catch (SqlException ex)
            {
                dtbDb.Dispose(); sdaDb.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", ex);
            }
            sdaDb.Dispose();
            // The result text is the row count, for example "3". It is taken before the rows are
            // converted, so a cast failure below throws instead of returning it.
            string rsltstr = dtbDb.Rows.Count.ToString();
            String appEvrakTip;
            DateTime appEvrakTarih;
            String appEvrakSeriNo;
            int appSatirNo;
            EvrakKalemDetay tmpEvrakKalemDetay;
            foreach (DataRow rowDb in dtbDb.Rows)
            {

                // The key columns are cast without a NULL check. A NULL key column throws
                // InvalidCastException and stops the loop with only the earlier rows added.
                appEvrakTip = (string)rowDb["EvrakTip"];
                appEvrakTarih = (DateTime)rowDb["EvrakTarih"];
                appEvrakSeriNo = (string)rowDb["EvrakSeriNo"];
                appSatirNo = (int)rowDb["SatirNo"];
                // Uses the in-memory constructor, so no extra query runs per row. A NULL column
                // below is skipped, leaving the property at 0.
                tmpEvrakKalemDetay = new EvrakKalemDetay(appEvrakTip, appEvrakTarih, appEvrakSeriNo, appSatirNo);
                if (rowDb["IskontoID1"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoID1 = (long)rowDb["IskontoID1"];
                }
                if (rowDb["IskontoYuzde1"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoYuzde1 = (double)rowDb["IskontoYuzde1"];
                }
                if (rowDb["IskontoDTutar1"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoDTutar1 = (double)rowDb["IskontoDTutar1"];
                }
                if (rowDb["IskontoTutar1"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoTutar1 = (double)rowDb["IskontoTutar1"];
                }
                if (rowDb["IskontoID2"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoID2 = (long)rowDb["IskontoID2"];
                }
                if (rowDb["IskontoYuzde2"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoYuzde2 = (double)rowDb["IskontoYuzde2"];
                }
                if (rowDb["IskontoDTutar2"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoDTutar2 = (double)rowDb["IskontoDTutar2"];
                }
                if (rowDb["IskontoTutar2"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoTutar2 = (double)rowDb["IskontoTutar2"];
                }
                if (rowDb["IskontoID3"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoID3 = (long)rowDb["IskontoID3"];
                }
                if (rowDb["IskontoYuzde3"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoYuzde3 = (double)rowDb["IskontoYuzde3"];
                }
                if (rowDb["IskontoDTutar3"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoDTutar3 = (double)rowDb["IskontoDTutar3"];
                }
                if (rowDb["IskontoTutar3"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoTutar3 = (double)rowDb["IskontoTutar3"];
                }
                if (rowDb["IskontoID4"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoID4 = (long)rowDb["IskontoID4"];
                }
                if (rowDb["IskontoYuzde4"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoYuzde4 = (double)rowDb["IskontoYuzde4"];
                }
                if (rowDb["IskontoDTutar4"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoDTutar4 = (double)rowDb["IskontoDTutar4"];
                }
                if (rowDb["IskontoTutar4"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoTutar4 = (double)rowDb["IskontoTutar4"];
                }
                if (rowDb["IskontoID5"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoID5 = (long)rowDb["IskontoID5"];
                }
                if (rowDb["IskontoYuzde5"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoYuzde5 = (double)rowDb["IskontoYuzde5"];
                }
                if (rowDb["IskontoDTutar5"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoDTutar5 = (double)rowDb["IskontoDTutar5"];
                }
                if (rowDb["IskontoTutar5"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.IskontoTutar5 = (double)rowDb["IskontoTutar5"];
                }
                if (rowDb["KampanyaID1"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.KampanyaID1 = (long)rowDb["KampanyaID1"];
                }
                if (rowDb["KampanyaID2"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.KampanyaID2 = (long)rowDb["KampanyaID2"];
                }
                if (rowDb["KampanyaID3"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.KampanyaID3 = (long)rowDb["KampanyaID3"];
                }
                if (rowDb["KampanyaID4"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.KampanyaID4 = (long)rowDb["KampanyaID4"];
                }
                if (rowDb["KampanyaID5"] != DBNull.Value)
                {
                    tmpEvrakKalemDetay.KampanyaID5 = (long)rowDb["KampanyaID5"];
                }
                this.Add(tmpEvrakKalemDetay);
            }
            dtbDb.Dispose();
            return new ResultInfo(true, rsltstr, null);
        }
        /// <summary>
        /// Returns the position of the first object whose four key fields all equal the arguments.
        /// Strings compare case-sensitively and EvrakTarih compares down to the tick. The result is
        /// -1 when no object matches.
        /// </summary>
        public int IndexOf(string EvrakTip, DateTime EvrakTarih, string EvrakSeriNo, int SatirNo)
        {
            Boolean bFound;
            foreach (EvrakKalemDetay e in this)
            {
                bFound = true;
                if (e.EvrakTip != EvrakTip)
                {
                    bFound = false;
                }
                if (e.EvrakTarih != EvrakTarih)
                {
                    bFound = false;
                }
                if (e.EvrakSeriNo != EvrakSeriNo)
                {
                    bFound = false;
                }
                if (e.SatirNo != SatirNo)
                {
                    bFound = false;
                }
                if (bFound)
                {
                    // EvrakKalemDetay keeps reference equality, so List.IndexOf finds this same
                    // object. This is a second scan from the start of the list.
                    return IndexOf(e);
                }
            }
            return -1;
        }
        /// <summary>
        /// Gives null, not an exception, when no object has this key. Callers must check for null
        /// before using the result.
        /// </summary>
        public virtual EvrakKalemDetay this[string EvrakTip, DateTime EvrakTarih, string EvrakSeriNo, int SatirNo]
        {
            get
            {
                int i = IndexOf(EvrakTip, EvrakTarih, EvrakSeriNo, SatirNo);
                if (i < 0)
                {
                    return null;
                }
                else
                {
                    return this[i];
                }
            }
        }
    }
}
