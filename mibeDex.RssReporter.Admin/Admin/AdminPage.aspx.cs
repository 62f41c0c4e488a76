/*
 * Code-behind for the admin page, where users and their feeds are managed. The Save User, Delete
 * User and Save Feed buttons post back and read three hidden fields: operationHidden, userIdHidden
 * and feedIdHidden. Based on those values they insert, update or delete through Storage.Instance
 * and write any error into the errorMessage element. The static web methods check that the session
 * user is an admin and wrap every outcome in UIEntity or UIUserAndFeeds, so a failure comes back
 * as HasError and Error instead of an exception. Feed lists are sent as ready-made HTML built by
 * GetFeedsFormatted. When ConfigHelper.LogErrors is on, each failure is also written to
 * ErrorRepository.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Services;

using mibeDex.RssReporter.Core;
using mibeDex.RssReporter.Data;
using mibeDex.RssReporter.UI.Common;

namespace mibeDex.RssReporter.Admin
{
    // mibeDex.Utils (a namespace of its own) would hide the feed library's Utils here.
    using Utils = mibeDex.RssReporter.Core.Utils;

    public partial class AdminPage : BasePage
    {
        #region Constants

        /// <summary>
        /// Values expected in operationHidden; adminSaveUserButton_Click compares against them with
        /// Utils.StringEquals to choose between updating and inserting a user.
        /// </summary>
        private const string USER_NEW_OP = "user-new";
        private const string USER_EDIT_OP = "user-edit";

        private const string FEED_EDIT_OP = "feed-edit";
        #endregion

        #region Types
        /// <summary>
        /// Result of the DeleteFeed and GetFeeds web methods. On failure HasError and Error are
        /// set, and GetFeeds puts its feed HTML in Description. The constructor defaults mean a
        /// success returns no error and empty strings.
        /// </summary>
        public class UIEntity
        {
            public bool HasError;
            public string Error;

            public string Description;

            public UIEntity()
            {
                this.HasError = false;
                this.Error = String.Empty;

                this.Description = String.Empty;
            }
        }

        /// <summary>
        /// Result of GetUserAndFeeds. After a failure, User is null and Feeds is empty, so callers
        /// should check HasError before using either one.
        /// </summary>
        public class UIUserAndFeeds
        {
            public bool HasError;
            public string Error;

            public UserStorage User;
            public string Feeds;

            public UIUserAndFeeds()
            {
                this.HasError = false;
                this.Error = String.Empty;

                this.User = null;
                this.Feeds = String.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Hides the base Master with a typed cast; the cast throws InvalidCastException if the
        /// page's master is any other type.
        /// </summary>
        public AdminMasterPage Master
        {
            get { return (AdminMasterPage)base.Master; }
        }        

        #region Private methods

        /// <summary>
        /// Fails when either the session user or the profile is missing. Redirect with false does
        /// not end the response, so on false the caller must return itself.
        /// </summary>
        private bool ValidateSessionAndRedirect()
        {
            if (SessionHelper.GetUser() == null || SessionHelper.GetUserProfile() == null)
            {
                Response.Redirect("~/", false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// An empty URL skips the lookup, so any number of feeds may have no custom URL. When a
        /// clash is found the error is shown here and true is returned, so SaveFeed stops before
        /// anything is stored.
        /// </summary>
        private bool FeedCustomUrlExists(String customUrl, Int32 feedId)
        {
            if (customUrl != String.Empty &&
                Storage.Instance.CustomUrlExists(customUrl, feedId))
            {
                 PrintError(String.Format(App_LocalResources.TextResource.FEED_CUSTOM_URL_EXISTS, "\n"));
                 return true;
            }

            return false;
        }

        /// <summary>
        /// A non-empty URL reloads the feed from storage and updates its custom route; an empty one
        /// removes the route. SaveFeed calls this only after the save, so the reload reads the
        /// newly stored values.
        /// </summary>
        private void UpdateFeedCustomUrl(Int32 feedId, String customUrl)
        {
            if (customUrl != String.Empty)
            {
                FeedStorage feed = Storage.Instance.GetFeed(feedId);
                RouteManager.Instance.UpdateCustomRoute(feed, true);
            }
            else 
            {
                RouteManager.Instance.RemoveCustomRoute(feedId);
            }
        }

        /// <summary>
        /// Turns plain error text into markup for InnerHtml. "\r\n" is replaced before a lone "\n"
        /// so each CRLF gives one &lt;br/&gt; with no stray "\r". A tab becomes five non-breaking
        /// spaces.
        /// </summary>
        private String FormatErrorMessage(String error)
        {
            StringBuilder str = new StringBuilder(error);
            str.Replace("\r\n", "<br/>");
            str.Replace("\n", "<br/>");
            str.Replace("\n", "<br/>");
            str.Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");

            return str.ToString();
        }

        /// <summary>
        /// Replaces rather than appends, so only the latest error is visible; each click handler
        /// calls ClearError first.
        /// </summary>
        private void PrintError(String errorMessage)
        {
            this.errorMessage.InnerHtml = FormatErrorMessage(errorMessage);
        }

        private void ClearError()
        {
            errorMessage.InnerHtml = "";
        }

        /// <summary>
        /// Returns false with userId 0 when the field is empty or not an integer: "42" gives true
        /// and 42, "abc" gives false.
        /// </summary>
        private Boolean GetUserId(out Int32 userId)
        {
            userId = 0;

            if (this.userIdHidden.Value == String.Empty)
            {
                return false;
            }

            return Int32.TryParse(this.userIdHidden.Value, out userId);
        }

        /// <summary>
        /// Same parsing rules as GetUserId, applied to feedIdHidden.
        /// </summary>
        private Boolean GetFeedId(out Int32 feedId)
        {
            feedId = 0;

            if (this.feedIdHidden.Value == String.Empty)
            {
                return false;
            }

            return Int32.TryParse(this.feedIdHidden.Value, out feedId);
        }

        private String GetOp()
        {
            return this.operationHidden.Value;
        }

        private void ClearOp()
        {
            this.operationHidden.Value = String.Empty;
        }

        private void ClearUserIdHiddenField()
        {
            this.userIdHidden.Value = String.Empty;
        }

        /// <summary>
        /// Sets text such as "ops: sign out"; with no session user the link text is left as it was.
        /// </summary>
        private void SetSignedUser()
        {
            UserStorage user = SessionHelper.GetUser();
            if (user != null)
            {
                this.signedUser.Text = String.Format("{0}: sign out", user.Username);
            }
        }

        /// <summary>
        /// Every text field is trimmed, the password included. The Id the user holds after
        /// insertion is copied into userIdHidden, so a later save or delete post back acts on the
        /// new record.
        /// </summary>
        private void InsertUser()
        {
            try
            {
                UserStorage user = new UserStorage();

                user.Username = this.adminUsernameTextBox.Text.Trim();
                user.FirstName = this.adminFirstNameText.Text.Trim();
                user.LastName = adminLastNameTextBox.Text.Trim();
                user.Password = adminPasswordText.Text.Trim();
                user.IsAdmin = adminAdminUserCheckBox.Checked;
                user.IsDisabled = adminDisableCheckBox.Checked;
                user.Notes = adminUserNotesTextBox.Text.Trim();

                Storage.Instance.InsertUser(user);

                userIdHidden.Value = user.Id.ToString();
            }
            catch (RssException rEx)
            {
                // An RssException is logged as-is and its FullMessage is shown. Other exceptions
                // are logged with the resource text formatted with empty strings, and shown with a
                // line break plus ex.Message.
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rEx);
                }
                PrintError(rEx.FullMessage);
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(String.Format(App_LocalResources.TextResource.USER_INSERT_FAILED,
                        "", ""), ex);
                }
                PrintError(String.Format(App_LocalResources.TextResource.USER_INSERT_FAILED, "\n", ex.Message));
            }
        }

        private void UpdateUser()
        {
            try
            {
                Int32 userId;
                if (!GetUserId(out userId))
                {
                    PrintError(String.Format(App_LocalResources.TextResource.USER_ID_NOT_FOUND, "\n"));
                    return;
                }

                // A new object built only from the id and the form fields, so the values stored
                // are exactly what the form held after trimming.
                UserStorage user = new UserStorage(userId);

                user.Username = this.adminUsernameTextBox.Text.Trim();
                user.FirstName = this.adminFirstNameText.Text.Trim();
                user.LastName = adminLastNameTextBox.Text.Trim();
                user.Password = adminPasswordText.Text.Trim();
                user.IsAdmin = adminAdminUserCheckBox.Checked;
                user.IsDisabled = adminDisableCheckBox.Checked;
                user.Notes = adminUserNotesTextBox.Text.Trim();

                Storage.Instance.UpdateUser(user);

                // set user session to non admin if nessessary
                UserStorage currentUser = SessionHelper.GetUser();
                // When the edited user is the signed-in one, the session copy is replaced with the
                // edited object. Changes such as clearing IsAdmin then apply to IsAdminSession in
                // the web methods, and the sign-out link text is refreshed.
                if ((currentUser != null) && (currentUser.Id == user.Id))
                {
                    SessionHelper.RemoveUser();
                    SessionHelper.SaveUser(user);
                    SetSignedUser();
                }
            }
            catch (RssException rEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rEx);
                }
                PrintError(rEx.FullMessage);
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(String.Format(App_LocalResources.TextResource.USER_UPDATE_FAILED,
                        "", ""), ex);
                }
                PrintError(String.Format(App_LocalResources.TextResource.USER_UPDATE_FAILED, "\n", ex.Message));
            }
        }

        private void DeleteUser()
        {
            try
            {
                Int32 userId;
                if (!GetUserId(out userId))
                {
                    PrintError(String.Format(App_LocalResources.TextResource.USER_ID_NOT_FOUND, "\n"));
                    return;
                }

                if (!ValidateSessionAndRedirect())
                {
                    return;
                }

                UserStorage user = SessionHelper.GetUser();
                if (user == null)
                {
                    PrintError(App_LocalResources.TextResource.USER_SESSION_NOT_FOUND);
                    return;
                }
                // Refuses to delete the account of the signed-in user.
                if (user.Id == userId)
                {
                    PrintError(App_LocalResources.TextResource.USER_SIGNED_DELETE);
                    return;
                }

                Storage.Instance.DeleteUser(userId);
                // Cleared so the next post back does not target the deleted user.
                ClearUserIdHiddenField();
            }
            catch (RssException rEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rEx);
                }
                PrintError(rEx.FullMessage);
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(String.Format(App_LocalResources.TextResource.USER_DELETE_FAILED,
                        "", ""), ex);
                }
                PrintError(String.Format(App_LocalResources.TextResource.USER_DELETE_FAILED, "\n", ex.Message));
            }
        }

        private void SaveFeed()
        {
            try
            {
                Int32 feedId;
                if (!GetFeedId(out feedId))
                {
                    PrintError(String.Format(App_LocalResources.TextResource.FEED_ID_NOT_FOUND, "\n"));
                    return;
                }

                // Checked before anything is written, so a clashing custom URL leaves the stored
                // feed unchanged.
                if (FeedCustomUrlExists(this.feedAlternateUrlTextBox.Text.Trim(), feedId))
                    return;

                FeedStorage feed = new FeedStorage(feedId);

                feed.Name = this.feedNameTextBox.Text.Trim();
                feed.Description = this.feedDescrTextBox.Text.Trim();
                feed.AlternateUrl = this.feedAlternateUrlTextBox.Text.Trim();
                feed.IsDisabled = feedDisabledCheckBox.Checked;

                Storage.Instance.SaveFeed(feed);

                // The feed is already saved at this point. If updating the route fails, the stored
                // custom URL is cleared so no URL stays stored without a route, and the error is
                // shown here without reaching the outer handlers.
                try
                {
                    UpdateFeedCustomUrl(feedId, feed.AlternateUrl);
                }
                catch (Exception ex)
                {
                    Storage.Instance.ClearCustomUrl(feed.Id);
                    if (ConfigHelper.LogErrors())
                    {
                        ErrorRepository.Instance.Write(String.Format(App_LocalResources.TextResource.FEED_CUSTOM_URL_FAILED,
                        feed.AlternateUrl, "", ""), ex);
                    }
                    PrintError(String.Format(App_LocalResources.TextResource.FEED_CUSTOM_URL_FAILED,
                        feed.AlternateUrl, "\n", ex.Message));
                }
            }
            catch (RssException rEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rEx);
                }
                PrintError(rEx.FullMessage);
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(String.Format(App_LocalResources.TextResource.FEED_UPDATE_FAILED,
                        "", ""), ex);
                }
                PrintError(String.Format(App_LocalResources.TextResource.FEED_UPDATE_FAILED, "\n", ex.Message));
            }
        }

        /// <summary>
        /// Builds one &lt;li&gt; per feed, in collection order. Each feed's Url is overwritten with
        /// the routed URL, using friendly form unless the profile turns it off.
        /// </summary>
        private static String GetFeedsFormatted(FeedStorageCollection feeds)
        {
            StringBuilder feedBuilder = new StringBuilder();
            FeedStorage prevFeed = null;
            FeedCategoryEnum categories = FeedCategoryEnum.Channel9 | FeedCategoryEnum.Mvp | FeedCategoryEnum.Msdn;

            bool addBreaker;
            String text;
            Boolean friendlyUrl = IsFriendlyUrl();
            
            foreach (FeedStorage feed in feeds)
            {
                feed.Url = RouteManager.Instance.GetFeedUrl(feed, friendlyUrl, false);

                // A "<br/>" goes before a feed when the previous feed had any of the three
                // categories and this one has none. For Channel9, Msdn, then an uncategorised
                // feed, only the third entry gets the break, which separates the two groups.
                addBreaker = prevFeed != null &&
                             (prevFeed.Category & categories) != 0 &&
                             (feed.Category & categories) == 0;

                // Gives "[srv]" with no database or "[srv].[db]" with one; shown as "[srv].[db] -
                // Name" and HTML-encoded together.
                text = feed.Database == null
                    ? String.Format("[{0}]", feed.Server.ServerName)
                    : String.Format("[{0}].[{1}]", feed.Server.ServerName, feed.Database.Name);

                // {7}, the break, comes before the <li>. {0}, the feed id, is the <li> id and the
                // prefix of the Edit, Delete, UrlImg, View and Url element ids. op_type marks each
                // image's action. A disabled feed gets the disabled icon and class, and the
                // description is preceded by ": " only when it is not empty.
                feedBuilder.AppendFormat("\r\n{7}\r\n<li class=\"feed\" id=\"{0}\">\r\n    <img src=\"images/edit.png?v3\" alt=\"Edit Feed\" title=\"Edit Feed\" class=\"feed-image\" op_type=\"edit\" id=\"{0}Edit\"/><img src=\"images/delete.png?v3\" alt=\"Delete Feed\" title=\"Delete Feed\" class=\"feed-image\" op_type=\"delete\" id=\"{0}Delete\"/><a href=\"{1}\" target=\"_blank\" id=\"{0}UrlImg\"><img src=\"{2}\" class=\"feed-image\" op_type=\"view\" id=\"{0}View\" /></a><a href=\"{1}\" target=\"_blank\" id=\"{0}Url\" {3}>{4}</a><span class=\"feed-desc {5}\">{6}</span>\r\n</li>",
                    feed.Id,
                    HttpUtility.HtmlAttributeEncode(feed.Url),
                    feed.IsDisabled ? "images/rss_disabled.png?v4" : "images/rss.png?v4",
                    feed.IsDisabled ? "class=\"disabled\"" : "",
                    HttpUtility.HtmlEncode(String.Format("{0} - {1}", text, feed.Name)),
                    feed.IsDisabled ? "disabled" : "",
                    feed.Description == String.Empty ? "" : ": " + HttpUtility.HtmlEncode(feed.Description),
                    addBreaker ? "<br/>" : "");
                prevFeed = feed;
            }
            return feedBuilder.ToString();
        }
        
        /// <summary>
        /// Static so the static web methods can use it; it requires a signed-in user whose IsAdmin
        /// is true.
        /// </summary>
        private static Boolean IsAdminSession()
        {
            UserStorage user = SessionHelper.GetUser();
            return user != null && user.IsAdmin;
        }

        /// <summary>
        /// A missing profile counts as friendly URLs on.
        /// </summary>
        private static Boolean IsFriendlyUrl()
        {
            UserProfileStorage profile = SessionHelper.GetUserProfile();
            return (profile == null || profile.IsFriendlyUrl);
        }
        
        #endregion

        #region Page and control event handlers

        /// <summary>
        /// Only the first request checks for a session user and redirects without one. Post backs
        /// rely on the handlers, and only DeleteUser checks the session again.
        /// </summary>
        protected void Page_Load(Object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (SessionHelper.GetUser() == null)
                {
                    Response.Redirect("~/", false);
                    return;
                }


                SetSignedUser();
            }
        }

        /// <summary>
        /// Any op value other than the two user operations, an empty one included, does nothing.
        /// </summary>
        protected void adminSaveUserButton_Click(Object sender, EventArgs e)
        {
            ClearError();

            String op = GetOp();
            if (Utils.StringEquals(op, USER_EDIT_OP))
            {
                UpdateUser();
            }
            else if (Utils.StringEquals(op, USER_NEW_OP))
            {
                InsertUser();
            }
        }

        /// <summary>
        /// Ignored while creating a new user, since no stored record exists yet.
        /// </summary>
        protected void adminDeleteUserButton_Click(Object sender, EventArgs e)
        {
            ClearError();

            String op = GetOp();
            if (Utils.StringEquals(op, USER_NEW_OP))
                return;

            DeleteUser();
        }

        protected void feedSaveButton_Click(Object sender, EventArgs e)
        {
            ClearError();
            SaveFeed();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Reloads users into Storage.Instance and returns its Users collection. On failure it
        /// shows the error and returns an empty collection, so a bound list just renders empty.
        /// </summary>
        public UserStorageCollection GetUsers()
        {
            try
            {
                Storage.Instance.ReadUsers();
                return Storage.Instance.Users;
            }
            catch (RssException rEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rEx);
                }
                PrintError(rEx.FullMessage);
                return new UserStorageCollection();
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(String.Format(App_LocalResources.TextResource.USERS_READ_FAILED,
                        "", ""), ex);
                }
                PrintError(String.Format(App_LocalResources.TextResource.USERS_READ_FAILED, "\n", ex.Message));
                return new UserStorageCollection();
            }
        }

        /// <summary>
        /// Admins get the admin icon, everyone else the user icon.
        /// </summary>
        public String GetUserImage(UserStorage user)
        {
            if (user.IsAdmin)
            {
                return "images/admin.png";
            }
            return "images/user.png";
        }

        /// <summary>
        /// Username alone, with " (admin)" appended for admins.
        /// </summary>
        public String GetUserDescShort(UserStorage user)
        {
            StringBuilder str = new StringBuilder();
            str.Append(user.Username);
            if (user.IsAdmin)
            {
                str.Append(" (admin)");
            }
            return str.ToString();
        }

        /// <summary>
        /// The names in parentheses each carry a trailing space, which Remove drops before ")":
        /// Username "ops", FirstName "A", LastName "B" and admin give "ops (A B) (admin)". With
        /// both names empty there are no parentheses.
        /// </summary>
        public String GetUserDescLong(UserStorage user)
        {
            StringBuilder str = new StringBuilder();
            str.Append(user.Username);
            if (!String.IsNullOrEmpty(user.FirstName) || !String.IsNullOrEmpty(user.LastName))
            {
                str.Append(" (");
                if (!String.IsNullOrEmpty(user.FirstName))
                {
                    str.Append(user.FirstName).Append(" ");
                }
                if (!String.IsNullOrEmpty(user.LastName))
                {
                    str.Append(user.LastName).Append(" ");
                }
                str.Remove(str.Length - 1, 1).Append(")");
            }
            if (user.IsAdmin)
            {
                str.Append(" (admin)");
            }
            return str.ToString();
        }
        #endregion

        #region Web methods

        /// <summary>
        /// The admin check runs first. On success it returns the user and the feed HTML; on any
        /// failure both are reset so no partial result is returned.
        /// </summary>
        [WebMethod]
        public static UIUserAndFeeds GetUserAndFeeds(Int32 userId)
        {
            UIUserAndFeeds ui = new UIUserAndFeeds();
            if (!IsAdminSession())
            {
                ui.HasError = true;
                ui.Error = App_LocalResources.TextResource.USER_SESSION_NOT_FOUND;
                return ui;
            }
            try
            {
                ui.User = Storage.Instance.GetUser(userId);
                ui.Feeds = GetFeedsFormatted(Storage.Instance.GetFeedsByUser(userId));

                return ui;
            }
            catch (RssException rEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rEx);
                }
                ui.HasError = true;
                ui.Error = rEx.FullMessage;

                ui.Feeds = String.Empty;
                ui.User = null;
                return ui;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(String.Format(App_LocalResources.TextResource.USER_READ_FAILED,
                        "", ""), ex);
                }
                ui.HasError = true;
                ui.Error = String.Format(App_LocalResources.TextResource.USER_READ_FAILED, "\n", ex.Message);

                ui.Feeds = String.Empty;
                ui.User = null;
                return ui;
            }
        }

        /// <summary>
        /// Deletes by feedId alone and returns an empty UIEntity on success.
        /// </summary>
        [WebMethod]
        public static UIEntity DeleteFeed(Int32 feedId, Int32 userId)
        {
            UIEntity ui = new UIEntity();
            if (!IsAdminSession())
            {
                ui.HasError = true;
                ui.Error = App_LocalResources.TextResource.USER_SESSION_NOT_FOUND;
                return ui;
            }
            try
            {
                Storage.Instance.DeleteFeed(feedId);

                return ui;
            }
            catch (RssException rEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rEx);
                }
                ui.HasError = true;
                ui.Error = rEx.FullMessage;
                return ui;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(String.Format(App_LocalResources.TextResource.FEED_DELETE_FAILED,
                        "", ""), ex);
                }
                ui.HasError = true;
                ui.Error = String.Format(App_LocalResources.TextResource.FEED_DELETE_FAILED, "\n", ex.Message);
                return ui;
            }
        }
        
        /// <summary>
        /// Returns null both for a non-admin session and for any failure, so a caller cannot tell
        /// the two apart. Unlike the list, it passes true as the third GetFeedUrl argument.
        /// </summary>
        [WebMethod]
        public static FeedStorage GetFeed(Int32 feedId)
        {
            if (!IsAdminSession())
            {
                return null;
            }
            try
            {
                FeedStorage feed = Storage.Instance.GetFeed(feedId);

                feed.Url = RouteManager.Instance.GetFeedUrl(feed, IsFriendlyUrl(), true);

                return feed;
            }
            catch (RssException rEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rEx);
                }
                return null;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(String.Format(App_LocalResources.TextResource.FEED_READ_FAILED,
                        "", ""), ex);
                }
                return null;
            }
        }

        /// <summary>
        /// The feed list HTML is returned in Description.
        /// </summary>
        [WebMethod]
        public static UIEntity GetFeeds(Int32 userId)
        {
            UIEntity ui = new UIEntity();
            if (!IsAdminSession())
            {
                ui.HasError = true;
                ui.Error = App_LocalResources.TextResource.USER_SESSION_NOT_FOUND;
                return ui;
            }
            try
            {
                ui.Description = GetFeedsFormatted(Storage.Instance.GetFeedsByUser(userId));
                return ui;
            }
            catch (RssException rEx)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(rEx);
                }
                ui.HasError = true;
                ui.Error = rEx.FullMessage;
                return ui;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(String.Format(App_LocalResources.TextResource.FEEDS_READ_FAILED,
                        "", ""), ex);
                }
                ui.HasError = true;
                ui.Error = String.Format(App_LocalResources.TextResource.FEEDS_READ_FAILED, "\n", ex.Message);
                return ui;
            }
        }
        #endregion
    }
}
