namespace mibeDex.RssReporter.Admin {
    
    
    public partial class RoutesPage {
        
        /// <summary>
        /// updateRouteButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button updateRouteButton;
        
        /// <summary>
        /// clearAllCheckBox control.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox clearAllCheckBox;
        
        /// <summary>
        /// failedRoutes control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl failedRoutes;
        
        /// <summary>
        /// succeededRoutes control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl succeededRoutes;
    }
}
