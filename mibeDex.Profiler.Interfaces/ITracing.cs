namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// Marks the rows of the traces grid: a trace or one of its servers.
    /// </summary>
    public interface ITracing
    {
    }
}
