namespace mibeDex.Licensing.v4
{
    /// <summary>
    /// The Oracle data compare program's manager imports this namespace; no member of it is
    /// called, so it stays empty.
    /// </summary>
    internal static class V4Namespace
    {
    }
}
