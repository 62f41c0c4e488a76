using System;

namespace mibeDex.RssReporter.Core.FeedData
{
    /// <summary>
    /// One item (RSS) or entry (Atom) of a feed. An empty id and DateTime.MinValue mean not set,
    /// and the writers leave those elements out.
    /// </summary>
    public sealed class FeedItem
    {
        public FeedItem()
        {
            this.Id = string.Empty;
            this.UpdatedDate = DateTime.MinValue;
            this.Elements = new FeedElementCollection();
        }

        public string Id { get; set; }

        public FeedTitle Title { get; set; }

        public FeedContent Content { get; set; }

        public FeedLink Link { get; set; }

        public DateTime UpdatedDate { get; set; }

        /// <summary>
        /// Extra elements written after the standard ones, such as the sorting and filter fields.
        /// </summary>
        public FeedElementCollection Elements { get; private set; }
    }
}
