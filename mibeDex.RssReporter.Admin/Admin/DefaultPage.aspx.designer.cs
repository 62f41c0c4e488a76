namespace mibeDex.RssReporter.Admin {
    
    
    public partial class DefaultPage {
        
        /// <summary>
        /// scriptManager control.
        /// </summary>
        protected global::System.Web.UI.ScriptManager scriptManager;
        
        /// <summary>
        /// signInUsernameTextBox control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox signInUsernameTextBox;
        
        /// <summary>
        /// signInUsernameRequired control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator signInUsernameRequired;
        
        /// <summary>
        /// signInPasswordTextBox control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox signInPasswordTextBox;
        
        /// <summary>
        /// signInPasswordRequired control.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator signInPasswordRequired;
        
        /// <summary>
        /// signInUpdateLabel control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel signInUpdateLabel;
        
        /// <summary>
        /// messageLabel control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl messageLabel;
        
        /// <summary>
        /// signInButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button signInButton;
    }
}
