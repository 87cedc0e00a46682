/*
 * Maps rows of the EvrakDizayn table, keyed by DizaynKodu, to objects with three string fields,
 * and writes them back. A single object is filled by Load from the first matching row, written by
 * Save as an insert or an update depending on whether its key already exists, and removed by
 * Delete. EvrakDizaynList loads many rows at once and finds entries by key. Every database method
 * runs on the caller's connection and transaction and reports its outcome through a ResultInfo
 * instead of throwing; only the loading constructor rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using priraTia;

namespace priraTia
{
	/// <summary>
	/// EvrakDizayn class
  /// </summary>
  public class EvrakDizayn
  {
		/// <summary>
		/// The key: it is read-only from outside and set only by the constructors and by Load.
		/// </summary>
		private			string				m_strDizaynKodu;
		private			string				m_strEvrakTip;
		private			string				m_strEvrakTaslak;
    #region "GET SET PROPERTIES"
		public string														DizaynKodu { get { return m_strDizaynKodu; } }
		public string														EvrakTip { get { return m_strEvrakTip; } set { m_strEvrakTip=value; } }
		public string														EvrakTaslak { get { return m_strEvrakTaslak; } set { m_strEvrakTaslak=value; } }
		#endregion
		/// <summary>
		/// Init EvrakDizayn
	  /// </summary>
	  private	void				Init()
		{
		  // Empty strings rather than null let a fresh object's key be passed to ToString and
		  // written into rows by Save and Delete.
		  m_strDizaynKodu											="";
		  m_strEvrakTip												="";
		  m_strEvrakTaslak											="";
		}
		/// <summary>
		/// EvrakDizayn Constructor
	  /// </summary>
	  public				EvrakDizayn()
		{
      Init();
		}
		/// <summary>
		/// EvrakDizayn Constructor
	  /// </summary>
	  public				EvrakDizayn(string DizaynKodu)
		{
      Init();
		  m_strDizaynKodu=DizaynKodu;
		}
		/// <summary>
		/// EvrakDizayn Constructor
	  /// </summary>
	  public				EvrakDizayn(	SqlConnection scn, SqlTransaction trn, string DizaynKodu)
		{
      Init();
		  m_strDizaynKodu		=DizaynKodu;
			// Quotes are doubled so the key fits inside the SQL literal; for example, O'K becomes
			// 'O''K'. A missing row is not an error here: the object keeps the key and empty
			// fields.
			ResultInfo result = Load(scn,trn,"DizaynKodu='"+m_strDizaynKodu.ToString().Replace("'","''")+"'");
			if (result.Error != null) throw result.Error;
		}
		/// <summary>
		/// Load EvrakDizayn by table keys
	  /// </summary>
	  public ResultInfo Load(	SqlConnection scn,SqlTransaction trn, string SqlWhere)
		{
      string		MessageCode								="";
      string		strSql										="select *"+
                                                    " from EvrakDizayn";
      // An empty SqlWhere selects the whole table. Read is called once, so with several matches
      // only the first returned row is used.
      if(SqlWhere!="")
        strSql															+=" where "+SqlWhere;
      strSql																+=";";

      SqlCommand sqlcmd										=new SqlCommand(strSql,scn,trn);
      SqlDataReader dbrd;
      try																
		  {
        dbrd													=sqlcmd.ExecuteReader();
		  }
	  	catch(SqlException se)				
		  {
        sqlcmd.Dispose();
		  	return new ResultInfo(false,"DB.SqlSelect",se);
		  }
      //- Fields
      if(dbrd.Read())
      {
				// Both outcomes return success, so callers must check the message code to tell
				// Data.Found from Data.NotFound. When no row is found, the fields keep their
				// earlier values.
				MessageCode												="Data.Found";
        // A NULL column leaves the matching field unchanged instead of clearing it.
        if(dbrd["DizaynKodu"]							!=System.DBNull.Value)
          m_strDizaynKodu											=dbrd["DizaynKodu"].ToString();
        if(dbrd["EvrakTip"]								!=System.DBNull.Value)
          m_strEvrakTip												=dbrd["EvrakTip"].ToString();
        if(dbrd["EvrakTaslak"]						!=System.DBNull.Value)
          m_strEvrakTaslak										=dbrd["EvrakTaslak"].ToString();
      }
      else
      {
				MessageCode												="Data.NotFound";
      }
      dbrd.Close();
      dbrd.Dispose();
      return new ResultInfo(true,MessageCode,null);
		}
		/// <summary>
		/// Save EvrakDizayn
	  /// </summary>
	  public ResultInfo Save(		SqlConnection scn,SqlTransaction trn)
		{
			string		Operation									="";
      bool			Updating									=false;
      // SqlCommandBuilder derives its insert and update statements from this select, so the select
      // has to return the table's key column.
      string		strSql										="select *"+
                                                    " from EvrakDizayn"+
																										" where DizaynKodu=@DizaynKodu";

      SqlDataAdapter		sda									=new SqlDataAdapter(strSql,scn);
      sda.SelectCommand.Parameters.AddWithValue("@DizaynKodu",m_strDizaynKodu.ToString());
      SqlCommandBuilder	scb									=new SqlCommandBuilder(sda);
      // The select must carry the caller's transaction, because SqlClient refuses to run a command
      // on a connection with a pending transaction unless that transaction is attached.
      sda.SelectCommand.Transaction					=trn;
      DataTable					tbl									=new DataTable();
      DataRow						dtr;
      try
      {
        sda.Fill(tbl);
      }
      catch(SqlException se)
      {
        tbl.Dispose();
        scb.Dispose();
        sda.Dispose();
        return new ResultInfo(false,"DB.SqlSelect",se);
      }
      // No row for the key means an insert into a new row; otherwise the first row found is
      // updated in place. For example, a key absent from the table gives Operation DB.SqlInsert.
      if(tbl.Rows.Count<=0)
      {
				Operation												="DB.SqlInsert";
        sda.InsertCommand												=scb.GetInsertCommand();
        sda.InsertCommand.Transaction						=trn;
        dtr																	=tbl.NewRow();
			}
      else
      {
				Operation												="DB.SqlUpdate";
				Updating													=true;
        sda.UpdateCommand												=scb.GetUpdateCommand();
        sda.UpdateCommand.Transaction						=trn;
				dtr																	=tbl.Rows[0];
			}
			dtr["DizaynKodu"]											=m_strDizaynKodu;
			dtr["EvrakTip"]												=m_strEvrakTip;
			dtr["EvrakTaslak"]										=m_strEvrakTaslak;
			// Only a new row needs adding; editing the fetched row already marks it as modified.
			if(!Updating)
        tbl.Rows.Add(dtr);
      try
      {
				// Update sends only the rows whose state changed, using the command chosen above.
				// The operation name is returned so callers know which statement ran or failed.
				sda.Update(tbl);
        tbl.AcceptChanges();
			}
	  	catch(SqlException se)
		  {
        tbl.Dispose();
        scb.Dispose();
        sda.Dispose();
        return new ResultInfo(false,Operation,se);
		  }
      tbl.Dispose();
      scb.Dispose();
      sda.Dispose();
			//- Return Value
			return new ResultInfo(true,Operation,null);
		}
		/// <summary>
		/// InUse EvrakDizayn
	  /// </summary>
	  public long InUse(SqlConnection scn, SqlTransaction trn)
		{
			return 0;
		}
		/// <summary>
		/// Delete EvrakDizayn
	  /// </summary>
	  public ResultInfo Delete(SqlConnection scn,SqlTransaction trn)
		{
			// The count of deleted rows becomes the message code, so "0" means no row had this
			// key.
			int				rec									=0;
      string		strSql											="delete"+
                                                    " from EvrakDizayn"+
																										" where DizaynKodu=@DizaynKodu";
      SqlCommand sqlcmd										=new SqlCommand(strSql,scn,trn);
      sqlcmd.Parameters.AddWithValue("@DizaynKodu",m_strDizaynKodu.ToString());
      try 
		  {
        rec																=sqlcmd.ExecuteNonQuery();
      }
	  	catch(SqlException se)
		  {
        sqlcmd.Dispose();
        return new ResultInfo(false,"DB.SqlDelete",se);
      }

      sqlcmd.Dispose();
      return new ResultInfo(true,rec.ToString(),null);
    }
	}
	/// <summary>
	/// EvrakDizayn list
	/// </summary>
	public class EvrakDizaynList : List<EvrakDizayn>
	{
		/// <summary>
		/// Init EvrakDizayn list
    /// </summary>
    public void				Init()
    {
      Clear();
    }
		/// <summary>
		/// Load EvrakDizayn list
    /// </summary>
    public ResultInfo			Load(		SqlConnection scn,SqlTransaction trn, string SqlWhere,string SqlOrder)
    {
			// Clearing first makes each Load replace the list rather than add to it.
			Init();
      string		strSql												="select *"+
                                                      " from EvrakDizayn";
      if(SqlWhere!="")
        strSql																+=" where "+SqlWhere;
      if(SqlOrder!="")
        strSql																+=" order by "+SqlOrder;
      strSql																+=";";
      DataTable		tbl													=new DataTable();
      SqlDataAdapter	sda											=new SqlDataAdapter(strSql,scn);
      sda.SelectCommand.Transaction							=trn;
      try
      {
        sda.Fill(tbl);
      }
      catch(SqlException se)
      {
        tbl.Dispose();
        sda.Dispose();
			  return new ResultInfo(false,"DB.SqlSelect",se);
      }
      sda.Dispose();
      // The row count is returned as the message code, for example "3" when three rows were read.
      string		RecordCount										=tbl.Rows.Count.ToString();
      foreach(DataRow dtr in tbl.Rows)
				{
        // The key column is cast directly, while the other two columns are checked for NULL first
        // and otherwise stay empty.
        EvrakDizayn	x										=new EvrakDizayn((string)dtr["DizaynKodu"]);
        if(dtr["EvrakTip"]									!=System.DBNull.Value)
          x.EvrakTip													=(string)dtr["EvrakTip"];
        if(dtr["EvrakTaslak"]      					!=System.DBNull.Value)
          x.EvrakTaslak												=(string)dtr["EvrakTaslak"];
				Add(x);
			}
      tbl.Dispose();
      return new ResultInfo(true,RecordCount,null);
    }
		/// <summary>
		/// Indexof EvrakDizayn list
    /// </summary>
    public int		IndexOf(string DizaynKodu)
		{
      bool Found;
			// The comparison uses string !=, so it is ordinal and case-sensitive, and the first
			// match wins.
			foreach(EvrakDizayn x in this)
			{
				Found=true;
				if(x.DizaynKodu					!=DizaynKodu)					Found=false;
				if(Found)
      		return base.IndexOf(x);
			}
			// -1 means no entry has that key; the string indexer below turns this into a null
			// result instead of an exception.
			return -1;
		}
		/// <summary>
		/// EvrakDizayn list indexer by dbkey 
    /// </summary>
    public virtual EvrakDizayn this[string DizaynKodu]
			{get{int i=IndexOf(DizaynKodu);if(i<0)return null;return base[i];}}
	}
}
