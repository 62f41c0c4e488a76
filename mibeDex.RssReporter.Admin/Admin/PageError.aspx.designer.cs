namespace mibeDex.RssReporter.Admin {
    
    
    public partial class PageError {
        
        /// <summary>
        /// errorDetails control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errorDetails;
    }
}
