namespace mibeDex.RssReporter.Core.FeedData
{
    /// <summary>
    /// Description of a feed (the Atom subtitle).
    /// </summary>
    public sealed class FeedDescription : FeedTextElement
    {
        public FeedDescription(string description) : base(description)
        {
        }

        public FeedDescription(string description, FeedTextElementContentEnum contentType)
            : base(description, contentType)
        {
        }
    }
}
