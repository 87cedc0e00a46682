/*
 * License kinds as fixed integer codes; an unset value defaults to Hicbiri.
 */
namespace priraTia
{
    public enum FennofenLisans
    {
        Hicbiri     = 0,
        Kurumsal    = 110,
        Standart    = 120,
        Firin       = 130,
        FirinSVK    = 131
    }
}
