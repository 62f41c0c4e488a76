/*
 * Holds a feed text value together with a content type. The text is fixed when the object is
 * built, but the content type can change later. The constructors are protected, so only derived
 * classes create instances, and ToString returns the raw text.
 */
namespace mibeDex.RssReporter.Core.FeedData
{
    public class FeedTextElement
    {
        protected string text = null;
        /// <summary>
        /// Plain text is the default when no content type is given.
        /// </summary>
        protected FeedTextElementContentEnum contentType = FeedTextElementContentEnum.TextPlain;

        protected FeedTextElement(string text) : this(text, FeedTextElementContentEnum.TextPlain)
        {
        }

        protected FeedTextElement(string text, FeedTextElementContentEnum contentType)
        {
            this.text = text;
            this.contentType = contentType;
        }

        public string Text
        {
            get { return text; }
        }

        public FeedTextElementContentEnum ContentType
        {
            get { return contentType; }
            set { contentType = value; }
        }

        public override string ToString()
        {
            return text;
        }
    }
}
