/*
 * Declares the IskontoTipi enum with three members: Yuzde, Tutar and Miktar.
 */
using System.Data.SqlClient;

namespace telneLor
{
    public enum IskontoTipi { Yuzde, Tutar, Miktar };
}
