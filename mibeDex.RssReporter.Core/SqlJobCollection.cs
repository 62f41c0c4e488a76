#region using directives


#endregion

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Represents a collection of SQL Server jobs.
    /// </summary>
    /// <remarks>
    /// The <see cref="SqlJobCollection"/> object encapsulates the internal mechanisms required to support a collection of <see cref="SqlJob"/> instances.
    /// </remarks>
    public sealed class SqlJobCollection : CollectionBase<SqlJob>
    {
    }
}
