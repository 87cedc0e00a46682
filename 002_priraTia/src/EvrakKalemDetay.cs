/*
 * Holds one row of the EvrakKalemDetay table and moves it to and from SQL Server. The row is keyed
 * by EvrakTip, EvrakTarih, EvrakSeriNo and SatirNo, and carries five numbered groups of IskontoID,
 * IskontoYuzde, IskontoDTutar and IskontoTutar plus five KampanyaID values. The key fields have no
 * public setter, so only the constructors or Load change them. Load, Save and Delete each run on
 * the caller's SqlConnection and SqlTransaction, so the caller opens, commits and rolls back. All
 * three build their filter from the same four key fields, quoted and formatted the same way, so
 * they address the same row.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace priraTia
{
    public class EvrakKalemDetay
    {
        /// <summary>
        /// First of the four key fields that every WHERE clause in this class matches on. It stays
        /// "" until a constructor or Load sets it.
        /// </summary>
        private string m_strEvrakTip;
        public string EvrakTip
        {
            get { return m_strEvrakTip; }
        }
        /// <summary>
        /// The filters write this as yyyy-MM-ddTHH:mm:ss, with no fraction of a second. A stored
        /// value matches only if its fractional part is zero.
        /// </summary>
        private DateTime m_dtmEvrakTarih;
        public DateTime EvrakTarih
        {
            get { return m_dtmEvrakTarih; }
        }
        private string m_strEvrakSeriNo;
        public string EvrakSeriNo
        {
            get { return m_strEvrakSeriNo; }
        }
        /// <summary>
        /// Part of the key, and compared as a number in the filters rather than as quoted text. It
        /// is 0 until set.
        /// </summary>
        private int m_intSatirNo;
        public int SatirNo
        {
            get { return m_intSatirNo; }
        }
        /// <summary>
        /// 1.cü iskonto kök tanım nosu
        /// </summary>
        private long m_lngIskontoID1;
        /// <summary>
        /// Each ID, percentage and amount field holds 0 until it is assigned or loaded. Save writes
        /// that 0 to the database like any other value.
        /// </summary>
        public long IskontoID1
        {
            get { return m_lngIskontoID1; }
            set { m_lngIskontoID1 = value; }
        }
        /// <summary>
        /// 1.cü iskonto yüzde
        /// </summary>
        private double m_dblIskontoYuzde1;
        public double IskontoYuzde1
        {
            get { return m_dblIskontoYuzde1; }
            set { m_dblIskontoYuzde1 = value; }
        }
        /// <summary>
        /// 1.cü iskonto yüzdesinden oluşan tutar, döviz cinsinden
        /// </summary>
        private double m_dblIskontoDTutar1;
        public double IskontoDTutar1
        {
            get { return m_dblIskontoDTutar1; }
            set { m_dblIskontoDTutar1 = value; }
        }
        /// <summary>
        /// 1.cü iskonto yüzdesinden oluşan tutar, yerel cinsinden
        /// </summary>
        private double m_dblIskontoTutar1;
        public double IskontoTutar1
        {
            get { return m_dblIskontoTutar1; }
            set { m_dblIskontoTutar1 = value; }
        }
        /// <summary>
        /// Groups 2 to 5 repeat the layout of group 1: an ID, a percentage and two amounts. Each
        /// field maps to the column of the same name in Load, Save and Delete.
        /// </summary>
        private long m_lngIskontoID2;
        public long IskontoID2
        {
            get { return m_lngIskontoID2; }
            set { m_lngIskontoID2 = value; }
        }
        private double m_dblIskontoYuzde2;
        public double IskontoYuzde2
        {
            get { return m_dblIskontoYuzde2; }
            set { m_dblIskontoYuzde2 = value; }
        }
        private double m_dblIskontoDTutar2;
        public double IskontoDTutar2
        {
            get { return m_dblIskontoDTutar2; }
            set { m_dblIskontoDTutar2 = value; }
        }
        private double m_dblIskontoTutar2;
        public double IskontoTutar2
        {
            get { return m_dblIskontoTutar2; }
            set { m_dblIskontoTutar2 = value; }
        }
        private long m_lngIskontoID3;
        public long IskontoID3
        {
            get { return m_lngIskontoID3; }
            set { m_lngIskontoID3 = value; }
        }
        private double m_dblIskontoYuzde3;
        public double IskontoYuzde3
        {
            get { return m_dblIskontoYuzde3; }
            set { m_dblIskontoYuzde3 = value; }
        }
        private double m_dblIskontoDTutar3;
        public double IskontoDTutar3
        {
            get { return m_dblIskontoDTutar3; }
            set { m_dblIskontoDTutar3 = value; }
        }
        private double m_dblIskontoTutar3;
        public double IskontoTutar3
        {
            get { return m_dblIskontoTutar3; }
            set { m_dblIskontoTutar3 = value; }
        }
        private long m_lngIskontoID4;
        public long IskontoID4
        {
            get { return m_lngIskontoID4; }
            set { m_lngIskontoID4 = value; }
        }
        private double m_dblIskontoYuzde4;
        public double IskontoYuzde4
        {
            get { return m_dblIskontoYuzde4; }
            set { m_dblIskontoYuzde4 = value; }
        }
        private double m_dblIskontoDTutar4;
        public double IskontoDTutar4
        {
            get { return m_dblIskontoDTutar4; }
            set { m_dblIskontoDTutar4 = value; }
        }
        private double m_dblIskontoTutar4;
        public double IskontoTutar4
        {
            get { return m_dblIskontoTutar4; }
            set { m_dblIskontoTutar4 = value; }
        }
        private long m_lngIskontoID5;
        public long IskontoID5
        {
            get { return m_lngIskontoID5; }
            set { m_lngIskontoID5 = value; }
        }
        private double m_dblIskontoYuzde5;
        public double IskontoYuzde5
        {
            get { return m_dblIskontoYuzde5; }
            set { m_dblIskontoYuzde5 = value; }
        }
        private double m_dblIskontoDTutar5;
        public double IskontoDTutar5
        {
            get { return m_dblIskontoDTutar5; }
            set { m_dblIskontoDTutar5 = value; }
        }
        private double m_dblIskontoTutar5;
        public double IskontoTutar5
        {
            get { return m_dblIskontoTutar5; }
            set { m_dblIskontoTutar5 = value; }
        }
        /// <summary>
        /// Hangi kampanya?
        /// </summary>
        private long m_lngKampanyaID1;
        /// <summary>
        /// The five KampanyaID values follow the same rule as the discount groups: 0 until set or
        /// loaded, and always written by Save.
        /// </summary>
        public long KampanyaID1
        {
            get { return m_lngKampanyaID1; }
            set { m_lngKampanyaID1 = value; }
        }
        /// <summary>
        /// Hangi kampanya?
        /// </summary>
        private long m_lngKampanyaID2;
        public long KampanyaID2
        {
            get { return m_lngKampanyaID2; }
            set { m_lngKampanyaID2 = value; }
        }
        /// <summary>
        /// Hangi kampanya?
        /// </summary>
        private long m_lngKampanyaID3;
        public long KampanyaID3
        {
            get { return m_lngKampanyaID3; }
            set { m_lngKampanyaID3 = value; }
        }
        /// <summary>
        /// Hangi kampanya?
        /// </summary>
        private long m_lngKampanyaID4;
        public long KampanyaID4
        {
            get { return m_lngKampanyaID4; }
            set { m_lngKampanyaID4 = value; }
        }
        /// <summary>
        /// Hangi kampanya?
        /// </summary>
        private long m_lngKampanyaID5;
        public long KampanyaID5
        {
            get { return m_lngKampanyaID5; }
            set { m_lngKampanyaID5 = value; }
        }

        /// <summary>
        /// Resets every field: strings to "", numbers to 0, and EvrakTarih to the local time from
        /// DateTime.Now. Every constructor calls this first and then assigns the key arguments, so
        /// the arguments are never overwritten. Load does not call it, so a second Load on the same
        /// object keeps earlier values wherever the new row has NULL.
        /// </summary>
        private void Init()
        {
            m_strEvrakTip = "";
            m_dtmEvrakTarih = DateTime.Now;
            m_strEvrakSeriNo = "";
            m_intSatirNo = 0;

            m_lngIskontoID1 = 0;
            m_dblIskontoYuzde1 = 0;
            m_dblIskontoDTutar1 = 0;
            m_dblIskontoTutar1 = 0;

            m_lngIskontoID2 = 0;
            m_dblIskontoYuzde2 = 0;
            m_dblIskontoDTutar2 = 0;
            m_dblIskontoTutar2 = 0;

            m_lngIskontoID3 = 0;
            m_dblIskontoYuzde3 = 0;
            m_dblIskontoDTutar3 = 0;
            m_dblIskontoTutar3 = 0;

            m_lngIskontoID4 = 0;
            m_dblIskontoYuzde4 = 0;
            m_dblIskontoDTutar4 = 0;
            m_dblIskontoTutar4 = 0;

            m_lngIskontoID5 = 0;
            m_dblIskontoYuzde5 = 0;
            m_dblIskontoDTutar5 = 0;
            m_dblIskontoTutar5 = 0;

            m_lngKampanyaID1 = 0;
            m_lngKampanyaID2 = 0;
            m_lngKampanyaID3 = 0;
            m_lngKampanyaID4 = 0;
            m_lngKampanyaID5 = 0;
        }

        /// <summary>
        /// Leaves the key at its Init values. Save on such an object therefore addresses EvrakTip
        /// "", SatirNo 0 and the construction time, unless Load replaces them first.
        /// </summary>
        public EvrakKalemDetay()
        {
            Init();
        }

        /// <param name="EvrakTip">
        /// Evrak Tip
        /// </param>
        /// <param name="EvrakTarih">
        /// Evrak Tarih
        /// </param>
        /// <param name="EvrakSeriNo">
        /// Evrak Seri No
        /// </param>
        /// <param name="SatirNo">
        /// Satir No
        /// </param>
        public EvrakKalemDetay(string EvrakTip, DateTime EvrakTarih, string EvrakSeriNo, int SatirNo)
        {
            // Builds the object in memory only and does not touch the database.
            // EvrakKalemDetayList.Load uses this overload and then fills the remaining columns
            // through the property setters.
            Init();
            m_strEvrakTip = EvrakTip;
            m_dtmEvrakTarih = EvrakTarih;
            m_strEvrakSeriNo = EvrakSeriNo;
            m_intSatirNo = SatirNo;
        }

        /// <summary>
        /// Sets the key and then reads the matching row inside trn. A matching row overwrites every
        /// non-NULL field.
        /// </summary>
        public EvrakKalemDetay(SqlConnection scn, SqlTransaction trn, string EvrakTip, DateTime EvrakTarih, string EvrakSeriNo, int SatirNo)
        {
            Init();
            m_strEvrakTip = EvrakTip;
            m_dtmEvrakTarih = EvrakTarih;
            m_strEvrakSeriNo = EvrakSeriNo;
            m_intSatirNo = SatirNo;
            // Single quotes are doubled before being placed in the filter. For example, EvrakTip
            // A'B with SatirNo 3 produces EvrakTip='A''B' ... and SatirNo=3.
            ResultInfo result = Load(scn, trn, "EvrakTip='" + m_strEvrakTip.ToString().Replace("'", "''") + "' and EvrakTarih='" + m_dtmEvrakTarih.ToString("yyyy-MM-ddTHH:mm:ss") + "' and EvrakSeriNo='" + m_strEvrakSeriNo.ToString().Replace("'", "''") + "' and SatirNo=" + m_intSatirNo.ToString());
            // Only a failed query is thrown here. When no row matches, Load passes no exception,
            // so the object keeps these key values with the other fields at their Init defaults.
            if (result.Error != null) throw result.Error;
        }

        /// <summary>
        /// Runs select * with SqlWhere appended when it is not "". It copies only the first
        /// returned row into the fields; any further rows are ignored. The result text is
        /// Data.Found or Data.NotFound. A SqlException from executing the command returns
        /// DB.SqlSelect together with the exception.
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
        {
            String rsltstr = "";
            String sql = "select * from EvrakKalemDetay";
            if (SqlWhere != "")
            {
                sql = sql + " where " + SqlWhere;
            }
            sql = sql + ";";
            SqlCommand scmDb = new SqlCommand(sql, scn, trn);
            SqlDataReader sdrDb;
            try
            {
                // The reader occupies scn until it is closed at the end of this method.
                sdrDb = scmDb.ExecuteReader();
            }
            catch (SqlException ex)
            {
                scmDb.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", ex);
            }
            // An empty SqlWhere selects the whole table, so the object takes whichever row the
            // server returns first.
            if (sdrDb.Read())
            {
                rsltstr = "Data.Found";
                // A NULL column is skipped, so the field keeps its current value: the Init default
                // or the value from an earlier Load.
                if (sdrDb["EvrakTip"] != DBNull.Value)
                {
                    m_strEvrakTip = sdrDb["EvrakTip"].ToString();
                }
                if (sdrDb["EvrakTarih"] != DBNull.Value)
                {
                    m_dtmEvrakTarih = (DateTime)sdrDb["EvrakTarih"];
                }
                if (sdrDb["EvrakSeriNo"] != DBNull.Value)
                {
                    m_strEvrakSeriNo = sdrDb["EvrakSeriNo"].ToString();
                }
                if (sdrDb["SatirNo"] != DBNull.Value)
                {
                    // The direct casts need matching column types: datetime, int, bigint for the
                    // IDs and float for the percentages and amounts. A column of another type
                    // throws InvalidCastException in this block, which is outside the try.
                    m_intSatirNo = (int)sdrDb["SatirNo"];
                }
                if (sdrDb["IskontoID1"] != DBNull.Value)
                {
                    m_lngIskontoID1 = (long)sdrDb["IskontoID1"];
                }
                if (sdrDb["IskontoYuzde1"] != DBNull.Value)
                {
                    m_dblIskontoYuzde1 = (double)sdrDb["IskontoYuzde1"];
                }
                if (sdrDb["IskontoDTutar1"] != DBNull.Value)
                {
                    m_dblIskontoDTutar1 = (double)sdrDb["IskontoDTutar1"];
                }
                if (sdrDb["IskontoTutar1"] != DBNull.Value)
                {
                    m_dblIskontoTutar1 = (double)sdrDb["IskontoTutar1"];
                }
                if (sdrDb["IskontoID2"] != DBNull.Value)
                {
                    m_lngIskontoID2 = (long)sdrDb["IskontoID2"];
                }
                if (sdrDb["IskontoYuzde2"] != DBNull.Value)
                {
                    m_dblIskontoYuzde2 = (double)sdrDb["IskontoYuzde2"];
                }
                if (sdrDb["IskontoDTutar2"] != DBNull.Value)
                {
                    m_dblIskontoDTutar2 = (double)sdrDb["IskontoDTutar2"];
                }
                if (sdrDb["IskontoTutar2"] != DBNull.Value)
                {
                    m_dblIskontoTutar2 = (double)sdrDb["IskontoTutar2"];
                }
                if (sdrDb["IskontoID3"] != DBNull.Value)
                {
                    m_lngIskontoID3 = (long)sdrDb["IskontoID3"];
                }
                if (sdrDb["IskontoYuzde3"] != DBNull.Value)
                {
                    m_dblIskontoYuzde3 = (double)sdrDb["IskontoYuzde3"];
                }
                if (sdrDb["IskontoDTutar3"] != DBNull.Value)
                {
                    m_dblIskontoDTutar3 = (double)sdrDb["IskontoDTutar3"];
                }
                if (sdrDb["IskontoTutar3"] != DBNull.Value)
                {
                    m_dblIskontoTutar3 = (double)sdrDb["IskontoTutar3"];
                }
                if (sdrDb["IskontoID4"] != DBNull.Value)
                {
                    m_lngIskontoID4 = (long)sdrDb["IskontoID4"];
                }
                if (sdrDb["IskontoYuzde4"] != DBNull.Value)
                {
                    m_dblIskontoYuzde4 = (double)sdrDb["IskontoYuzde4"];
                }
                if (sdrDb["IskontoDTutar4"] != DBNull.Value)
                {
                    m_dblIskontoDTutar4 = (double)sdrDb["IskontoDTutar4"];
                }
                if (sdrDb["IskontoTutar4"] != DBNull.Value)
                {
                    m_dblIskontoTutar4 = (double)sdrDb["IskontoTutar4"];
                }
                if (sdrDb["IskontoID5"] != DBNull.Value)
                {
                    m_lngIskontoID5 = (long)sdrDb["IskontoID5"];
                }
                if (sdrDb["IskontoYuzde5"] != DBNull.Value)
                {
                    m_dblIskontoYuzde5 = (double)sdrDb["IskontoYuzde5"];
                }
                if (sdrDb["IskontoDTutar5"] != DBNull.Value)
                {
                    m_dblIskontoDTutar5 = (double)sdrDb["IskontoDTutar5"];
                }
                if (sdrDb["IskontoTutar5"] != DBNull.Value)
                {
                    m_dblIskontoTutar5 = (double)sdrDb["IskontoTutar5"];
                }
                if (sdrDb["KampanyaID1"] != DBNull.Value)
                {
                    m_lngKampanyaID1 = (long)sdrDb["KampanyaID1"];
                }
                if (sdrDb["KampanyaID2"] != DBNull.Value)
                {
                    m_lngKampanyaID2 = (long)sdrDb["KampanyaID2"];
                }
                if (sdrDb["KampanyaID3"] != DBNull.Value)
                {
                    m_lngKampanyaID3 = (long)sdrDb["KampanyaID3"];
                }
                if (sdrDb["KampanyaID4"] != DBNull.Value)
                {
                    m_lngKampanyaID4 = (long)sdrDb["KampanyaID4"];
                }
                if (sdrDb["KampanyaID5"] != DBNull.Value)
                {
                    m_lngKampanyaID5 = (long)sdrDb["KampanyaID5"];
                }
            }
            else
            {
                // No field is changed when nothing matches. The key fields still hold whatever the
                // caller set.
                rsltstr = "Data.NotFound";
            }
            // Closes the reader so that scn can run other commands in the same transaction.
            sdrDb.Close();
            sdrDb.Dispose();
            return new ResultInfo(true, rsltstr, null);
        }

        /// <summary>
        /// Inserts or updates the row for the current key. It first selects the matching rows into
        /// a DataTable, then adds a new row or edits the first found row, and writes back through
        /// SqlDataAdapter.Update. The result text is DB.SqlInsert or DB.SqlUpdate, on both success
        /// and failure, or DB.SqlSelect if the first query fails.
        /// </summary>
        public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            String rsltstr = "";
            bool bFound = false;
            String sql = "select * from EvrakKalemDetay where EvrakTip='" + m_strEvrakTip.ToString().Replace("'", "''") + "' and EvrakTarih='" + m_dtmEvrakTarih.ToString("yyyy-MM-ddTHH:mm:ss") + "' and EvrakSeriNo='" + m_strEvrakSeriNo.ToString().Replace("'", "''") + "' and SatirNo=" + m_intSatirNo.ToString();
            SqlDataAdapter sdaDb = new SqlDataAdapter(sql, scn);
            // SqlCommandBuilder derives the INSERT and UPDATE statements from the select.
            // GetUpdateCommand needs the table to expose a primary key or unique column through
            // that select.
            SqlCommandBuilder scbDb = new SqlCommandBuilder(sdaDb);
            // A command on a connection with a pending local transaction must carry that
            // transaction, so each generated command is attached to trn separately.
            sdaDb.SelectCommand.Transaction = trn;
            DataTable dtbDb = new DataTable();
            try 
            {
                sdaDb.Fill(dtbDb);
            }
            catch (SqlException ex)
            {
                dtbDb.Dispose(); scbDb.Dispose(); sdaDb.Dispose();
                return new ResultInfo(false, "DB.SqlSelect", ex);
            }
            DataRow rowDb;
            // Zero matching rows means the key is new, so a detached row is created and an INSERT
            // is prepared.
            if (dtbDb.Rows.Count <= 0)
            {
                rsltstr = "DB.SqlInsert";
                sdaDb.InsertCommand = scbDb.GetInsertCommand();
                sdaDb.InsertCommand.Transaction = trn;
                rowDb = dtbDb.NewRow();
            }
            else
            {
                rsltstr = "DB.SqlUpdate";
                bFound = true;
                sdaDb.UpdateCommand = scbDb.GetUpdateCommand();
                sdaDb.UpdateCommand.Transaction = trn;
                // If several rows match the key, only the first one is edited.
                rowDb = dtbDb.Rows[0];
            }
            // Every column is written from the fields, including the key and all zeros. Fields
            // never set on this object therefore replace whatever is stored, for example
            // IskontoID3 becomes 0.
            rowDb["EvrakTip"] = m_strEvrakTip;
            rowDb["EvrakTarih"] = m_dtmEvrakTarih;
            rowDb["EvrakSeriNo"] = m_strEvrakSeriNo;
            rowDb["SatirNo"] = m_intSatirNo;
            rowDb["IskontoID1"] = m_lngIskontoID1;
            rowDb["IskontoYuzde1"] = m_dblIskontoYuzde1;
            rowDb["IskontoDTutar1"] = m_dblIskontoDTutar1;
            rowDb["IskontoTutar1"] = m_dblIskontoTutar1;
            rowDb["IskontoID2"] = m_lngIskontoID2;
            rowDb["IskontoYuzde2"] = m_dblIskontoYuzde2;
            rowDb["IskontoDTutar2"] = m_dblIskontoDTutar2;
            rowDb["IskontoTutar2"] = m_dblIskontoTutar2;
            rowDb["IskontoID3"] = m_lngIskontoID3;
            rowDb["IskontoYuzde3"] = m_dblIskontoYuzde3;
            rowDb["IskontoDTutar3"] = m_dblIskontoDTutar3;
            rowDb["IskontoTutar3"] = m_dblIskontoTutar3;
            rowDb["IskontoID4"] = m_lngIskontoID4;
            rowDb["IskontoYuzde4"] = m_dblIskontoYuzde4;
            rowDb["IskontoDTutar4"] = m_dblIskontoDTutar4;
            rowDb["IskontoTutar4"] = m_dblIskontoTutar4;
            rowDb["IskontoID5"] = m_lngIskontoID5;
            rowDb["IskontoYuzde5"] = m_dblIskontoYuzde5;
            rowDb["IskontoDTutar5"] = m_dblIskontoDTutar5;
            rowDb["IskontoTutar5"] = m_dblIskontoTutar5;
            rowDb["KampanyaID1"] = m_lngKampanyaID1;
            rowDb["KampanyaID2"] = m_lngKampanyaID2;
            rowDb["KampanyaID3"] = m_lngKampanyaID3;
            rowDb["KampanyaID4"] = m_lngKampanyaID4;
            rowDb["KampanyaID5"] = m_lngKampanyaID5;
            // The new row has to join the table in the Added state for Update to send an INSERT.
            // The found row is already in the table and becomes Modified through the assignments
            // above.
            if (!bFound)
            {
                dtbDb.Rows.Add(rowDb);
            }
            try
            {
                // Sends one INSERT or UPDATE for the single changed row, inside trn.
                sdaDb.Update(dtbDb);
                dtbDb.AcceptChanges();
            }
            catch (SqlException ex)
            {
                dtbDb.Dispose(); scbDb.Dispose(); sdaDb.Dispose();
                // The text tells the caller which statement failed: DB.SqlInsert or DB.SqlUpdate.
                return new ResultInfo(false, rsltstr, ex);
            }
            dtbDb.Dispose(); scbDb.Dispose(); sdaDb.Dispose();
            return new ResultInfo(true, rsltstr, null);
        }

        public Int64 InUse(SqlConnection scn, SqlTransaction trn)
        {
            Int64 lngInUse = 0;
            return lngInUse;
        }

        /// <summary>
        /// Deletes every row matching the four key fields. The result text is the affected count,
        /// for example "0" when nothing matched. A SqlException returns DB.SqlDelete. The object's
        /// fields are left as they were, so a following Save would insert the row again.
        /// </summary>
        public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            int intAffected = 0;
            SqlCommand scmDb = new SqlCommand("delete from EvrakKalemDetay where EvrakTip='" + m_strEvrakTip.ToString().Replace("'", "''") + "' and EvrakTarih='" + m_dtmEvrakTarih.ToString("yyyy-MM-ddTHH:mm:ss") + "' and EvrakSeriNo='" + m_strEvrakSeriNo.ToString().Replace("'", "''") + "' and SatirNo=" + m_intSatirNo.ToString(), scn, trn);
            try
            {
                intAffected = scmDb.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                scmDb.Dispose();
                return new ResultInfo(false, "DB.SqlDelete", ex);
            }
            scmDb.Dispose();
            return new ResultInfo(true, intAffected.ToString(), null);
        }
    }
}
