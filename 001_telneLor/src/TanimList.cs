/*
 * Loads Tanim rows into a list and finds entries by their Firma and Kod key. Load empties the list
 * and runs a select built from verbatim where and order-by text inside the caller's transaction.
 * It then builds one Tanim per row, filling ID, Isim and Data only when they are not null. A query
 * failure returns a failed ResultInfo and leaves the list empty, while success reports the row
 * count as text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace telneLor
{
    //------------------------------------------------------------------------------------------------------------------------------------------
    public class TanimList : List<Tanim>
    {
        /// <summary>
        /// Load calls this first, so a failed Load leaves the list empty.
        /// </summary>
        public void Init()
        {
            Clear();
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public priraTia.ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
        {
            Init();

            string strSql = "select * from Tanim";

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
            sda.SelectCommand.Transaction = trn;

            string strResult;
            Tanim e;

            try
            {
                sda.Fill(dt);
            }
            catch (SqlException e2)
            {
                dt.Dispose(); sda.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlSelect", e2);
            }
            sda.Dispose();
            strResult = dt.Rows.Count.ToString();

            foreach (DataRow dr in dt.Rows)
            {
                // Firma and Kod go through the constructor because Tanim has no setters for them.
                // They are cast without a null check, so a null in either column throws
                // InvalidCastException.
                e = new Tanim((string)dr["Firma"], (string)dr["Kod"]);
                if (dr["ID"] != DBNull.Value) { e.ID = (System.Int64)dr["ID"]; };
                if (dr["Isim"] != DBNull.Value) { e.Isim = (string)dr["Isim"]; };
                if (dr["Data"] != DBNull.Value) { e.Data = (string)dr["Data"]; };
                Add(e);
            }
            dt.Dispose();
            return new priraTia.ResultInfo(true, strResult);
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public int IndexOf(string Firma, string Kod)
        {
            bool bln;
            foreach (Tanim e in this)
            {
                bln = true;
                if (e.Firma != Firma) { bln = false; };
                if (e.Kod != Kod) { bln = false; };
                if (bln) { return base.IndexOf(e); };
            };
            return -1;
        }
        //--------------------------------------------------------------------------------------------------------------------------------------
        public virtual Tanim this[string Firma, string Kod]
        {
            get
            {
                int i = IndexOf(Firma, Kod); if (i < 0) { return null; } else { return base[i]; };
            }
        }
    }
}
