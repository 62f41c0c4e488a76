/*
 * A typed collection of SqlHistorySession items with the name and Id lookups of CollectionBase.
 */
namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Sql History list.
    /// </summary>
    public sealed class SqlHistorySessionCollection : CollectionBase<SqlHistorySession>
    {
        #region Constructor

        public SqlHistorySessionCollection()
        {
        }

        #endregion
    }
}
