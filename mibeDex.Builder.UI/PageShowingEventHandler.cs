namespace mibeDex.Builder.UI
{
    /// <summary>
    /// Handler signature for page-showing notifications; details arrive in PageShowingEventArgs.
    /// </summary>
    public delegate void PageShowingEventHandler(object sender, PageShowingEventArgs e);
}
