/*
 * Feed category and subcategory values. Unknown is zero, the enum default.
 */
namespace mibeDex.RssReporter.UI.Common
{
    public enum FeedCategoryParamEnum
    {
        Unknown = 0,
        Database,
        Job,
    }

    public enum FeedSubCategoryParamEnum
    {
        Unknown = 0,
        Size,
        Query,
        History,
        Definition,
    }
}
