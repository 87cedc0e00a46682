/*
 * Inserts or updates the Iskonto row keyed by IslemTipi, IskontoNo, Baslangic and Bitis, depending
 * on whether a select with that key finds a row.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace priraTia
{
    public partial class Iskonto
    {
		#region Save
		
		public ResultInfo Save(SqlConnection scn,SqlTransaction trn)
		{
			string strTransactionDescription="";
			bool boolUpdate=false;
			SqlDataAdapter sda=new SqlDataAdapter("select * from Iskonto where IslemTipi="+m_intIslemTipi.ToString()+" and IskontoNo="+m_intIskontoNo.ToString()+" and Baslangic='"+m_dtmBaslangic.ToString("yyyy-MM-ddTHH:mm:ss")+"' and Bitis='"+m_dtmBitis.ToString("yyyy-MM-ddTHH:mm:ss")+"'",scn);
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
			// With no match, a new row is added and the builder's insert command is used;
			// otherwise the first match is changed and updated. Each generated command is given
			// the transaction explicitly.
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

			// ID is not written, so an update leaves the stored ID unchanged and an inserted row
			// gets whatever the table gives that column.
			r["IslemTipi"]=m_intIslemTipi;
			r["IskontoNo"]=m_intIskontoNo;
			r["Isim"]=m_strIsim;
			r["Baslangic"]=m_dtmBaslangic;
			r["Bitis"]=m_dtmBitis;
			r["IsontoTip"]=m_intIsontoTip;
			r["IskontoDegeri"]=m_dblIskontoDegeri;
			r["AltLimit"]=m_dblAltLimit;
			r["UstLimit"]=m_dblUstLimit;
			if (!boolUpdate) dt.Rows.Add(r);
			try
			{
				// AcceptChanges runs only after a successful Update. A SqlException returns a
				// failed result carrying DB.SqlInsert or DB.SqlUpdate.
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
