#region using directives

using System.Collections.ObjectModel;

#endregion

namespace mibeDex.RssReporter.Core.FeedData
{
    /// <summary>
    /// Represents a collection of feed elements.
    /// </summary>
    public sealed class FeedElementCollection : Collection<FeedElement>
    {        
    }
}
