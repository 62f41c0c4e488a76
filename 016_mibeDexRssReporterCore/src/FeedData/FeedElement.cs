namespace mibeDex.RssReporter.Core.FeedData
{
    /// <summary>
    /// An extra, prefixed element of a feed item, e.g. &lt;f:GetJobName&gt;; with Escaped set the
    /// value is written inside CDATA.
    /// </summary>
    public sealed class FeedElement
    {
        public FeedElement(string prefix, string name, string value)
        {
            this.Prefix = prefix;
            this.Name = name;
            this.Value = value;
            this.Escaped = false;
            this.Attributes = new FeedElementAttributeCollection();
        }

        public string Prefix { get; private set; }

        public string Name { get; private set; }

        public string Value { get; set; }

        public bool Escaped { get; set; }

        public FeedElementAttributeCollection Attributes { get; private set; }
    }
}
