namespace mibeDex.DataCompare.Oracle.UI.Resources.Presentation
{
    /// <summary>
    /// The ribbon imports this namespace; no member of it is called, so it stays empty.
    /// </summary>
    internal static class PresentationNamespace
    {
    }
}
