/*
 * Static helpers that read lock and numeric settings through Parametre objects. Each such setting
 * comes either from the database on the caller's connection and transaction or from a
 * ParametreList lookup, and the paired overloads apply the same fallback rules. The class also
 * runs sum and count queries built from caller-supplied SQL fragments and provides text utilities:
 * Turkish number words, base 36, random padding, Turkish-to-ASCII letter mapping, e-mail checks
 * and CSV splitting. Reflection helpers turn objects into DataTables, Hashtables or comma lists.
 * The only shared state is the single Random used for padding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Security.Cryptography;

namespace priraTia
{
    public class Araclar
    {
        /// <summary>
        /// Verilen id değerine göre IrsFat kaydının faturaya dönüşüp dönüşmediğini kontrol eder.
        /// trn.connection null ise işlem yapılmaz. true döner.
        /// </summary>
        /// <param name="trn"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IrsFatETTNKilit(SqlConnection scn, SqlTransaction trn, long id)
        {
            // Returns true when the row's ETTN is a non-empty string, and also when the query
            // throws, so a failed lookup counts as locked. No row, NULL or an empty ETTN return
            // false. The command runs on the caller's connection and transaction and is disposed
            // in finally.
            string ettn = "";
            SqlCommand cmd = new SqlCommand("select ETTN from IrsaliyeFatura where ID=" + id.ToString(), scn, trn);
            try
            {
                object deger = cmd.ExecuteScalar();

                if (deger != DBNull.Value && deger != null)
                {
                    ettn = deger.ToString();
                }
            }
            catch
            {
                return true;
            }
            finally
            {
                cmd.Dispose();
            }

            return (ettn != "");
        }

        /// <summary>
        /// Sistem Kilit Tarih örneğin 1.08.2012 bir tarih ise kilitli sayarak 1 ağustos 2012 ve daha önceki tarilleri kilitli olarak algılar.
        /// </summary>
        /// <param name="scn"></param>
        /// <param name="trn"></param>
        /// <param name="tarih"></param>
        /// <returns></returns>
        public static bool SistemKilitKontrol(SqlConnection scn, SqlTransaction trn, DateTime tarih)
        {
            // Locking applies only when the Sistem/Kilit parameter's numeric value is exactly 1;
            // its date-time value is then the lock date. Both sides are cut to the date, so the
            // time of day is ignored and the lock date itself counts as locked.
            Parametre prmKilit = new Parametre(scn, trn, "Sistem", "Kilit");

            if (prmKilit.SayisalDeger == 1)
            {
                if (tarih.Date <= prmKilit.TarihSaatDeger.Date)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Verilen 10 tabanlı sayıyı 36 tabanlı sayıya çevirir. (#OdmCekSenSayi)
        /// </summary>
        /// <param name="Sayi"></param>
        /// <returns></returns>
        public static string Sayi36(long Sayi)
        {
            // Digits are produced least significant first by repeated division by 36 and
            // prepended. Example: 100 gives remainder 28, which is S, and quotient 2, which is
            // below 36 and becomes the leading digit, so the result is 2S (2×36+28). The sign is
            // removed first and added back as a leading minus. Math.Abs throws OverflowException
            // for long.MinValue.
            string Donus = "";
            string Haneler = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

            bool Negatif = Sayi < 0;
            Sayi = Math.Abs(Sayi);
            while (Sayi >= 36)
            {
                Donus = Haneler.Substring((int)(Sayi % 36), 1) + Donus;
                Sayi /= 36;
                Sayi = (long)Math.Ceiling((double)Sayi);
            }
            Donus = Haneler.Substring((int)Sayi, 1) + Donus;

            if (Negatif)
                Donus = "-" + Donus;

            return Donus;
        }

        /// <summary>
        /// Sağa rastgele hane ekler. Alfa numerik olarak (Büyük harf, rakam kullanılır.)
        /// </summary>
        /// <param name="Baslangic"></param>
        /// <param name="Uzunluk"></param>
        /// <returns></returns>
        public static string RastgeleEkle(string Baslangic, int Uzunluk)
        {
            // The default pool is digits plus upper-case letters, 36 characters, with no extra
            // characters.
            return RastgeleEkle(Baslangic, Uzunluk, true, false, true, "");
        }

        // One generator for every call: generators made in the same clock tick give the same digits.
        private static Random rnd = new Random();

        /// <summary>
        /// Sağa rastgele hane ekler. Alfa numerik olarak seçilen harf grubunu kullanır.
        /// </summary>
        /// <param name="Baslangic"></param>
        /// <param name="Uzunluk"></param>
        /// <param name="BuyukHarf"></param>
        /// <param name="KucukHarf"></param>
        /// <param name="Rakam"></param>
        /// <param name="OzelKarekterler"></param>
        /// <returns></returns>
        public static string RastgeleEkle(string Baslangic, int Uzunluk, bool BuyukHarf, bool KucukHarf, bool Rakam, string OzelKarekterler)
        {
            // Baslangic is kept as the prefix and padded to Uzunluk with characters drawn
            // uniformly from the pool. A prefix already longer than Uzunluk is cut to its first
            // Uzunluk characters. Example: ("AB", 5) returns AB followed by three random pool
            // characters.
            string Donus = Baslangic.ToString();
            // The pool is built from the extra characters, then digits, upper-case and lower-case
            // letters, in that order. A character that appears in more than one group is drawn
            // more often. An empty pool makes Substring throw whenever padding is still needed.
            string karekterler = OzelKarekterler.ToString();

            if (Rakam)
                karekterler += "0123456789";

            if (BuyukHarf)
                karekterler += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

            if (KucukHarf)
                karekterler += "abcdefghijklmnopqrstuvwxyz";

            while (Donus.Length < Uzunluk)
            {
                Donus += karekterler.Substring(rnd.Next(0, karekterler.Length), 1);
            }

            if (Donus.Length > Uzunluk)
                Donus = Donus.Substring(0, Uzunluk);

            return Donus;
        }

        /// <summary>
        /// Verilen sayıyı yazıya çevirir.
        /// </summary>
        /// <param name="Sayi"></param>
        /// <returns></returns>
        static private string SayiYaz(long Sayi)
        {
            // Builds Turkish words by scanning the decimal digits from the right. i is the 1-based
            // position from the right, and (i-1)%3 picks ones, tens or hundreds within a group of
            // three. bin counts completed groups and indexes Haneler100, where 1 is bin and 2 is
            // milyon. Zero and negatives give sıfır. Values above eighteen nines are returned as
            // digits, since Haneler100 ends at katrilyon (index 5, reached by 18 digits).
            if (Sayi <= 0)
                return "sıfır";

            if (Sayi > 999999999999999999L)
                return Sayi.ToString();

            string[] Haneler = { "sıfır", "bir", "iki", "üç", "dört", "beş", "altı", "yedi", "sekiz", "dokuz" };
            string[] Haneler10 = { "", "on", "yirmi", "otuz", "kırk", "elli", "altmış", "yetmiş", "seksen", "doksan" };
            string[] Haneler100 = { "yüz", "bin", "milyon", "milyar", "trilyon", "katrilyon" };

            string Donus = "";

            string tmp = Sayi.ToString();

            int sayi = 0; 
            int bin = 0;
            int max = 0;

            for (int i = 1; i <= tmp.Length; i++)
            {
                // Each third position after the first group (i = 4, 7, 10 …) starts a new group of
                // three.
                if (i > 3 && i <= tmp.Length && i % 3 == 1)
                    bin++;

                sayi = Convert.ToInt32(tmp.Substring(tmp.Length - i, 1));

                if (sayi > 0)
                {
                    // max holds the highest group already named, so a group word is prepended
                    // once, at the first non-zero digit met in that group. An all-zero group gets
                    // no word: 1000000 becomes birmilyon.
                    if (bin > max)
                    {
                        Donus = Haneler100[bin] + Donus;
                        max = bin;

                        // A lone leading 1 of a four-digit number is read as bin rather than
                        // birbin. 1234 returns binikiyüzotuzdört here, while 2000 continues and
                        // becomes ikibin.
                        if (i == tmp.Length && i == 4 && sayi == 1)
                            return Donus;
                    }

                    switch ((i - 1) % 3)
                    {
                        case 0: Donus = Haneler[sayi] + Donus; break;
                        case 1: Donus = Haneler10[sayi] + Donus; break;
                        // Hundreds always add yüz, with the digit word only above one, so 100
                        // reads yüz and 300 reads üçyüz.
                        case 2:
                            Donus = Haneler100[0] + Donus;
                            if (sayi > 1)
                                Donus = Haneler[sayi] + Donus;
                            break;
                    }
                }
            }

            return Donus;
        }

        /// <summary>
        /// Verilen sayıyı yazıya çevirir. (sadece 2 basamak ondalık kabul eder!!)
        /// </summary>
        /// <param name="Sayi"></param>
        /// <returns></returns>
        public static string SayiYaziIle(double Sayi)
        {
            // The amount is formatted with two decimals. The last three characters are taken as
            // separator plus kuruş and the rest as lira, and each part is spelled by SayiYaz.
            // Example: 12.5 becomes 12.50, giving oniki TL elli KR; any further decimals are
            // rounded away by the format.
            string Tutar = Sayi.ToString("0.00");
            return (SayiYaz(Convert.ToInt64(Tutar.Substring(0, Tutar.Length - 3))) + " TL " + SayiYaz(Convert.ToInt64(Tutar.Substring(Tutar.Length - 2))) + " KR");
        }

        /// <summary>
        /// Verilen sayıyı verilen ondalık basamağa yuvarlar. Giriş sayısı 0 ya da ondalık basamak negatif ise 0 döner.
        /// </summary>
        /// <param name="Sayi"></param>
        /// <param name="OndalikBasamak"></param>
        /// <returns></returns>
        public static double SayiYuvarla(double Sayi, int OndalikBasamak)
        {
            // Returns 0 for a zero input or a negative digit count. Otherwise the value is scaled
            // by 10^OndalikBasamak, rounded to a whole number through the "0" format string,
            // parsed back and scaled down. Example: (1.2345, 2) gives 123.45, rounded to 123, then
            // 1.23. Formatting and parsing both use the current culture.
            if (OndalikBasamak < 0 || Sayi == 0)
                return 0;

            double Carpan = Math.Pow(10.0, OndalikBasamak);
            double c = Sayi * Carpan;
            c = Convert.ToDouble(c.ToString("0"));
            c = c / Carpan;
            return c;
        }

        /// <summary>
        /// Araç sevk için kullanılan sevk sayısı parametresini getirir.
        /// Parametre sözlüğü Modül=AracSevk ve Kod=SevkSayi
        /// Parametre bulunamaz ise 10 değerine döner.
        /// </summary>
        /// <returns></returns>
        public static int PrmAracSevk_SevkSayi(ParametreList Parametreler)
        {
            // Looks up AracSevk/SevkSayi in the given list. A null list or a missing entry gives
            // 10, and any stored value below 10 is raised to 10, so the result is never under 10.
            // Example: a stored 5 returns 10, while a stored 25 returns 25.
            if (Parametreler == null)
                return 10;

            Parametre prmSevkSayi;
            prmSevkSayi = Parametreler["AracSevk", "SevkSayi"];
            if (prmSevkSayi != null)
            {
                int SayiVarsayilan = Convert.ToInt32(prmSevkSayi.SayisalDeger);

                if (SayiVarsayilan < 10)
                    SayiVarsayilan = 10;

                return SayiVarsayilan;
            }

            return 10;
        }

        /// <summary>
        /// Araç sevk için kullanılan sevk sayısı parametresini getirir.
        /// Parametre sözlüğü Modül=AracSevk ve Kod=SevkSayi
        /// Parametre bulunamaz ise 10 değerine döner.
        /// </summary>
        /// <returns></returns>
        public static int PrmAracSevk_SevkSayi(SqlConnection scn, SqlTransaction trn)
        {
            // A Parametre is always constructed here, so presence is judged by VeriTipi being
            // TamSayi rather than by null. Any other type falls back to 10, and the same floor of
            // 10 applies as in the list overload.
            Parametre prmSevkSayi;
            prmSevkSayi = new Parametre(scn, trn, "AracSevk", "SevkSayi");
            if (prmSevkSayi.VeriTipi == "TamSayi")
            {
                int SayiVarsayilan = Convert.ToInt32(prmSevkSayi.SayisalDeger);

                if (SayiVarsayilan < 10)
                    SayiVarsayilan = 10;

                return SayiVarsayilan;
            }

            return 10;
        }

        /// <summary>
        /// Sevkiyat izlemede toplu takip numarası için kullanılan sevk sayısı parametresini getirir.
        /// Parametre sözlüğü Modül=Sevkiyat ve Kod=SevkSayi 
        /// Parametre bulunamaz ise 10 değerine döner.
        /// </summary>
        /// <returns></returns>
        public static int PrmSevkiyat_SevkSayi(ParametreList Parametreler)
        {
            // Same rules as the list form of PrmAracSevk_SevkSayi, for the Sevkiyat/SevkSayi key:
            // a null list or a missing entry gives 10, and values below 10 become 10.
            if (Parametreler == null)
                return 10;

            Parametre prmSevkSayi;
            prmSevkSayi = Parametreler["Sevkiyat", "SevkSayi"];
            if (prmSevkSayi != null)
            {
                int SayiVarsayilan = Convert.ToInt32(prmSevkSayi.SayisalDeger);

                if (SayiVarsayilan < 10)
                    SayiVarsayilan = 10;

                return SayiVarsayilan;
            }

            return 10;
        }

        /// <summary>
        /// Sevkiyat izlemede toplu takip numarası için kullanılan sevk sayısı parametresini getirir.
        /// Parametre sözlüğü Modül=Sevkiyat ve Kod=SevkSayi 
        /// Parametre bulunamaz ise 10 değerine döner.
        /// </summary>
        /// <returns></returns>
        public static int PrmSevkiyat_SevkSayi(SqlConnection scn, SqlTransaction trn)
        {
            // Same TamSayi check and floor of 10 as the database form of PrmAracSevk_SevkSayi, for
            // the Sevkiyat/SevkSayi key.
            Parametre prmSevkSayi;
            prmSevkSayi = new Parametre(scn, trn, "Sevkiyat", "SevkSayi");
            if (prmSevkSayi.VeriTipi == "TamSayi")
            {
                int SayiVarsayilan = Convert.ToInt32(prmSevkSayi.SayisalDeger);

                if (SayiVarsayilan < 10)
                    SayiVarsayilan = 10;

                return SayiVarsayilan;
            }

            return 10;
        }

        /// <summary>
        /// Stok ürünlerinin istenilen birim için ondalık basamağını çözümleyerek geriye değer olarak döner.
        /// </summary>
        /// <param name="Birim">Parametre formunda tanımlı birim adı</param>
        /// <param name="Varsayilan">Çözümleme yapılamaz ise döndürülecek varsayılan ondalık basamak</param>
        /// <returns></returns>
        public static int PrmStk_MiktarOndalikGetir(ParametreList Parametreler, string Birim, int Varsayilan)
        {
            // The parameter code is built from the unit name, so unit KG gives Birim.KG.Ondalik
            // under module Stok. A null list or a missing entry returns Varsayilan. A negative
            // stored value is replaced by Varsayilan, while zero is kept as a valid number of
            // decimals.
            if (Parametreler == null)
                return Varsayilan;

            Parametre prmBirim = Parametreler["Stok", "Birim." + Birim + ".Ondalik"];
            if (prmBirim != null)
            {
                int SayiVarsayilan = Convert.ToInt32(prmBirim.SayisalDeger);

                if (SayiVarsayilan < 0)
                    SayiVarsayilan = Varsayilan;

                return SayiVarsayilan;
            }

            return Varsayilan;
        }

        /// <summary>
        /// Stok ürünlerinin istenilen birim için ondalık basamağını çözümleyerek geriye değer olarak döner.
        /// </summary>
        /// <param name="Birim">Parametre formunda tanımlı birim adı</param>
        /// <param name="Varsayilan">Çözümleme yapılamaz ise döndürülecek varsayılan ondalık basamak</param>
        /// <returns></returns>
        public static int PrmStk_MiktarOndalikGetir(SqlConnection scn, SqlTransaction trn, string Birim, int Varsayilan)
        {
            // Database form of the same lookup: only a TamSayi-typed parameter is used. Other
            // types return Varsayilan, and negative values are replaced by it.
            Parametre prmBirim = new Parametre(scn, trn, "Stok", "Birim." + Birim + ".Ondalik");
            if (prmBirim.VeriTipi == "TamSayi")
            {
                int SayiVarsayilan = Convert.ToInt32(prmBirim.SayisalDeger);

                if (SayiVarsayilan < 0)
                    SayiVarsayilan = Varsayilan;

                return SayiVarsayilan;
            }

            return Varsayilan;
        }

        /// <summary>
        /// Belirtilen modül ve koddaki sistem parametresi değerini getirir.
        /// </summary>
        /// <returns></returns>
        public static object ParametreGetir(SqlConnection scn, SqlTransaction trn, string Modul, string Kod, object Varsayilan)
        {
            // Picks the value field by VeriTipi: exactly Metin gives the text value, any type
            // containing Sayi (such as TamSayi) gives the numeric value, and any containing Tarih
            // or Saat gives the date-time value. The tests run in that order, so a type containing
            // both Sayi and Tarih comes back as a number. Unmatched types return Varsayilan. The
            // result is boxed, so callers must cast it.
            Parametre prm = new Parametre(scn, trn, Modul, Kod);
            if (prm.VeriTipi == "Metin")
                return prm.MetinDeger;
            else if (prm.VeriTipi.IndexOf("Sayi") >= 0)
                return prm.SayisalDeger;
            else if (prm.VeriTipi.IndexOf("Tarih") >= 0 || prm.VeriTipi.IndexOf("Saat") >= 0)
                return prm.TarihSaatDeger;

            return Varsayilan;
        }

        /// <summary>
        /// Belirtilen modül ve koddaki sistem parametresi değerini getirir.
        /// </summary>
        /// <returns></returns>
        public static object ParametreGetir(ParametreList Parametreler, string Modul, string Kod, object Varsayilan)
        {
            // Same type dispatch over the given list; a null list or a missing entry returns
            // Varsayilan.
            if (Parametreler == null)
                return Varsayilan;

            Parametre prm = Parametreler[Modul, Kod];
            
            if (prm != null)
            {
                if (prm.VeriTipi == "Metin")
                    return prm.MetinDeger;
                else if (prm.VeriTipi.IndexOf("Sayi") >= 0)
                    return prm.SayisalDeger;
                else if (prm.VeriTipi.IndexOf("Tarih") >= 0 || prm.VeriTipi.IndexOf("Saat") >= 0)
                    return prm.TarihSaatDeger; 
            }

            return Varsayilan;
        }

        /// <summary>
        /// Tablo kolondaki değerlerin toplamını verir. Saha; kolon adı, Kosul boşsa tüm kayıtların toplamını verir. 
        /// </summary>
        /// <param name="Saha"></param>
        /// <param name="Tablo"></param>
        /// <param name="Kosul"></param>
        /// <returns></returns>
        public static double ToplamGetir(SqlConnection scn, SqlTransaction trn, string Saha, string Tablo, string Kosul)
        {
            object deger = null;
            double ret = 0;

            // The statement is concatenated from the given column, table and condition text as
            // they stand, so Kosul must already be a valid where-clause body. An empty Kosul sums
            // the whole table. Example: ("Tutar", "Fatura", "CariID=5") runs select sum(Tutar)
            // from Fatura where CariID=5.
            string cmdstr = "select sum(" + Saha + ") from " + Tablo;
            if (Kosul != "")
                cmdstr = cmdstr + " where " + Kosul;

            SqlCommand cmd = new SqlCommand(cmdstr, scn, trn);
            try
            {
                // A failing query is swallowed. Like a NULL sum over no matching rows, it makes
                // the method return 0, so callers cannot tell an error from an empty result.
                deger = cmd.ExecuteScalar();
            }
            catch
            {
                deger = null;
            }

            cmd.Dispose();

            if (deger != null && deger != DBNull.Value)
                ret = Convert.ToDouble(deger);

            return ret;
        }


        /// <summary>
        /// Tablodaki kosula uygun kayıt sayısını verir. Kosul boşsa tüm kayıtların sayısını verir. 
        /// </summary>
        /// <param name="Tablo"></param>
        /// <param name="Kosul"></param>
        /// <returns></returns>
        public static long SayiGetir(SqlConnection scn, SqlTransaction trn, string Tablo, string Kosul)
        {
            object deger = null;
            long ret = 0;
            // Built the same way as ToplamGetir but with count(*). An empty Kosul counts every
            // row, and a failing query returns 0.
            string cmdstr = "select count(*) from " + Tablo;
            if (Kosul != "")
                cmdstr = cmdstr + " where " + Kosul;

            SqlCommand cmd = new SqlCommand(cmdstr, scn, trn);
            try
            {
                deger = cmd.ExecuteScalar();
            }
            catch
            {
                deger = null;
            }

            cmd.Dispose();

            if (deger != null && deger != DBNull.Value)
                ret = Convert.ToInt64(deger);

            return ret;
        }

        /// <summary>
        /// Verilen metindeki Türkçe karekterleri İngilizce olanları ile değiştirir ve büyük harfe çevirir.
        /// </summary>
        /// <param name="Metin"></param>
        /// <returns></returns>
        public static string MetinBuyutEN(string Metin)
        {
            return Metin.ToString().Replace("ı", "I").Replace("ğ", "G").Replace("ü", "U").Replace("ş", "S").Replace("i", "I").Replace("ö", "O").Replace("ç", "C").Replace("Ğ", "G").Replace("Ü", "U").Replace("Ş", "S").Replace("İ", "I").Replace("Ö", "O").Replace("Ç", "C").ToUpper();
        }

        /// <summary>
        /// Verilen metindeki Türkçe karekterleri İngilizce olanları ile değiştirir ve küçük harfe çevirir.
        /// </summary>
        /// <param name="Metin"></param>
        /// <returns></returns>
        public static string MetinKucultEN(string Metin)
        {
            return Metin.ToString().Replace("ı", "i").Replace("ğ", "g").Replace("ü", "u").Replace("ş", "s").Replace("ö", "o").Replace("ç", "c").Replace("Ğ", "g").Replace("Ü", "u").Replace("Ş", "s").Replace("İ", "i").Replace("Ö", "o").Replace("Ç", "c").ToLowerInvariant();
        }

        /// <summary>
        /// Verilen metindeki Türkçe karekterleri İngilizce olanları ile değiştirir.
        /// </summary>
        /// <param name="Metin"></param>
        /// <returns></returns>
        public static string MetinEN(string Metin)
        {
            // Maps each Turkish letter to its ASCII counterpart while keeping its case; all other
            // characters are left as they are.
            return Metin.ToString().Replace("ı", "i").Replace("ğ", "g").Replace("ü", "u").Replace("ş", "s").Replace("ö", "o").Replace("ç", "c").Replace("Ğ", "G").Replace("Ü", "U").Replace("Ş", "S").Replace("İ", "I").Replace("Ö", "O").Replace("Ç", "C");
        }

        /// <summary>
        /// Verilen e-postayı denetler doğru ise geriye döndürür.
        /// </summary>
        /// <param name="eposta"></param>
        /// <returns></returns>
        public static string EPosta(string eposta)
        {
            // Returns the trimmed address in ASCII form when it is valid, otherwise an empty
            // string. Turkish letters are mapped first. Addresses that start or end with @ or a
            // dot are then rejected before MailAddress parses the rest.
            string ret = Araclar.MetinEN(eposta.Trim());

            if (ret == "")
                return "";

            if (ret.StartsWith("@") || ret.StartsWith(".") || ret.EndsWith("@") || ret.EndsWith("."))
                return "";

            try
            {
                System.Net.Mail.MailAddress adr = new System.Net.Mail.MailAddress(ret);
                return (adr.Address == ret) ? ret : "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Verilen string dizisi içindeki e-postaları ayıklayarak geriye ayraç ile ayrılmış olarak döndürür.
        /// </summary>
        /// <param name="veri"></param>
        /// <returns></returns>
        public static string EPostaListe(string veri, string ayrac = ";")
        {
            string ret = "";
            
            foreach (string s in veri.Split(ayrac.ToCharArray()))
            {
                if (s.Trim() != "")
                { 
                    string mail = EPosta(s);
                    if (mail != "")
                    {
                        if (ret != "")
                            ret += ayrac;

                        ret += mail;
                    }
                }

            }

            return ret;
        }

        /// <summary>
        /// Verilen nesneyi bir tabloya dönüştürür.
        /// </summary>
        /// <param name="Nesne"></param>
        /// <param name="TabloAdi"></param>
        /// <returns></returns>
        public static DataTable NesnedenTabloOlustur (object Nesne, string TabloAdi)
        {
            // Builds a one-row table whose columns are the object's public properties, each typed
            // like its property. Both the table name and the namespace are set to TabloAdi. A null
            // object or an empty name returns null.
            if (Nesne == null || TabloAdi == "")
                return null;

            DataTable retdt = new DataTable();
            retdt.TableName = TabloAdi;
            retdt.Namespace = TabloAdi;

            foreach (System.Reflection.PropertyInfo prop in Nesne.GetType().GetProperties())
            {
                retdt.Columns.Add(prop.Name, prop.PropertyType);
            }

            retdt.AcceptChanges();

            DataRow r = retdt.NewRow();
            foreach (System.Reflection.PropertyInfo prop in Nesne.GetType().GetProperties())
            {
                r[prop.Name] = Convert.ChangeType(prop.GetValue(Nesne, null), prop.PropertyType);
            }
            retdt.Rows.Add(r);

            // AcceptChanges after the row is added leaves it in the Unchanged state, so GetChanges
            // or a data adapter does not treat it as a new row.
            retdt.AcceptChanges();

            return retdt;
        }

        /// <summary>
        /// Verilen nesne listesini bir tabloya dönüştürür.
        /// </summary>
        /// <param name="NesneListe"></param>
        /// <param name="TabloAdi"></param>
        /// <returns></returns>
        public static DataTable NesnedenTabloOlustur(List<object> NesneListe, string TabloAdi)
        {
            // The columns come from the first element's type only, and each element fills its row
            // from its own properties. An element with a property the first element lacks makes
            // the row indexer throw. A null or empty list, or an empty name, returns null.
            if (NesneListe == null || TabloAdi == "")
                return null;

            if (NesneListe.Count <= 0)
                return null;

            DataTable retdt = new DataTable();
            retdt.TableName = TabloAdi;
            retdt.Namespace = TabloAdi;

            foreach (System.Reflection.PropertyInfo prop in NesneListe.ToArray()[0].GetType().GetProperties())
            {
                retdt.Columns.Add(prop.Name, prop.PropertyType);
            }

            retdt.AcceptChanges();

            foreach (object n in NesneListe)
            {
                DataRow r = retdt.NewRow();
                foreach (System.Reflection.PropertyInfo prop in n.GetType().GetProperties())
                {
                    r[prop.Name] = Convert.ChangeType(prop.GetValue(n, null), prop.PropertyType);
                }
                retdt.Rows.Add(r);
            }

            retdt.AcceptChanges();
            return retdt;
        }

        /// <summary>
        /// Verilen tablodaki kayıt dizisi ile verilen kayıt tipi için ÖzelKod sorgusunu oluşturur.
        /// Veri tablosu ÖzelKod tablosu yapısında olmalıdır.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string OzelKodKosul(DataTable KriterTablo, string KayitTip)
        {
            // Builds a where-clause fragment from the KriterTablo rows whose KayitTip matches,
            // reading their Saha, Baslangic and Bitis columns. Conditions from different rows are
            // joined with and, and a null table gives an empty string. Bounds are single-quoted
            // with inner quotes doubled, and Saha is bracketed by SahaAdi. Example: rows (Il, A,
            // empty) and (Kod, 1, 5) give ([Il]>='A') and ([Kod] between '1' and '5').
            string ret = "";

            if (KriterTablo == null)
                return ret;

            foreach (DataRow dr in KriterTablo.Rows)
            {
                if (dr["KayitTip"].ToString() == KayitTip)
                {
                    string KriterSaha = dr["Saha"].ToString();
                    string KriterSahaSql = KriterSaha != "" ? SahaAdi(KriterSaha) : "";
                    string KriterBaslangic = dr["Baslangic"].ToString().Replace("'", "''");
                    string KriterBitis = dr["Bitis"].ToString().Replace("'", "''");
                    // For CariKart rows on OdemeGun, Baslangic holds a comma-separated list of
                    // days and Bitis is ignored. Each entry is written unquoted as a number, or as
                    // NULL when it does not parse. One day gives [OdemeGun]=3; several give
                    // ([OdemeGun]=3 or [OdemeGun]=15).
                    if (KayitTip == "CariKart" && KriterSaha == "OdemeGun")
                    {
                        if (KriterBaslangic != "")
                        {
                            string[] dayArray = KriterBaslangic.Split(',');
                            for (int i = 0; i < dayArray.Length; i++)
                            {
                                long gun;
                                dayArray[i] = long.TryParse(dayArray[i], out gun) ? gun.ToString() : "NULL";
                            }
                            if (dayArray.Length == 1)
                            {
                                if (ret != "")
                                    ret += " and ";

                                ret += KriterSahaSql + "=" + dayArray[0];
                            }
                            else if (dayArray.Length > 1)
                            {
                                if (ret != "")
                                    ret += " and ";

                                ret += "(";
                                foreach (string s in dayArray)
                                {
                                    // The bracket just opened marks the first term, so or is
                                    // inserted only between terms.
                                    if (!(ret.EndsWith("(")))
                                        ret += " or ";

                                    ret += KriterSahaSql + "=" + s;
                                }
                                ret += ")";
                            }
                        }
                    }
                    else
                    {
                        // A row with an empty Saha, or with both bounds empty, adds nothing. One
                        // bound gives >= or <=, equal bounds give =, and different bounds give
                        // between, which includes both ends.
                        if (KriterBaslangic != "" || KriterBitis != "")
                        {
                            if (KriterSaha != "")
                            {
                                if (ret != "")
                                    ret += " and ";

                                if (KriterBaslangic != "" && KriterBitis == "")
                                    ret += "(" + KriterSahaSql + ">='" + KriterBaslangic.ToString() + "')";

                                if (KriterBaslangic == "" && KriterBitis != "")
                                    ret += "(" + KriterSahaSql + "<='" + KriterBitis.ToString() + "')";

                                if (KriterBaslangic != "" && KriterBitis != "")
                                {
                                    if (KriterBaslangic.ToString() == KriterBitis.ToString())
                                        ret += "(" + KriterSahaSql + "='" + KriterBaslangic.ToString() + "')";
                                    else
                                        ret += "(" + KriterSahaSql + " between '" + KriterBaslangic.ToString() + "' and '" + KriterBitis.ToString() + "')";
                                }
                            }
                        }
                    }

                }
            }

            return ret;
        }

        /// <summary>
        /// Brackets each dot-separated part of a field name as a SQL Server identifier. Parts are
        /// trimmed, an existing bracket pair is removed with its doubled ]] restored, then any ] is
        /// doubled and the part is rewrapped, so already-bracketed names are not wrapped twice.
        /// Example: dbo.Cari Kart becomes [dbo].[Cari Kart], and [a]]b] stays [a]]b].
        /// </summary>
        private static string SahaAdi(string saha)
        {
            string[] parcalar = saha.Split('.');
            for (int i = 0; i < parcalar.Length; i++)
            {
                string p = parcalar[i].Trim();
                if (p.Length >= 2 && p.StartsWith("[") && p.EndsWith("]"))
                    p = p.Substring(1, p.Length - 2).Replace("]]", "]");
                parcalar[i] = "[" + p.Replace("]", "]]") + "]";
            }
            return string.Join(".", parcalar);
        }

        /// <summary>
        /// Splits one line into fields using a separator and a quote, each compared with a single
        /// character at a time, so longer strings never match. A quote opens quoted text only at
        /// the start of a field; inside it separators are kept as data, and the next quote closes
        /// it and is dropped. Example with , and ": 1,"x,y",z gives 1, x,y and z.
        /// </summary>
        public static string[] CSVSahaGetir(string Satir, string SahaAyrac, string MetinBelirtec)
        {
            List<string> sahalar = new List<string>();

            string saha = "";

            bool metin = false;

            for (int i = 0; i < Satir.Length; i++)
            {
                string karakter = Satir.Substring(i, 1);
                if (karakter == SahaAyrac && metin == false)
                {
                    sahalar.Add(saha);
                    saha = "";
                }
                else
                {
                    if (metin == false && karakter == MetinBelirtec && saha == "")
                    {
                        metin = true;
                    }
                    else if (metin == true && karakter == MetinBelirtec)
                    {
                        metin = false;
                        karakter = "";
                    }

                    if (metin == false || (metin == true && karakter != MetinBelirtec))
                        saha += karakter;
                }
            }

            // A trailing separator yields a final empty field, so a, gives a and an empty string,
            // while an empty line gives an empty array.
            if (saha != "" || sahalar.Count > 0)
                sahalar.Add(saha);

            return sahalar.ToArray();
        }

        #region SerializeDateTable / DeserializeDateTable
        /// <summary>
        /// Writes the table as XML with its inline schema so column types survive the round trip
        /// through DeserializeDateTable. WriteXml requires the table to have a TableName.
        /// </summary>
        public static Byte[] SerializeDateTable(DataTable dt)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            dt.WriteXml(ms, XmlWriteMode.WriteSchema);
            return ms.ToArray();
        }

        /// <summary>
        /// Reads bytes from SerializeDateTable back into a new table, taking the columns from the
        /// inline schema. DTD processing is prohibited and the resolver is null, so the XML cannot
        /// pull in external entities or documents.
        /// </summary>
        public static DataTable DeserializeDateTable(Byte[] ba)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(ba);
            System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
            settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            DataTable dt = new DataTable();
            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(ms, settings))
            {
                dt.ReadXml(reader);
            }
            return dt;
        }
        #endregion

        /// <summary>
        /// Verilen nesneyi hashtable'a donusturur.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Hashtable ObjectToHashTable(object obj)
        {
            // Maps each public property name to its value, and null input gives null. Properties
            // whose type name ends in List, and arrays, are left out. Enums are stored as their
            // Int32 value, DateTime as a yyyy-MM-dd HH:mm:ss string, and other values as they are.
            if (obj == null)
                return null;

            Hashtable ret = new Hashtable();
            foreach (System.Reflection.PropertyInfo prop in obj.GetType().GetProperties())
            {
                if (!(prop.PropertyType.ToString().EndsWith("List") || prop.PropertyType.IsArray))
                {
                    if (prop.PropertyType.IsEnum)
                    {
                        ret[prop.Name] = Convert.ToInt32(prop.GetValue(obj, null));
                    }
                    else if (prop.PropertyType == typeof(DateTime))
                    {
                            ret[prop.Name] = Convert.ToDateTime(prop.GetValue(obj, null)).ToString("yyyy-MM-dd HH:mm:ss");

                    }
                    else
                        ret[prop.Name] = prop.GetValue(obj, null);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sınıf içindeki Kriter1...10 verilen ise ',' ayracı ile bir stringe tüm değerleri doldurur.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="saha"></param>
        /// <returns></returns>
        public static string Kriterler(object obj, string saha)
        {
            // Reads the string properties named saha followed by 1 to 10 and joins the values with
            // commas. Missing or non-string properties are skipped, and so are null or empty
            // values, since Convert.ToString turns null into an empty string. Example: saha Kriter
            // with Kriter1 A, Kriter2 empty and Kriter3 B gives A,B. A null object or an empty
            // saha gives an empty string.
            string ret = "";

            if (obj == null || saha == "")
                return ret;

            for (int i = 1; i <= 10; i++)
            {
                System.Reflection.PropertyInfo prop = obj.GetType().GetProperty(saha + i.ToString());
                if (!(prop == null))
                {
                    if (prop.PropertyType == typeof(string) || prop.PropertyType == typeof(String))
                    {
                        string deger = Convert.ToString(prop.GetValue(obj, null));

                        if (deger != "")
                        {
                            if (ret != "")
                                ret += ",";

                            ret += deger;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Verilen ayraç ile ayrılmış stringi içinde verilen sınıfın Kriter1... Kriter10 saha değerlerine çevirir.
        /// </summary>
        /// <param name="saha"></param>
        /// <returns></returns>
        public static void Kriterler(object obj, string saha, string kriterler)
        {
            // Reverse of the reading overload: every string property saha1 to saha10 is first
            // cleared to an empty string. The trimmed, non-blank comma-separated values then fill
            // them in order from saha1. Example: "A, ,B" sets Kriter1 to A and Kriter2 to B and
            // leaves the rest empty.
            if (obj == null || saha == "")
                return;

            for (int i = 1; i <= 10; i++)
            {
                System.Reflection.PropertyInfo prop = obj.GetType().GetProperty(saha + i.ToString());
                if (!(prop == null))
                {
                    if (prop.PropertyType == typeof(string) || prop.PropertyType == typeof(String))
                    {
                        prop.SetValue(obj, "", null);
                    }
                }
            }

            if (kriterler == "")
                return;

            int index = 1;
            foreach (string s in kriterler.Split(','))
            {
                string deger = s.Trim();

                if (deger != "")
                {
                    System.Reflection.PropertyInfo prop = obj.GetType().GetProperty(saha + index.ToString());
                    if (!(prop == null))
                    {
                        if (prop.PropertyType == typeof(string) || prop.PropertyType == typeof(String))
                        {
                            prop.SetValue(obj, deger, null);
                            // The index advances only after a value is stored, so values after the
                            // first missing or non-string property are dropped and at most ten are
                            // used.
                            index++;

                            if (index > 10)
                                break;
                        }
                    }
                }
            }
        }
    }
}
