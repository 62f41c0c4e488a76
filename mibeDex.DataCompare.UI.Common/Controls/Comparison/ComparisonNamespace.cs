namespace mibeDex.DataCompare.UI.Common.Controls.Comparison
{
    /// <summary>
    /// The program's ribbon imports this namespace; no member of it is called, so it stays empty.
    /// </summary>
    internal static class ComparisonNamespace
    {
    }
}
