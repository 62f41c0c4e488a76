/*
 * Signs users in to the admin area. A first, non-postback load clears the session and refreshes
 * the built-in routes. A sign-in click validates the trimmed user name and password through
 * storage and shows a message for an unknown, non-admin or otherwise invalid user. For a valid
 * user it loads the profile, stores user and profile in the session, refreshes the custom routes
 * and redirects to admin.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using mibeDex.RssReporter.Admin.App_LocalResources;
using mibeDex.RssReporter.Core;
using mibeDex.RssReporter.Data;
using mibeDex.RssReporter.UI.Common;

namespace mibeDex.RssReporter.Admin
{
    /// <summary>
    /// The default page shown in RSS Reporter Admin.
    /// </summary>
    public partial class DefaultPage : BasePage
    {
        #region "Properties"

        /// <summary>
        /// Gets the Master Page of this page.
        /// </summary>
        public new AdminMasterPage Master
        {
            get
            {
                // The cast throws if this page is ever placed under a master page of another type.
                return ( AdminMasterPage )base.Master;
            }
        }

        #endregion

        #region "Event Handlers"

        /// <summary>
        /// The Page Load Event. Clears the session.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event to handle.</param>
        protected void Page_Load( object sender, EventArgs e )
        {
            // If first time, clear everything.
            if( !IsPostBack )
            {
                // Clearing on first load drops any user and profile saved by an earlier sign-in.
                SessionHelper.Clear();

                RouteManager.Instance.UpdateBuiltInRoutes( false );
            }
        }

        /// <summary>
        /// Button handling the user sign-in.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Clic Event.</param>
        protected void signInButtonButton_Click( object sender, EventArgs e )
        {
            UserStorage us = null;

            try
            {
                UserProfileStorage userProfile = null;
                // The user comes back through the out parameter, so the checks below test it
                // before they look at the status.
                UserValidationStatus status = Storage.Instance.ValidateCredentials( this.signInUsernameTextBox.Text.Trim(), this.signInPasswordTextBox.Text.Trim(), true, out us );
                // A null user is reported as not found, whatever the status says.
                if( us == null )
                {
                    this.messageLabel.InnerText = TextResource.CREDENTIALS_NOT_FOUND;
                }
                else if( status == UserValidationStatus.IsNonAdmin )
                {
                    this.messageLabel.InnerText = TextResource.USER_NO_ADMIN;
                }
                else
                {
                    // Any status other than IsValid that is not IsNonAdmin gets the not-found
                    // message and returns before anything is saved.
                    if( status != UserValidationStatus.IsValid )
                    {
                        this.messageLabel.InnerText = TextResource.CREDENTIALS_NOT_FOUND;
                        return;
                    }

                    // The profile is looked up by the validated user's id before either value goes
                    // into the session.
                    userProfile = Storage.Instance.GetUserProfile( us.Id );

                    // Save the user in session.
                    SessionHelper.SaveUser( us );

                    SessionHelper.SaveUserProfile( userProfile );

                    // Custom routes are refreshed only after the session holds the user and
                    // profile.
                    RouteManager.Instance.UpdateCustomRoutes( -1, false );

                    // Redirect to dashboard page.
                    this.Response.Redirect( "~/admin.aspx", false );
                }
            }
            catch( Exception ex )
            {
                // Logging depends on configuration, but the error message is shown to the user
                // either way.
                if( ConfigHelper.LogErrors() )
                {
                    ErrorRepository.Instance.Write( "Failed to retrieve the user.", ex );
                }

                // The exception message fills the resource string's first format slot.
                this.messageLabel.InnerText = string.Format( TextResource.USER_VALIDATION_ERROR, ex.Message );
            }
        }

        #endregion
    }
}
