/*
 * Target server levels numbered 0 to 3 in rising order; V2012 has no aliases, and the default is
 * Sql2000.
 */
namespace mibeDex.telneLio
{
    public enum SqlServerCompatibility
    {
        Sql2000 = 0,
        Sql2005 = 1,
        Sql2008 = 2,
        SQL2000 = Sql2000, SQLServer2000 = Sql2000, V2000 = Sql2000,
        SQL2005 = Sql2005, SQLServer2005 = Sql2005, V90 = Sql2005,
        SQL2008 = Sql2008, SQLServer2008 = Sql2008, Katmai = Sql2008,
        V2012 = 3
    }
}
