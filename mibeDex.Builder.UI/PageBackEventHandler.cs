namespace mibeDex.Builder.UI
{
    /// <summary>
    /// Handler signature for backward page navigation; details arrive in PageBackEventArgs.
    /// </summary>
    public delegate void PageBackEventHandler(object sender, PageBackEventArgs e);
}
