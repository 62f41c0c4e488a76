namespace mibeDex.DataCompare.UI.Common.Factory
{
    /// <summary>
    /// TableOrViewImageBoundGridObject imports this namespace; no member of it is called, so it
    /// stays empty.
    /// </summary>
    internal static class FactoryNamespace
    {
    }
}
