/*
 * Date criterion kinds backed by fixed integers; an unset value defaults to Yok.
 */
namespace priraTia
{
    public enum TarihKriterTipi
    {
        Yok     = 0,
        Gunluk  = 1,
        Haftalik= 7,
        Aylik   = 30,
        Yillik  = 365
    }
}
