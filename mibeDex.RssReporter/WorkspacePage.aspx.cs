/*
 * Runs a logged-in user's workspace page. Postback button handlers read form controls and save
 * servers, generated feeds, query feeds, the user profile and the password. Static page methods
 * answer client script calls with feeds, servers and database lists, returned as HTML fragments
 * inside result objects. Methods given a server, database or feed id first check that the session
 * user owns it by walking that user's servers from Storage, and a foreign id gets the same reply
 * as a missing one. Hidden fields carry the current operation and the selected ids between browser
 * and server. Failures are caught in each method, logged when ConfigHelper allows, and shown in
 * errorMessage or in the result's Error field.
 */
using System;
using System.Text;
using System.Web;

using mibeDex.RssReporter.Core;
using mibeDex.RssReporter.Data;
using mibeDex.RssReporter.UI.Common;
using mibeDex.RssReporter.App_LocalResources;
using mibeDex.Licensing.SqlServer;

namespace mibeDex.RssReporter
{
    // mibeDex.Utils (a namespace of its own) would hide the feed library's Utils here.
    using Utils = mibeDex.RssReporter.Core.Utils;

    public partial class WorkspacePage : BasePage
    {
        #region Page Modes

        /// <summary>
        /// Operation values kept in operationHidden. SaveQueryFeed only tests for the edit-query
        /// value, so any other value, including an empty one, is treated as a new query feed.
        /// SaveServer only tests for the new-server value, so any other value is treated as an edit
        /// of an existing server.
        /// </summary>
        private const string PAGE_MODE_NEW_SERVER = "server-new";
        private const string PAGE_MODE_EDIT_SERVER = "server-edit";
        private const string PAGE_MODE_NEW_QUERY = "query-feed-new";
        private const string PAGE_MODE_EDIT_QUERY = "query-feed-edit";
        /// <summary>
        /// These two values travel the other way: SetPassword writes them into operationHidden so
        /// the page can tell whether the password change worked or the current password was wrong.
        /// </summary>
        private const string PAGE_MODE_PASSWORD = "password";
        private const string PAGE_MODE_INVALID_PASSWORD = "invalid-password";

        #endregion

        #region Methods

        #region Validations

        /// <summary>
        /// Response.Redirect with false does not end the request, so the page keeps running after
        /// the redirect. A false return is the signal for the caller to stop, and every caller here
        /// returns right away when it gets false.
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
        /// Runs one storage query for the session user's servers on every call and scans them for a
        /// matching Id. With no user in session, or a server id the user doesn't have, the result
        /// is false. An unknown id and a server owned by someone else cannot be told apart.
        /// </summary>
        private static bool UserOwnsServer(int serverId)
        {
            UserStorage user = SessionHelper.GetUser();
            if (user == null)
            {
                return false;
            }

            foreach (ServerStorage server in Storage.Instance.GetServersByUserId(user.Id))
            {
                if (server.Id == serverId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Loads the feed only to learn its ServerId and then applies the server ownership check. A
        /// null feed gives false without another query, so a feed counts as owned only through the
        /// server it hangs off.
        /// </summary>
        private static bool UserOwnsFeed(int feedId)
        {
            FeedStorage feed = Storage.Instance.GetFeed(feedId);
            return feed != null && UserOwnsServer(feed.ServerId);
        }

        /// <summary>
        /// Searches the Databases collection of each server returned for the session user and
        /// matches on database Id. This costs one server query plus a walk over every database of
        /// every server. It gives false when there is no session user or no match.
        /// </summary>
        private static bool UserOwnsDatabase(int databaseId)
        {
            UserStorage user = SessionHelper.GetUser();
            if (user == null)
            {
                return false;
            }

            foreach (ServerStorage server in Storage.Instance.GetServersByUserId(user.Id))
            {
                foreach (DatabaseStorage database in server.Databases)
                {
                    if (database.Id == databaseId)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        #region Errors

        /// <summary>
        /// Each button handler calls this first, so the message area only shows errors from the
        /// current postback.
        /// </summary>
        private void ClearErrors()
        {
            this.errorMessage.InnerHtml = "";
        }

        /// <summary>
        /// Turns plain-text errors into HTML. "\r\n" is replaced before a lone "\n", so a Windows
        /// line ending becomes one break and no stray "\r" is left behind. Tabs become five
        /// non-breaking spaces. For example, "Failed\r\n\tTimeout" becomes "Failed&lt;br/&gt;"
        /// followed by five &amp;nbsp; and then "Timeout".
        /// </summary>
        private string FormatErrorMessage(string error)
        {
            StringBuilder err = new StringBuilder(error);
            err.Replace("\r\n", "<br/>");
            err.Replace("\n", "<br/>");
            err.Replace("\n", "<br/>");
            err.Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
            return err.ToString();
        }

        /// <summary>
        /// Overwrites any earlier message, so when one action reports twice, only the last error is
        /// shown.
        /// </summary>
        private void PrintError(string error)
        {
            this.errorMessage.InnerHtml = FormatErrorMessage(error);
        }

        /// <summary>
        /// operationHidden is set by client script before a postback and read back here to choose
        /// between the new and edit paths.
        /// </summary>
        private string GetPageOp()
        {
            return this.operationHidden.Value;
        }

        private void SetPageOp(string op)
        {
            this.operationHidden.Value = op;
        }

        #endregion

        #region Get data from Page Controls

        /// <summary>
        /// An empty string gives false and 0 without parsing. Otherwise int.TryParse decides, and
        /// it also sets 0 on failure. For example, "30" gives true and 30, while "abc" gives false
        /// and 0. A false result lets callers leave a setting as it is instead of storing 0.
        /// </summary>
        private bool GetIntValue(string valueStr, out int valueInt)
        {
            valueInt = 0;
            if (valueStr == string.Empty)
            {
                return false;
            }

            return int.TryParse(valueStr, out valueInt);
        }

        /// <summary>
        /// The three id readers pass the raw hidden-field value without trimming. The timeout and
        /// packet-size readers below trim their textbox text first.
        /// </summary>
        private bool GetServerId(out int serverId)
        {
            return GetIntValue(this.serverIdHidden.Value, out serverId);
        }

        private bool GetDatabaseId(out int databaseId)
        {
            return GetIntValue(this.databaseIdHidden.Value, out databaseId);
        }

        private bool GetFeedId(out int feedId)
        {
            return GetIntValue(this.feedIdHidden.Value, out feedId);
        }

        /// <summary>
        /// Callers apply the value only on true, so a blank or non-numeric textbox leaves the
        /// connection's existing value unchanged.
        /// </summary>
        private bool GetConnectionTimeout(out int connectionTimeout)
        {
            return GetIntValue(this.serverConnectionTimeoutTextBox.Text.Trim(), out connectionTimeout);
        }

        private bool GetCommandTimeout(out int commandTimeout)
        {
            return GetIntValue(this.serverCommandTimeoutTextBox.Text.Trim(), out commandTimeout);
        }

        private bool GetPacketSize(out int packetSize)
        {
            return GetIntValue(this.serverPacketSizeTextBox.Text.Trim(), out packetSize);
        }

        /// <summary>
        /// Maps blank text, unparsable text and any value below -1 to -1, and keeps 0 and positive
        /// values. For example, "" gives -1, "many" gives -1, "-5" gives -1, "0" gives 0 and "250"
        /// gives 250. Stored limits are therefore always -1 or higher.
        /// </summary>
        private int GetMaxRecords(System.Web.UI.WebControls.TextBox control)
        {
            int maxRecords;
            if (control.Text.Trim() == string.Empty)
            {
                maxRecords = -1;
            }
            else
            {
                if (!int.TryParse(control.Text.Trim(), out maxRecords))
                {
                    maxRecords = -1;
                }

                if (maxRecords < -1)
                {
                    maxRecords = -1;
                }
            }

            return maxRecords;
        }

        /// <summary>
        /// The query-feed row limit, the profile job limit and the profile history limit all share
        /// the same normalization in GetMaxRecords.
        /// </summary>
        private int GetQueryFeedMaxRecords()
        {
            return GetMaxRecords(this.qFeedMaxRecordsTextBox);
        }

        private int GetMaxJobs()
        {
            return GetMaxRecords(this.maxJobsTextBox);
        }

        private int GetMaxHistoryRecords()
        {
            return GetMaxRecords(this.maxHistoryTexBox);
        }
        #endregion

        #region Formatints

        /// <summary>
        /// With no profile in session the result defaults to true, so feed links are then built in
        /// the friendly form.
        /// </summary>
        private static bool IsFriendlyUrl()
        {
            UserProfileStorage profile = SessionHelper.GetUserProfile();

            return profile == null || profile.IsFriendlyUrl;
        }

        /// <summary>
        /// Builds the edit, delete and view icons plus the feed link for one feed. Element ids are
        /// the feed Id with a suffix, such as "7Edit", "7Delete", "7View", "7UrlImg" and "7Url" for
        /// feed 7, and op_type marks the icon's action. The Url is attribute-encoded and the name
        /// and description are HTML-encoded. A disabled feed gets the disabled icon and a
        /// "disabled" class on both link and description. The description is prefixed with ": "
        /// only when it is not empty. feed.Url must already be set, which every caller here does
        /// through RouteManager.
        /// </summary>
        private static string GetFeedFragmentFormatted(FeedStorage feed)
        {
            StringBuilder s = new StringBuilder();

            s.AppendFormat(
                @"<img src=""images/edit.png"" alt=""Edit Feed"" title=""Edit Feed"" class=""feed-image"" op_type=""edit"" id=""{0}Edit""/>" +
                @"<img src=""images/delete.png"" alt=""Delete Feed"" title=""Delete Feed"" class=""feed-image"" op_type=""delete"" id=""{0}Delete""/>" +
                @"<a href=""{1}"" target=""_blank"" id=""{0}UrlImg""><img src=""{2}"" class=""feed-image"" op_type=""view"" id=""{0}View"" /></a>" +
                @"<a href=""{1}"" target=""_blank"" id=""{0}Url"" {3}>{4}</a><span class=""feed-desc {5}"">{6}</span>",
                feed.Id,
                HttpUtility.HtmlAttributeEncode(feed.Url),
                feed.IsDisabled ? "images/rss_disabled.png?v3" : "images/rss.png?v3", 
                feed.IsDisabled ? "class=\"disabled\"" : "",
                HttpUtility.HtmlEncode(feed.Name),
                feed.IsDisabled ? "disabled" : "",
                string.IsNullOrEmpty(feed.Description) ? "" : ": " + HttpUtility.HtmlEncode(feed.Description));

            return s.ToString();
        }

        /// <summary>
        /// Overwrites Url on the object it is given, so the caller's feed carries the routed URL
        /// afterwards. Unlike the list formatters, it wraps the fragment in a div rather than an
        /// li.
        /// </summary>
        private static string GetDatabaseSizeFeedFormatted(FeedStorage feed)
        {
            StringBuilder s = new StringBuilder();

            feed.Url = RouteManager.Instance.GetFeedUrl(feed, IsFriendlyUrl(), false);

            s.AppendFormat(@"<div class=""feed"" id=""{0}"">{1}</div>",
                feed.Id,
                GetFeedFragmentFormatted(feed));

            return s.ToString();
        }

        /// <summary>
        /// Used for both new and edited query feeds, chosen by the operation value. Ownership and
        /// custom-URL clashes are checked before anything is written. The feed row is saved first
        /// and its custom route updated afterwards, and a failed route update is rolled back per
        /// mode.
        /// </summary>
        private void SaveQueryFeed()
        {
            try
            {
                FeedStorage feed;
                int feedId, serverId, databaseId;
                string pageMode = GetPageOp();

                // In edit mode the feed id must parse and belong to the user. The object is then
                // rebuilt from that id alone rather than loaded from storage, so every field the
                // save writes comes from the form below.
                if (pageMode == PAGE_MODE_EDIT_QUERY)
                {
                    if (!GetFeedId(out feedId) || !UserOwnsFeed(feedId))
                    {
                        PrintError(string.Format(TextResource.FEED_ID_NOT_FOUND, "\n"));
                        return;
                    }

                    feed = new FeedStorage(feedId);
                    // The feed's own id is passed with the custom URL so the clash check can
                    // account for this feed. On a clash, FeedCustomUrlExists has already printed
                    // the message, so this just returns without saving.
                    if (FeedCustomUrlExists(qFeedAlternateUrlTextBox.Text.Trim(), feedId))
                    {
                        return;
                    }
                }
                else
                {
                    // In new mode the server and the database are each checked against the user's
                    // servers before the feed is built. Each failure gets its own message.
                    if (!GetServerId(out serverId) || !UserOwnsServer(serverId))
                    {
                        PrintError(string.Format(TextResource.SERVER_ID_NOT_FOUND, "\n"));
                        return;
                    }

                    if (!GetDatabaseId(out databaseId) || !UserOwnsDatabase(databaseId))
                    {
                        PrintError(string.Format(TextResource.DATABASE_ID_NOT_FOUND, "\n"));
                        return;
                    }

                    // A new feed has no id yet, so -1 is passed to the clash check.
                    if (FeedCustomUrlExists(qFeedAlternateUrlTextBox.Text.Trim(), -1))
                    {
                        return;
                    }

                    feed = new FeedStorage();
                    feed.ServerId = serverId;
                    feed.DatabaseId = databaseId;
                    feed.Category = FeedCategoryEnum.DatabaseQuery;
                }

                // These fields are shared with generated feeds. The ones after them are specific
                // to query feeds.
                feed.Name = qFeedNameTextBox.Text.Trim();
                feed.Description = qFeedDescrTextBox.Text.Trim();
                feed.AlternateUrl = qFeedAlternateUrlTextBox.Text.Trim();
                feed.IsDisabled = qFeedDisabledCheckBox.Checked;

                feed.TitleFields = qFeedTitleFieldsTextBox.Text.Trim();
                feed.TitleTemplate = qFeedTitleTemplateTextBox.Text.Trim();
                // FieldLabels is the only text field taken without trimming, so leading and
                // trailing whitespace reach storage as typed.
                feed.FieldLabels = qFeedFieldLabelsTextBox.Text;
                feed.Query = qFeedQueryTextBox.Text.Trim();
                feed.MaxRecords = GetQueryFeedMaxRecords();
                feed.IncludeFieldName = qFeedIncludeFieldNameCheckBox.Checked;
                feed.ShowUnsupportedFields = qFeedShowUnsupportedFieldsCheckBox.Checked;
                feed.GenerateSorting = qFeedSortingFieldsCheckBox.Checked;
                feed.GenerateFiltering = qFeedFilteringFieldsCheckBox.Checked;
                feed.ItemUrlField = qFeedItemUrlFieldTextBox.Text.Trim();

                // The mode is tested again here because the two branches above only built the
                // object. Edit calls SaveFeed and new calls InsertFeed.
                if (pageMode == PAGE_MODE_EDIT_QUERY)
                {
                    Storage.Instance.SaveFeed(feed);
                }
                else
                {
                    Storage.Instance.InsertFeed(feed);
                }

                // The route update runs only after the row is written, because UpdateFeedCustomUrl
                // reads the feed back from storage by feed.Id. If it throws, edit mode clears just
                // the stored custom URL and new mode deletes the feed it just inserted. The error
                // is then shown, but SaveQueryFeed does not rethrow it.
                try
                {
                    UpdateFeedCustomUrl(feed.Id, feed.AlternateUrl);
                }
                catch (Exception ex)
                {
                    if (pageMode == PAGE_MODE_EDIT_QUERY)
                    {
                        Storage.Instance.ClearCustomUrl(feed.Id);
                    }
                    else
                    {
                        Storage.Instance.DeleteFeed(feed.Id);
                    }

                    if (ConfigHelper.LogErrors())
                    {
                        // The logged message fills the line-break and detail placeholders with
                        // empty strings. The displayed one gets "\n", which FormatErrorMessage
                        // turns into <br/>, followed by the exception text. Every catch block in
                        // this page follows this pattern.
                        ErrorRepository.Instance.Write(string.Format(TextResource.FEED_CUSTOM_URL_FAILED, feed.AlternateUrl, "", ""), ex);
                    }

                    PrintError(string.Format(TextResource.FEED_CUSTOM_URL_FAILED, feed.AlternateUrl, "\n", ex.Message));
                }
            }
            catch (RssException ex)
            {
                // RssException is caught before the general handler, so its FullMessage is shown
                // as it is. Any other exception gets the FEED_UPDATE_FAILED text with the
                // exception message added.
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                PrintError(ex.FullMessage);
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.FEED_UPDATE_FAILED, "", ""), ex);
                }

                PrintError(string.Format(TextResource.FEED_UPDATE_FAILED, "\n", ex.Message));
            }
        }

        /// <summary>
        /// Reads the friendly-URL setting once for the whole list. Each feed's Url is rewritten in
        /// place before it is rendered as an li item.
        /// </summary>
        private static string GetQueryFeedsFormatted(FeedStorageCollection feeds)
        {
            StringBuilder s = new StringBuilder();
            bool isFriendlyUrl = IsFriendlyUrl();

            foreach (FeedStorage feed in feeds)
            {
                feed.Url = RouteManager.Instance.GetFeedUrl(feed, isFriendlyUrl, false);
                s.AppendFormat(@"<li class=""feed"" id=""{0}"">{1}</li>",
                    feed.Id,
                    GetFeedFragmentFormatted(feed));
            }

            return s.ToString();
        }

        /// <summary>
        /// Turns the six checkboxes into one flags value and asks storage to create the matching
        /// feeds for the selected server. An empty collection comes back without any storage call
        /// when the server id is invalid or not owned, or when no box is checked. On an exception
        /// the error is printed and an empty collection is still returned, so the caller can always
        /// render the result.
        /// </summary>
        private FeedStorageCollection CreateServerFeeds()
        {
            int serverId;
            FeedCategoryEnum categories = FeedCategoryEnum.None;

            try
            {
                // This path returns nothing to show and prints no error, so the feed list is
                // simply cleared.
                if (!GetServerId(out serverId) || !UserOwnsServer(serverId))
                {
                    return new FeedStorageCollection();
                }

                // The flags are OR-ed together. For example, checking the database-size summary
                // and job definition boxes gives DatabaseSizeSummary | JobDefinition. The checkbox
                // names don't all match their flags: jobLastHistorySummaryCheckBox sets
                // JobLastExecutionSummary and jobLastExecutionCheckBox sets JobHistory.
                if (this.databaseSizeSummaryCheckBox.Checked)
                {
                    categories = categories | FeedCategoryEnum.DatabaseSizeSummary;
                }
                if (this.jobDefinitionSummaryCheckBox.Checked)
                {
                    categories = categories | FeedCategoryEnum.JobDefinitionSummary;
                }
                if (this.jobLastHistorySummaryCheckBox.Checked)
                {
                    categories = categories | FeedCategoryEnum.JobLastExecutionSummary;
                }
                if (this.jobDefinitionCheckBox.Checked)
                {
                    categories = categories | FeedCategoryEnum.JobDefinition;
                }
                if (this.jobLastExecutionCheckBox.Checked)
                {
                    categories = categories | FeedCategoryEnum.JobHistory;
                }
                if (this.jobHistorySummaryCheckBox.Checked)
                {
                    categories = categories | FeedCategoryEnum.JobHistorySummary;
                }

                if (categories == FeedCategoryEnum.None)
                {
                    return new FeedStorageCollection();
                }

                return Storage.Instance.CreateFeedsByServerAndCategories(serverId, categories);
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                PrintError(ex.FullMessage);
                return new FeedStorageCollection();
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.SERVER_FEEDS_CREATE_FAILED, "", ""), ex);
                }

                PrintError(string.Format(TextResource.SERVER_FEEDS_CREATE_FAILED, "\n", ex.Message));
                return new FeedStorageCollection();
            }
        }

        /// <summary>
        /// Replaces the serverFeeds element's content, so an empty collection clears the displayed
        /// list.
        /// </summary>
        private void WriteServerFeeds(FeedStorageCollection feeds)
        {
            this.serverFeeds.InnerHtml = GetServerFeedsFormatted(feeds);
        }

        /// <summary>
        /// Renders feeds in the given order and inserts a &lt;br/&gt; to separate groups. A break
        /// goes before a feed when the previous feed was one of the three summary kinds and this
        /// one is not. A break also goes before a non-summary feed whose Guid differs from the
        /// previous feed's. A summary feed never gets a break. For example, summary, summary,
        /// JobDefinition with Guid A, JobHistory with Guid A, JobDefinition with Guid B gives
        /// breaks before the third and fifth items.
        /// </summary>
        private static string GetServerFeedsFormatted(FeedStorageCollection feeds)
        {
            StringBuilder s = new StringBuilder();

            FeedStorage previousFeed = null;
            FeedCategoryEnum mightBeEmpty = FeedCategoryEnum.DatabaseSizeSummary | FeedCategoryEnum.JobDefinitionSummary | FeedCategoryEnum.JobLastExecutionSummary;
            bool lineBreak;

            bool isFriendlyUrl = IsFriendlyUrl();

            foreach (FeedStorage feed in feeds)
            {
                feed.Url = RouteManager.Instance.GetFeedUrl(feed, isFriendlyUrl, false);

                lineBreak = previousFeed != null && (previousFeed.Category & mightBeEmpty) != 0 && (feed.Category & mightBeEmpty) == 0;
                if (!lineBreak && (feed.Category & mightBeEmpty) == 0)
                {
                    // Grouping by Guid only compares neighbours, so feeds sharing a Guid form one
                    // group only if they arrive next to each other.
                    lineBreak = previousFeed != null && previousFeed.Guid != feed.Guid;
                }

                s.AppendFormat(@"{0}<li class=""feed"" id=""{1}"">{2}</li>",
                    lineBreak ? "<br/>" : "",
                    feed.Id,
                    GetFeedFragmentFormatted(feed));

                previousFeed = feed;
            }

            return s.ToString();
        }

        /// <summary>
        /// Renders one checkbox per database found on the live server, with ids such as "dbList12".
        /// With no stored server, for example when listing databases for a server not yet saved,
        /// every box is checked. Otherwise a box is checked only when the stored server has a
        /// database of the same name.
        /// </summary>
        private static string GetDatabasesFormated(SqlServer sqlServer, ServerStorage serverStorage)
        {
            StringBuilder s = new StringBuilder();
            string prefix = "";
            string check;

            foreach (SqlDatabase db in sqlServer.SqlDatabases)
            {
                check = "";
                if (serverStorage == null || serverStorage.Databases[db.Name] != null)
                {
                    check = "checked";
                }

                s.AppendFormat(@"{0}<label><input type=""checkbox"" id=""dbList{1}"" {2} />{3}</label>", prefix, db.Id, check, db.Name);

                // The first entry gets no prefix and later entries get a newline and <br/>. Three
                // databases therefore give label, break, label, break, label, with no trailing
                // break.
                if (prefix == "")
                {
                    prefix = System.Environment.NewLine + "<br/>";
                }
            }

            return s.ToString();
        }

        #endregion

        #region Updates on Storage

        /// <summary>
        /// Saves the server form as a new server or as an update of an owned one. The choice comes
        /// from comparing the operation value with the new-server mode through Utils.StringEquals.
        /// Connection settings, the protocol and the selected database list all come from the form.
        /// </summary>
        private void SaveServer()
        {
            try
            {
                if (!ValidateSessionAndRedirect())
                {
                    return;
                }

                UserStorage user = SessionHelper.GetUser();
                if (user == null)
                {
                    PrintError(TextResource.USER_SESSION_NOT_FOUND);
                    return;
                }

                ServerStorage server;
                DatabaseStorage databaseStorage;

                int serverId;
                bool isNewServer = false;

                if (Utils.StringEquals(GetPageOp(), PAGE_MODE_NEW_SERVER))
                {
                    isNewServer = true;

                    // A new server gets a fresh Guid string. In edit mode the Guid is not set
                    // here.
                    server = new ServerStorage(user.Id);
                    server.Guid = Guid.NewGuid().ToString();
                }
                else
                {
                    if (!GetServerId(out serverId) || !UserOwnsServer(serverId))
                    {
                        PrintError(TextResource.SERVER_ID_NOT_FOUND);
                        return;
                    }

                    // The edit path also builds a fresh object and sets only the id, so
                    // UpdateServer receives exactly what the form holds, not values loaded from
                    // storage.
                    server = new ServerStorage(user.Id);
                    server.Id = serverId;
                }

                server.ServerName = this.serverNameTextBox.Text.Trim();
                server.FriendlyName = this.serverFriendlyNameTextBox.Text.Trim();
                // IsTrusted is always false when saving from this form, and the login is taken
                // from the username and password boxes.
                server.Connection.IsTrusted = false;
                server.Connection.Username = this.serverUsernameTextBox.Text.Trim();
                server.Connection.Password = this.serverPasswordTextBox.Text.Trim();

                // Each of the three numeric settings is applied only when its textbox parses. For
                // example, a blank connection timeout leaves the value the new Connection object
                // started with, while "15" sets 15.
                int parseResult;
                if (GetConnectionTimeout(out parseResult))
                {
                    server.Connection.ConnectionTimeout = parseResult;
                }

                if (GetCommandTimeout(out parseResult))
                {
                    server.Connection.CommandTimeout = parseResult;
                }

                if (GetPacketSize(out parseResult))
                {
                    server.Connection.PacketSize = parseResult;
                }

                // int.Parse throws when the selected item's value is not numeric. With no item
                // selected, SelectedItem is null. Either case ends in the general catch below, and
                // nothing is saved.
                server.Connection.Protocol = (SqlConnectionProtocolEnum)int.Parse(this.serverProtocolListBox.SelectedItem.Value);
                server.Connection.AdvancedSettings = this.serverOtherSettingsTextBox.Text.Trim();

                // The hidden field holds a comma-separated list that client script fills from the
                // database checkboxes. Entries are trimmed and empty ones skipped, so "a, ,b" adds
                // two databases. An empty field adds none.
                if (this.serverSelectedDatabasesHidden.Value != "")
                {
                    string[] databases = this.serverSelectedDatabasesHidden.Value.Split(',');
                    for (int i = 0; i < databases.Length; i++)
                    {
                        if (databases[i].Trim() != string.Empty)
                        {
                            databaseStorage = new DatabaseStorage(databases[i].Trim(), server);
                            server.Databases.Add(databaseStorage);
                        }
                    }
                }

                // isNewServer was fixed by the mode test at the top, so the insert or update
                // matches the object built there.
                if (isNewServer)
                {
                    Storage.Instance.InsertServer(server);
                }
                else
                {
                    Storage.Instance.UpdateServer(server);
                }
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                PrintError(ex.FullMessage);
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                PrintError(string.Format(TextResource.USER_PROFILE_SAVE_FAILED, "\n", ex.Message));
            }
        }

        /// <summary>
        /// An empty custom URL never counts as a clash and skips the storage lookup. On a clash,
        /// this prints the message itself and returns true, so callers only need to return.
        /// </summary>
        private bool FeedCustomUrlExists(string customUrl, int feedId)
        {
            if (customUrl != "" && Storage.Instance.CustomUrlExists(customUrl, feedId))
            {
                PrintError(string.Format(TextResource.FEED_CUSTOM_URL_EXISTS, "\n"));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Must run after the feed is saved. A non-empty URL reloads the feed from storage, so the
        /// route is built from what was just written. An empty URL removes any custom route for the
        /// feed.
        /// </summary>
        private void UpdateFeedCustomUrl(int feedId, string customUrl)
        {
            if (customUrl != string.Empty)
            {
                FeedStorage f = Storage.Instance.GetFeed(feedId);
                RouteManager.Instance.UpdateCustomRoute(f, true);
            }
            else
            {
                RouteManager.Instance.RemoveCustomRoute(feedId);
            }
        }

        /// <summary>
        /// Saves only the name, description, custom URL and disabled flag of an existing feed. The
        /// order of checks is feed id, session, ownership, then URL clash. On a failed route update
        /// only the stored custom URL is cleared, and the rest of the saved fields stay.
        /// </summary>
        private void SaveFeed()
        {
            try
            {
                FeedStorage feed;
                int feedId;

                if (!GetFeedId(out feedId))
                {
                    PrintError(string.Format(TextResource.FEED_ID_NOT_FOUND, "\n"));
                    return;
                }

                if (!ValidateSessionAndRedirect())
                {
                    return;
                }

                if (!UserOwnsFeed(feedId))
                {
                    PrintError(string.Format(TextResource.FEED_ID_NOT_FOUND, "\n"));
                    return;
                }

                if (FeedCustomUrlExists(this.feedAlternateUrlTextBox.Text.Trim(), feedId))
                {
                    return;
                }

                feed = new FeedStorage(feedId);

                feed.Name = feedNameTextBox.Text.Trim();
                feed.Description = this.feedDescrTextBox.Text.Trim();
                feed.AlternateUrl = this.feedAlternateUrlTextBox.Text.Trim();
                feed.IsDisabled = this.feedDisabledCheckBox.Checked;

                Storage.Instance.SaveFeed(feed);

                try
                {
                    UpdateFeedCustomUrl(feedId, feed.AlternateUrl);
                }
                catch (Exception ex)
                {
                    Storage.Instance.ClearCustomUrl(feed.Id);

                    if (ConfigHelper.LogErrors())
                    {
                        ErrorRepository.Instance.Write(string.Format(TextResource.FEED_CUSTOM_URL_FAILED, feed.AlternateUrl, "", ""), ex);
                    }

                    PrintError(string.Format(TextResource.FEED_CUSTOM_URL_FAILED, feed.AlternateUrl, "\n", ex.Message));
                }
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                PrintError(ex.FullMessage);
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.FEED_UPDATE_FAILED, "", ""), ex);
                }

                PrintError(string.Format(TextResource.FEED_UPDATE_FAILED, "\n", ex.Message));
            }
        }

        /// <summary>
        /// Builds a complete profile from the form rather than patching the stored one.
        /// FeedCopyright is always reset to empty. The row limits go through the -1 normalization
        /// in GetMaxRecords.
        /// </summary>
        private void SaveUserProfile()
        {
            try
            {
                if (!ValidateSessionAndRedirect())
                {
                    return;
                }

                UserStorage user = SessionHelper.GetUser();
                if (user == null)
                {
                    PrintError(TextResource.USER_SESSION_NOT_FOUND);
                    return;
                }

                UserProfileStorage profile = new UserProfileStorage(user.Id);

                profile.IsAtomFeed = this.feedFormatAtom.Checked;
                profile.FeedCopyright = string.Empty;
                profile.FeedImage = this.feedImageTextBox.Text.Trim();
                profile.FeedImageUrl = this.feedImageUrlTextBox.Text.Trim();
                profile.IsFriendlyUrl = this.feedUrlFriendly.Checked;
                profile.MaxJobs = GetMaxJobs();
                profile.MaxHistoryRecords = GetMaxHistoryRecords();
                profile.IncludeStepCommand = this.stepCommandCheckBox.Checked;
                profile.IncludeJobWithoutHistory = this.noHistoryCheckBox.Checked;
                profile.GenerateSortingFields = this.sortingFieldsCheckBox.Checked;
                profile.GenerateFilteringFields = this.filteringFieldsCheckBox.Checked;
                profile.LinkSummaryItemsToFeeds = this.linkSummaryItemsCheckBox.Checked;

                // Storage is written before the session copy. If the storage call throws, the
                // session keeps the old profile, and both stay in step.
                Storage.Instance.InsertOrUpdateUserProfile(profile);
                SessionHelper.SaveUserProfile(profile);
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                PrintError(ex.FullMessage);
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                PrintError(string.Format(TextResource.USER_PROFILE_SAVE_FAILED, "\n", ex.Message));
            }
        }

        /// <summary>
        /// The typed current password, trimmed, must match the session user's password according to
        /// Utils.StringEquals. A mismatch sets the invalid-password mode and returns without an
        /// error message. With no session user, the method returns silently.
        /// </summary>
        private void SetPassword()
        {
            try
            {
                if (!ValidateSessionAndRedirect())
                {
                    return;
                }

                UserStorage user = SessionHelper.GetUser();
                if (user == null)
                {
                    return;
                }

                if (!Utils.StringEquals(user.Password, this.userPasswordTextBox.Text.Trim()))
                {
                    SetPageOp(PAGE_MODE_INVALID_PASSWORD);
                    return;
                }

                // The new password goes to storage first. The session user is updated only after
                // that succeeds, then the success mode is set for the page.
                Storage.Instance.SetPassword(user.Id, this.userNewPasswordTextBox.Text.Trim());
                user.Password = this.userNewPasswordTextBox.Text.Trim();
                SessionHelper.SaveUser(user);
                SetPageOp(PAGE_MODE_PASSWORD);
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                PrintError(ex.FullMessage);
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                PrintError(string.Format(TextResource.USER_PASSWORD_CHANGE_FAILED, "\n", ex.Message));
            }
        }

        #endregion

        #endregion

        #region Event Handlers

        /// <summary>
        /// The session check runs only on the first request. On postbacks each save method checks
        /// the session itself. Because the redirect does not end the response, the page still runs
        /// its normal lifecycle after redirecting.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (SessionHelper.GetUser() == null)
                {
                    Response.Redirect("~/", false);
                }
            }
        }

        protected void CreateServerFeedsButton_Click(object sender, EventArgs e)
        {
            // Every button handler clears the previous error and then runs a single action that
            // reports its own errors into errorMessage.
            ClearErrors();
            WriteServerFeeds(CreateServerFeeds());
        }

        protected void SaveFeedButton_Click(object sender, EventArgs e)
        {
            ClearErrors();
            SaveFeed();
        }

        protected void SaveQueryFeedButton_Click(object sender, EventArgs e)
        {
            ClearErrors();
            SaveQueryFeed();
        }

        protected void UserProfileOkButton_Click(object sender, EventArgs e)
        {
            ClearErrors();
            SaveUserProfile();
        }

        protected void ServerOkButton_Click(object sender, EventArgs e)
        {
            ClearErrors();
            SaveServer();
        }

        protected void UserPasswordOkButton_Click(object sender, EventArgs e)
        {
            ClearErrors();
            SetPassword();
        }

        /// <summary>
        /// Gives an empty string instead of null when no user is in session.
        /// </summary>
        public string LoggedUser
        {
            get
            {
                UserStorage user = SessionHelper.GetUser();
                if (user != null)
                {
                    return user.Username;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        #endregion

        #region Web Methods

        /// <summary>
        /// Static page methods cannot reach the page's controls, so they report through their
        /// return value. This one returns null when the feed isn't owned and on any exception, and
        /// the client cannot tell those cases apart. The feed is loaded once for the ownership
        /// check and again here, and its Url is rebuilt before it is returned.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static FeedStorage GetFeed(int feedId)
        {
            try
            {
                if (!UserOwnsFeed(feedId))
                {
                    return null;
                }

                FeedStorage feed = Storage.Instance.GetFeed(feedId);
                feed.Url = RouteManager.Instance.GetFeedUrl(feed, IsFriendlyUrl(), true);
                return feed;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                return null;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.FEED_READ_FAILED, "", ""), ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Performs no session check. It returns null when there is no license store, when the
        /// product is not licensed, or when anything throws, and the exception is swallowed without
        /// logging. When licensed, the display texts already include &lt;b&gt; markup, and
        /// Expiration is filled only when a subscription license is present.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static LicenseIndicators GetLicenseIndicators()
        {
            try
            {
                SqlLicenseStore licenseStore = SqlLicenseStore.Instance;
                if (licenseStore == null)
                {
                    return null;
                }

                if (licenseStore.IsProductLicensed(false))
                {
                    LicenseIndicators indicators = new LicenseIndicators();
                    indicators.LicenseIndicator = LicenseIndicatorEnum.Licensed;
                    indicators.LicenseDescription = "Licensed";
                    indicators.LicenseNumber = string.Format("License Number: <b>{0}</b>", licenseStore.GetHighestRankedLicense().LicenseNumber);
                    indicators.CoveredSqlServers = string.Format("Licensed for: <b>{0}</b>", licenseStore.GetLicensedPlatforms(2u));

                    if (licenseStore.ContainsSqlSubscriptionLicense())
                    {
                        indicators.Expiration = string.Format("Expiration: <b>{0}</b>",
                            licenseStore.GetSqlSubscriptionExpiration().ToString("MMMM dd, yyyy"));
                    }

                    return indicators;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Has no WebMethod attribute and is not static, so unlike the page methods it can call
        /// PrintError. Every failure path returns an empty collection, never null.
        /// </summary>
        public ServerStorageCollection GetServers()
        {
            try
            {
                if (!ValidateSessionAndRedirect())
                {
                    return new ServerStorageCollection();
                }

                UserStorage user = SessionHelper.GetUser();
                if (user != null)
                {
                    return Storage.Instance.GetServersByUserId(user.Id);
                }
                else
                {
                    PrintError(TextResource.USER_SESSION_NOT_FOUND);
                    return new ServerStorageCollection();
                }
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                PrintError(ex.FullMessage);
                return new ServerStorageCollection();
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.SERVERS_READ_FAILED, "", ""), ex);
                }

                PrintError(string.Format(TextResource.SERVERS_READ_FAILED, "\n", ex.Message));
                return new ServerStorageCollection();
            }
        }

        /// <summary>
        /// Description carries the rendered list built by GetServerFeedsFormatted. A server that
        /// isn't owned returns SERVER_NOT_FOUND with no list.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIEntity GetServerFeeds(int serverId)
        {
            UIEntity result = new UIEntity();

            try
            {
                if (!UserOwnsServer(serverId))
                {
                    result.HasError = true;
                    result.Error = TextResource.SERVER_NOT_FOUND;
                    return result;
                }

                result.Description = GetServerFeedsFormatted(Storage.Instance.GetFeedsByServerId(serverId));
                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                result.HasError = true;
                result.Error = ex.FullMessage;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.SERVER_FEEDS_READ_FAILED, "", ""), ex);
                }

                result.HasError = true;
                result.Error = string.Format(TextResource.SERVER_FEEDS_READ_FAILED, "\n", ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Access is granted by feed ownership alone. The row is deleted before its custom route is
        /// removed. If the route removal throws, the feed is already gone and the caller gets an
        /// error result.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIEntity DeleteServerFeed(int feedId, int serverId)
        {
            UIEntity result = new UIEntity();

            try
            {
                if (!UserOwnsFeed(feedId))
                {
                    result.HasError = true;
                    result.Error = string.Format(TextResource.FEED_ID_NOT_FOUND, "\n");
                    return result;
                }

                Storage.Instance.DeleteFeed(feedId);
                RouteManager.Instance.RemoveCustomRoute(feedId);
                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                result.HasError = true;
                result.Error = ex.FullMessage;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.FEED_DELETE_FAILED, "", ""), ex);
                }

                result.HasError = true;
                result.Error = string.Format(TextResource.FEED_DELETE_FAILED, "\n", ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Authorised by server ownership. The whole deletion is a single storage call keyed by
        /// server id.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIEntity DeleteServerFeeds(int serverId)
        {
            UIEntity result = new UIEntity();

            try
            {
                if (!UserOwnsServer(serverId))
                {
                    result.HasError = true;
                    result.Error = TextResource.SERVER_NOT_FOUND;
                    return result;
                }

                Storage.Instance.DeleteServerFeeds(serverId);
                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                result.HasError = true;
                result.Error = ex.FullMessage;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.SERVER_FEEDS_DELETE_FAILED, "", ""), ex);
                }

                result.HasError = true;
                result.Error = string.Format(TextResource.SERVER_FEEDS_DELETE_FAILED, "\n", ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Returns the configured connection defaults so the client can prefill the server form.
        /// Protocol is sent as its integer value, the same form GetDatabases accepts.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIServerAdvancedSettings GetDefaultServerAdvancedSettings()
        {
            UIServerAdvancedSettings settings = new UIServerAdvancedSettings();
            settings.ConnectionTimeout = PublicSettings.Instance.DefaultConnectionTimeout;
            settings.CommandTimeout = PublicSettings.Instance.DefaultCommandTimeout;
            settings.PacketSize = PublicSettings.Instance.DefaultPacketSize;
            settings.Protocol = (int)PublicSettings.Instance.DefaultProtocol;
            return settings;
        }

        /// <summary>
        /// Connects to a server described only by the arguments, which is not yet stored, and
        /// returns its database list as checkboxes. Requires a session user. Nothing is saved.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIEntity GetDatabases(string serverName, string username, string password, int connectionTimeout,
            int commandTimeout, int packetSize, int protocol)
        {
            UIEntity result = new UIEntity();
            try
            {
                UserStorage user = SessionHelper.GetUser();
                if (user == null)
                {
                    result.HasError = true;
                    result.Error = TextResource.USER_SESSION_NOT_FOUND;
                    return result;
                }

                ServerStorage server;
                SqlServer sqlServer;
                // The client sends these three values URL-encoded. HttpUtility.UrlDecode also
                // turns '+' into a space, so "a%2Bb" decodes to "a+b" while "a+b" decodes to "a
                // b".
                string decodedServerName = HttpUtility.UrlDecode(serverName);
                string decodedUsername = HttpUtility.UrlDecode(username);
                string decodedPassword = HttpUtility.UrlDecode(password);

                server = new ServerStorage(user.Id);
                server.ServerName = decodedServerName;
                server.Connection.IsTrusted = false;
                server.Connection.Username = decodedUsername;
                server.Connection.Password = decodedPassword;

                // A numeric setting is applied only when it is zero or more and differs from the
                // configured default. Passing -1 or the default value leaves whatever the new
                // Connection object holds.
                if (connectionTimeout >= 0 && connectionTimeout != PublicSettings.Instance.DefaultConnectionTimeout)
                {
                    server.Connection.ConnectionTimeout = connectionTimeout;
                }

                if (commandTimeout >= 0 && commandTimeout != PublicSettings.Instance.DefaultCommandTimeout)
                {
                    server.Connection.CommandTimeout = commandTimeout;
                }

                if (packetSize >= 0 && packetSize != PublicSettings.Instance.DefaultPacketSize)
                {
                    server.Connection.PacketSize = packetSize;
                }

                // Only protocol values 0 through 3 are accepted. Anything else leaves the
                // connection's own protocol.
                if (protocol >= 0 && protocol <= 3 && protocol != (int)PublicSettings.Instance.DefaultProtocol)
                {
                    server.Connection.Protocol = (SqlConnectionProtocolEnum)protocol;
                }

                sqlServer = server.CreateSqlServer();
                sqlServer.CollectDatabases(false);
                // A null stored server makes GetDatabasesFormated check every box.
                result.Description = GetDatabasesFormated(sqlServer, null);
                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                result.Description = string.Empty;
                result.HasError = true;
                result.Error = ex.FullMessage;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.DATABASES_READ_FAILED, "", ""), ex);
                }

                result.Description = string.Empty;
                result.HasError = true;
                result.Error = string.Format(TextResource.DATABASES_READ_FAILED, "\n", ex.Message);
                return result;
            }
        }


        /// <summary>
        /// Owned servers are loaded from storage and then connected to live, so their current
        /// databases are listed with the stored ones checked. If the live connection fails, the
        /// catch returns an error result without the server details, even though the server loaded.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIServerAndDatabases GetServer(int serverId)
        {
            try
            {
                if (!UserOwnsServer(serverId))
                {
                    UIServerAndDatabases denied = new UIServerAndDatabases();
                    denied.HasError = true;
                    denied.Error = TextResource.SERVER_NOT_FOUND;
                    return denied;
                }

                ServerStorage server = Storage.Instance.GetServer(serverId, true);
                // Ownership was already confirmed, but the load can still return null, which gets
                // the same not-found reply.
                if (server == null)
                {
                    UIServerAndDatabases res = new UIServerAndDatabases();
                    res.HasError = true;
                    res.Error = TextResource.SERVER_NOT_FOUND;
                    return res;
                }

                UIServerAndDatabases result = new UIServerAndDatabases(server);
                SqlServer sqlServer = server.CreateSqlServer();
                sqlServer.CollectDatabases(false);
                result.Databases = GetDatabasesFormated(sqlServer, server);

                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                UIServerAndDatabases result = new UIServerAndDatabases();
                result.HasError = true;
                result.Error = ex.FullMessage;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.SERVER_READ_FAILED, "", ""), ex);
                }

                UIServerAndDatabases result = new UIServerAndDatabases();
                result.HasError = true;
                result.Error = string.Format(TextResource.SERVER_READ_FAILED, "\n", ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Authorised by server ownership. A successful removal returns a result with no error set.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIEntity RemoveServer(int serverId)
        {
            UIEntity result = new UIEntity();

            try
            {
                if (!UserOwnsServer(serverId))
                {
                    result.HasError = true;
                    result.Error = TextResource.SERVER_NOT_FOUND;
                    return result;
                }

                Storage.Instance.DeleteServer(serverId);
                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                result.HasError = true;
                result.Error = ex.FullMessage;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.SERVER_REMOVE_FAILED, "", ""), ex);
                }

                result.HasError = true;
                result.Error = string.Format(TextResource.SERVER_REMOVE_FAILED, "\n", ex.Message);
                return result;
            }
        }

        /// <summary>
        /// When the database has no size feed, the call succeeds with Description left as the new
        /// UIEntity holds it. The caller reads that as no feed.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIEntity GetDatabaseSizeFeed(int databaseId)
        {
            FeedStorage feed;
            UIEntity result = new UIEntity();

            try
            {
                if (!UserOwnsDatabase(databaseId))
                {
                    result.HasError = true;
                    result.Error = string.Format(TextResource.DATABASE_ID_NOT_FOUND, "\n");
                    return result;
                }

                feed = Storage.Instance.GetDatabaseSizeFeed(databaseId);
                if (feed != null)
                {
                    result.Description = GetDatabaseSizeFeedFormatted(feed);
                }

                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                result.HasError = true;
                result.Error = ex.FullMessage;
                result.Description = string.Empty;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.DATABASE_FEED_READ_FAILED, "", ""), ex);
                }

                result.HasError = true;
                result.Error = string.Format(TextResource.DATABASE_FEED_READ_FAILED, "\n", ex.Message);
                result.Description = string.Empty;
                return result;
            }
        }

        /// <summary>
        /// Server and database ownership are checked independently, and either failure gives the
        /// database-not-found message. The created feed is rendered straight away so the client can
        /// insert it.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIEntity CreateDatabaseSizeFeed(int serverId, int databaseId)
        {
            FeedStorage feed;
            UIEntity result = new UIEntity();

            try
            {
                if (!UserOwnsServer(serverId) || !UserOwnsDatabase(databaseId))
                {
                    result.HasError = true;
                    result.Error = string.Format(TextResource.DATABASE_ID_NOT_FOUND, "\n");
                    return result;
                }

                feed = Storage.Instance.CreateDatabaseSizeFeed(serverId, databaseId);
                result.Description = GetDatabaseSizeFeedFormatted(feed);

                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                result.HasError = true;
                result.Error = ex.FullMessage;
                result.Description = string.Empty;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.DATABASE_FEED_CREATE_FAILED, "", ""), ex);
                }

                result.HasError = true;
                result.Error = string.Format(TextResource.DATABASE_FEED_CREATE_FAILED, "\n", ex.Message);
                result.Description = string.Empty;
                return result;
            }
        }

        /// <summary>
        /// Returns the database's query feeds as li items in Description.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIEntity GetQueryFeeds(int databaseId)
        {
            UIEntity result = new UIEntity();

            try
            {
                if (!UserOwnsDatabase(databaseId))
                {
                    result.HasError = true;
                    result.Error = string.Format(TextResource.DATABASE_ID_NOT_FOUND, "\n");
                    return result;
                }

                result.Description = GetQueryFeedsFormatted(Storage.Instance.GetQueryFeeds(databaseId));
                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                result.HasError = true;
                result.Error = ex.FullMessage;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.QUERY_FEEDS_READ_FAILED, "", ""), ex);
                }

                result.HasError = true;
                result.Error = string.Format(TextResource.QUERY_FEEDS_READ_FAILED, "\n", ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Combines the size feed and the query feeds for one database. Each inner call handles its
        /// own errors, so this method's catch blocks only see failures outside them. When both
        /// inner calls fail, the query-feed error overwrites the size-feed one. For example, two
        /// denied ownership checks leave one DATABASE_ID_NOT_FOUND message.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIDatabaseFeeds GetDatabaseFeeds(int databaseId)
        {
            UIDatabaseFeeds result = new UIDatabaseFeeds();

            try
            {
                UIEntity dbSizeData = GetDatabaseSizeFeed(databaseId);
                result.DatabaseSizeFeed = dbSizeData.Description;
                if (dbSizeData.HasError)
                {
                    result.HasError = true;
                    result.Error = dbSizeData.Error;
                }

                UIEntity queryFeeds = GetQueryFeeds(databaseId);
                result.QueryFeeds = queryFeeds.Description;
                if (queryFeeds.HasError)
                {
                    result.HasError = true;
                    result.Error = queryFeeds.Error;
                }

                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                result.HasError = true;
                result.Error = ex.FullMessage;
                result.DatabaseSizeFeed = string.Empty;
                result.QueryFeeds = string.Empty;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.DATABASE_FEEDS_READ_FAILED, "", ""), ex);
                }

                result.HasError = true;
                result.Error = string.Format(TextResource.DATABASE_FEEDS_READ_FAILED, "\n", ex.Message);
                result.DatabaseSizeFeed = string.Empty;
                result.QueryFeeds = string.Empty;
                return result;
            }
        }

        /// <summary>
        /// Authorised by feed ownership. The row is deleted, then its custom route is removed.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIEntity DeleteDatabaseSizeFeed(int feedId)
        {
            UIEntity result = new UIEntity();

            try
            {
                if (!UserOwnsFeed(feedId))
                {
                    result.HasError = true;
                    result.Error = string.Format(TextResource.FEED_ID_NOT_FOUND, "\n");
                    return result;
                }

                Storage.Instance.DeleteFeed(feedId);
                RouteManager.Instance.RemoveCustomRoute(feedId);
                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                result.HasError = true;
                result.Error = ex.FullMessage;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.DATABASE_FEED_DELETE_FAILED, "", ""), ex);
                }

                result.HasError = true;
                result.Error = string.Format(TextResource.DATABASE_FEED_DELETE_FAILED, "\n", ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Authorised by feed ownership. The row is deleted, then its custom route is removed.
        /// Failures also set Description to empty.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIEntity DeleteQueryFeed(int feedId, int databaseId)
        {
            UIEntity result = new UIEntity();

            try
            {
                if (!UserOwnsFeed(feedId))
                {
                    result.HasError = true;
                    result.Error = string.Format(TextResource.FEED_ID_NOT_FOUND, "\n");
                    result.Description = string.Empty;
                    return result;
                }

                Storage.Instance.DeleteFeed(feedId);
                RouteManager.Instance.RemoveCustomRoute(feedId);
                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                result.HasError = true;
                result.Error = ex.FullMessage;
                result.Description = string.Empty;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.FEED_DELETE_FAILED, "", ""), ex);
                }

                result.HasError = true;
                result.Error = string.Format(TextResource.FEED_DELETE_FAILED, "\n", ex.Message);
                result.Description = string.Empty;
                return result;
            }
        }

        /// <summary>
        /// Authorised by database ownership. A successful deletion returns a result with no error
        /// set.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UIEntity RemoveDatabase(int databaseId)
        {
            UIEntity result = new UIEntity();

            try
            {
                if (!UserOwnsDatabase(databaseId))
                {
                    result.HasError = true;
                    result.Error = string.Format(TextResource.DATABASE_ID_NOT_FOUND, "\n");
                    return result;
                }

                Storage.Instance.DeleteDatabase(databaseId);
                return result;
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                result.HasError = true;
                result.Error = ex.FullMessage;
                return result;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.DATABASE_DELETE_FAILED, "", ""), ex);
                }

                result.HasError = true;
                result.Error = string.Format(TextResource.DATABASE_DELETE_FAILED, "\n", ex.Message);
                return result;
            }
        }

        /// <summary>
        /// Reads the profile from storage rather than the session copy. It returns null with no
        /// session user, when the read fails, or when storage itself gives null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UserProfileStorage GetUserProfile()
        {
            try
            {
                UserStorage user = SessionHelper.GetUser();
                if (user == null)
                {
                    return null;
                }

                return Storage.Instance.GetUserProfile(user.Id);
            }
            catch (RssException ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(ex);
                }

                return null;
            }
            catch (Exception ex)
            {
                if (ConfigHelper.LogErrors())
                {
                    ErrorRepository.Instance.Write(string.Format(TextResource.USER_PROFILE_READ_FAILED, "", ""), ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Returns a fresh, unsaved profile that holds only the user id. Its other values are
        /// whatever the UserProfileStorage constructor sets, so the client can reset the profile
        /// form.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UserProfileStorage GetDefaultUserProfile()
        {
            UserStorage user = SessionHelper.GetUser();
            if (user == null)
            {
                return null;
            }
            return new UserProfileStorage(user.Id);
        }

        #endregion

    }
}
