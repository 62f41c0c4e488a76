/*
 * Sealed feed text element that holds content text and hands it, with an optional content type, to
 * its base.
 */
namespace mibeDex.RssReporter.Core.FeedData
{
    public sealed class FeedContent : FeedTextElement
    {
        public FeedContent(string content) : base(content)
        {
        }

        /// <summary>
        /// Use this overload when the content type must be set explicitly.
        /// </summary>
        public FeedContent(string content, FeedTextElementContentEnum contentType)
            : base(content, contentType)
        {
        }
	}
}
