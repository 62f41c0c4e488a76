namespace mibeDex.RssReporter.Admin
{
    public partial class AdminPage
    {
        protected global::System.Web.UI.ScriptManager workspaceScriptManager;
        protected global::System.Web.UI.UpdatePanel opUpdatePanel;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden operationHidden;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden userIdHidden;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden feedIdHidden;
        protected global::System.Web.UI.UpdatePanel signedUserUpdatePanel;
        protected global::System.Web.UI.WebControls.HyperLink signedUser;
        protected global::System.Web.UI.UpdatePanel userTreeUpdatePanel;
        protected global::System.Web.UI.WebControls.TextBox adminUsernameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator adminUsernameRequired;
        protected global::System.Web.UI.WebControls.TextBox adminFirstNameText;
        protected global::System.Web.UI.WebControls.TextBox adminLastNameTextBox;
        protected global::System.Web.UI.WebControls.TextBox adminPasswordText;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator adminPasswordRequired;
        protected global::System.Web.UI.WebControls.TextBox adminPasswordConfirmTextBox;
        protected global::System.Web.UI.WebControls.CompareValidator adminComparePwdValidator;
        protected global::System.Web.UI.WebControls.TextBox adminUserNotesTextBox;
        protected global::System.Web.UI.WebControls.CheckBox adminAdminUserCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox adminDisableCheckBox;
        protected global::System.Web.UI.WebControls.Button adminSaveUserButton;
        protected global::System.Web.UI.WebControls.Button adminDeleteUserButton;
        protected global::System.Web.UI.UpdatePanel feedUpdatePanel;
        protected global::System.Web.UI.WebControls.TextBox feedNameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator feedNameRequired;
        protected global::System.Web.UI.WebControls.TextBox feedDescrTextBox;
        protected global::System.Web.UI.WebControls.TextBox feedTargetTextBox;
        protected global::System.Web.UI.WebControls.TextBox feedUrlTextBox;
        protected global::System.Web.UI.WebControls.TextBox feedAlternateUrlTextBox;
        protected global::System.Web.UI.WebControls.CheckBox feedDisabledCheckBox;
        protected global::System.Web.UI.WebControls.Button feedSaveButton;
        protected global::System.Web.UI.UpdatePanel errorUpdatePanel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errorMessage;
    }
}
