/*
 * Holds StokTeslimat records read from the StokTeslimat table, in a list that each Load empties
 * and refills. Load builds a select from optional where and order-by text and fills a DataTable
 * inside the caller's transaction. It then copies each row's non-null columns into a new
 * StokTeslimat built from the row's ID. A query failure comes back as a failed ResultInfo with the
 * list left empty, and success reports the row count. Lookups by ID then scan the list in order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace telneLor
{
    //------------------------------------------------------------------------------------------------------------------------------------------
    public class StokTeslimatList : List<StokTeslimat>
    {
        /// <summary>
        /// Load calls this first, so a failed Load leaves the list empty rather than holding
        /// earlier rows.
        /// </summary>
        public void Init()
        {
            Clear();
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public priraTia.ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
        {
            Init();

            string strSql = "select * from StokTeslimat";

            // Only the empty string skips a clause. SqlWhere and SqlOrder are appended verbatim,
            // so they must already be valid SQL, with any quotes inside literals doubled.
            if (SqlWhere != "")
            {
                strSql += " where " + SqlWhere;
            };
            if (SqlOrder != "")
            {
                strSql += " order by " + SqlOrder;
            };
            strSql += ";";

            DataTable dt = new DataTable();

            SqlDataAdapter sda = new SqlDataAdapter(strSql, scn);
            // The select has to run in trn, because SqlClient rejects a command on a connection
            // with a pending transaction unless the command is enlisted in it.
            sda.SelectCommand.Transaction = trn;

            string strResult;
            StokTeslimat e;

            try
            {
                // Fill opens scn if it is closed and restores its state afterwards. Only
                // SqlException is caught here; any other exception propagates.
                sda.Fill(dt);
            }
            catch (SqlException e2)
            {
                dt.Dispose();
                sda.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlSelect", e2);
            }
            sda.Dispose();
            // The success text is the row count, for example "3" when three rows came back.
            strResult = dt.Rows.Count.ToString();

            foreach (DataRow dr in dt.Rows)
            {
                // Each cast unboxes, so column types must match exactly: bigint for the Int64
                // fields, int for SevkNo, float for the doubles and bit for HesapBirim2. ID has no
                // null check and throws on DBNull. A null column leaves that property as the
                // StokTeslimat constructor set it.
                e = new StokTeslimat((System.Int64)dr["ID"]);
                if (dr["Firma"] != DBNull.Value) { e.Firma = (string)dr["Firma"]; };
                if (dr["CikisDepoID"] != DBNull.Value) { e.CikisDepoID = (System.Int64)dr["CikisDepoID"]; };
                if (dr["GirisDepoID"] != DBNull.Value) { e.GirisDepoID = (System.Int64)dr["GirisDepoID"]; };
                if (dr["GirisCariID"] != DBNull.Value) { e.GirisCariID = (System.Int64)dr["GirisCariID"]; };
                if (dr["Tarih"] != DBNull.Value) { e.Tarih = (System.DateTime)dr["Tarih"]; };
                if (dr["SevkNo"] != DBNull.Value) { e.SevkNo = (System.Int32)dr["SevkNo"]; };
                if (dr["EntegrasyonTip"] != DBNull.Value) { e.EntegrasyonTip = (string)dr["EntegrasyonTip"]; };
                if (dr["EntegrasyonID"] != DBNull.Value) { e.EntegrasyonID = (System.Int64)dr["EntegrasyonID"]; };
                if (dr["StokID"] != DBNull.Value) { e.StokID = (System.Int64)dr["StokID"]; };
                if (dr["Miktar1"] != DBNull.Value) { e.Miktar1 = (double)dr["Miktar1"]; };
                if (dr["Birim1"] != DBNull.Value) { e.Birim1 = (string)dr["Birim1"]; };
                if (dr["Miktar2"] != DBNull.Value) { e.Miktar2 = (double)dr["Miktar2"]; };
                if (dr["Birim2"] != DBNull.Value) { e.Birim2 = (string)dr["Birim2"]; };
                if (dr["HesapBirim2"] != DBNull.Value) { e.HesapBirim2 = (bool)dr["HesapBirim2"]; };
                if (dr["SiparisMiktar1"] != DBNull.Value) { e.SiparisMiktar1 = (double)dr["SiparisMiktar1"]; };
                if (dr["SiparisMiktar2"] != DBNull.Value) { e.SiparisMiktar2 = (double)dr["SiparisMiktar2"]; };
                if (dr["Fiyat"] != DBNull.Value) { e.Fiyat = (double)dr["Fiyat"]; };
                if (dr["Aciklama"] != DBNull.Value) { e.Aciklama = (string)dr["Aciklama"]; };
                if (dr["Kriter1"] != DBNull.Value) { e.Kriter1 = (string)dr["Kriter1"]; };
                if (dr["Kriter2"] != DBNull.Value) { e.Kriter2 = (string)dr["Kriter2"]; };
                if (dr["Kriter3"] != DBNull.Value) { e.Kriter3 = (string)dr["Kriter3"]; };
                if (dr["Kriter4"] != DBNull.Value) { e.Kriter4 = (string)dr["Kriter4"]; };
                if (dr["Kriter5"] != DBNull.Value) { e.Kriter5 = (string)dr["Kriter5"]; };
                if (dr["Kriter6"] != DBNull.Value) { e.Kriter6 = (string)dr["Kriter6"]; };
                if (dr["Kriter7"] != DBNull.Value) { e.Kriter7 = (string)dr["Kriter7"]; };
                if (dr["Kriter8"] != DBNull.Value) { e.Kriter8 = (string)dr["Kriter8"]; };
                if (dr["Kriter9"] != DBNull.Value) { e.Kriter9 = (string)dr["Kriter9"]; };
                if (dr["Kriter10"] != DBNull.Value) { e.Kriter10 = (string)dr["Kriter10"]; };
                // Rows are added in the order the server returns them, so SqlOrder decides the
                // list order.
                Add(e);
            }
            dt.Dispose();
            return new priraTia.ResultInfo(true, strResult);
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public int IndexOf(System.Int64 ID)
        {
            // Scans in list order and returns the index of the first element with a matching ID,
            // or -1 when none matches. With duplicate IDs only the first one counts.
            bool bln;
            foreach (StokTeslimat e in this)
            {
                bln = true;
                if (e.ID != ID) { bln = false; };
                if (bln) { return base.IndexOf(e); };
            };
            return -1;
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public virtual StokTeslimat this[System.Int64 ID]
        {
            get
            {
                int i = IndexOf(ID); if (i < 0) { return null; } else { return base[i]; };
            }
        }
    }
}
