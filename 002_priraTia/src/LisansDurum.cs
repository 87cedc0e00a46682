/*
 * License states as fixed integers; the default is Kapali, and Hata is -1.
 */
namespace priraTia
{
    public enum LisansDurum
    {
        Hata = -1,
        Kapali = 0,
        Acik = 1,
        Askida = 2,
        ZamanAsimi = 3,
        Bekleniyor = 4,
    }
}
