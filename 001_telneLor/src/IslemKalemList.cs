/*
 * Loads rows of the IslemKalem table into an in-memory list of IslemKalem objects and finds
 * entries in it by a seven-part key. Load clears the list and builds a select from optional where
 * and order fragments. It fills a DataTable inside the caller's transaction and turns every row
 * into an object, setting nullable columns only when they hold a value. IndexOf scans the list for
 * the first item whose key fields all match, and the string-keyed indexer builds on it, giving
 * null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using priraTia;

namespace telneLor
{
	/// <summary>
	/// The list itself is the shared state: Load replaces its contents and the lookups read them. A
	/// failed query leaves the list empty.
	/// </summary>
	public class IslemKalemList : List<IslemKalem>
	{
		/// <summary>
		/// Load calls this first, so a second Load replaces the items instead of appending to them.
		/// </summary>
		public void Init()
		{
			Clear();
		}

		/// <summary>
		/// An empty SqlWhere or SqlOrder leaves that clause out; otherwise the text is spliced in
		/// as is. For where "Firma='A'" and order "KalemNo" the command becomes "select * from
		/// IslemKalem where Firma='A' order by KalemNo;".
		/// </summary>
		public ResultInfo Load(SqlConnection scn, SqlTransaction trn, string SqlWhere, string SqlOrder)
		{
			Init();
			string cmdtext = "select * from IslemKalem";
			if (SqlWhere != "") cmdtext += " where " + SqlWhere;
			if (SqlOrder != "") cmdtext += " order by " + SqlOrder;
			cmdtext += ";";
			DataTable dt = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter(cmdtext, scn);
			// The adapter's select command must carry the transaction, because a command run on a
			// connection with an open local transaction has to be enlisted in it.
			da.SelectCommand.Transaction = trn;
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
			// The message is the row count as text, so an empty result gives "0" and still counts
			// as success.
			string msg = dt.Rows.Count.ToString();
			foreach (DataRow dr in dt.Rows)
			{
				// These seven columns are cast without a DBNull check, so each must be non-null
				// and of the exact type cast to. A mismatch throws an InvalidCastException, which
				// the SqlException handler around Fill does not catch.
				IslemKalem NewIslemKalem = new IslemKalem((long)dr["ID"],
					(string)dr["Firma"],
					(string)dr["KaynakTip"],
					(long)dr["KaynakID"],
					(long)dr["KullaniciID"],
					(DateTime)dr["IslemZamani"],
					(string)dr["IslemKod"],
					(int)dr["KalemNo"]);
				// Each optional column is copied only when it is not DBNull, so a null column
				// leaves the property at whatever the IslemKalem constructor set. The casts still
				// need float columns for double, bit for bool and datetime for DateTime.
				if (dr["IslemKonum"] != System.DBNull.Value) NewIslemKalem.IslemKonum = (string)dr["IslemKonum"];
				if (dr["IslemTarih"] != System.DBNull.Value) NewIslemKalem.IslemTarih = (DateTime)dr["IslemTarih"];
				if (dr["IslemGurup"] != System.DBNull.Value) NewIslemKalem.IslemGurup = (string)dr["IslemGurup"];
				if (dr["IslemIsim"] != System.DBNull.Value) NewIslemKalem.IslemIsim = (string)dr["IslemIsim"];
				if (dr["IslemBarkod"] != System.DBNull.Value) NewIslemKalem.IslemBarkod = (string)dr["IslemBarkod"];
				if (dr["KalemBarkod"] != System.DBNull.Value) NewIslemKalem.KalemBarkod = (string)dr["KalemBarkod"];
				if (dr["CariID"] != System.DBNull.Value) NewIslemKalem.CariID = (long)dr["CariID"];
				if (dr["BA"] != System.DBNull.Value) NewIslemKalem.BA = (string)dr["BA"];
				if (dr["KarsiCariID"] != System.DBNull.Value) NewIslemKalem.KarsiCariID = (long)dr["KarsiCariID"];
				if (dr["DepoID"] != System.DBNull.Value) NewIslemKalem.DepoID = (long)dr["DepoID"];
				if (dr["GC"] != System.DBNull.Value) NewIslemKalem.GC = (string)dr["GC"];
				if (dr["KarsiDepoID"] != System.DBNull.Value) NewIslemKalem.KarsiDepoID = (long)dr["KarsiDepoID"];
				if (dr["StokID"] != System.DBNull.Value) NewIslemKalem.StokID = (long)dr["StokID"];
				if (dr["BayatStok"] != System.DBNull.Value) NewIslemKalem.BayatStok = (bool)dr["BayatStok"];
				if (dr["Miktar1"] != System.DBNull.Value) NewIslemKalem.Miktar1 = (double)dr["Miktar1"];
				if (dr["Birim1"] != System.DBNull.Value) NewIslemKalem.Birim1 = (string)dr["Birim1"];
				if (dr["Miktar2"] != System.DBNull.Value) NewIslemKalem.Miktar2 = (double)dr["Miktar2"];
				if (dr["Birim2"] != System.DBNull.Value) NewIslemKalem.Birim2 = (string)dr["Birim2"];
				if (dr["DFiyat"] != System.DBNull.Value) NewIslemKalem.DFiyat = (double)dr["DFiyat"];
				if (dr["ParaBirimi"] != System.DBNull.Value) NewIslemKalem.ParaBirimi = (string)dr["ParaBirimi"];
				if (dr["Kur"] != System.DBNull.Value) NewIslemKalem.Kur = (double)dr["Kur"];
				if (dr["Fiyat"] != System.DBNull.Value) NewIslemKalem.Fiyat = (double)dr["Fiyat"];
				if (dr["IskontoYuzde"] != System.DBNull.Value) NewIslemKalem.IskontoYuzde = (double)dr["IskontoYuzde"];
				if (dr["DIskontoTutar"] != System.DBNull.Value) NewIslemKalem.DIskontoTutar = (double)dr["DIskontoTutar"];
				if (dr["IskontoTutar"] != System.DBNull.Value) NewIslemKalem.IskontoTutar = (double)dr["IskontoTutar"];
				if (dr["KDVYuzde"] != System.DBNull.Value) NewIslemKalem.KDVYuzde = (double)dr["KDVYuzde"];
				if (dr["KDVDahil"] != System.DBNull.Value) NewIslemKalem.KDVDahil = (bool)dr["KDVDahil"];
				if (dr["DKDVTutar"] != System.DBNull.Value) NewIslemKalem.DKDVTutar = (double)dr["DKDVTutar"];
				if (dr["KDVTutar"] != System.DBNull.Value) NewIslemKalem.KDVTutar = (double)dr["KDVTutar"];
				if (dr["DTutar"] != System.DBNull.Value) NewIslemKalem.DTutar = (double)dr["DTutar"];
				if (dr["Tutar"] != System.DBNull.Value) NewIslemKalem.Tutar = (double)dr["Tutar"];
				if (dr["ToplamTutar"] != System.DBNull.Value) NewIslemKalem.ToplamTutar = (double)dr["ToplamTutar"];
				if (dr["OdemeTipi"] != System.DBNull.Value) NewIslemKalem.OdemeTipi = (int)dr["OdemeTipi"];
				if (dr["OdemeBilgi"] != System.DBNull.Value) NewIslemKalem.OdemeBilgi = (string)dr["OdemeBilgi"];
				if (dr["Aciklama"] != System.DBNull.Value) NewIslemKalem.Aciklama = (string)dr["Aciklama"];
				if (dr["VadeTarihi"] != System.DBNull.Value) NewIslemKalem.VadeTarihi = (DateTime)dr["VadeTarihi"];
				if (dr["Entegrasyon"] != System.DBNull.Value) NewIslemKalem.Entegrasyon = (bool)dr["Entegrasyon"];
				if (dr["IslemSonucID"] != System.DBNull.Value) NewIslemKalem.IslemSonucID = (long)dr["IslemSonucID"];
				if (dr["KayitTip"] != System.DBNull.Value) NewIslemKalem.KayitTip = (string)dr["KayitTip"];
				if (dr["KayitID"] != System.DBNull.Value) NewIslemKalem.KayitID = (long)dr["KayitID"];
				if (dr["GuzergahID"] != System.DBNull.Value) NewIslemKalem.GuzergahID = (long)dr["GuzergahID"];
				if (dr["MasrafMerkeziID"] != System.DBNull.Value) NewIslemKalem.MasrafMerkeziID = (long)dr["MasrafMerkeziID"];
				if (dr["MasrafID"] != System.DBNull.Value) NewIslemKalem.MasrafID = (long)dr["MasrafID"];
				if (dr["MasrafGun"] != System.DBNull.Value) NewIslemKalem.MasrafGun = (int)dr["MasrafGun"];
				if (dr["EvrakTip"] != System.DBNull.Value) NewIslemKalem.EvrakTip = (string)dr["EvrakTip"];
				if (dr["EvrakTarih"] != System.DBNull.Value) NewIslemKalem.EvrakTarih = (DateTime)dr["EvrakTarih"];
				if (dr["EvrakSeriNo"] != System.DBNull.Value) NewIslemKalem.EvrakSeriNo = (string)dr["EvrakSeriNo"];
				if (dr["EvrakID"] != System.DBNull.Value) NewIslemKalem.EvrakID = (long)dr["EvrakID"];
				if (dr["Kod1"] != System.DBNull.Value) NewIslemKalem.Kod1 = (string)dr["Kod1"];
				if (dr["Kod2"] != System.DBNull.Value) NewIslemKalem.Kod2 = (string)dr["Kod2"];
				if (dr["Kod3"] != System.DBNull.Value) NewIslemKalem.Kod3 = (string)dr["Kod3"];
				if (dr["Kod4"] != System.DBNull.Value) NewIslemKalem.Kod4 = (string)dr["Kod4"];
				if (dr["IslemKriter1"] != System.DBNull.Value) NewIslemKalem.IslemKriter1 = (string)dr["IslemKriter1"];
				if (dr["IslemKriter2"] != System.DBNull.Value) NewIslemKalem.IslemKriter2 = (string)dr["IslemKriter2"];
				if (dr["IslemKriter3"] != System.DBNull.Value) NewIslemKalem.IslemKriter3 = (string)dr["IslemKriter3"];
				if (dr["IslemKriter4"] != System.DBNull.Value) NewIslemKalem.IslemKriter4 = (string)dr["IslemKriter4"];
				if (dr["IslemKriter5"] != System.DBNull.Value) NewIslemKalem.IslemKriter5 = (string)dr["IslemKriter5"];
				if (dr["IslemKriter6"] != System.DBNull.Value) NewIslemKalem.IslemKriter6 = (string)dr["IslemKriter6"];
				if (dr["IslemKriter7"] != System.DBNull.Value) NewIslemKalem.IslemKriter7 = (string)dr["IslemKriter7"];
				if (dr["IslemKriter8"] != System.DBNull.Value) NewIslemKalem.IslemKriter8 = (string)dr["IslemKriter8"];
				if (dr["IslemKriter9"] != System.DBNull.Value) NewIslemKalem.IslemKriter9 = (string)dr["IslemKriter9"];
				if (dr["IslemKriter10"] != System.DBNull.Value) NewIslemKalem.IslemKriter10 = (string)dr["IslemKriter10"];
				if (dr["IslemBarkodKasa"] != System.DBNull.Value) NewIslemKalem.IslemBarkodKasa = (bool)dr["IslemBarkodKasa"];
				if (dr["POSID"] != System.DBNull.Value) NewIslemKalem.POSID = (long)dr["POSID"];
				if (dr["POSFisReferans"] != System.DBNull.Value) NewIslemKalem.POSFisReferans = (string)dr["POSFisReferans"];
				if (dr["IptalKod"] != System.DBNull.Value) NewIslemKalem.IptalKod = (int)dr["IptalKod"];
				if (dr["IptalZaman"] != System.DBNull.Value) NewIslemKalem.IptalZaman = (DateTime)dr["IptalZaman"];
				if (dr["IptalKIOSKID"] != System.DBNull.Value) NewIslemKalem.IptalKIOSKID = (long)dr["IptalKIOSKID"];
				if (dr["IptalKullaniciID"] != System.DBNull.Value) NewIslemKalem.IptalKullaniciID = (long)dr["IptalKullaniciID"];
				if (dr["HesapFisi"] != System.DBNull.Value) NewIslemKalem.HesapFisi = (string)dr["HesapFisi"];
				// This call comes after every column is copied, so it receives the row's final
				// unit, quantity and total.
				NewIslemKalem.LogMevcut(NewIslemKalem.Birim1, NewIslemKalem.Miktar1, NewIslemKalem.Tutar);
				this.Add(NewIslemKalem);
			}
			dt.Dispose();
			return new ResultInfo(true, msg);
		}

		/// <summary>
		/// Returns the position of the first item whose seven key fields all equal the arguments,
		/// or -1 when none does, including on an empty list. Strings compare ordinally, and
		/// IslemZamani must match to the tick.
		/// </summary>
		public int IndexOf(string Firma, string KaynakTip, long KaynakID, long KullaniciID, DateTime IslemZamani, string IslemKod, int KalemNo)
		{
			bool found;
			foreach (IslemKalem item in this)
			{
				found = true;
				if (item.Firma != Firma) found = false;
				if (item.KaynakTip != KaynakTip) found = false;
				if (item.KaynakID != KaynakID) found = false;
				if (item.KullaniciID != KullaniciID) found = false;
				if (item.IslemZamani != IslemZamani) found = false;
				if (item.IslemKod != IslemKod) found = false;
				if (item.KalemNo != KalemNo) found = false;
				// The position is looked up again through the inherited IndexOf(item), which uses
				// the default equality comparer for IslemKalem.
				if (found) return IndexOf(item);
			}
			return -1;
		}

		/// <summary>
		/// This is a read-only lookup by the same key. It returns null instead of throwing when
		/// nothing matches, so callers must check for null.
		/// </summary>
		public virtual IslemKalem this[string Firma, string KaynakTip, long KaynakID, long KullaniciID, DateTime IslemZamani, string IslemKod, int KalemNo]
		{
			get 
			{
				int index = IndexOf(Firma, KaynakTip, KaynakID, KullaniciID, IslemZamani, IslemKod, KalemNo);
				if (index < 0)
				{
					return null;
				}
				else
				{
					// Here this[index] is List's inherited integer indexer, not a recursive call
					// to this indexer.
					return this[index];
				}
			}
		}
	}
}
