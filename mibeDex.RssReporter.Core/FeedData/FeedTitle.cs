namespace mibeDex.RssReporter.Core.FeedData
{
    /// <summary>
    /// Title of a feed or of an item.
    /// </summary>
    public sealed class FeedTitle : FeedTextElement
    {
        public FeedTitle(string title) : base(title)
        {
        }

        public FeedTitle(string title, FeedTextElementContentEnum contentType) : base(title, contentType)
        {
        }
    }
}
