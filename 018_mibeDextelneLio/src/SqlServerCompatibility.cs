namespace mibeDex.telneLio
{
    public enum SqlServerCompatibility
    {
        /// <summary>
        /// Ordered by release, so later levels compare greater.
        /// </summary>
        Sql2000 = 0,
        Sql2005 = 1,
        Sql2008 = 2
    }
}
