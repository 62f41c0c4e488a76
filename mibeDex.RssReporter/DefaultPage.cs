/*
 * Sign-in page that accepts either a username and password or, when the password is empty, a
 * remember-me cookie token whose user matches the typed username. On first load it clears the
 * session, refreshes the built-in routes and fills the form from any token. A successful sign-in
 * stores the user and profile in the session, creates or deletes the token to match the checkbox,
 * loads the user's custom routes and redirects to the workspace.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using mibeDex.RssReporter;
using mibeDex.RssReporter.Data;
using mibeDex.RssReporter.Core;
using mibeDex.RssReporter.UI.Common;

namespace mibeDex.RssReporter
{
	public partial class DefaultPage : BasePage
	{
		#region Event Handlers

		private void ValidateToken()
		{
			UserTokenStorage token = TokenManager.GetToken(Request, Response);
			if (token != null)
			{
				UserStorage newUser = Storage.Instance.GetUser(token.Id);
				if (newUser != null)
				{
                    this.signInUsernameTextBox.Text = newUser.Username;
                    // The password stays out of the page: the cookie's token signs the user in with it left empty.
                    this.signInPasswordRequired.Enabled = false;
                    this.rememberMeCheckBox.Checked = true;
				}
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!this.IsPostBack)
			{
				// Clearing the session on every non-postback visit means opening this page ends
				// any current sign-in.
				SessionHelper.Clear();
				RouteManager.Instance.UpdateBuiltInRoutes(false);
				ValidateToken();
			}
		}

		protected void signInButtonButton_Click(object sender, EventArgs e)
		{
			UserStorage user = null;
			try
			{
                bool isValid = Storage.Instance.ValidateCredentials(signInUsernameTextBox.Text.Trim(), signInPasswordTextBox.Text.Trim(), false, out user) == UserValidationStatus.IsValid;
                // The token fallback runs only for an empty password: the token's user must exist,
                // not be disabled and match the typed name. A valid token for "ann" signs in
                // "ann", but the same token fails for "bob".
                if (!isValid && this.signInPasswordTextBox.Text.Trim().Length == 0)
                {
                    UserTokenStorage token = TokenManager.GetToken(this.Request, this.Response);
                    user = token == null ? null : Storage.Instance.GetUser(token.Id);
                    isValid = user != null && !user.IsDisabled && user.Username == this.signInUsernameTextBox.Text.Trim();
                }
				// The null check also covers the case where validation passes but no user comes
				// back, since the profile lookup below reads user.Id.
				if (!isValid || user == null)
				{
                    messageLabel.InnerText = App_LocalResources.TextResource.CREDENTIALS_INVALID;
					return;
				}

				UserProfileStorage profile = Storage.Instance.GetUserProfile(user.Id);

				SessionHelper.SaveUser(user);
				SessionHelper.SaveUserProfile(profile);

                if (this.rememberMeCheckBox.Checked)
                {
                    TokenManager.CreateToken(user.Id, Request, Response);
                }
                else
                {
                    // Unchecking the box removes the stored token, so later visits neither prefill
                    // the form nor allow a password-free sign-in.
                    TokenManager.DeleteToken(user.Id, Request, Response);
                }

				RouteManager.Instance.UpdateCustomRoutes(user.Id, false);

				// Passing false lets the request finish instead of aborting the thread, so the
				// catch below does not receive a ThreadAbortException.
				Response.Redirect("~/workspace.aspx", false);
			}
			catch (Exception exception)
			{
				if (ConfigHelper.LogErrors())
				{
					ErrorRepository.Instance.Write("Failed to retrieve the user.", exception);
				}

                messageLabel.InnerText = string.Format (App_LocalResources.TextResource.USER_VALIDATION_ERROR, exception.Message);

			}
		}


		#endregion

		#region Properties

		/// <summary>
		/// The cast throws if this page runs under a master page of any other type.
		/// </summary>
		public new RssMasterPage Master
		{
			get { return (RssMasterPage)base.Master; }
		}

		#endregion
	}
}
