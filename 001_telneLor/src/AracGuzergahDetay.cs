/*
 * Maps one row of AracGuzergahDetay, identified by the three columns Firma, GuzergahID and SiraNo,
 * onto an object and keeps it in step with SQL Server. The key fields are read-only and are set
 * through a constructor or overwritten by Load. Bolge, CariID and Mesafe are the editable data.
 * The loading constructor turns the three keys into a where clause for Load. Save chooses between
 * update and insert after a parameterised select on the same keys, and Delete removes by those
 * keys. Every database call runs on the caller's connection and transaction, and nothing here
 * commits.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
    #region  Tablo AracGuzergahDetay
    /// <summary>
    /// Tablo tipi nesnelerin saklandığı sınıf
    /// </summary>
    public class AracGuzergahDetay
    {
        #region  Alanlar
        /// <summary>
        /// Firma
        /// </summary>
        private string m_strFirma;
        /// <summary>
        /// GuzergahID
        /// </summary>
        private long m_lngGuzergahID;
        /// <summary>
        /// SiraNo
        /// </summary>
        private int m_intSiraNo;
        /// <summary>
        /// Bolge
        /// </summary>
        private string m_strBolge;
        /// <summary>
        /// CariID
        /// </summary>
        private long m_lngCariID;
        /// <summary>
        /// Mesafe
        /// </summary>
        private double m_dblMesafe;
    	#endregion

        #region  Özellikler
        /// <summary>
        /// Firma
        /// </summary>
        public string Firma
        {
            get
            {
                return m_strFirma;
            }
        }
        /// <summary>
        /// GuzergahID
        /// </summary>
        public long GuzergahID
        {
            get
            {
                return m_lngGuzergahID;
            }
        }
        /// <summary>
        /// SiraNo
        /// </summary>
        public int SiraNo
        {
            get
            {
                return m_intSiraNo;
            }
        }
        /// <summary>
        /// Bolge
        /// </summary>
        public string Bolge
        {
            get
            {
                return m_strBolge;
            }
            set
            {
                m_strBolge = value;
            }
        }
        /// <summary>
        /// CariID
        /// </summary>
        public long CariID
        {
            get
            {
                return m_lngCariID;
            }
            set
            {
                m_lngCariID = value;
            }
        }
        /// <summary>
        /// Mesafe
        /// </summary>
        public double Mesafe
        {
            get
            {
                return m_dblMesafe;
            }
            set
            {
                m_dblMesafe = value;
            }
        }
        #endregion

        /// <summary>
        /// Varsayilan degerler ilk deger atamasi
        /// </summary>
        private void Init()
        {
            // Defaults that survive when Load finds no row or reads NULL columns, and that Save
            // writes for untouched fields.
            m_strFirma = "";
            m_lngGuzergahID = 0;
            m_intSiraNo = 0;
            m_strBolge = "";
            m_lngCariID = 0;
            m_dblMesafe = 0;
        }

        /// <summary>
        /// Construtor (yapici) metodu
        /// Yeni nesne olusturma
        /// </summary>
        public AracGuzergahDetay()
        {
            Init();
        }

        /// <summary>
        /// Construtor (yapici) metodu
        /// Nesneyi Keylerinden olusturma
        /// </summary>
        public AracGuzergahDetay(string Firma, long GuzergahID, int SiraNo)
        {
            Init();
            m_strFirma = Firma;
            m_lngGuzergahID = GuzergahID;
            m_intSiraNo = SiraNo;
        }

        /// <summary>
        /// Construtor (yapici) metodu
        /// Nesneyi veri tabanindan yukleme
        /// </summary>
        public AracGuzergahDetay(SqlConnection scn, SqlTransaction trn, string Firma, long GuzergahID, int SiraNo)
        {
            Init();
            m_strFirma = Firma;
            m_lngGuzergahID = GuzergahID;
            m_intSiraNo = SiraNo;
            // Only Firma is a string, so only it is quoted and has its single quotes doubled. The
            // numeric keys are written as bare digits. For example, Firma X, GuzergahID 12 and
            // SiraNo 3 give Firma='X' and GuzergahID=12 and SiraNo=3.
            ResultInfo result = Load(scn, trn, "Firma='" + m_strFirma.ToString().Replace("'", "''") + "' and GuzergahID=" + m_lngGuzergahID.ToString() + " and SiraNo=" + m_intSiraNo.ToString());
            // A failed select becomes an exception, while a missing row just leaves the keys and
            // defaults in place.
            if (result.Error != null) throw result.Error;
        }

        /// <summary>
        /// Nesne Degerlerini Where ifadesine gore yukleme
        /// </summary>
        public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere)
        {
            string strName;
            string strSql;
            SqlCommand cmd;
            SqlDataReader SqlRdr;

            strName = "";
            strSql = "select * from AracGuzergahDetay";

            // An empty filter selects every row, and only the first one returned is loaded.
            if (SqlWhere != "")
            {
                strSql = strSql + " where " + SqlWhere;
            }
            strSql = strSql + ";";

            cmd = new SqlCommand(strSql, scn, trn);
            try
            {
                // SqlWhere is appended as raw SQL, so any literal in it must already be quoted and
                // escaped by the caller.
                SqlRdr = cmd.ExecuteReader();
            }
            catch (SqlException ex)
            {
                cmd.Dispose();

                return new ResultInfo(false, ResultStr.DB_SqlSelect, ex);
            }
            // Only the first row is used even when several match. Each NULL column keeps the
            // field's previous value.
            if (SqlRdr.Read())
            {
                strName = ResultStr.Data_Found;
                if (SqlRdr["Firma"] != DBNull.Value)
                {
                    this.m_strFirma = SqlRdr["Firma"].ToString();
                }
                if (SqlRdr["GuzergahID"] != DBNull.Value)
                {
                    this.m_lngGuzergahID = (long)SqlRdr["GuzergahID"];
                }
                if (SqlRdr["SiraNo"] != DBNull.Value)
                {
                    // The unboxing cast needs a 32-bit int column. A smallint or bigint value
                    // throws InvalidCastException, which escapes this method because only
                    // SqlException is caught.
                    this.m_intSiraNo = (int)SqlRdr["SiraNo"];
                }
                if (SqlRdr["Bolge"] != DBNull.Value)
                {
                    this.m_strBolge = SqlRdr["Bolge"].ToString();
                }
                if (SqlRdr["CariID"] != DBNull.Value)
                {
                    this.m_lngCariID = (long)SqlRdr["CariID"];
                }
                if (SqlRdr["Mesafe"] != DBNull.Value)
                {
                    // The value must come back as double, that is a SQL float column. A real
                    // column arrives as float in C# and would fail this cast.
                    this.m_dblMesafe = (double)SqlRdr["Mesafe"];
                }
            }
            else
            {
                strName = ResultStr.Data_NotFound;
            }

            // The reader has to be closed before the connection can run the next command in the
            // same transaction.
            SqlRdr.Close();
            SqlRdr.Dispose();

            return new ResultInfo(true, strName, null);
        }

        /// <summary>
        /// Nesne Degerlerini Veritabanina Kaydetme
        /// </summary>
        public ResultInfo Save(SqlConnection scn, SqlTransaction trn)
        {
            string strName;
            bool blnExists;
            SqlDataAdapter SqlAdp;
            SqlCommandBuilder SqlCmdBld;
            DataTable dtb;
            DataRow row;

            strName = "";
            blnExists = false;

            // All three key columns filter the select that feeds the adapter. SqlCommandBuilder
            // also derives its update and insert statements from this select.
            SqlAdp = new SqlDataAdapter("select * from AracGuzergahDetay where Firma=@Firma and GuzergahID=@GuzergahID and SiraNo=@SiraNo", scn);
            SqlAdp.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
            SqlAdp.SelectCommand.Parameters.AddWithValue("@GuzergahID", m_lngGuzergahID);
            SqlAdp.SelectCommand.Parameters.AddWithValue("@SiraNo", m_intSiraNo);
            SqlCmdBld = new SqlCommandBuilder(SqlAdp);
            // The select and each generated command must carry trn, because SqlClient refuses
            // commands outside the connection's pending transaction.
            SqlAdp.SelectCommand.Transaction = trn;
            dtb = new DataTable();
            try
            {
                SqlAdp.Fill(dtb);
            }
            catch (SqlException ex)
            {
                dtb.Dispose();
                SqlCmdBld.Dispose();
                SqlAdp.Dispose();

                return new ResultInfo(false, ResultStr.DB_SqlSelect, ex);
            }

            // One fetched row means the record exists and will be updated in place. Zero rows
            // means a new row will be inserted.
            if (dtb.Rows.Count > 0)
            {
                strName = ResultStr.DB_SqlUpdate;

                blnExists = true;

                // Generating the update command needs key information from the select result.
                // Without a primary or unique key an InvalidOperationException is thrown and not
                // caught here.
                SqlAdp.UpdateCommand = SqlCmdBld.GetUpdateCommand();
                SqlAdp.UpdateCommand.Transaction = trn;
                row = dtb.Rows[0];
            }
            else
            {
                strName = ResultStr.DB_SqlInsert;

                SqlAdp.InsertCommand = SqlCmdBld.GetInsertCommand();
                SqlAdp.InsertCommand.Transaction = trn;
                // NewRow only creates a detached row with the table's schema. It is not sent until
                // it is added below.
                row = dtb.NewRow();
            }

            row["Firma"] = m_strFirma;
            row["GuzergahID"] = m_lngGuzergahID;
            row["SiraNo"] = m_intSiraNo;
            row["Bolge"] = m_strBolge;
            row["CariID"] = m_lngCariID;
            row["Mesafe"] = m_dblMesafe;

            if (blnExists == false)
            {
                // Adding the row after filling it puts it in the Added state, so Update issues an
                // INSERT for it.
                dtb.Rows.Add(row);
            }

            try
            {
                SqlAdp.Update(dtb);
                dtb.AcceptChanges();
            }
            catch (SqlException ex)
            {
                dtb.Dispose();
                SqlCmdBld.Dispose();
                SqlAdp.Dispose();

                // The failure result reports which statement, update or insert, was attempted
                // alongside the exception.
                return new ResultInfo(false, strName, ex);
            }

            dtb.Dispose();
            SqlCmdBld.Dispose();
            SqlAdp.Dispose();

            return new ResultInfo(true, strName, null);
        }

        /// <summary>
        /// Nesne Baska tablolarda kullaniliyor mu
        /// </summary>
        public long InUse(SqlConnection scn, SqlTransaction trn)
        {
            long lngSatir;

            lngSatir = 0;

            return lngSatir;
        }

        /// <summary>
        /// Nesne Degerlerini Veritabanindan silme
        /// </summary>
        public ResultInfo Delete(SqlConnection scn, SqlTransaction trn)
        {
            int intSatir;
            SqlCommand cmd;

            intSatir = 0;
            // The delete uses the same three-column key as Save and the loading constructor.
            cmd = new SqlCommand("delete from AracGuzergahDetay where Firma=@Firma and GuzergahID=@GuzergahID and SiraNo=@SiraNo", scn, trn);
            cmd.Parameters.AddWithValue("@Firma", m_strFirma);
            cmd.Parameters.AddWithValue("@GuzergahID", m_lngGuzergahID);
            cmd.Parameters.AddWithValue("@SiraNo", m_intSiraNo);
            try
            {
                intSatir = cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                cmd.Dispose();

                return new ResultInfo(false, ResultStr.DB_SqlDelete, ex);
            }

            cmd.Dispose();

            // The affected row count is returned as a string. "0" means nothing matched, and is
            // still reported as success.
            return new ResultInfo(true, intSatir.ToString(), null);
        }
    }
    #endregion
}
