namespace mibeDex.Builder.UI
{
    /// <summary>
    /// Handler signature for forward page navigation; details arrive in PageNextEventArgs.
    /// </summary>
    public delegate void PageNextEventHandler(object sender, PageNextEventArgs e);
}
