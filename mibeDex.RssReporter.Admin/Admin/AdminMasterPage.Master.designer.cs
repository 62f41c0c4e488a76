namespace mibeDex.RssReporter.Admin {
    
    
    public partial class AdminMasterPage {
        
        /// <summary>
        /// headPlaceHolder control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder headPlaceHolder;
        
        /// <summary>
        /// topForm control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm topForm;
        
        /// <summary>
        /// lIndicatorHidden control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden lIndicatorHidden;
        
        /// <summary>
        /// contentPlaceHolder control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder contentPlaceHolder;
        
        /// <summary>
        /// scriptPlaceHolder control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder scriptPlaceHolder;
    }
}
