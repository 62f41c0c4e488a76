using System.Collections.ObjectModel;

namespace mibeDex.RssReporter.Core.FeedData
{
    /// <summary>
    /// A collection of <see cref="FeedItem" /> objects.
    /// </summary>
    public sealed class FeedItemCollection : Collection<FeedItem>
    {
    }
}
