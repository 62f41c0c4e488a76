namespace mibeDex.RssReporter
{
	public partial class DefaultPage
	{
		protected global::System.Web.UI.ScriptManager scriptManager;

		protected global::System.Web.UI.WebControls.TextBox signInUsernameTextBox;

		protected global::System.Web.UI.WebControls.RequiredFieldValidator signInUsernameRequired;

		protected global::System.Web.UI.WebControls.TextBox signInPasswordTextBox;

		protected global::System.Web.UI.WebControls.RequiredFieldValidator signInPasswordRequired;

		protected global::System.Web.UI.WebControls.CheckBox rememberMeCheckBox;

		protected global::System.Web.UI.UpdatePanel singInUpdatePanel;

		protected global::System.Web.UI.HtmlControls.HtmlGenericControl messageLabel;

		protected global::System.Web.UI.WebControls.Button signInButton;
	}
}
