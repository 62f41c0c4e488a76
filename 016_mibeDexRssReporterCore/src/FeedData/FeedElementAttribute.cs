namespace mibeDex.RssReporter.Core.FeedData
{
    /// <summary>
    /// A name='value' attribute; the value is written as given, so callers escape it.
    /// </summary>
    public sealed class FeedElementAttribute
    {
        public FeedElementAttribute(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }
}
