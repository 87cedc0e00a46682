/*
 * Maps one row of the AracGuzergah table, identified by Firma and Kod, onto an object and moves it
 * to and from SQL Server through the caller's open connection and transaction. Firma and Kod have
 * no setters, so they are fixed by a constructor or by Load. The loading constructor builds a
 * quoted where clause from them and calls Load. Save and Delete find the same row through the two
 * keys as parameters. Load, Save and Delete catch SqlException and return it inside a ResultInfo,
 * and only the loading constructor rethrows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
    #region  Tablo AracGuzergah
    /// <summary>
    /// Tablo tipi nesnelerin saklandığı sınıf
    /// </summary>
    public class AracGuzergah
    {
        #region  Alanlar
        /// <summary>
        /// Firma
        /// </summary>
        private string m_strFirma;
        /// <summary>
        /// ID
        /// </summary>
        private long m_lngID;
        /// <summary>
        /// Kod
        /// </summary>
        private string m_strKod;
        /// <summary>
        /// Isim
        /// </summary>
        private string m_strIsim;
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
        /// ID
        /// </summary>
        public long ID
        {
            get
            {
                return m_lngID;
            }
            set
            {
                m_lngID = value;
            }
        }
        /// <summary>
        /// Kod
        /// </summary>
        public string Kod
        {
            get
            {
                return m_strKod;
            }
        }
        /// <summary>
        /// Isim
        /// </summary>
        public string Isim
        {
            get
            {
                return m_strIsim;
            }
            set
            {
                m_strIsim = value;
            }
        }
        #endregion

        /// <summary>
        /// Varsayilan degerler ilk deger atamasi
        /// </summary>
        private void Init()
        {
            // These are the values Load keeps for any column that comes back NULL, and the values
            // Save writes for fields that were never set.
            m_strFirma = "";
            m_lngID = 0;
            m_strKod = "";
            m_strIsim = "";
        }

        /// <summary>
        /// Construtor (yapici) metodu
        /// Yeni nesne olusturma
        /// </summary>
        public AracGuzergah()
        {
            Init();
        }

        /// <summary>
        /// Construtor (yapici) metodu
        /// Nesneyi Keylerinden olusturma
        /// </summary>
        public AracGuzergah(string Firma, string Kod)
        {
            Init();
            m_strFirma = Firma;
            m_strKod = Kod;
        }

        /// <summary>
        /// Construtor (yapici) metodu
        /// Nesneyi veri tabanindan yukleme
        /// </summary>
        public AracGuzergah(SqlConnection scn, SqlTransaction trn, string Firma, string Kod)
        {
            Init();
            m_strFirma = Firma;
            m_strKod = Kod;
            // Each single quote is doubled before the key goes between quotes, so Kod A'B becomes
            // Kod='A''B' and stays one literal. A missing row is not an error: the object keeps
            // the given keys and the Init defaults.
            ResultInfo result = Load(scn, trn, "Firma='" + m_strFirma.ToString().Replace("'", "''") + "' and Kod='" + m_strKod.ToString().Replace("'", "''") + "'");
            // A constructor cannot return the ResultInfo, so a failed select is raised as an
            // exception here.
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
            strSql = "select * from AracGuzergah";

            // With an empty SqlWhere the whole table is selected, and only its first row, in
            // whatever order the server returns, is loaded.
            if (SqlWhere != "")
            {
                strSql = strSql + " where " + SqlWhere;
            }
            strSql = strSql + ";";

            cmd = new SqlCommand(strSql, scn, trn);
            try
            {
                // SqlWhere is inserted as raw SQL text, so callers must put values in quotes and
                // escape them the way the loading constructor does.
                SqlRdr = cmd.ExecuteReader();
            }
            catch (SqlException ex)
            {
                cmd.Dispose();

                return new ResultInfo(false, ResultStr.DB_SqlSelect, ex);
            }
            // Only the first matching row is read. A NULL column leaves the current field value as
            // it is.
            if (SqlRdr.Read())
            {
                strName = ResultStr.Data_Found;
                if (SqlRdr["Firma"] != DBNull.Value)
                {
                    this.m_strFirma = SqlRdr["Firma"].ToString();
                }
                if (SqlRdr["ID"] != DBNull.Value)
                {
                    // The unboxing cast succeeds only if the column arrives as a 64-bit integer
                    // (bigint). Any other type throws InvalidCastException, which the SqlException
                    // handler above does not catch.
                    this.m_lngID = (long)SqlRdr["ID"];
                }
                if (SqlRdr["Kod"] != DBNull.Value)
                {
                    this.m_strKod = SqlRdr["Kod"].ToString();
                }
                if (SqlRdr["Isim"] != DBNull.Value)
                {
                    this.m_strIsim = SqlRdr["Isim"].ToString();
                }
            }
            else
            {
                strName = ResultStr.Data_NotFound;
            }

            // Closing the reader frees the connection for the next command, such as a following
            // Save. Without MARS, a second command cannot run while a reader is open.
            SqlRdr.Close();
            SqlRdr.Dispose();

            // The call succeeds whether or not a row matched, so callers tell the two cases apart
            // by Data_Found or Data_NotFound.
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

            // The key-filtered select loads the current row, if there is one, into the table. It
            // also lets SqlCommandBuilder derive the insert and update statements from this
            // select.
            SqlAdp = new SqlDataAdapter("select * from AracGuzergah where Firma=@Firma and Kod=@Kod", scn);
            SqlAdp.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
            SqlAdp.SelectCommand.Parameters.AddWithValue("@Kod", m_strKod);
            SqlCmdBld = new SqlCommandBuilder(SqlAdp);
            // SqlClient rejects a command without the transaction while the connection has a
            // pending local transaction, so trn is also set on each generated command below.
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

            // An existing row is edited in place and becomes Modified, so Update sends an UPDATE.
            // Otherwise a new row is added and sent as an INSERT.
            if (dtb.Rows.Count > 0)
            {
                strName = ResultStr.DB_SqlUpdate;

                blnExists = true;

                // GetUpdateCommand needs key or unique-column information from the select. If the
                // table has none it throws InvalidOperationException, which is not caught here.
                SqlAdp.UpdateCommand = SqlCmdBld.GetUpdateCommand();
                SqlAdp.UpdateCommand.Transaction = trn;
                row = dtb.Rows[0];
            }
            else
            {
                strName = ResultStr.DB_SqlInsert;

                SqlAdp.InsertCommand = SqlCmdBld.GetInsertCommand();
                SqlAdp.InsertCommand.Transaction = trn;
                row = dtb.NewRow();
            }

            row["Firma"] = m_strFirma;
            row["ID"] = m_lngID;
            row["Kod"] = m_strKod;
            row["Isim"] = m_strIsim;

            if (blnExists == false)
            {
                // The new row is added only after every column is filled, so it enters the table
                // as Added with its final values.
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

                // The failure result carries the intended operation, update or insert, together
                // with the exception.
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
            // The delete matches on both key columns. ID plays no part in choosing the row.
            cmd = new SqlCommand("delete from AracGuzergah where Firma=@Firma and Kod=@Kod", scn, trn);
            cmd.Parameters.AddWithValue("@Firma", m_strFirma);
            cmd.Parameters.AddWithValue("@Kod", m_strKod);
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

            // The number of affected rows is returned as text in the name slot, so "0" means no
            // row had these keys.
            return new ResultInfo(true, intSatir.ToString(), null);
        }
    }
    #endregion
}
