/*
 * A Windows Forms wizard that collects package-build settings page by page, then saves them to an
 * XML file or builds the package from them. All pages sit in wPages in a fixed order, each page
 * picks its own successor through GetNextPage, and the visitedPages stack records the route taken
 * so Back can retrace it. Saving and building both walk the successor chain from the first page,
 * letting each page reached write into a fresh BuilderContext. A build first passes license checks
 * and a confirmation. It then runs a SnapshotBuilder on a BackgroundWorker while an InfoForm is
 * shown modally, and the completion handler closes that form and reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using mibeDex.Builder.Core;
using mibeDex.Builder.UI.Properties;
using mibeDex.Builder.UI.Resources.Text;
using mibeDex.Builder.UI.WizardPages;
using mibeDex.Licensing.SqlServer;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.Builder.UI
{
    public partial class Wizard : Form
    {
        /// <summary>
        /// The page on screen; it starts as wPages[0] and changes only in the Next and Back
        /// handlers.
        /// </summary>
        private PageHelper currentPage = null;
        /// <summary>
        /// The pages left through Next, with the most recent on top; an empty stack is what marks
        /// the current page as the first one.
        /// </summary>
        private Stack<PageHelper> visitedPages = null;
        /// <summary>
        /// Every page, in the order added in InitMembers; index 0 (start page) and the last index
        /// (preferences page, cast in btnBuild_Click) are relied on by position.
        /// </summary>
        private WizardPageCollection wPages = null;
        /// <summary>
        /// The path of the last loaded configuration, offered as the default name in the save
        /// dialog; it is cleared on a new configuration or a failed load.
        /// </summary>
        private string configFile = null;
        private BackgroundWorker bgWorker = null;
        private InfoForm infoForm = null;
        /// <summary>
        /// Rebuilt on each build click; IsSqlServerVersionCoveredByLicense and the completion
        /// handler read it, so they depend on btnBuild_Click having filled it first.
        /// </summary>
        private BuilderContext context = null;

        public Wizard()
        {
            // Must run before InitMembers, which uses the controls and panels this creates.
            InitializeComponent();
            InitMembers();
        }

        #region private members

        /// <summary>
        /// True when the store exists and the product is licensed (checked with false) or still in
        /// trial; a missing store counts as unlicensed.
        /// </summary>
        private bool ValidateLicense()
        {
            if (SqlLicenseStore.Instance == null) return false;

            if (SqlLicenseStore.Instance.IsProductLicensed(false)) return true;

            if (SqlLicenseStore.Instance.InTrial()) return true;

            return false;
        }

        /// <summary>
        /// Connects to the source server described in the context, sets the store's target platform
        /// from that server's version, and re-checks the license with true; any exception,
        /// including a failed connection, is treated as covered, so the build goes on.
        /// </summary>
        private bool IsSqlServerVersionCoveredByLicense()
        {
            try
            {
                SQLServer sqlServer = mibeDex.Builder.Core.Utils.CreateSqlServer(
                                        context.SourceServer.Name,
                                        context.SourceServer.Database.Name,
                                        context.SourceServer.SqlAuthenticationType,
                                        context.SourceServer.Username,
                                        context.SourceServer.Password,
                                        context.SourceServer.ConnectionTimeout,
                                        context.SourceServer.Pooled);

                SqlLicenseStore.Instance.TargetPlatform = sqlServer.Version.GetTargetPlatform();
                return SqlLicenseStore.Instance.IsProductLicensed(true);
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Runs the same checks in the same order as ValidateLicense and maps each result to label
        /// text; a missing store reads as "Expired".
        /// </summary>
        private string GetLicenseStatusForUI()
        {
            if (SqlLicenseStore.Instance == null) return "Expired";

            if (SqlLicenseStore.Instance.IsProductLicensed(false)) return "Licensed";

            if (SqlLicenseStore.Instance.InTrial()) return "Trial";

            return "Expired";
        }

        private void InitMembers()
        {
            // The wizard opens on the first page, where there is nothing to go back to.
            this.btnBack.Enabled = false;
            this.configFile = string.Empty;

            this.wPages = new WizardPageCollection();
            // The order of these calls sets the indexes: index 0 is the page shown first and where
            // Save and Build start their chain, and the last entry must be the preferences page
            // that btnBuild_Click casts to ucPreferences.
            this.wPages.Add(new PageHelper(this.ucStartPage1, this.panStartPage, MessageResource.FirstStepTitle, MessageResource.FirstStepDescription));
            this.wPages.Add(new PageHelper(this.ucSourceDatabase1, this.panSource, MessageResource.SourceDatabaseTitle, MessageResource.SourceDatabaseDescription));
            this.wPages.Add(new PageHelper(this.ucDestinationType1, this.panDestinationType, MessageResource.DestinationTypeTitle, MessageResource.DestinationTypeDescription));
            this.wPages.Add(new PageHelper(this.ucDestinationCreateBlank1, this.panNewDestBlank, MessageResource.DestinationNewTitle, MessageResource.DestinationNewDescription));
            this.wPages.Add(new PageHelper(this.ucDestinationCreateFromBackup1, this.panNewDestBackup, MessageResource.DestinationBackupTitle, MessageResource.DestinationBackupDescription));
            this.wPages.Add(new PageHelper(this.ucDestinationCreateFromScript1, this.panNewDestScript, MessageResource.DestinationScriptTitle, MessageResource.DestinationScriptDescription));
            this.wPages.Add(new PageHelper(this.ucDestinationDatabase1, this.panDestinationExisting, MessageResource.DestinationExistingTitle, MessageResource.DestinationExistingDescription));
            this.wPages.Add(new PageHelper(this.ucCustomScripts1, this.panScripts, MessageResource.CustomScriptsTitle, MessageResource.CustomScriptsDescription));
            this.wPages.Add(new PageHelper(this.ucLoggingOptions1, this.panLoggings, MessageResource.LogginsTitle, MessageResource.LogginsDescription));
            this.wPages.Add(new PageHelper(this.ucEmailSettings1, this.panEmail, MessageResource.EmailTitle, MessageResource.EmailDescription));
            this.wPages.Add(new PageHelper(this.ucPreferences1, this.panFinal, MessageResource.LastStepTitle, MessageResource.LastStepDescription));

            this.visitedPages = new Stack<PageHelper>();

            // The header labels are handed to PageHelper as static members, shared by all pages,
            // and are set before the first page is shown.
            PageHelper.LabelTitle = this.lblTitle;
            PageHelper.LabelDescription = this.lblDescription;

            this.InitVersion();

            this.currentPage = this.wPages[0];
            this.currentPage.Show();
        }

        private void InitVersion()
        {
            AssemblyInfo assemblyInfo = new AssemblyInfo();
            // Produces text such as "Version <assembly version>, Trial"; btnBuild_Click calls this
            // again so the label shows the license status at build time.
            this.versionLabel.Text = string.Format("Version {0}, {1}", assemblyInfo.Version, this.GetLicenseStatusForUI());
        }

        private void LoadLayout()
        {
            // Runs from the Load handler rather than the constructor, and also wires the start
            // page's FirstPage event to FirstPageCompleted.
            this.panHeader.Controls.Add(new HorizontalLineColorLabel { Dock = DockStyle.Top });
            this.panel2.BackgroundImage = ImageManager.Instance.Wizard;
            
            this.ucStartPage1.FirstPage += new FirstPageEventHandler(this.FirstPageCompleted);
            this.HelpRequested += new HelpEventHandler(this.DatabaseWizard_HelpRequested); 
        }

        private void CheckProductUpdate()
        {
            // Only the exact value "0" turns the check off; a missing setting or any other value
            // runs the updater.
            string enabled = ConfigurationManager.AppSettings["CheckUpdates"];
            if (enabled != null && enabled == "0")
            {
                return;
            }

            var updater = new Updater();
            updater.Run();
        }

        private void StartBackgroundWorker(SnapshotBuilder snapshotBuilder)
        {
            // The progress form exists before the worker starts because the completion handler
            // closes it; ShowDialog blocks here until then, and the completion event is raised
            // through the UI message loop, which this dialog pumps.
            this.infoForm = new InfoForm(snapshotBuilder);
            this.bgWorker = new BackgroundWorker();
            this.bgWorker.DoWork += new DoWorkEventHandler(this.SnapshotBuilder_DoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SnapshotBuilder_RunWorkerCompleted);
            BuilderThreadData t = new BuilderThreadData { Builder = snapshotBuilder, Exception = null };
            bgWorker.RunWorkerAsync(t);
            this.infoForm.ShowDialog(this);
        }

        private void SnapshotBuilder_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; every exception is caught into the argument object and the
            // finally always sets it as the result, so the completion handler reads failures from
            // that object, not from e.Error.
            BuilderThreadData arg = (BuilderThreadData)e.Argument;
            try
            {
                arg.Builder.Build();
            }
            catch (Exception ex)
            {
                arg.Exception = ex;
            }
            finally
            {
                e.Result = arg;
            }
        }

        private void SnapshotBuilder_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closing the progress form ends the ShowDialog call in StartBackgroundWorker. No
            // exception reports success with the context's output name; schema, operation and
            // validation exceptions show their full ToString text, while any other type shows only
            // its Message.
            BuilderThreadData t = (BuilderThreadData)e.Result;
            if (this.infoForm != null) this.infoForm.Close();
            this.infoForm = null;

            if (t.Exception == null)
            {
                Utils.ShowMessageBox(string.Format(MessageResource.WZSuccessConfirm, Environment.NewLine, context.Preferences.OutputName),
                    MessageBoxIcon.Information);
            }
            else
            {
                if (t.Exception is BuilderAdalException)
                {

                    MissingAdalSqlForm adalWindow = new MissingAdalSqlForm();
                    adalWindow.ShowDialog(this);
                }
                else if (t.Exception is SchemaDataException ||
                    t.Exception is BuilderOperationException || t.Exception is BuilderValidationException)
                {
                    Utils.ShowMessageBox(t.Exception.ToString(), MessageBoxIcon.Error);
                }
                else
                {
                    Utils.ShowMessageBox(t.Exception.Message, MessageBoxIcon.Error);
                }
            }
        }

        private void OnSnapshotEvent(object sender, SnapshotBuilderEventArgs e)
        {
        }

        private bool IsFirstPage(PageHelper ph)
        {
            // The argument is ignored; only the stack matters, so the page reached by Back with an
            // empty stack counts as first.
            return (this.visitedPages.Count == 0);
        }

        private bool IsLastPage(PageHelper ph)
        {
            // A page is last when it reports no successor among the collection.
            return (ph.Page.GetNextPage(this.wPages) == null);
        }

        #endregion

        #region event handlers

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Validation runs before MoveNext, so an invalid page is neither advanced nor hidden.
            if (this.IsLastPage(this.currentPage)) return;

            if (!this.currentPage.Page.ValidateEntry(false)) return;

            this.currentPage.Page.MoveNext();

            this.currentPage.Hide();
            // Pushed before currentPage is reassigned, so the stack holds the route Back will
            // retrace.
            this.visitedPages.Push(currentPage);
            // Asked after MoveNext, so the successor is chosen from whatever state MoveNext left
            // on the page.
            this.currentPage = this.currentPage.Page.GetNextPage(wPages);
            this.currentPage.Page.PrepareToShow(this.wPages);
            this.currentPage.Show();

            // The stack now holds at least one page.
            this.btnBack.Enabled = true;

            if (IsLastPage(this.currentPage))
            {
                this.btnNext.Enabled = false;
            }
            else
            {
                this.btnNext.Enabled = true;
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Unlike Next, going back does not validate or call PrepareToShow, so the popped page
            // shows with the state it already had.
            if (IsFirstPage(this.currentPage)) return;

            this.currentPage.Page.MoveBack();

            this.currentPage.Hide();
            this.currentPage = this.visitedPages.Pop();
            this.currentPage.Show();

            this.btnBack.Enabled = !IsFirstPage(this.currentPage);
            // The popped page was left earlier through Next, which needs a successor.
            this.btnNext.Enabled = true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the current page is validated; the other pages write whatever they hold.
            if (!this.currentPage.Page.ValidateEntry(false)) return;

            PageHelper ph = null;
            BuilderContext context = null;
            string fileName = Utils.SaveFileDialog(MessageResource.WZSaveConfigDlgCaption, "xml files (*.xml)|*.xml|All files (*.*)|*.*", this.configFile);
            // An empty or whitespace-only name saves nothing.
            if (!(fileName.Trim() == string.Empty))
            {
                try
                {
                    context = new BuilderContext();
                    ph = this.wPages[0];
                    // Follows the successor chain from the first page, so only pages on the
                    // current route write to the context, whether or not they were visited.
                    while (ph != null)
                    {
                        ph.Page.WriteToContext(context);
                        ph = ph.Page.GetNextPage(this.wPages);
                    }

                    context.SaveToXml(fileName);
                    Utils.ShowMessageBox(string.Format(MessageResource.WZConfigSaveConfirm, Environment.NewLine, fileName),
                    MessageBoxIcon.Information);
                }
                catch (BuilderSerializationException ex)
                {
                    // Serialization failures show the full exception text; other failures show
                    // just the message.
                    Utils.ShowMessageBox(ex.ToString(), MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    Utils.ShowMessageBox(ex.Message, MessageBoxIcon.Error);
                }
            }
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
           Close();
        }

        private void btnBuild_Click(object sender, EventArgs e)
        {
            // A failed license check shows the expiration form without blocking and stops the
            // build; the version label is refreshed only once the check passes.
            if (!ValidateLicense())
            {
                LicenseExpiration licenseExpiration = new LicenseExpiration();
                licenseExpiration.Show(this);
                return;
            }
            this.InitVersion();

            if (!this.currentPage.Page.ValidateEntry(false)) return;

            PageHelper ph = null;
            SnapshotBuilder builder = null;

            // Every page on the current route writes into this new context, which
            // IsSqlServerVersionCoveredByLicense needs for the source server details.
            this.context = new BuilderContext();
            ph = this.wPages[0];
            while (ph != null)
            {
                ph.Page.WriteToContext(context);
                ph = ph.Page.GetNextPage(this.wPages);
            }

            if (!IsSqlServerVersionCoveredByLicense())
            {
                MessageBox.Show(string.Format(MessageResource.LicenseSqlServerNotCovered, this.context.SourceServer.Name), InternalSettings.Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string outputFolder = FileHelper.GetDirectoryName(this.context.Preferences.OutputName);
            // The extra delete warning is added only when the preferences page asks for output
            // folder files to be deleted; otherwise an empty string fills its slot in the
            // confirmation text.
            string deleteFilesMessage = (this.wPages[this.wPages.Count - 1].Page as ucPreferences).DeleteFilesOutputFolder ? string.Format(MessageResource.WZFileDeleteMessage, outputFolder, Environment.NewLine) : string.Empty;
            if (
                MessageBox.Show(string.Format(MessageResource.WZPackageConfirmation, outputFolder, Environment.NewLine, deleteFilesMessage),
                    InternalSettings.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            builder = new SnapshotBuilder(this.context);

            // A configured key file path is trimmed and stored in the static BuilderSettings
            // before the build starts; without the setting, the existing value stays.
            if (ConfigurationManager.AppSettings["KeyFile"] != null)
            {
                BuilderSettings.StrongNameFile = ConfigurationManager.AppSettings["KeyFile"].Trim();
            }

            this.StartBackgroundWorker(builder);
        }

        private void versionLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AboutForm about = new AboutForm();
            about.ShowDialog(this);
        }

        private void DatabaseWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asked on every close, from the Exit button, Escape (via CancelButton) or the title
            // bar; answering No cancels the close.
            if (MessageBox.Show(MessageResource.ExitConfirm, InternalSettings.Caption, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
        }

        private void FirstPageCompleted(object sender, FirstPageEventArgs e)
        {
            // Nothing happens unless the start page reports changed settings.
            if (e == null) return;

            if (!e.SettingsChanged) return;

            // A new configuration clears the remembered file and resets every page, not just those
            // on the current route.
            if (e.NewConfiguration)
            {
                this.configFile = string.Empty;
                foreach (PageHelper item in this.wPages)
                {
                    item.Page.Reset();
                }
            }
            else
            {
                // An empty selection is ignored silently, while a path that no longer exists gets
                // a message.
                if (e.SelectedFile == string.Empty) return;
                if (!File.Exists(e.SelectedFile))
                {
                    Utils.ShowMessageBox(MessageResource.WZConfigFileNotFound);
                    return;
                }
                try
                {
                    this.configFile = e.SelectedFile;
                    // Every page reads from the loaded context; any failure clears the remembered
                    // file so a later save does not default to it.
                    BuilderContext context = BuilderContext.CreateFromXml(e.SelectedFile);
                    foreach (PageHelper item in this.wPages)
                    {
                        item.Page.ReadFromContext(context);
                    }
                }
                catch (BuilderSerializationException ex)
                {
                    this.configFile = string.Empty;
                    Utils.ShowMessageBox(ex.ToString(), MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    this.configFile = string.Empty;
                    Utils.ShowMessageBox(ex.Message, MessageBoxIcon.Error);
                }
            }
        }

        private void DatabaseWizard_Load(object sender, EventArgs e)
        {
            // Layout first, then the update check, then the license check, whose expiration form
            // does not block the wizard; btnBuild_Click checks the license again.
            this.LoadLayout();
            this.CheckProductUpdate();
            if (!ValidateLicense())
            {
                LicenseExpiration licenseExpiration = new LicenseExpiration();
                licenseExpiration.Show(this);
            }
        }

        private void DatabaseWizard_HelpRequested(object sender, HelpEventArgs e)
        {
            // With no help file present, the help request does nothing.
            if (FileHelper.FileExists(InternalSettings.HELP_FILE))
            {
                Help.ShowHelp(this, InternalSettings.HELP_FILE);
            }
        }

        #endregion

        /// <summary>
        /// Carries the builder to the worker as its argument and comes back as its result, with
        /// Exception set by SnapshotBuilder_DoWork when the build throws.
        /// </summary>
        private class BuilderThreadData
        {
            public SnapshotBuilder Builder;
            public Exception Exception;
        }
    }
}
