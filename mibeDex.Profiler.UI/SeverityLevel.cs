namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// How serious a message written to the output pane is; it chooses the message's colour.
    /// </summary>
    public enum SeverityLevel
    {
        Verbose,
        Info,
        Warning,
        Error
    }
}
