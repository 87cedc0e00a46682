/*
 * Maps one row of the StokBarkod table onto an object and loads, upserts and deletes that row over
 * a connection and transaction the caller supplies. The row is identified by the four columns
 * Firma, StokID, StokBirim and Barkod. These key fields have no setters, so each object stays
 * bound to the row named at construction or by its last Load. Load copies the first matching row,
 * Save chooses INSERT or UPDATE depending on whether the keyed select finds a row, and Delete
 * removes it. SQL errors come back as a failed ResultInfo, and only the loading constructor throws
 * them.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace telneLor
{
    public class StokBarkod
    {
        private string m_strFirma;
        public string Firma { get { return this.m_strFirma; } }
        private long m_lngStokID;
        public long StokID { get { return this.m_lngStokID; } }
        private string m_strStokBirim;
        public string StokBirim { get { return this.m_strStokBirim; } }
        private string m_strBarkod;
        public string Barkod { get { return this.m_strBarkod; } }
        /// <summary>
        /// The remaining fields are plain data. Init sets both multipliers to 0, so a new row saved
        /// without setting them stores 0 in MiktarCarpan and FiyatCarpan.
        /// </summary>
        private int m_intBarkodTip;
        public int BarkodTip { get { return this.m_intBarkodTip; } set { this.m_intBarkodTip = value; } }
        private string m_strBarkodFormat;
        public string BarkodFormat { get { return this.m_strBarkodFormat; } set { this.m_strBarkodFormat = value; } }
        private Double m_dblMiktarCarpan;
        public Double MiktarCarpan { get { return this.m_dblMiktarCarpan; } set { this.m_dblMiktarCarpan = value; } }
        private Double m_dblFiyatCarpan;
        public Double FiyatCarpan { get { return this.m_dblFiyatCarpan; } set { this.m_dblFiyatCarpan = value; } }

        private void Init()
        {
            this.m_strFirma = "";
            this.m_lngStokID = 0;
            this.m_strStokBirim = "";
            this.m_strBarkod = "";
            this.m_intBarkodTip = 0;
            this.m_strBarkodFormat = "";
            this.m_dblMiktarCarpan = 0;
            this.m_dblFiyatCarpan = 0;
        }
        public StokBarkod()
        {
            this.Init();
        }
        public StokBarkod(string Firma, long StokID, string StokBirim, string Barkod)
        {
            this.Init();
            this.m_strFirma = Firma;
            this.m_lngStokID = StokID;
            this.m_strStokBirim = StokBirim;
            this.m_strBarkod = Barkod;
        }
        /// <summary>
        /// Builds the filter from all four key parts: strings are quoted with single quotes
        /// doubled, and StokID is written as a bare number. For Firma X, StokID 12, StokBirim AD
        /// and Barkod 86'1 it gives Firma='X' and StokID=12 and StokBirim='AD' and Barkod='86''1'.
        /// A missing row leaves the other fields at their Init values, and a null string argument
        /// makes Replace throw.
        /// </summary>
        public StokBarkod(SqlConnection scn, SqlTransaction trn, string Firma, long StokID, string StokBirim, string Barkod)
        {
            this.Init();
            this.m_strFirma = Firma;
            this.m_lngStokID = StokID;
            this.m_strStokBirim = StokBirim;
            this.m_strBarkod = Barkod;
            priraTia.ResultInfo result = this.Load(scn, trn, "Firma='" + this.m_strFirma.Replace("'", "''") + "' and " +
                                "StokID=" + this.m_lngStokID.ToString() + " and " +
                                "StokBirim='" + this.m_strStokBirim.Replace("'", "''") + "' and " +
                                "Barkod='" + this.m_strBarkod.Replace("'", "''") + "'");
            if (result.Error != null) throw result.Error;
        }
        /// <summary>
        /// Appends SqlWhere verbatim, copies only the first row read, and leaves a field unchanged
        /// when its column is NULL. Returns Data.Found or Data.NotFound, or a failure tagged
        /// DB.SqlSelect when ExecuteReader fails.
        /// </summary>
        public priraTia.ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
        {
            string ResultValue = "";
            string sql = "select * from StokBarkod";
            if (SqlWhere != "") sql = sql + " where " + SqlWhere;
            sql = sql + ";";
            SqlCommand scmd = new SqlCommand(sql, scn, trn);
            SqlDataReader sdr;
            try
            {
                sdr = scmd.ExecuteReader();
            }
            catch (SqlException ex)
            {
                scmd.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlSelect", ex);
            }
            if (sdr.Read() == true)
            {
                ResultValue = "Data.Found";
                if (sdr["Firma"] != DBNull.Value) this.m_strFirma = sdr["Firma"].ToString();
                if (sdr["StokID"] != DBNull.Value) this.m_lngStokID = (long)sdr["StokID"];
                if (sdr["StokBirim"] != DBNull.Value) this.m_strStokBirim = sdr["StokBirim"].ToString();
                if (sdr["Barkod"] != DBNull.Value) this.m_strBarkod = sdr["Barkod"].ToString();
                // BarkodTip must come back as int and the multipliers as SQL float, which
                // SqlClient returns as double; real or decimal columns would make these unboxing
                // casts throw.
                if (sdr["BarkodTip"] != DBNull.Value) this.m_intBarkodTip = (int)sdr["BarkodTip"];
                if (sdr["BarkodFormat"] != DBNull.Value) this.m_strBarkodFormat = sdr["BarkodFormat"].ToString();
                if (sdr["MiktarCarpan"] != DBNull.Value) this.m_dblMiktarCarpan = (double)sdr["MiktarCarpan"];
                if (sdr["FiyatCarpan"] != DBNull.Value) this.m_dblFiyatCarpan = (double)sdr["FiyatCarpan"];
            }
            else
            {
                ResultValue = "Data.NotFound";
            }
            sdr.Close();
            sdr.Dispose();
            return new priraTia.ResultInfo(true, ResultValue, null);
        }
        /// <summary>
        /// The keyed select decides between the insert and update commands that SqlCommandBuilder
        /// generates. Each generated command is given the transaction, because SqlClient rejects
        /// commands without it while a local transaction is pending. StokID is inlined as a number,
        /// and the three strings are parameters that must not be null. The tag is DB.SqlInsert or
        /// DB.SqlUpdate on both success and failure.
        /// </summary>
        public priraTia.ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            string ResultValue = "";
            bool blnUpdate = false;
            SqlDataAdapter sda = new
                SqlDataAdapter("select * from StokBarkod where " +
                               "Firma=@Firma and " +
                               "StokID=" + this.m_lngStokID.ToString() + " and " +
                               "StokBirim=@StokBirim and " +
                               "Barkod=@Barkod", scn);
            sda.SelectCommand.Parameters.AddWithValue("@Firma", this.m_strFirma.ToString());
            sda.SelectCommand.Parameters.AddWithValue("@StokBirim", this.m_strStokBirim.ToString());
            sda.SelectCommand.Parameters.AddWithValue("@Barkod", this.m_strBarkod.ToString());
            SqlCommandBuilder scb = new SqlCommandBuilder(sda);
            sda.SelectCommand.Transaction = trn;
            DataTable dt = new DataTable();
            DataRow dr;
            try
            {
                sda.Fill(dt);
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                scb.Dispose();
                sda.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlSelect", ex);
            }
            // An empty result adds a new row, sent as an INSERT. Otherwise the first fetched row
            // is edited and sent as an UPDATE, which needs a primary key or unique column among
            // the selected columns.
            if (dt.Rows.Count <= 0)
            {
                ResultValue = "DB.SqlInsert";
                sda.InsertCommand = scb.GetInsertCommand();
                sda.InsertCommand.Transaction = trn;
                dr = dt.NewRow();
            }
            else
            {
                ResultValue = "DB.SqlUpdate";
                blnUpdate = true;
                sda.UpdateCommand = scb.GetUpdateCommand();
                sda.UpdateCommand.Transaction = trn;
                dr = dt.Rows[0];
            }
            dr["Firma"] = this.m_strFirma;
            dr["StokID"] = this.m_lngStokID;
            dr["StokBirim"] = this.m_strStokBirim;
            dr["Barkod"] = this.m_strBarkod;
            dr["BarkodTip"] = this.m_intBarkodTip;
            dr["BarkodFormat"] = this.m_strBarkodFormat;
            dr["MiktarCarpan"] = this.m_dblMiktarCarpan;
            dr["FiyatCarpan"] = this.m_dblFiyatCarpan;
            if (blnUpdate == false) dt.Rows.Add(dr);
            try
            {
                sda.Update(dt);
                dt.AcceptChanges();
            }
            catch (SqlException ex)
            {
                dt.Dispose();
                scb.Dispose();
                sda.Dispose();
                return new priraTia.ResultInfo(false, ResultValue, ex);
            }
            dt.Dispose();
            scb.Dispose();
            sda.Dispose();
            return new priraTia.ResultInfo(true, ResultValue, null);
        }
        public long InUse(SqlConnection scn, SqlTransaction trn)
        {
            long lngCount = 0;
            return lngCount;
        }
        /// <summary>
        /// Deletes by the full four-part key and returns the affected count as text; "0" means no
        /// row matched and is still reported as success.
        /// </summary>
        public priraTia.ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            int intRecordsAffected = 0;
            SqlCommand scmd = new SqlCommand("delete from StokBarkod where " +
                                             "Firma=@Firma and " +
                                             "StokID=" + this.m_lngStokID.ToString() + " and " +
                                             "StokBirim=@StokBirim and " +
                                             "Barkod=@Barkod", scn, trn);
            scmd.Parameters.AddWithValue("@Firma", this.m_strFirma.ToString());
            scmd.Parameters.AddWithValue("@StokBirim", this.m_strStokBirim.ToString());
            scmd.Parameters.AddWithValue("@Barkod", this.m_strBarkod.ToString());
            try
            {
                intRecordsAffected = scmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                scmd.Dispose();
                return new priraTia.ResultInfo(false, "DB.SqlDelete", ex);
            }
            scmd.Dispose();
            return new priraTia.ResultInfo(true, intRecordsAffected.ToString(), null);
        }
    }
}
