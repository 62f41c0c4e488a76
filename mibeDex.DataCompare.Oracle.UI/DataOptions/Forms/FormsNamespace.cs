namespace mibeDex.DataCompare.Oracle.UI.DataOptions.Forms
{
    /// <summary>
    /// The main form imports this namespace; no member of it is called, so it stays empty.
    /// </summary>
    internal static class FormsNamespace
    {
    }
}
