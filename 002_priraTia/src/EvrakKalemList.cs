/*
 * Loads rows of the EvrakKalem table into an in-memory list of EvrakKalem objects and finds
 * entries by their four-part key of EvrakTip, EvrakTarih, EvrakSeriNo and SatirNo. Load clears the
 * list and runs one select on the caller's connection and transaction. It then builds one object
 * per row, copying only the columns that are not null. IndexOf scans the list for a key match, and
 * the key-based indexer turns that position into an entry or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace priraTia
{
    public class EvrakKalemList : List<priraTia.EvrakKalem>
    {
		public void Init()
		{
			this.Clear();
		}
		
		/// <summary>
		/// SqlWhere and SqlOrder are raw SQL fragments placed after "where" and "order by", and an
		/// empty string leaves that clause out. On success the result carries the row count as
		/// text, for example "3" for three rows. A SqlException during the fill returns a failed
		/// result tagged DB.SqlSelect with the list left empty, and other exceptions pass to the
		/// caller.
		/// </summary>
		public ResultInfo Load(SqlConnection scn,SqlTransaction trn,string SqlWhere,string SqlOrder)
		{
			this.Init();
			priraTia.EvrakKalem a;
			string strTransactionDescription="";
			string strSQL="select * from EvrakKalem";
			if (SqlWhere != "") strSQL+=" where "+SqlWhere;
			if (SqlOrder != "") strSQL+=" order by "+SqlOrder;
			strSQL+=";";
			DataTable dt=new DataTable();
			SqlDataAdapter sda=new SqlDataAdapter(strSQL,scn);
			// The adapter's command must join the caller's transaction, because SqlClient refuses
			// to run a command without it on a connection that has a pending local transaction.
			sda.SelectCommand.Transaction=trn;
			try { sda.Fill(dt); }
			catch (SqlException SqlError)
			{
				dt.Dispose();
				sda.Dispose();
				return new ResultInfo(false,"DB.SqlSelect",SqlError);
			}
			sda.Dispose();
			strTransactionDescription=dt.Rows.Count.ToString();
			foreach (DataRow r in dt.Rows)
			{
				// The four key columns are cast without a null check, so a null or differently
				// typed value in any of them throws here, leaving the rows added so far in the
				// list.
				a=new priraTia.EvrakKalem((string)r["EvrakTip"],(DateTime)r["EvrakTarih"],(string)r["EvrakSeriNo"],(int)r["SatirNo"]);
                // Birim1 and Birim2 are turned into text before any null check, so a null column
                // gives an empty string. Each decimal-places value is passed in with its current
                // setting and replaced by what Araclar.PrmStk_MiktarOndalikGetir returns, which is
                // called on the same connection and transaction for every row.
                a.OndalikMiktar1 = Araclar.PrmStk_MiktarOndalikGetir(scn, trn, r["Birim1"].ToString(), a.OndalikMiktar1);
                a.OndalikMiktar2 = Araclar.PrmStk_MiktarOndalikGetir(scn, trn, r["Birim2"].ToString(), a.OndalikMiktar2);
				// Each optional column is copied only when it is not null, so a null leaves the
				// default that the EvrakKalem constructor gave that property.
				if (r["SatirTip"] != DBNull.Value) a.SatirTip=(int)r["SatirTip"];
				if (r["DepoID"] != DBNull.Value) a.DepoID=(long)r["DepoID"];
				if (r["KarsiDepoID"] != DBNull.Value) a.KarsiDepoID=(long)r["KarsiDepoID"];
				if (r["StokID"] != DBNull.Value) a.StokID=(long)r["StokID"];
				if (r["BayatStok"] != DBNull.Value) a.BayatStok=(bool)r["BayatStok"];
				if (r["StokKod"] != DBNull.Value) a.StokKod=(string)r["StokKod"];
				if (r["StokIsim"] != DBNull.Value) a.StokIsim=(string)r["StokIsim"];
				if (r["GC"] != DBNull.Value) a.GC=(string)r["GC"];
				if (r["Aciklama"] != DBNull.Value) a.Aciklama=(string)r["Aciklama"];
				if (r["Miktar1"] != DBNull.Value) a.Miktar1=(double)r["Miktar1"];
				if (r["Birim1"] != DBNull.Value) a.Birim1=(string)r["Birim1"];
				if (r["Miktar2"] != DBNull.Value) a.Miktar2=(double)r["Miktar2"];
				if (r["Birim2"] != DBNull.Value) a.Birim2=(string)r["Birim2"];
				if (r["HesapBirim2"] != DBNull.Value) a.HesapBirim2=(bool)r["HesapBirim2"];
				if (r["ParaBirimi"] != DBNull.Value) a.ParaBirimi=(string)r["ParaBirimi"];
				if (r["Kur"] != DBNull.Value) a.Kur=(double)r["Kur"];
				if (r["DFiyat"] != DBNull.Value) a.DFiyat=(double)r["DFiyat"];
				if (r["KDVYuzde"] != DBNull.Value) a.KDVYuzde=(double)r["KDVYuzde"];
				if (r["KDVDahil"] != DBNull.Value) a.KDVDahil=(bool)r["KDVDahil"];
				// The discount is set only when both columns are non-null, and only one of the two
				// is set: a nonzero percentage wins, otherwise the amount is used. For example,
				// IskontoYuzde 0 with DIskontoTutar 15 sets DIskontoTutar to 15.
				if ((r["IskontoYuzde"] != DBNull.Value) && (r["DIskontoTutar"] != DBNull.Value))
				{
					if ((double)r["IskontoYuzde"] != 0) a.IskontoYuzde=(double)r["IskontoYuzde"]; else a.DIskontoTutar=(double)r["DIskontoTutar"];
				}
				if (r["KDVYuzde"] != DBNull.Value) a.KDVYuzde=(double)r["KDVYuzde"];
				if (r["KDVDahil"] != DBNull.Value) a.KDVDahil=(bool)r["KDVDahil"];
				if (r["TevkifatKod"] != DBNull.Value) a.TevkifatKod=(int)r["TevkifatKod"];
				if (r["TevkifatPay"] != DBNull.Value) a.TevkifatPay=(int)r["TevkifatPay"];
				if (r["TevkifatPayda"] != DBNull.Value) a.TevkifatPayda=(int)r["TevkifatPayda"];
				if (r["TevkifatAciklama"] != DBNull.Value) a.TevkifatAciklama=(string)r["TevkifatAciklama"];
				if (r["IrsaliyeID"] != DBNull.Value) a.IrsaliyeID=(long)r["IrsaliyeID"];
				if (r["FaturaID"] != DBNull.Value) a.FaturaID=(long)r["FaturaID"];
				if (r["TSEGID"] != DBNull.Value) a.TSEGID=(long)r["TSEGID"];
				if (r["KaynakTip"] != DBNull.Value) a.KaynakTip=(string)r["KaynakTip"];
				if (r["KaynakID"] != DBNull.Value) a.KaynakID=(long)r["KaynakID"];
				if (r["StokHareketID"] != DBNull.Value) a.StokHareketID=(long)r["StokHareketID"];
				if (r["CariID"] != DBNull.Value) a.CariID=(long)r["CariID"];
				if (r["Marka"] != DBNull.Value) a.Marka=(string)r["Marka"];
				if (r["Kod1"] != DBNull.Value) a.Kod1=(string)r["Kod1"];
				if (r["Kod2"] != DBNull.Value) a.Kod2=(string)r["Kod2"];
				if (r["Kod3"] != DBNull.Value) a.Kod3=(string)r["Kod3"];
				if (r["Kod4"] != DBNull.Value) a.Kod4=(string)r["Kod4"];
				if (r["VadeTarihi"] != DBNull.Value) a.VadeTarihi=(DateTime)r["VadeTarihi"];
				if (r["TeslimZamani"] != DBNull.Value) a.TeslimZamani=(DateTime)r["TeslimZamani"];
				if (r["TeslimSevkNo"] != DBNull.Value) a.TeslimSevkNo=(int)r["TeslimSevkNo"];
				if (r["IslemID"] != DBNull.Value) a.IslemID=(long)r["IslemID"];
				if (r["IslemKNo"] != DBNull.Value) a.IslemKNo=(int)r["IslemKNo"];
				if (r["StokKriter1"] != DBNull.Value) a.StokKriter1=(string)r["StokKriter1"];
				if (r["StokKriter2"] != DBNull.Value) a.StokKriter2=(string)r["StokKriter2"];
				if (r["StokKriter3"] != DBNull.Value) a.StokKriter3=(string)r["StokKriter3"];
				if (r["StokKriter4"] != DBNull.Value) a.StokKriter4=(string)r["StokKriter4"];
				if (r["StokKriter5"] != DBNull.Value) a.StokKriter5=(string)r["StokKriter5"];
				if (r["StokKriter6"] != DBNull.Value) a.StokKriter6=(string)r["StokKriter6"];
				if (r["StokKriter7"] != DBNull.Value) a.StokKriter7=(string)r["StokKriter7"];
				if (r["StokKriter8"] != DBNull.Value) a.StokKriter8=(string)r["StokKriter8"];
				if (r["StokKriter9"] != DBNull.Value) a.StokKriter9=(string)r["StokKriter9"];
				if (r["StokKriter10"] != DBNull.Value) a.StokKriter10=(string)r["StokKriter10"];
				this.Add(a);
			}
			dt.Dispose();
			return new ResultInfo(true,strTransactionDescription,null);
		}
		
		/// <summary>
		/// Returns the position of the first entry whose four key values all equal the arguments,
		/// or -1 when none does or the list is empty. DateTime values are compared to the tick, so
		/// an EvrakTarih that differs only in milliseconds does not match.
		/// </summary>
		public int IndexOf(string EvrakTip,DateTime EvrakTarih,string EvrakSeriNo,int SatirNo)
		{
			bool boolSonuc;
			foreach (EvrakKalem Obj in this)
			{
				boolSonuc=true;
				if (Obj.EvrakTip != EvrakTip) boolSonuc=false;
				if (Obj.EvrakTarih != EvrakTarih) boolSonuc=false;
				if (Obj.EvrakSeriNo != EvrakSeriNo) boolSonuc=false;
				if (Obj.SatirNo != SatirNo) boolSonuc=false;
				if (boolSonuc) return this.IndexOf(Obj);
			}
			return -1;
		}
		
		public virtual EvrakKalem this[string EvrakTip,DateTime EvrakTarih,string EvrakSeriNo,int SatirNo]
		{
			get
			{
				int i=IndexOf(EvrakTip,EvrakTarih,EvrakSeriNo,SatirNo);
				// A missing key gives null rather than an exception, so callers must check the
				// result.
				if (i < 0) return null; else return this[i];
			}
		}
    }
}
