/*
 * Holds Arsiv objects built from a filtered, ordered query on the Arsiv table and finds them by
 * the five-part key. Load clears the list, fills a DataTable in the caller's transaction and turns
 * each row into an Arsiv, optionally running one more query per row for the binary payload. The
 * key lookup scans the list in order and returns the first match.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace priraTia
{
    public class ArsivList : List<Arsiv>
    {
        public void Init()
        {
            this.Clear();
        }

        /// <summary>
        /// Loads without binary payloads, so each Veri stays null.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
        {
            return Load(scn, trn, SqlWhere, SqlOrder, false);
        }

        /// <summary>
        /// SqlWhere and SqlOrder are appended verbatim after where and order by, and empty strings
        /// omit the clause. The result text is the row count, e.g. "3"; on a SqlException the list
        /// stays empty.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder, bool VeriYukle)
        {
            Init();
            string strSQL = "select * from Arsiv";
            if (SqlWhere != "")
            {
                strSQL = strSQL + " where " + SqlWhere;
            }
            if (SqlOrder != "")
            {
                strSQL = strSQL + " order by " + SqlOrder;
            }
            strSQL = strSQL + ";";
            System.Data.DataTable dt = new System.Data.DataTable();
            SqlDataAdapter da = new SqlDataAdapter(strSQL, scn);
            da.SelectCommand.Transaction = trn;
            string strRslt = null;
            Arsiv obj;
            try
            {
                da.Fill(dt);
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                da.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", ex);
            }
            da.Dispose();
            strRslt = dt.Rows.Count.ToString();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Key columns are cast directly, so a NULL in ID, Modul, NesneTipi, NesneID,
                // VeriTipi or SiraNo throws InvalidCastException, while the columns below may be
                // NULL.
                obj = new Arsiv((long)dr["ID"], (string)dr["Modul"], (string)dr["NesneTipi"], (long)dr["NesneID"], (string)dr["VeriTipi"], (int)dr["SiraNo"]);
                if (dr["DosyaIsmi"] != System.DBNull.Value)
                {
                    obj.DosyaIsmi = (string)dr["DosyaIsmi"];
                }
                if (dr["Aciklama"] != System.DBNull.Value)
                {
                    obj.Aciklama = (string)dr["Aciklama"];
                }
                if (dr["TaslakKodu"] != System.DBNull.Value)
                {
                    obj.TaslakKodu = (string)dr["TaslakKodu"];
                }
                if (dr["TaslakIsmi"] != System.DBNull.Value)
                {
                    obj.TaslakIsmi = (string)dr["TaslakIsmi"];
                }
                if (dr["KayitZamani"] != System.DBNull.Value)
                {
                    obj.KayitZamani = (DateTime)dr["KayitZamani"];
                }
                if (dr["KullaniciID"] != System.DBNull.Value)
                {
                    obj.KullaniciID = (long)dr["KullaniciID"];
                }
                if (VeriYukle)
                {
                    // The LoadData result is ignored, so a failed payload query leaves Veri null
                    // without failing the whole load.
                    obj.LoadData(scn, trn);
                }
                this.Add(obj);
            }
            dt.Dispose();
            return new ResultInfo(true, strRslt, null);
        }

        /// <summary>
        /// Compares all five key parts, strings ordinally, and returns the position of the first
        /// match, or -1 when none matches or the list is empty.
        /// </summary>
        public int IndexOf(string Modul, string NesneTipi, long NesneID, string VeriTipi, int SiraNo)
        {
            bool blnUygun;
            foreach(Arsiv obj in this)
            {
                blnUygun = true;
                if (obj.Modul != Modul)
                {
                    blnUygun = false;
                }
                if (obj.NesneTipi != NesneTipi)
                {
                    blnUygun = false;
                }
                if (obj.NesneID != NesneID)
                {
                    blnUygun = false;
                }
                if (obj.VeriTipi != VeriTipi)
                {
                    blnUygun = false;
                }
                if (obj.SiraNo != SiraNo)
                {
                    blnUygun = false;
                }
                if (blnUygun)
                {
                    return this.IndexOf(obj);
                }
            }
            return -1;
        }
        /// <summary>
        /// Returns null instead of throwing when no element has the given key.
        /// </summary>
        public virtual Arsiv this[string Modul, string NesneTipi, long NesneID, string VeriTipi, int SiraNo]
        {
            get
            {
                int idx = IndexOf(Modul, NesneTipi, NesneID, VeriTipi, SiraNo);
                if (idx < 0) return null;
                return this[idx];
            }
        }
    }
}
