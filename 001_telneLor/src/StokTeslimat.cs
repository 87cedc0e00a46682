/*
 * Maps one row of the StokTeslimat table, identified by a database-generated ID, to an object
 * holding its warehouse IDs, date, quantities, units, price, description and ten criterion text
 * values. Load copies the first row of a filtered select into the fields. Save inserts or updates
 * the row for the current ID and, after an insert, reads the new identity back into ID, and Delete
 * removes the row by ID. All three work inside the caller's connection and transaction and report
 * their outcome as a ResultInfo. Kriterler joins the non-empty criterion values into one
 * comma-separated string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor {
  public class StokTeslimat {
    /// <summary>
    /// Zero means not yet stored, so unless a row with ID 0 exists, Save inserts and then takes the
    /// ID from the database.
    /// </summary>
    private long m_lngID;
    private string m_strFirma;
    private long m_lngCikisDepoID;
    private long m_lngGirisDepoID;
    private long m_lngGirisCariID;
    private DateTime m_dtmTarih;
    private int m_intSevkNo;
    private string m_strEntegrasyonTip;
    private long m_lngEntegrasyonID;
    private long m_lngStokID;
    private double m_dblMiktar1;
    private string m_strBirim1;
    private double m_dblMiktar2;
    private string m_strBirim2;
    private bool m_blnHesapBirim2;
    private double m_dblSiparisMiktar1;
    private double m_dblSiparisMiktar2;
    private double m_dblFiyat;
    private string m_strAciklama;
    private string m_strKriter1;
    private string m_strKriter2;
    private string m_strKriter3;
    private string m_strKriter4;
    private string m_strKriter5;
    private string m_strKriter6;
    private string m_strKriter7;
    private string m_strKriter8;
    private string m_strKriter9;
    private string m_strKriter10;

    /// <summary>
    /// Has no setter; it changes only through the constructors, Load and the identity read in Save.
    /// </summary>
    public long ID { get { return m_lngID; } }
    public string Firma { get { return m_strFirma; } set { m_strFirma = value; } }
    public long CikisDepoID { get { return m_lngCikisDepoID; } set { m_lngCikisDepoID = value; } }
    public long GirisDepoID { get { return m_lngGirisDepoID; } set { m_lngGirisDepoID = value; } }
    public long GirisCariID { get { return m_lngGirisCariID; } set { m_lngGirisCariID = value; } }
    public DateTime Tarih { get { return m_dtmTarih; } set { m_dtmTarih = value; } }
    public int SevkNo { get { return m_intSevkNo; } set { m_intSevkNo = value; } }
    public string EntegrasyonTip { get { return m_strEntegrasyonTip; } set { m_strEntegrasyonTip = value; } }
    public long EntegrasyonID { get { return m_lngEntegrasyonID; } set { m_lngEntegrasyonID = value; } }
    public long StokID { get { return m_lngStokID; } set { m_lngStokID = value; } }
    public double Miktar1 { get { return m_dblMiktar1; } set { m_dblMiktar1 = value; } }
    public string Birim1 { get { return m_strBirim1; } set { m_strBirim1 = value; } }
    public double Miktar2 { get { return m_dblMiktar2; } set { m_dblMiktar2 = value; } }
    public string Birim2 { get { return m_strBirim2; } set { m_strBirim2 = value; } }
    public bool HesapBirim2 { get { return m_blnHesapBirim2; } set { m_blnHesapBirim2 = value; } }
    public double SiparisMiktar1 { get { return m_dblSiparisMiktar1; } set { m_dblSiparisMiktar1 = value; } }
    public double SiparisMiktar2 { get { return m_dblSiparisMiktar2; } set { m_dblSiparisMiktar2 = value; } }
    public double Fiyat { get { return m_dblFiyat; } set { m_dblFiyat = value; } }
    public string Aciklama { get { return m_strAciklama; } set { m_strAciklama = value; } }
    public string Kriter1 { get { return m_strKriter1; } set { m_strKriter1 = value; } }
    public string Kriter2 { get { return m_strKriter2; } set { m_strKriter2 = value; } }
    public string Kriter3 { get { return m_strKriter3; } set { m_strKriter3 = value; } }
    public string Kriter4 { get { return m_strKriter4; } set { m_strKriter4 = value; } }
    public string Kriter5 { get { return m_strKriter5; } set { m_strKriter5 = value; } }
    public string Kriter6 { get { return m_strKriter6; } set { m_strKriter6 = value; } }
    public string Kriter7 { get { return m_strKriter7; } set { m_strKriter7 = value; } }
    public string Kriter8 { get { return m_strKriter8; } set { m_strKriter8 = value; } }
    public string Kriter9 { get { return m_strKriter9; } set { m_strKriter9 = value; } }
    public string Kriter10 { get { return m_strKriter10; } set { m_strKriter10 = value; } }


   /// <summary>
   /// Walks Kriter1 through Kriter10 in order, skips empty values and puts a comma only between
   /// kept ones. For example, Kriter1 "A", Kriter2 "", Kriter3 "B" and the rest empty give "A,B",
   /// and all empty give "".
   /// </summary>
   public string Kriterler {
     get {
       string strKriter = "";
       if (m_strKriter1 != "") {
         if (strKriter != "") strKriter += ",";
         strKriter += m_strKriter1;
       } //= if m_strKriter1 =
       if (m_strKriter2 != "") {
         if (strKriter != "") strKriter += ",";
         strKriter += m_strKriter2;
       } //= if m_strKriter2 =
       if (m_strKriter3 != "") {
         if (strKriter != "") strKriter += ",";
         strKriter += m_strKriter3;
       } //= if m_strKriter3 =
       if (m_strKriter4 != "") {
         if (strKriter != "") strKriter += ",";
         strKriter += m_strKriter4;
       } //= if m_strKriter4 =
       if (m_strKriter5 != "") {
         if (strKriter != "") strKriter += ",";
         strKriter += m_strKriter5;
       } //= if m_strKriter5 =
       if (m_strKriter6 != "") {
         if (strKriter != "") strKriter += ",";
         strKriter += m_strKriter6;
       } //= if m_strKriter6 =
       if (m_strKriter7 != "") {
         if (strKriter != "") strKriter += ",";
         strKriter += m_strKriter7;
       } //= if m_strKriter7 =
       if (m_strKriter8 != "") {
         if (strKriter != "") strKriter += ",";
         strKriter += m_strKriter8;
       } //= if m_strKriter8 =
       if (m_strKriter9 != "") {
         if (strKriter != "") strKriter += ",";
         strKriter += m_strKriter9;
       } //= if m_strKriter9 =
       if (m_strKriter10 != "") {
         if (strKriter != "") strKriter += ",";
         strKriter += m_strKriter10;
       } //= if m_strKriter10 =
       return strKriter;
     }
   } //= Property Kriterler =

    /// <summary>
    /// Tarih starts at the current local time, so a date that is never set is saved as the moment
    /// the object was built; strings start as "" and numbers as 0.
    /// </summary>
    private void Init() {
      m_lngID = 0;
      m_strFirma = "";
      m_lngCikisDepoID = 0;
      m_lngGirisDepoID = 0;
      m_lngGirisCariID = 0;
      m_dtmTarih = DateTime.Now;
      m_intSevkNo = 0;
      m_strEntegrasyonTip = "";
      m_lngEntegrasyonID = 0;
      m_lngStokID = 0;
      m_dblMiktar1 = 0;
      m_strBirim1 = "";
      m_dblMiktar2 = 0;
      m_strBirim2 = "";
      m_blnHesapBirim2 = false;
      m_dblSiparisMiktar1 = 0;
      m_dblSiparisMiktar2 = 0;
      m_dblFiyat = 0;
      m_strAciklama = "";
      m_strKriter1 = "";
      m_strKriter2 = "";
      m_strKriter3 = "";
      m_strKriter4 = "";
      m_strKriter5 = "";
      m_strKriter6 = "";
      m_strKriter7 = "";
      m_strKriter8 = "";
      m_strKriter9 = "";
      m_strKriter10 = "";
    }

    public StokTeslimat() {
      Init();
    }

    /// <summary>
    /// Sets the ID without any database access, so Delete can act on it at once. A Save from this
    /// state would overwrite every other column with the Init defaults.
    /// </summary>
    public StokTeslimat(long ID) {
      Init();
      m_lngID = ID;
    }

    /// <summary>
    /// A failed query is thrown. If no row has this ID, the other members keep their Init
    /// defaults.
    /// </summary>
    public StokTeslimat(SqlConnection scn, SqlTransaction trn, long ID) {
      Init();
      m_lngID = ID;
      // ID is numeric, so the filter is plain text such as "ID=42".
      ResultInfo result = Load(scn, trn, "ID=" + m_lngID.ToString());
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
    strSQL = "select * from StokTeslimat";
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
    // Only the first row is read, and a NULL column leaves the field with its previous value
    // instead of clearing it.
    if (dr.Read()) {
      strResult = "Data.Found";
      if (dr["ID"] != DBNull.Value) m_lngID = (long)dr["ID"];
      if (dr["Firma"] != DBNull.Value) m_strFirma = dr["Firma"].ToString();
      if (dr["CikisDepoID"] != DBNull.Value) m_lngCikisDepoID = (long)dr["CikisDepoID"];
      if (dr["GirisDepoID"] != DBNull.Value) m_lngGirisDepoID = (long)dr["GirisDepoID"];
      if (dr["GirisCariID"] != DBNull.Value) m_lngGirisCariID = (long)dr["GirisCariID"];
      // Unboxing casts need exact column types: bigint for the long fields, int for SevkNo, float
      // for the double fields and a date type for Tarih. Any other type throws
      // InvalidCastException.
      if (dr["Tarih"] != DBNull.Value) m_dtmTarih = (DateTime)dr["Tarih"];
      if (dr["SevkNo"] != DBNull.Value) m_intSevkNo = (int)dr["SevkNo"];
      if (dr["EntegrasyonTip"] != DBNull.Value) m_strEntegrasyonTip = dr["EntegrasyonTip"].ToString();
      if (dr["EntegrasyonID"] != DBNull.Value) m_lngEntegrasyonID = (long)dr["EntegrasyonID"];
      if (dr["StokID"] != DBNull.Value) m_lngStokID = (long)dr["StokID"];
      if (dr["Miktar1"] != DBNull.Value) m_dblMiktar1 = (double)dr["Miktar1"];
      if (dr["Birim1"] != DBNull.Value) m_strBirim1 = dr["Birim1"].ToString();
      if (dr["Miktar2"] != DBNull.Value) m_dblMiktar2 = (double)dr["Miktar2"];
      if (dr["Birim2"] != DBNull.Value) m_strBirim2 = dr["Birim2"].ToString();
      // HesapBirim2 is unboxed to bool, so the column has to come back as a SQL bit.
      if (dr["HesapBirim2"] != DBNull.Value) m_blnHesapBirim2 = (bool)dr["HesapBirim2"];
      if (dr["SiparisMiktar1"] != DBNull.Value) m_dblSiparisMiktar1 = (double)dr["SiparisMiktar1"];
      if (dr["SiparisMiktar2"] != DBNull.Value) m_dblSiparisMiktar2 = (double)dr["SiparisMiktar2"];
      if (dr["Fiyat"] != DBNull.Value) m_dblFiyat = (double)dr["Fiyat"];
      if (dr["Aciklama"] != DBNull.Value) m_strAciklama = dr["Aciklama"].ToString();
      if (dr["Kriter1"] != DBNull.Value) m_strKriter1 = dr["Kriter1"].ToString();
      if (dr["Kriter2"] != DBNull.Value) m_strKriter2 = dr["Kriter2"].ToString();
      if (dr["Kriter3"] != DBNull.Value) m_strKriter3 = dr["Kriter3"].ToString();
      if (dr["Kriter4"] != DBNull.Value) m_strKriter4 = dr["Kriter4"].ToString();
      if (dr["Kriter5"] != DBNull.Value) m_strKriter5 = dr["Kriter5"].ToString();
      if (dr["Kriter6"] != DBNull.Value) m_strKriter6 = dr["Kriter6"].ToString();
      if (dr["Kriter7"] != DBNull.Value) m_strKriter7 = dr["Kriter7"].ToString();
      if (dr["Kriter8"] != DBNull.Value) m_strKriter8 = dr["Kriter8"].ToString();
      if (dr["Kriter9"] != DBNull.Value) m_strKriter9 = dr["Kriter9"].ToString();
      if (dr["Kriter10"] != DBNull.Value) m_strKriter10 = dr["Kriter10"].ToString();
    } else {
      strResult = "Data.NotFound";
    } //= if dr.Read =
    dr.Close();
    dr.Dispose();
    return new ResultInfo(true, strResult, null);
    /********** Extra Code End **********/
    } //= Function Load =

    /// <summary>
    /// Reads the row for the current ID and chooses insert or update by whether any row came back.
    /// ID is never written from the object, so on insert its value comes from the database. The
    /// message names the step: "DB.SqlSelect", "DB.SqlInsert" or "DB.SqlUpdate", or "0 ID" when no
    /// ID can be obtained afterward.
    /// </summary>
    public ResultInfo Save(SqlConnection scn, SqlTransaction trn) {
    /********** Extra Code Here **********/
    string strResult;
    bool blnUpdate;

    strResult = "";
    blnUpdate = false;
    SqlDataAdapter da = new SqlDataAdapter("select * from StokTeslimat where ID=" + m_lngID.ToString(), scn); 
    // The builder derives the insert or update statement from this select, and each generated
    // command gets trn before use.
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

      // Every non-ID column is overwritten from the fields, so an update stores the Init defaults
      // for any field that was never set or loaded.
      dr["Firma"] = m_strFirma;
      dr["CikisDepoID"] = m_lngCikisDepoID;
      dr["GirisDepoID"] = m_lngGirisDepoID;
      dr["GirisCariID"] = m_lngGirisCariID;
      dr["Tarih"] = m_dtmTarih;
      dr["SevkNo"] = m_intSevkNo;
      dr["EntegrasyonTip"] = m_strEntegrasyonTip;
      dr["EntegrasyonID"] = m_lngEntegrasyonID;
      dr["StokID"] = m_lngStokID;
      dr["Miktar1"] = m_dblMiktar1;
      dr["Birim1"] = m_strBirim1;
      dr["Miktar2"] = m_dblMiktar2;
      dr["Birim2"] = m_strBirim2;
      dr["HesapBirim2"] = m_blnHesapBirim2;
      dr["SiparisMiktar1"] = m_dblSiparisMiktar1;
      dr["SiparisMiktar2"] = m_dblSiparisMiktar2;
      dr["Fiyat"] = m_dblFiyat;
      dr["Aciklama"] = m_strAciklama;
      dr["Kriter1"] = m_strKriter1;
      dr["Kriter2"] = m_strKriter2;
      dr["Kriter3"] = m_strKriter3;
      dr["Kriter4"] = m_strKriter4;
      dr["Kriter5"] = m_strKriter5;
      dr["Kriter6"] = m_strKriter6;
      dr["Kriter7"] = m_strKriter7;
      dr["Kriter8"] = m_strKriter8;
      dr["Kriter9"] = m_strKriter9;
      dr["Kriter10"] = m_strKriter10;

    // A new row has to be added to the table for Update to treat it as an insert, while a fetched
    // row is already tracked as modified.
    if(!blnUpdate) {
      dt.Rows.Add(dr);
    }
    try {
      da.Update(dt);
      dt.AcceptChanges();
    } catch (SqlException ex) {
      dt.Dispose();
      cb.Dispose();
      da.Dispose();
      return new ResultInfo(false, strResult, ex);
    } //= try =
    // The adapter objects are released here, after the row has already been written.
    dt.Dispose();
    cb.Dispose();
    da.Dispose();
    object objID = null;
    SqlCommand cmdID = new SqlCommand();
    cmdID.Connection = scn;
    cmdID.Transaction = trn;
    cmdID.CommandType = CommandType.Text;
    // The identity is read back after every insert. An update keeps the ID it found.
    if (!blnUpdate) {
      // @@IDENTITY returns the last identity value the session produced in any scope, so an
      // identity created by a trigger during the insert would come back instead of this table's.
      cmdID.CommandText = "select @@IDENTITY";
      try {
        objID = cmdID.ExecuteScalar();
      } catch (SqlException ex) {
        cmdID.Dispose();
         // A failed identity read is reported as "0 ID" with the exception after the insert has
         // already run, and undoing it is left to whoever owns trn.
         return new ResultInfo(false, "0 ID", ex);
      } //= try =
    } //= if !blnUpdate =
    // @@IDENTITY comes back as a decimal, so it is converted instead of unboxed like the long
    // casts in Load.
    if ((objID != null) && (objID != DBNull.Value)) {
      m_lngID = Convert.ToInt64(objID);
    } //= if objID =
    // A zero ID here is reported as a failure with "0 ID" and no exception. This happens when the
    // insert produced no identity, or when the update went to a row stored under ID 0.
    if (m_lngID == 0) {
      cmdID.Dispose();
       return new ResultInfo(false, "0 ID", null);
    } //= if m_lngID =
    cmdID.Dispose();
    return new ResultInfo(true, strResult, null);
    /********** Extra Code End **********/
    } //= Function Save =

    public long InUse(SqlConnection scn, SqlTransaction trn) {
      return 0;
    } //= Function InUse =

    /// <summary>
    /// The message is the affected row count as text, so "0" means no row had this ID. For an
    /// unsaved object with ID 0, that is the result unless such a row exists.
    /// </summary>
    public ResultInfo Delete(SqlConnection scn, SqlTransaction trn) {
      int intRowCount = 0;
      SqlCommand cmd = new SqlCommand("delete from StokTeslimat" + " where ID=" + m_lngID.ToString(), scn, trn);
      try {
        intRowCount = cmd.ExecuteNonQuery();
      } catch (SqlException ex) {
        cmd.Dispose();
        return new ResultInfo(false, "DB.SqlDelete", ex);
      } //= try =
      cmd.Dispose();
      return new ResultInfo(true, intRowCount.ToString(), null);
    } //= Function Delete =
  } //= Class StokTeslimat =
} //= END namespace telneLor =
