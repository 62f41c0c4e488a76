/*
 * A typed collection of SqlFileGroup items with no members of its own.
 */
namespace mibeDex.RssReporter.Core
{
    public sealed class SqlFileGroupCollection : CollectionBase<SqlFileGroup>
    {
        public SqlFileGroupCollection() : base()
        {
        }
    }
}
