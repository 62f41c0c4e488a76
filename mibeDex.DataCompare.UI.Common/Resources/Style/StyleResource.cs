namespace mibeDex.DataCompare.UI.Common.Resources.Style
{
    /// <summary>
    /// The styled controls import this namespace; no member of it is called, so it stays empty.
    /// </summary>
    internal static class StyleResource
    {
    }
}
