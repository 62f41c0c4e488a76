/*
 * Sort direction; zero, the default value, names no member.
 */
namespace mibeDex.telneLio
{
    public enum SortOrderType
    {
        ASC = 1,
        DESC = 2,
        Ascending = ASC
    }
}
