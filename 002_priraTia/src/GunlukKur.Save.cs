/*
 * Writes this GunlukKur as an insert or an update, chosen by whether a row with the same Doviz,
 * Tarih and Kaynak already exists.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace priraTia
{
    public partial class GunlukKur
    {
		#region Save
		
		public ResultInfo Save(SqlConnection scn,SqlTransaction trn)
		{
			string strTransactionDescription="";
			bool boolUpdate=false;
			SqlDataAdapter sda=new SqlDataAdapter("select * from GunlukKur where Doviz='"+m_strDoviz.ToString().Replace("'","''")+"' and Tarih='"+m_dtmTarih.ToString("yyyy-MM-ddTHH:mm:ss")+"' and Kaynak='"+m_strKaynak.ToString().Replace("'","''")+"'",scn);
			// SqlCommandBuilder derives the insert and update commands from this select. Updates
			// need the selected columns to include a primary key or a unique column.
			SqlCommandBuilder scb = new SqlCommandBuilder(sda);
			sda.SelectCommand.Transaction=trn;
			DataTable dt=new DataTable();
			try { sda.Fill(dt); }
			catch (SqlException SqlError)
			{
				dt.Dispose();
				scb.Dispose();
				sda.Dispose();
				return new ResultInfo(false,"DB.SqlSelect",SqlError);
			}
			DataRow r;
			// With no matching row, a new DataRow is inserted; otherwise the first match is
			// updated in place. The generated command gets the transaction here because it is
			// built after the select's transaction was assigned.
			if (dt.Rows.Count <= 0)
			{
				strTransactionDescription="DB.SqlInsert";
				sda.InsertCommand = scb.GetInsertCommand();
				sda.InsertCommand.Transaction=trn;
				r=dt.NewRow();
			}
			else
			{
				strTransactionDescription="DB.SqlUpdate";
				boolUpdate=true;
				sda.UpdateCommand = scb.GetUpdateCommand();
				sda.UpdateCommand.Transaction=trn;
				r=dt.Rows[0];
			}

			r["Doviz"]=m_strDoviz;
			r["Tarih"]=m_dtmTarih;
			r["Kaynak"]=m_strKaynak;
			r["Kur"]=m_dblKur;
			if (!boolUpdate) dt.Rows.Add(r);
			try
			{
				// On failure the returned description still says DB.SqlInsert or DB.SqlUpdate, so
				// the caller knows which write failed.
				sda.Update(dt);
				dt.AcceptChanges();
			}
			catch (SqlException SqlError)
			{
				dt.Dispose();
				scb.Dispose();
				sda.Dispose();
				return new ResultInfo(false,strTransactionDescription,SqlError);
			}
			dt.Dispose();
			scb.Dispose();
			sda.Dispose();
			return new ResultInfo(true,strTransactionDescription,null);
		}

        #endregion
    }
}
