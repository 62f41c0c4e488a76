using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.Routing;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using mibeDex.RssReporter;
using mibeDex.RssReporter.Admin;
using mibeDex.RssReporter.Core;
using mibeDex.RssReporter.Data;
using mibeDex.RssReporter.UI.Common;
using Xunit;

namespace mibeDex.Tests.RssReporter
{
    /// <summary>The feed tests' stand-in (msdb's jobs, the Sales database) with the RSS database made by its schema script, and
    /// the feed definitions of the user site's web.config in the tests' appSettings.</summary>
    public sealed class RssSiteFixture : IDisposable
    {
        public readonly RssServerFixture Server = new RssServerFixture();

        public RssSiteFixture()
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../");
            new System.Web.UI.Page(); // Mono's first page puts the web's configuration in place, with settings of its own
            NameValueCollection settings = ConfigurationManager.AppSettings;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false, null);
            foreach (XElement add in XDocument.Load(root + "mibeDex.RssReporter/web.config").Descendants("add").Where(a => a.Attribute("key").Value != "RssDatabase"))
            {
                settings[add.Attribute("key").Value] = add.Attribute("value").Value;
            }

            using (SqlConnection c = new SqlConnection(Server.ConnectionString))
            {
                c.Open();
                new SqlCommand("CREATE DATABASE RssReporter", c).ExecuteNonQuery();
                c.ChangeDatabase("RssReporter");
                new SqlCommand(File.ReadAllText(root + "mibeDex.RssReporter.Data/Database/RssDatabase.sql"), c).ExecuteNonQuery();
            }
        }

        public string RssDatabase
        {
            get { return Server.ConnectionString + ";Initial Catalog=RssReporter"; }
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>The sites' jobs through their own code: Storage, the pages' handlers and page methods (a page's controls set as
    /// its markup would post them, the signed-in user in a session), the feed generator that feed.aspx calls.</summary>
    public class RssSiteTests : IClassFixture<RssSiteFixture>, IDisposable
    {
        private readonly RssSiteFixture fixture;
        private HttpContext request;

        public RssSiteTests(RssSiteFixture fixture)
        {
            this.fixture = fixture;
            Storage.CreateInstance(fixture.RssDatabase);
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }

        private static UserStorage NewUser(string name, bool admin)
        {
            UserStorage user = new UserStorage { Username = name, Password = "Pw-" + name, IsAdmin = admin };
            Storage.Instance.InsertUser(user);
            return user;
        }

        /// <summary>The user signed in, as the sign-in pages leave the session.</summary>
        private void SignIn(UserStorage user)
        {
            request = new HttpContext(new HttpRequest("workspace.aspx", "http://localhost/workspace.aspx", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(request, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            InRequest(() => { SessionHelper.SaveUser(user); SessionHelper.SaveUserProfile(Storage.Instance.GetUserProfile(user.Id)); return 0; });
        }

        /// <summary>A call in the signed-in user's request (for the session). Outside a site the configuration (appSettings) can be
        /// read only outside a request, so the feed generator and the pages' constructors run outside.</summary>
        private T InRequest<T>(Func<T> call)
        {
            HttpContext.Current = request;
            try
            {
                return call();
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        /// <summary>A page with the given controls (name, control) in its designer fields; the page's constructor opens Storage on
        /// the sites' setting, so the test's database is opened again after it.</summary>
        private T Page<T>(params object[] controls) where T : new()
        {
            T page = new T();
            Storage.CreateInstance(fixture.RssDatabase);
            for (int i = 0; i < controls.Length; i += 2)
            {
                typeof(T).GetField((string)controls[i], BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, controls[i + 1]);
            }
            return page;
        }

        private void Click(object page, string handler)
        {
            InRequest(() => page.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty }));
        }

        private static TextBox Text(string text)
        {
            return new TextBox { Text = text };
        }

        private static ListBox Protocol()
        {
            ListBox list = new ListBox();
            list.Items.Add("0"); list.Items.Add("1"); list.Items.Add("2"); list.Items.Add("3");
            list.SelectedValue = "3";
            return list;
        }

        /// <summary>The server dialog's save with the chosen databases (names, comma separated), as a new or a stored server.</summary>
        private ServerStorage SaveServer(UserStorage user, string op, string serverId, string databases)
        {
            HtmlGenericControl error = new HtmlGenericControl();
            WorkspacePage page = Page<WorkspacePage>("operationHidden", new HtmlInputHidden { Value = op }, "serverIdHidden", new HtmlInputHidden { Value = serverId },
                "serverNameTextBox", Text("127.0.0.1," + new SqlConnectionStringBuilder(fixture.Server.ConnectionString).DataSource.Split(',')[1]),
                "serverFriendlyNameTextBox", Text("Local"), "serverUsernameTextBox", Text("sa"), "serverPasswordTextBox", Text("x"),
                "serverConnectionTimeoutTextBox", Text("3"), "serverCommandTimeoutTextBox", Text(""), "serverPacketSizeTextBox", Text(""),
                "serverProtocolListBox", Protocol(), "serverOtherSettingsTextBox", Text(""),
                "serverSelectedDatabasesHidden", new HtmlInputHidden { Value = databases }, "errorMessage", error);
            Click(page, "ServerOkButton_Click");
            Assert.Equal("", error.InnerHtml);
            return Storage.Instance.GetServersByUserId(user.Id).Last();
        }

        [Fact]
        public void AdminSignInTakesTheFirstAdminAndRefusesOthers()
        {
            UserStorage user;
            Assert.Equal(UserValidationStatus.IsValid, Storage.Instance.ValidateCredentials("admin", "admin", true, out user));
            Assert.True(user.IsAdmin);
            Assert.Equal(UserValidationStatus.IsInvalid, Storage.Instance.ValidateCredentials("admin", "ADMIN", true, out user));
            Assert.Null(user);
            Assert.Equal(UserValidationStatus.IsInvalid, Storage.Instance.ValidateCredentials("nobody", "admin", true, out user));

            UserStorage plain = NewUser("plain", false);
            Assert.Equal(UserValidationStatus.IsNonAdmin, Storage.Instance.ValidateCredentials("plain", "Pw-plain", true, out user));
            Assert.Equal(UserValidationStatus.IsValid, Storage.Instance.ValidateCredentials("plain", "Pw-plain", false, out user));
            plain.IsDisabled = true;
            Storage.Instance.UpdateUser(plain);
            Assert.Equal(UserValidationStatus.IsDisabled, Storage.Instance.ValidateCredentials("plain", "Pw-plain", false, out user));
        }

        /// <summary>The admin page's save of a new user, then the user site's remember-me token.</summary>
        [Fact]
        public void AdminCreatesAUserWhoIsRememberedByToken()
        {
            SignIn(Storage.Instance.GetUser(1));
            HtmlInputHidden userId = new HtmlInputHidden();
            AdminPage page = Page<AdminPage>("operationHidden", new HtmlInputHidden { Value = "user-new" }, "userIdHidden", userId,
                "adminUsernameTextBox", Text("ann"), "adminFirstNameText", Text("Ann"), "adminLastNameTextBox", Text("Lee"), "adminPasswordText", Text("secret"),
                "adminUserNotesTextBox", Text(""), "adminAdminUserCheckBox", new CheckBox(), "adminDisableCheckBox", new CheckBox(), "errorMessage", new HtmlGenericControl());
            Click(page, "adminSaveUserButton_Click");
            UserStorage ann = Storage.Instance.GetUser(int.Parse(userId.Value));
            Assert.Equal(new[] { "ann", "secret", "Ann Lee" }, new[] { ann.Username, ann.Password, ann.FirstName + " " + ann.LastName });
            Assert.Equal("Lee", InRequest(() => AdminPage.GetUserAndFeeds(ann.Id)).User.LastName);

            UserTokenStorage first = Storage.Instance.CreateUserToken(ann.Id);
            Assert.Equal(ann.Id, Storage.Instance.GetUserToken(ann.Id, first.Token).Id);
            UserTokenStorage second = Storage.Instance.CreateUserToken(ann.Id);
            Assert.Null(Storage.Instance.GetUserToken(ann.Id, first.Token));
            Assert.Null(Storage.Instance.GetUserToken(ann.Id, second.Token.ToUpperInvariant()));

            // The remembered user's sign-in page (its request holding the token's cookie) fills the name, not the password.
            TextBox name = Text(""), password = Text("");
            global::mibeDex.RssReporter.DefaultPage signIn = Page<global::mibeDex.RssReporter.DefaultPage>("signInUsernameTextBox", name,
                "signInPasswordTextBox", password, "signInPasswordRequired", new RequiredFieldValidator(), "rememberMeCheckBox", new CheckBox());
            HttpContext remembered = new HttpContext(new HttpRequest("Default.aspx", "http://localhost/Default.aspx", ""), new HttpResponse(TextWriter.Null));
            remembered.Request.Cookies.Add(new HttpCookie("mibedex.rss.token", ann.Id + "|" + second.Token));
            typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(signIn, new object[] { remembered });
            signIn.GetType().GetMethod("ValidateToken", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(signIn, null);
            Assert.Equal(new[] { "ann", null }, new[] { name.Text, password.Attributes["value"] });
            Storage.Instance.DeleteUserToken(ann.Id);
            Assert.Null(Storage.Instance.GetUserToken(ann.Id, second.Token));
        }

        /// <summary>The server dialog: the databases listed from the server, saved with the chosen ones, edited to others.</summary>
        [Fact]
        public void ServerIsSavedWithTheChosenDatabases()
        {
            UserStorage user = NewUser("servers", false);
            SignIn(user);
            string port = new SqlConnectionStringBuilder(fixture.Server.ConnectionString).DataSource.Split(',')[1];
            UIEntity listed = InRequest(() => WorkspacePage.GetDatabases(HttpUtility.UrlEncode("127.0.0.1," + port), "sa", "x", 3, -1, -1, 3));
            Assert.Contains(">Sales</label>", listed.Description);
            Assert.Contains(">RssReporter</label>", listed.Description);

            ServerStorage server = SaveServer(user, "server-new", "", "Sales");
            Assert.Equal(new[] { "Sales" }, server.Databases.Select(d => d.Name));
            Assert.Equal(3, server.Connection.ConnectionTimeout);
            UIServerAndDatabases read = InRequest(() => WorkspacePage.GetServer(server.Id));
            Assert.Contains("checked />Sales", read.Databases);
            Assert.DoesNotContain("checked />RssReporter", read.Databases);

            FeedStorage size = Storage.Instance.CreateDatabaseSizeFeed(server.Id, server.Databases[0].Id);
            server = SaveServer(user, "server-edit", server.Id.ToString(), "RssReporter");
            Assert.Equal(new[] { "RssReporter" }, server.Databases.Select(d => d.Name));
            Assert.Equal(server.Guid, Storage.Instance.GetServer(server.Id, false).Guid);
            Assert.Null(Storage.Instance.GetFeed(size.Id));
        }

        /// <summary>Server feeds from the six check boxes: the summaries first, then each job's feeds together, made once.</summary>
        [Fact]
        public void ServerFeedsAreMadeFromTheServersJobs()
        {
            UserStorage user = NewUser("jobs", false);
            SignIn(user);
            ServerStorage server = SaveServer(user, "server-new", "", "");
            HtmlGenericControl list = new HtmlGenericControl();
            WorkspacePage page = Page<WorkspacePage>("serverIdHidden", new HtmlInputHidden { Value = server.Id.ToString() }, "errorMessage", new HtmlGenericControl(),
                "serverFeeds", list, "databaseSizeSummaryCheckBox", new CheckBox { Checked = true }, "jobDefinitionSummaryCheckBox", new CheckBox(),
                "jobLastHistorySummaryCheckBox", new CheckBox { Checked = true }, "jobDefinitionCheckBox", new CheckBox(),
                "jobHistorySummaryCheckBox", new CheckBox { Checked = true }, "jobLastExecutionCheckBox", new CheckBox { Checked = true });
            Click(page, "CreateServerFeedsButton_Click");
            Click(page, "CreateServerFeedsButton_Click");

            FeedStorageCollection feeds = Storage.Instance.GetFeedsByServerId(server.Id);
            Assert.Equal("DatabaseSizeSummary JobLastExecutionSummary JobHistory JobHistorySummary JobHistory JobHistorySummary",
                string.Join(" ", feeds.Select(f => f.Category)));
            Assert.Equal(RssServerFixture.JobA, feeds[2].Guid);
            Assert.Equal("Nightly backup: history", feeds[3].Name);
            Assert.Equal(2, list.InnerHtml.Split(new[] { "<br/>" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("href=\"job/history/" + server.Guid + "/" + RssServerFixture.JobA + "/0/\"", list.InnerHtml);
            Assert.Equal(list.InnerHtml, InRequest(() => WorkspacePage.GetServerFeeds(server.Id)).Description);

            bool suspended;
            Assert.Contains("Media is damaged", FeedGenerator.Instance.CreateJobHistoryFeed(server.Guid, RssServerFixture.JobA, "0", "http://h", "http://h/f", out suspended).CreateFeed());
            Assert.Equal(2, Items(FeedGenerator.Instance.CreateJobLastExecutionSummaryFeed(feeds[1].Guid, "http://h", "http://h/f", out suspended)));
            InRequest(() => WorkspacePage.DeleteServerFeeds(server.Id));
            Assert.Empty(Storage.Instance.GetFeedsByServerId(server.Id));
        }

        private static int Items(Feed feed)
        {
            string xml = feed.CreateFeed();
            return xml.Split(new[] { "<item>", "<entry>" }, StringSplitOptions.None).Length - 1;
        }

        /// <summary>A database's size feed and a query feed, written as the owner's profile says (RSS, then Atom); a feed id
        /// that is no feed gives no feed (feed.aspx then writes nothing).</summary>
        [Fact]
        public void DatabaseFeedsAreWrittenFromTheDatabasesRowsInTheProfilesFormat()
        {
            UserStorage user = NewUser("owner", false);
            SignIn(user);
            ServerStorage server = SaveServer(user, "server-new", "", "Sales");
            int salesId = server.Databases[0].Id;
            Assert.Contains("database/size/" + server.Guid + "/Sales/", InRequest(() => WorkspacePage.CreateDatabaseSizeFeed(server.Id, salesId)).Description);

            HtmlGenericControl error = new HtmlGenericControl();
            WorkspacePage page = Page<WorkspacePage>("operationHidden", new HtmlInputHidden { Value = "query-feed-new" },
                "serverIdHidden", new HtmlInputHidden { Value = server.Id.ToString() }, "databaseIdHidden", new HtmlInputHidden { Value = salesId.ToString() },
                "qFeedNameTextBox", Text("Orders"), "qFeedDescrTextBox", Text("All orders"), "qFeedAlternateUrlTextBox", Text("owner/orders"),
                "qFeedTitleFieldsTextBox", Text("Customer"), "qFeedTitleTemplateTextBox", Text(""), "qFeedFieldLabelsTextBox", Text("Amount=Total"),
                "qFeedQueryTextBox", Text("select Customer, Amount from dbo.Orders order by Id"), "qFeedMaxRecordsTextBox", Text(""),
                "qFeedItemUrlFieldTextBox", Text(""), "qFeedIncludeFieldNameCheckBox", new CheckBox { Checked = true }, "qFeedShowUnsupportedFieldsCheckBox", new CheckBox(),
                "qFeedSortingFieldsCheckBox", new CheckBox(), "qFeedFilteringFieldsCheckBox", new CheckBox(), "qFeedDisabledCheckBox", new CheckBox(), "errorMessage", error);
            Click(page, "SaveQueryFeedButton_Click");
            Assert.Equal("", error.InnerHtml);
            FeedStorage query = Storage.Instance.GetQueryFeeds(salesId).Single();
            Assert.Contains("href=\"owner/orders\"", InRequest(() => WorkspacePage.GetDatabaseFeeds(salesId)).QueryFeeds);
            Assert.NotNull(RouteTable.Routes["rss." + query.Id]);

            UserProfileStorage profile = Storage.Instance.GetUserProfile(user.Id);
            profile.FeedImage = "http://h/logo.png?size=2&v=3";
            profile.FeedImageUrl = "http://h/?page=1&sort=2";
            Storage.Instance.InsertOrUpdateUserProfile(profile);
            bool suspended;
            string rss = FeedGenerator.Instance.CreateQueryFeed(query.Guid, "http://h", "http://h/owner/orders", out suspended).CreateFeed();
            Assert.Contains("<rss version='2.0'", rss);
            Assert.Equal("http://h/?page=1&sort=2", XDocument.Parse(rss).Descendants("image").Single().Element("link").Value);
            Assert.Contains("Smith & Sons", rss);
            Assert.Contains("Total", rss);
            Assert.Equal(3, Items(FeedGenerator.Instance.CreateDatabaseSizeFeed(server.Guid, "Sales", "http://h", "http://h/f", out suspended)));

            profile.IsAtomFeed = true;
            Storage.Instance.InsertOrUpdateUserProfile(profile);
            string atom = FeedGenerator.Instance.CreateQueryFeed(query.Guid, "http://h", "http://h/f", out suspended).CreateFeed();
            Assert.Contains("<feed xmlns='http://www.w3.org/2005/Atom'", atom);
            Assert.Equal("http://h/logo.png?size=2&v=3", XDocument.Parse(atom).Root.Element(XName.Get("logo", "http://www.w3.org/2005/Atom")).Value);
            Assert.Null(FeedGenerator.Instance.CreateQueryFeed(Guid.NewGuid().ToString(), "http://h", "http://h/f", out suspended));
            Assert.Null(FeedGenerator.Instance.CreateDatabaseSizeSummeryFeed(query.Guid, "http://h", "http://h/f", out suspended));

            // Another user reaches none of the owner's feeds, server or database.
            SignIn(NewUser("stranger", false));
            Assert.Null(InRequest(() => WorkspacePage.GetFeed(query.Id)));
            Assert.True(InRequest(() => WorkspacePage.GetServerFeeds(server.Id)).HasError);
            Assert.True(InRequest(() => WorkspacePage.GetDatabaseFeeds(salesId)).HasError);
            Assert.True(InRequest(() => WorkspacePage.CreateDatabaseSizeFeed(server.Id, salesId)).HasError);
        }

        /// <summary>feed.aspx's page writing two owners' query feeds at once (each request on a thread of its own), then one after
        /// the other: each feed names its owner's generator, and only the owner with an image has one.</summary>
        [Fact]
        public void FeedPageWritesEachFeedWithItsOwnersProfile()
        {
            string[] ids = new string[2];
            for (int i = 0; i < 2; i++)
            {
                UserStorage user = NewUser("generator" + i, false);
                SignIn(user);
                ServerStorage server = SaveServer(user, "server-new", "", "Sales");
                FeedStorage query = new FeedStorage { ServerId = server.Id, DatabaseId = server.Databases[0].Id, Category = FeedCategoryEnum.DatabaseQuery,
                    Name = "Q", Query = "select Customer from dbo.Orders" };
                Storage.Instance.InsertFeed(query);
                UserProfileStorage profile = Storage.Instance.GetUserProfile(user.Id);
                profile.FeedGenerator = "Generator" + i;
                profile.FeedImage = i == 0 ? "http://h/logo.png" : "";
                profile.FeedImageUrl = i == 0 ? "http://h/" : "";
                Storage.Instance.InsertOrUpdateUserProfile(profile);
                ids[i] = query.Guid;
            }

            for (int round = 0; round < 3; round++)
            {
                FeedPage[] pages = { Page<FeedPage>(), Page<FeedPage>() };
                string[] written = new string[2];
                Barrier start = new Barrier(2);
                Thread[] threads = Enumerable.Range(0, 2).Select(i => new Thread(() => { start.SignalAndWait(); written[i] = FeedAspx(pages[i], ids[i]); })).ToArray();
                Array.ForEach(threads, t => t.Start());
                Array.ForEach(threads, t => t.Join());
                AssertOwnFeeds(written);
            }
            AssertOwnFeeds(new[] { FeedAspx(Page<FeedPage>(), ids[0]), FeedAspx(Page<FeedPage>(), ids[1]) });
        }

        /// <summary>A query feed as feed.aspx writes it for its query-string request.</summary>
        private static string FeedAspx(FeedPage page, string id)
        {
            StringWriter output = new StringWriter();
            ((IHttpHandler)page).ProcessRequest(new HttpContext(new HttpRequest("feed.aspx", "http://localhost/feed.aspx",
                "category=database&subcategory=query&id=" + id), new HttpResponse(output)));
            return output.ToString();
        }

        private static void AssertOwnFeeds(string[] written)
        {
            for (int i = 0; i < 2; i++)
            {
                XDocument feed = XDocument.Parse(written[i]);
                Assert.StartsWith("Generator" + i + ",", feed.Descendants("generator").Single().Value);
                Assert.Equal(i == 0, feed.Descendants("image").Any());
            }
        }

        /// <summary>The feed dialog (any feed, no query on it) keeps a query feed's query; a custom URL taken by another feed is
        /// refused; a suspended feed is written suspended.</summary>
        [Fact]
        public void FeedEditKeepsTheQueryAndRefusesATakenUrl()
        {
            UserStorage user = NewUser("editor", false);
            SignIn(user);
            ServerStorage server = SaveServer(user, "server-new", "", "Sales");
            FeedStorage query = new FeedStorage { ServerId = server.Id, DatabaseId = server.Databases[0].Id, Category = FeedCategoryEnum.DatabaseQuery,
                Name = "Q", Query = "select Customer from dbo.Orders", AlternateUrl = "editor/q" };
            Storage.Instance.InsertFeed(query);
            FeedStorage size = Storage.Instance.CreateDatabaseSizeFeed(server.Id, server.Databases[0].Id);

            HtmlGenericControl error = new HtmlGenericControl();
            WorkspacePage page = Page<WorkspacePage>("feedIdHidden", new HtmlInputHidden { Value = size.Id.ToString() }, "feedNameTextBox", Text("Size"),
                "feedDescrTextBox", Text(""), "feedAlternateUrlTextBox", Text("editor/q"), "feedDisabledCheckBox", new CheckBox(), "errorMessage", error);
            Click(page, "SaveFeedButton_Click");
            Assert.Contains("Another feed already has this custom URL.", error.InnerHtml);

            page = Page<WorkspacePage>("feedIdHidden", new HtmlInputHidden { Value = query.Id.ToString() }, "feedNameTextBox", Text("Renamed"),
                "feedDescrTextBox", Text("d"), "feedAlternateUrlTextBox", Text(""), "feedDisabledCheckBox", new CheckBox { Checked = true }, "errorMessage", error);
            error.InnerHtml = "";
            Click(page, "SaveFeedButton_Click");
            FeedStorage saved = Storage.Instance.GetFeed(query.Id);
            Assert.Equal(new object[] { "Renamed", "", true, "select Customer from dbo.Orders" }, new object[] { saved.Name, saved.AlternateUrl, saved.IsDisabled, saved.Query });
            Assert.True(Storage.Instance.GetFeedStatus(server.Id, server.Databases[0].Id, FeedCategoryEnum.DatabaseQuery));
            Assert.False(Storage.Instance.GetFeedStatus(server.Id, server.Databases[0].Id, FeedCategoryEnum.DatabaseSize));

            bool suspended;
            Feed feed = FeedGenerator.Instance.CreateQueryFeed(saved.Guid, "http://h", "http://h/f", out suspended);
            Assert.True(suspended);
            Assert.Contains("Suspended", feed.CreateSuspendedFeed());
        }

        /// <summary>The settings and password dialogs: the profile is stored (insert, then update), the password changes only
        /// when the current one is given.</summary>
        [Fact]
        public void ProfileAndPasswordAreSaved()
        {
            UserStorage user = NewUser("settings", false);
            SignIn(user);
            Assert.Equal(-1, InRequest(() => WorkspacePage.GetUserProfile()).MaxJobs);
            for (int i = 0; i < 2; i++)
            {
                WorkspacePage page = Page<WorkspacePage>("feedFormatAtom", new HtmlInputRadioButton { Checked = i == 0 }, "feedUrlFriendly", new HtmlInputRadioButton(),
                    "feedImageTextBox", Text("http://h/logo.png"), "feedImageUrlTextBox", Text(""), "maxJobsTextBox", Text("5"), "maxHistoryTexBox", Text("x"),
                    "stepCommandCheckBox", new CheckBox(), "noHistoryCheckBox", new CheckBox(), "sortingFieldsCheckBox", new CheckBox(),
                    "filteringFieldsCheckBox", new CheckBox(), "linkSummaryItemsCheckBox", new CheckBox(), "errorMessage", new HtmlGenericControl());
                Click(page, "UserProfileOkButton_Click");
                UserProfileStorage stored = Storage.Instance.GetUserProfile(user.Id);
                Assert.Equal(new object[] { i == 0, false, 5, -1, "http://h/logo.png" },
                    new object[] { stored.IsAtomFeed, stored.IsFriendlyUrl, stored.MaxJobs, stored.MaxHistoryRecords, stored.FeedImage });
            }

            HtmlInputHidden op = new HtmlInputHidden();
            foreach (string current in new[] { "wrong", "Pw-settings" })
            {
                WorkspacePage page = Page<WorkspacePage>("operationHidden", op, "userPasswordTextBox", Text(current), "userNewPasswordTextBox", Text("New-pw"),
                    "errorMessage", new HtmlGenericControl());
                Click(page, "UserPasswordOkButton_Click");
                UserStorage ignored;
                Assert.Equal(current == "wrong" ? "invalid-password" : "password", op.Value);
                Assert.Equal(current != "wrong", Storage.Instance.ValidateCredentials("settings", "New-pw", false, out ignored) == UserValidationStatus.IsValid);
            }
        }

        /// <summary>The admin pages: any user's feeds, the routes of all custom URLs, deleting a user with all that is theirs
        /// (not the signed-in one), and the licence indicator's trial state.</summary>
        [Fact]
        public void AdminSeesAnyUsersFeedsRoutesAndTheTrial()
        {
            UserStorage user = NewUser("someone", false);
            SignIn(user);
            ServerStorage server = SaveServer(user, "server-new", "", "Sales");
            FeedStorage size = Storage.Instance.CreateDatabaseSizeFeed(server.Id, server.Databases[0].Id);
            size.AlternateUrl = "someone/size";
            Storage.Instance.SaveFeed(size);

            SignIn(Storage.Instance.GetUser(1));
            Assert.Contains("[127.0.0.1,", InRequest(() => AdminPage.GetFeeds(user.Id)).Description);
            Assert.Contains("].[Sales] - Sales: size", InRequest(() => AdminPage.GetUserAndFeeds(user.Id)).Feeds);
            Collection<RouteManager.CustomRoutes> succeeded = new Collection<RouteManager.CustomRoutes>();
            RouteManager.Instance.UpdateCustomRoutes(-1, true, succeeded, new Collection<RouteManager.CustomRoutes>());
            Assert.Contains(succeeded, r => r.PublicUrl == "someone/size" && r.PrivateUrl == "database/size/" + server.Guid + "/Sales/");

            HtmlGenericControl error = new HtmlGenericControl();
            Click(Page<AdminPage>("operationHidden", new HtmlInputHidden { Value = "user-edit" }, "userIdHidden", new HtmlInputHidden { Value = "1" }, "errorMessage", error),
                "adminDeleteUserButton_Click");
            Assert.Equal("You cannot delete the user you are signed in as.", error.InnerHtml);
            Click(Page<AdminPage>("operationHidden", new HtmlInputHidden { Value = "user-edit" }, "userIdHidden", new HtmlInputHidden { Value = user.Id.ToString() },
                "errorMessage", error), "adminDeleteUserButton_Click");
            Assert.Null(Storage.Instance.GetUser(user.Id));
            Assert.Null(Storage.Instance.GetServer(server.Id, false));
            Assert.Null(Storage.Instance.GetFeed(size.Id));

            string folder = Path.Combine(Path.GetTempPath(), "rsslic-" + Guid.NewGuid().ToString("N"));
            PublicSettings.Instance.LicenseSubFolder = folder;
            try
            {
                AdminMasterPage master = new AdminMasterPage();
                Assert.Equal("In-Trial, 14 days remaining", master.LicenseDescription);
                Assert.Null(WorkspacePage.GetLicenseIndicators());
            }
            finally
            {
                PublicSettings.Instance.LicenseSubFolder = string.Empty;
                Directory.Delete(folder, true);
            }
        }
    }
}
