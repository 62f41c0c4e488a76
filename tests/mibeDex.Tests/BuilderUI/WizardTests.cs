using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using mibeDex.Builder.UI;
using mibeDex.Builder.UI.WizardPages;
using mibeDex.Licensing.SqlServer;
using mibeDex.Tests.Builder;
using mibeDex.Utils;
using SqlServerStandIn;
using Xunit;
using static mibeDex.Tests.BuilderUI.UiDriver;

namespace mibeDex.Tests.BuilderUI
{
    /// <summary>
    /// The builder wizard opened as Program.Main opens it, behind a fresh licence store (trial),
    /// against the SQL Server stand-in, and worked through its own buttons and pages.
    /// </summary>
    [Collection("WinForms")]
    public class WizardTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "builder-ui-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;
        private readonly UiDriver driver = new UiDriver();
        private Wizard wizard;

        public WizardTests()
        {
            Directory.CreateDirectory(folder);
            SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), Path.Combine(folder, "license"));
            server = new StandInServer(0, Path.Combine(folder, "data"));
            server.Start();
            using (SqlConnection c = new SqlConnection("Data Source=" + Server + ";Initial Catalog=master;User ID=sa;Password=x;Pooling=false"))
            {
                c.Open();
                new SqlCommand("CREATE DATABASE Shop", c).ExecuteNonQuery();
                c.ChangeDatabase("Shop");
                new SqlCommand("CREATE TABLE dbo.Customer (Id int NOT NULL CONSTRAINT PK_Customer PRIMARY KEY, Name nvarchar(100) NOT NULL)", c).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            if (wizard != null && !wizard.IsDisposed)
            {
                wizard.FormClosing += (s, e) => e.Cancel = false;
                driver.Answers.Clear();
                wizard.Close();
                wizard.Dispose();
            }
            driver.Dispose();
            SqlConnection.ClearAllPools();
            server.Dispose();
            Directory.Delete(folder, true);
        }

        private string Server { get { return "127.0.0.1," + server.Port; } }

        private string Title { get { return Field<Label>(wizard, "lblTitle").Text; } }

        private Wizard Open()
        {
            wizard = new Wizard();
            wizard.Show();
            Application.DoEvents();
            return wizard;
        }

        /// <summary>Next; the message the page answered with, or null when it moved on.</summary>
        private string Next()
        {
            int seen = driver.Seen.Count;
            Click(wizard, "btnNext");
            return driver.Seen.Count > seen ? driver.Seen.Last() : null;
        }

        private static void Login(ucSqlServer sql, string server)
        {
            sql.ServerName = server;
            sql.SqlAuthenticationType = SqlAuthenticationTypeEnum.SqlServer;
            sql.Username = "sa";
            sql.Password = "x";
        }

        private T Page<T>(string name) { return Field<T>(wizard, name); }

        /// <summary>New configuration: source Shop, existing destination, the package at output.</summary>
        private void FillToPreferences(string output)
        {
            Next();
            Login(Field<ucSqlServer>(Page<ucSourceDatabase>("ucSourceDatabase1"), "ucSqlServer"), Server);
            Field<ComboBox>(Page<ucSourceDatabase>("ucSourceDatabase1"), "databasesComboBox").Text = "Shop";
            Next();
            Next();
            ucDestinationDatabase destination = Page<ucDestinationDatabase>("ucDestinationDatabase1");
            Login(Field<ucSqlServer>(destination, "ucSqlServer"), Server);
            Field<ComboBox>(destination, "cmbDatabases").Text = "ShopCopy";
            Assert.Null(Next());
            Next();
            Next();
            Assert.Null(Next());
            Field<TextBox>(Page<ucPreferences>("ucPreferences1"), "txtOutputName").Text = output;
        }

        [Fact]
        public void OpensWithVersionAndTrial()
        {
            Open();
            Assert.Matches(@"^Version [0-9.]+, Trial$", Field<LinkLabel>(wizard, "versionLabel").Text);
            Assert.Equal("Package Configuration", Title);
            Assert.False(Field<Button>(wizard, "btnBack").Enabled);
        }

        [Fact]
        public void NewWalksEveryPageInOrderAndRefusesEmptyRequiredFields()
        {
            Open();
            Assert.Null(Next());
            Assert.Equal("Source Database", Title);
            Assert.Equal("Enter the source server.", Next());
            ucSqlServer source = Field<ucSqlServer>(Page<ucSourceDatabase>("ucSourceDatabase1"), "ucSqlServer");
            source.ServerName = Server;
            source.SqlAuthenticationType = SqlAuthenticationTypeEnum.SqlServer;
            Assert.Equal("Enter the user name for the source server.", Next());
            Login(source, Server);
            Assert.Equal("Enter the source database.", Next());
            Field<ComboBox>(Page<ucSourceDatabase>("ucSourceDatabase1"), "databasesComboBox").Text = "Shop";
            Assert.Null(Next());

            // Each way of making the destination, each refusing its empty fields.
            Assert.Equal("Destination Database", Title);
            ucDestinationType type = Page<ucDestinationType>("ucDestinationType1");
            Field<RadioButton>(type, "optCreate").Checked = true;
            Assert.Null(Next());
            Assert.Equal("New Blank Destination Database", Title);
            Assert.Equal("Enter the destination server.", Next());
            Login(Field<ucSqlServer>(Page<ucDestinationCreateBlank>("ucDestinationCreateBlank1"), "ucSqlServer1"), Server);
            Assert.Equal("Enter the name of the new database.", Next());
            Click(wizard, "btnBack");
            Field<RadioButton>(type, "optNewBackup").Checked = true;
            Assert.Null(Next());
            Assert.Equal("New Destination Database from a Backup", Title);
            Assert.Equal("Enter the backup file to restore the new database from.", Next());
            Click(wizard, "btnBack");
            Field<RadioButton>(type, "optNewScript").Checked = true;
            Assert.Null(Next());
            Assert.Equal("New Destination Database from a Script", Title);
            ucDestinationCreateFromScript script = Page<ucDestinationCreateFromScript>("ucDestinationCreateFromScript1");
            Login(Field<ucSqlServer>(script, "ucSqlServer1"), Server);
            Field<TextBox>(script, "txtName").Text = "ShopCopy";
            Assert.Equal("Enter the script that creates the new database.", Next());
            Click(wizard, "btnBack");
            Field<RadioButton>(type, "optExisting").Checked = true;
            Assert.Null(Next());
            Assert.Equal("Existing Destination Database", Title);
            Assert.Equal("Enter the destination server.", Next());
            ucDestinationDatabase existing = Page<ucDestinationDatabase>("ucDestinationDatabase1");
            Login(Field<ucSqlServer>(existing, "ucSqlServer"), Server);
            Assert.Equal("Enter the destination database.", Next());
            Field<ComboBox>(existing, "cmbDatabases").Text = "ShopCopy";
            Field<CheckBox>(existing, "chkBackup").Checked = true;
            Assert.Equal("Enter the backup file of the destination database.", Next());
            Field<CheckBox>(existing, "chkBackup").Checked = false;

            Assert.Null(Next());
            Assert.Equal("Custom Scripts", Title);
            Assert.Null(Next());
            Assert.Equal("Logging", Title);
            Assert.Null(Next());
            Assert.Equal("Email Notification", Title);
            Field<CheckBox>(Page<ucEmailSettings>("ucEmailSettings1"), "chkSendEmail").Checked = true;
            Assert.Equal("Enter the SMTP server.", Next());
            Field<CheckBox>(Page<ucEmailSettings>("ucEmailSettings1"), "chkSendEmail").Checked = false;
            Assert.Null(Next());
            Assert.Equal("Package", Title);
            Assert.False(Field<Button>(wizard, "btnNext").Enabled);
            Click(wizard, "btnSave");
            Assert.Equal("Enter the file name of the executable package.", driver.Seen.Last());
        }

        [Fact]
        public void RefreshListsTheDatabasesOfTheStandIn()
        {
            Open();
            Next();
            ucSourceDatabase page = Page<ucSourceDatabase>("ucSourceDatabase1");
            Login(Field<ucSqlServer>(page, "ucSqlServer"), Server);
            Click(page, "btnRefreshDatabase");
            ComboBox databases = Field<ComboBox>(page, "databasesComboBox");
            Assert.True(WaitFor(() => databases.Items.Contains("Shop")), string.Join(" | ", driver.Seen));
            databases.DroppedDown = false;
        }

        [Fact]
        public void BackupFileSetsAreRead()
        {
            string backup = Path.Combine(folder, "shop.bak");
            using (SqlConnection c = new SqlConnection("Data Source=" + Server + ";Initial Catalog=master;User ID=sa;Password=x;Pooling=false"))
            {
                c.Open();
                new SqlCommand("BACKUP DATABASE Shop TO DISK = '" + backup + "'", c).ExecuteNonQuery();
            }
            Open();
            Next();
            Login(Field<ucSqlServer>(Page<ucSourceDatabase>("ucSourceDatabase1"), "ucSqlServer"), Server);
            Field<ComboBox>(Page<ucSourceDatabase>("ucSourceDatabase1"), "databasesComboBox").Text = "Shop";
            Next();
            ucDestinationType type = Page<ucDestinationType>("ucDestinationType1");
            Field<RadioButton>(type, "optCreate").Checked = true;
            Field<RadioButton>(type, "optNewBackup").Checked = true;
            Assert.Null(Next());

            ucDestinationCreateFromBackup page = Page<ucDestinationCreateFromBackup>("ucDestinationCreateFromBackup1");
            driver.Files.Enqueue(backup);
            Click(page, "btnBrowseBackupFile");
            ListView sets = Field<ListView>(page, "listViewBackupInfo");
            Assert.True(sets.Items.Count == 1, string.Join(" | ", driver.Seen));
            Assert.Equal("Shop", sets.Items[0].SubItems[3].Text);
            Assert.Equal("1", sets.Items[0].SubItems[4].Text);
            Assert.True(sets.Items[0].Checked);
        }

        [Fact]
        public void SaveWritesTheConfigLoadReadsItBackAndTheCommandLineBuildsFromIt()
        {
            string config = Path.Combine(folder, "saved.xml");
            string package = Path.Combine(folder, "cmd", "Shop.exe");
            Open();
            FillToPreferences(package);
            driver.Files.Enqueue(config);
            Click(wizard, "btnSave");
            Assert.StartsWith("The settings were saved to:", driver.Seen.Last());
            Assert.True(File.Exists(config));
            wizard.FormClosing += (s, e) => e.Cancel = false;
            wizard.Close();

            Open();
            Field<RadioButton>(Page<ucStartPage>("ucStartPage1"), "optEdit").Checked = true;
            Field<TextBox>(Page<ucStartPage>("ucStartPage1"), "txtFilename").Text = config;
            Assert.Null(Next());
            Assert.Equal(Server, Field<ucSqlServer>(Page<ucSourceDatabase>("ucSourceDatabase1"), "ucSqlServer").ServerName);
            Assert.Equal("Shop", Field<ComboBox>(Page<ucSourceDatabase>("ucSourceDatabase1"), "databasesComboBox").Text);
            Assert.Equal("ShopCopy", Field<ComboBox>(Page<ucDestinationDatabase>("ucDestinationDatabase1"), "cmbDatabases").Text);
            Assert.Equal(package, Field<TextBox>(Page<ucPreferences>("ucPreferences1"), "txtOutputName").Text);

            string output = BuilderCmdTests.Run(folder, Path.Combine(BuilderCmdTests.Bin, "mibeDex.Builder.Cmd.exe"), config);
            Assert.Contains("successfully generated", output);
            Assert.True(File.Exists(package));
        }

        [Fact]
        public void BuildAsksRunsAndReportsThePackage()
        {
            string package = Path.Combine(folder, "out", "Shop.exe");
            Open();
            FillToPreferences(package);
            Click(wizard, "btnBuild");
            Assert.True(WaitFor(() => driver.Seen.Any(m => m.StartsWith("The executable package was built"))), string.Join(" | ", driver.Seen));
            Assert.StartsWith("The executable package is built in the folder:", driver.Seen[driver.Seen.Count - 2]);
            Assert.True(File.Exists(package));
        }

        [Fact]
        public void BuildIsRefusedOnceTheTrialHasExpired()
        {
            string store = Path.Combine(folder, "expired");
            Directory.CreateDirectory(store);
            File.WriteAllText(Path.Combine(store, "licenses.300.xml"), string.Format(
                "<LicenseStore product=\"300\"><Trial start=\"{0:yyyy-MM-ddTHH:mm:ssZ}\" /></LicenseStore>", DateTime.UtcNow.AddDays(-15)));
            SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), store);
            Open();
            Assert.EndsWith(", Expired", Field<LinkLabel>(wizard, "versionLabel").Text);
            Assert.True(WaitFor(() => Application.OpenForms.OfType<LicenseExpiration>().Any()));
            string package = Path.Combine(folder, "out", "Shop.exe");
            FillToPreferences(package);
            int notices = Application.OpenForms.OfType<LicenseExpiration>().Count();
            Click(wizard, "btnBuild");
            Assert.Equal(notices + 1, Application.OpenForms.OfType<LicenseExpiration>().Count());
            Assert.False(File.Exists(package));
            foreach (LicenseExpiration notice in Application.OpenForms.OfType<LicenseExpiration>().ToArray()) notice.Close();
        }

        [Fact]
        public void OlderWizardOpensTheLicenceActivationOnceTheTrialHasExpired()
        {
            string store = Path.Combine(folder, "expired");
            Directory.CreateDirectory(store);
            File.WriteAllText(Path.Combine(store, "licenses.300.xml"), string.Format(
                "<LicenseStore product=\"300\"><Trial start=\"{0:yyyy-MM-ddTHH:mm:ssZ}\" /></LicenseStore>", DateTime.UtcNow.AddDays(-15)));
            SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), store);
            using (DatabaseWizard older = new DatabaseWizard())
            {
                older.FormClosing += (s, e) => e.Cancel = false;
                older.Show();
                Application.DoEvents();
                Assert.EndsWith(", Expired", Field<Label>(older, "lblVersion").Text);
                Click(older, "btnBuild");
                Assert.Equal("form: mibeDex Builder - License Activation", driver.Seen.Last());
                foreach (LicenseExpiration notice in Application.OpenForms.OfType<LicenseExpiration>().ToArray()) notice.Close();
                older.Close();
            }
        }

        [Fact]
        public void AboutOpensAndExitAsks()
        {
            Open();
            Field<LinkLabel>(wizard, "versionLabel").GetType().GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Field<LinkLabel>(wizard, "versionLabel"), new object[] { new LinkLabelLinkClickedEventArgs(Field<LinkLabel>(wizard, "versionLabel").Links[0]) });
            Assert.Equal("form: About mibeDex Builder", driver.Seen.Last());

            driver.Answers.Enqueue(DialogResult.No);
            Click(wizard, "btnEnd");
            Assert.Equal("Do you want to exit the mibeDex Builder?", driver.Seen.Last());
            Assert.True(wizard.Visible);
            driver.Answers.Enqueue(DialogResult.Yes);
            Click(wizard, "btnEnd");
            Assert.True(WaitFor(() => !wizard.Visible));
        }
    }
}
