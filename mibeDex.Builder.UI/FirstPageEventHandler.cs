namespace mibeDex.Builder.UI
{
    /// <summary>
    /// Handler signature for first-page navigation; details arrive in FirstPageEventArgs.
    /// </summary>
    public delegate void FirstPageEventHandler(object sender, FirstPageEventArgs e);
}
