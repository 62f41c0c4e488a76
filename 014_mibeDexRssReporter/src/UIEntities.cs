namespace mibeDex.RssReporter
{
    /// <summary>
    /// Connection options for a monitored server, all integers with no defaults set here.
    /// </summary>
    public sealed class UIServerAdvancedSettings
    {
        public int ConnectionTimeout;
        public int CommandTimeout;
        public int PacketSize;
        public int Protocol;
    }

    /// <summary>
    /// Outcome of a UI operation: the error text is meaningful only when HasError is set.
    /// </summary>
    public sealed class UIEntity
    {
        public bool HasError;
        public string Error;
        public string Description;
        public UIEntity()
        {
            HasError = false;
            Error = string.Empty;
            Description = string.Empty;
        }
    }
}
