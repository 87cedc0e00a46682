/*
 * Maps one row of the StokKriter table, keyed by the five columns Firma, StokID, KriterTip,
 * GurupNo and KriterNo, to an object that loads, saves and deletes itself through a connection and
 * transaction supplied by the caller. Load copies the first matching row into the fields. Save
 * reads the row by key and then inserts or updates it through a command builder, and Delete
 * removes it by key. StokKriterList fills itself from a query, building one StokKriter per row,
 * and finds entries by the same five-part key. The database methods report SqlException failures
 * in a ResultInfo instead of throwing, while the loading constructor throws the stored error.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor {
  public class StokKriter {
    private string m_strFirma;
    private long m_lngStokID;
    private string m_strKriterTip;
    private int m_intGurupNo;
    private string m_strGurup;
    private int m_intKriterNo;
    private string m_strKriter;
    private double m_dblFiyatYuzde;
    private double m_dblFiyatTutar;
    private long m_lngReceteID;

    /// <summary>
    /// The five key properties have no setters, so only the constructors and Load assign them, and
    /// Save and Delete act on the key the object was built or loaded with.
    /// </summary>
    public string Firma { get { return m_strFirma; } }
    public long   StokID{ get { return m_lngStokID; } }
    public string KriterTip { get { return m_strKriterTip; } }
    public int    GurupNo { get { return m_intGurupNo; } }
    public string Gurup { get { return m_strGurup; } set { m_strGurup = value; } }
    public int KriterNo { get { return m_intKriterNo; } }
    public string Kriter { get { return m_strKriter; } set { m_strKriter = value; } }
    public double FiyatYuzde { get { return m_dblFiyatYuzde; } set { m_dblFiyatYuzde = value; } }
    public double FiyatTutar { get { return m_dblFiyatTutar; } set { m_dblFiyatTutar = value; } }
    public long ReceteID { get { return m_lngReceteID; } set { m_lngReceteID = value; } }

    /// <summary>
    /// Resets every field to "" or 0, so a column that Load finds NULL keeps this default.
    /// </summary>
    private void Init() {
      m_strFirma = ""; m_lngStokID = 0; m_strKriterTip = ""; m_intGurupNo = 0; m_strGurup = ""; m_intKriterNo = 0; m_strKriter = ""; m_dblFiyatYuzde = 0; m_dblFiyatTutar = 0;
      m_lngReceteID = 0;
    }

    public StokKriter() {
      Init();
    }

    /// <summary>
    /// Sets the key only and reads nothing, so Gurup, Kriter, the two price values and ReceteID
    /// stay at their Init defaults until they are set or loaded.
    /// </summary>
    public StokKriter(string Firma, long StokID, string KriterTip, int GurupNo, int KriterNo) {
      Init();
      m_strFirma = Firma;
      m_lngStokID = StokID;
      m_strKriterTip = KriterTip;
      m_intGurupNo = GurupNo;
      m_intKriterNo = KriterNo;
    }

    /// <summary>
    /// Loads the row for the given key; a query error is thrown, while a missing row leaves the
    /// non-key fields at their Init defaults.
    /// </summary>
    public StokKriter(SqlConnection scn, SqlTransaction trn, string Firma, long StokID, string KriterTip, int GurupNo, int KriterNo) {
      Init();
      m_strFirma = Firma;
      m_lngStokID = StokID;
      m_strKriterTip = KriterTip;
      m_intGurupNo = GurupNo;
      m_intKriterNo = KriterNo;
      // Single quotes in the string key parts are doubled, so a Firma of O'K becomes 'O''K' inside
      // the literal.
      ResultInfo result = Load(scn, trn, "Firma='" + m_strFirma.Replace("'", "''") + "'" + " and " + "StokID=" + m_lngStokID.ToString() + " and " + "KriterTip='" + m_strKriterTip.Replace("'", "''") + "'" + " and " + "GurupNo=" + m_intGurupNo.ToString() + " and " + "KriterNo=" + m_intKriterNo.ToString());
      if (result.Error != null) throw result.Error;
    }

    /// <summary>
    /// SqlWhere is inserted as given, and an empty string selects the whole table. The result
    /// carries true with "Data.Found" or "Data.NotFound", or false with "DB.SqlSelect" and the
    /// exception.
    /// </summary>
    public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere) {
    /********** Extra Code Here **********/
    string strResult, strSQL;

    strResult = "";
    strSQL = "select * from StokKriter";
    if (SqlWhere != "") {
      strSQL += " where " + SqlWhere;
    } //= if SqlWhere <> "" =
    strSQL += ";";
    SqlCommand cmd = new SqlCommand(strSQL, scn, trn);
    SqlDataReader dr;
    try {
      dr = cmd.ExecuteReader();
    } catch (SqlException ex) {
      cmd.Dispose();
      return new ResultInfo(false, "DB.SqlSelect", ex);
    } //= try =
    // Only the first row is used, even if the filter matches several, and a NULL column leaves its
    // field with the previous value instead of clearing it.
    if (dr.Read()) {
      strResult = "Data.Found";
      if (dr["Firma"] != DBNull.Value) m_strFirma = dr["Firma"].ToString();
      // These unboxing casts need the column types to match exactly (bigint to long, int to int,
      // float to double); any other type throws InvalidCastException.
      if (dr["StokID"] != DBNull.Value) m_lngStokID = (long)dr["StokID"];
      if (dr["KriterTip"] != DBNull.Value) m_strKriterTip = dr["KriterTip"].ToString();
      if (dr["GurupNo"] != DBNull.Value) m_intGurupNo = (int)dr["GurupNo"];
      if (dr["Gurup"] != DBNull.Value) m_strGurup = dr["Gurup"].ToString();
      if (dr["KriterNo"] != DBNull.Value) m_intKriterNo = (int)dr["KriterNo"];
      if (dr["Kriter"] != DBNull.Value) m_strKriter = dr["Kriter"].ToString();
      if (dr["FiyatYuzde"] != DBNull.Value) m_dblFiyatYuzde = (double)dr["FiyatYuzde"];
      if (dr["FiyatTutar"] != DBNull.Value) m_dblFiyatTutar = (double)dr["FiyatTutar"];
      if (dr["ReceteID"] != DBNull.Value) m_lngReceteID = (long)dr["ReceteID"];
    } else {
      strResult = "Data.NotFound";
    } //= if dr.Read =
    dr.Close();
    dr.Dispose();
    return new ResultInfo(true, strResult, null);
    /********** Extra Code End **********/
    } //= Function Load =

    /// <summary>
    /// Reads the row for the current key and inserts a new row if none comes back; otherwise it
    /// updates the first row with every field, key columns included. The message names the step
    /// reached: "DB.SqlSelect" when the read fails, otherwise "DB.SqlInsert" or "DB.SqlUpdate".
    /// Success is true only when the write succeeds.
    /// </summary>
    public ResultInfo Save(SqlConnection scn, SqlTransaction trn) {
    /********** Extra Code Here **********/
    string strResult;
    bool blnUpdate;

    strResult = "";
    blnUpdate = false;
    SqlDataAdapter da = new SqlDataAdapter("select * from StokKriter where Firma=@Firma" + " and " + "StokID=" + m_lngStokID.ToString() + " and " + "KriterTip=@KriterTip" + " and " + "GurupNo=" + m_intGurupNo.ToString() + " and " + "KriterNo=" + m_intKriterNo.ToString(), scn); 
    // The string key parts are passed as parameters, while the numeric ones are formatted into the
    // select text.
    da.SelectCommand.Parameters.AddWithValue("@Firma", m_strFirma);
    da.SelectCommand.Parameters.AddWithValue("@KriterTip", m_strKriterTip);
    // The builder derives the insert or update statement from this select, and each generated
    // command gets trn before use, as the select does.
    SqlCommandBuilder cb = new SqlCommandBuilder(da);
    da.SelectCommand.Transaction = trn;
    DataTable dt = new DataTable();
    DataRow dr;
    try {
      da.Fill(dt);
    } catch (SqlException ex) {
      dt.Dispose();
      cb.Dispose();
      da.Dispose();
      return new ResultInfo(false, "DB.SqlSelect", ex);
    } //= try =
    if (dt.Rows.Count <= 0) {
      strResult = "DB.SqlInsert";
      da.InsertCommand = cb.GetInsertCommand();
      da.InsertCommand.Transaction = trn;
      dr = dt.NewRow();
    } else {
      strResult = "DB.SqlUpdate";
      blnUpdate = true;
      da.UpdateCommand = cb.GetUpdateCommand();
      da.UpdateCommand.Transaction = trn;
      dr = dt.Rows[0];
    } //= if dt.Rows.Count =

      dr["Firma"] = m_strFirma;
      dr["StokID"] = m_lngStokID;
      dr["KriterTip"] = m_strKriterTip;
      dr["GurupNo"] = m_intGurupNo;
      dr["Gurup"] = m_strGurup;
      dr["KriterNo"] = m_intKriterNo;
      dr["Kriter"] = m_strKriter;
      dr["FiyatYuzde"] = m_dblFiyatYuzde;
      dr["FiyatTutar"] = m_dblFiyatTutar;
      dr["ReceteID"] = m_lngReceteID;

    // A new row has to be added to the table for Update to treat it as an insert, while a fetched
    // row is already tracked as modified.
    if(!blnUpdate) {
      dt.Rows.Add(dr);
    }
    try {
      da.Update(dt);
      // Marks the written rows as unchanged once the database has accepted them.
      dt.AcceptChanges();
    } catch (SqlException ex) {
      dt.Dispose();
      cb.Dispose();
      da.Dispose();
      return new ResultInfo(false, strResult, ex);
    } //= try =
    dt.Dispose();
    cb.Dispose();
    da.Dispose();
    return new ResultInfo(true, strResult, null);
    /********** Extra Code End **********/
    } //= Function Save =

    public long InUse(SqlConnection scn, SqlTransaction trn) {
      return 0;
    } //= Function InUse =

    /// <summary>
    /// The message is the affected row count as text, so "0" means no row had this key; a
    /// SqlException gives false with "DB.SqlDelete".
    /// </summary>
    public ResultInfo Delete(SqlConnection scn, SqlTransaction trn) {
      int intRowCount = 0;
      SqlCommand cmd = new SqlCommand("delete from StokKriter" + " where Firma=@Firma" + " and " + "StokID=" + m_lngStokID.ToString() + " and " + "KriterTip=@KriterTip" + " and " + "GurupNo=" + m_intGurupNo.ToString() + " and " + "KriterNo=" + m_intKriterNo.ToString(), scn, trn);
      cmd.Parameters.AddWithValue("@Firma", m_strFirma);
      cmd.Parameters.AddWithValue("@KriterTip", m_strKriterTip);
      try {
        intRowCount = cmd.ExecuteNonQuery();
      } catch (SqlException ex) {
        cmd.Dispose();
        return new ResultInfo(false, "DB.SqlDelete", ex);
      } //= try =
      cmd.Dispose();
      return new ResultInfo(true, intRowCount.ToString(), null);
    } //= Function Delete =
  } //= Class StokKriter =

  /********************************************************************************/

  public class StokKriterList : System.Collections.Generic.List<StokKriter> {
    /// <summary>
    /// Empties the list, and Load calls it first, so each load replaces the contents instead of
    /// appending.
    /// </summary>
    public void Init() {
      Clear();
    }

    /// <summary>
    /// Builds a select from optional filter and ordering text, where empty strings leave the clause
    /// out. On success the message is the row count, for example "3" for three rows.
    /// </summary>
    public ResultInfo Load (SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder) {
      Init();
      string strSQL;
      strSQL = "select * from StokKriter";
      if (SqlWhere != "") strSQL += " where " + SqlWhere;
      if (SqlOrder != "") strSQL += " order by " + SqlOrder;
      strSQL += ";";
      DataTable dt = new DataTable ();
      SqlDataAdapter da = new SqlDataAdapter(strSQL, scn);
      da.SelectCommand.Transaction = trn;
      try {
        da.Fill (dt);
      } catch (SqlException ex) {
        dt.Dispose();
        da.Dispose();
        return new ResultInfo (false, "DB.SqlSelect", ex);
      }
      da.Dispose ();
      string strResult = dt.Rows.Count.ToString ();
      StokKriter oStokKriter;
      foreach (DataRow dr in dt.Rows) {
        // The five key columns are cast without a NULL check, so a NULL in any of them throws
        // InvalidCastException and leaves the list partly filled.
        oStokKriter = new StokKriter ((string) dr["Firma"], (long) dr["StokID"], (string) dr["KriterTip"], (int) dr["GurupNo"], (int) dr["KriterNo"]);
        if (dr["Gurup"] != DBNull.Value) oStokKriter.Gurup = (string) dr["Gurup"];
        if (dr["Kriter"] != DBNull.Value) oStokKriter.Kriter = (string) dr["Kriter"];
        if (dr["FiyatYuzde"] != DBNull.Value) oStokKriter.FiyatYuzde = (double) dr["FiyatYuzde"];
        if (dr["FiyatTutar"] != DBNull.Value) oStokKriter.FiyatTutar = (double) dr["FiyatTutar"];
        if (dr["ReceteID"] != DBNull.Value) oStokKriter.ReceteID = (long) dr["ReceteID"];
        Add (oStokKriter);
      } //= foreach As DataRow in dt.Rows =
      dt.Dispose ();
      return new ResultInfo (true, strResult, null);
    } //= Function Load =

    /// <summary>
    /// A linear scan that returns the position of the first entry matching all five key parts, or
    /// -1 when none does. The string parts compare by exact, case-sensitive value.
    /// </summary>
    public int IndexOf(string Firma, long StokID, string KriterTip, int GurupNo, int KriterNo) {
      foreach(StokKriter oStokKriter in this) {
        bool blnFound = true;
        if (oStokKriter.Firma != Firma) blnFound = false;
        if (oStokKriter.StokID != StokID) blnFound = false;
        if (oStokKriter.KriterTip != KriterTip) blnFound = false;
        if (oStokKriter.GurupNo != GurupNo) blnFound = false;
        if (oStokKriter.KriterNo != KriterNo) blnFound = false;
        // StokKriter does not override Equals, so List.IndexOf finds this same object by reference
        // and returns its position.
        if (blnFound) return this.IndexOf(oStokKriter);
      } //= foreach oStokKriter in this =
      return -1;
    } //= Function IndexOf =

    /// <summary>
    /// Returns null instead of throwing when no entry has the key.
    /// </summary>
    public virtual StokKriter this[string Firma, long StokID, string KriterTip, int GurupNo, int KriterNo] {
      get {
        int intIndex = IndexOf(Firma, StokID, KriterTip, GurupNo, KriterNo);
        if (intIndex < 0) return null;
        return this[intIndex];
      }
    } //= Property Item =

  } //= Class StokKriterList =

} //= END namespace telneLor =
