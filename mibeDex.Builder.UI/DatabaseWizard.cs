/*
 * Drives a wizard that collects build settings page by page and then builds a package from them.
 * Each page is wrapped in a PageHelper held in wPages. Next asks the current page to validate and
 * to name its successor, and pushes the page it leaves onto visitedPages so Back retraces the
 * route actually taken. Save and Build both walk the chain from the first page through
 * GetNextPage, letting each page on that route write into a fresh BuilderContext. Save then
 * serializes the context to XML, while Build hands it to a SnapshotBuilder run on a
 * BackgroundWorker behind a modal progress form. A static license, validated lazily, gates
 * building and sets the version label.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using mibeDex.Builder.Core;
using mibeDex.Builder.UI.Resources.Text;
using mibeDex.Builder.UI.WizardPages;
using System.IO;
using mibeDex.Licensing;
using mibeDex.Builder.License.UI;
using System.Configuration;

namespace mibeDex.Builder.UI
{
    [LicenseProvider(typeof(mibeDexLicenseProvider))]
    public partial class DatabaseWizard : Form
    {
        #region Variables and constructors
        /// <summary>
        /// Static, so one validated license is shared by all wizard instances; null means not yet
        /// validated, and InitializeLicense only calls LicenseManager.Validate while it is null.
        /// </summary>
        static mibeDexLicense license;
        PageHelper currentPage;
        /// <summary>
        /// History of pages left with Next; its count is zero exactly while the start page is
        /// shown, which is what IsFirstPage tests.
        /// </summary>
        Stack<PageHelper> visitedPages;
        /// <summary>
        /// Every page in the fixed order built in InitMembers: index 0 is the start page and the
        /// last index the preferences page, which btnBuild_Click casts to ucPreferences.
        /// </summary>
        WizardPageCollection wPages;
        /// <summary>
        /// Path of the settings file last loaded from the start page, or empty; used as the default
        /// name offered by the save dialog.
        /// </summary>
        string configFile;
        BackgroundWorker bgWorker;
        InfoForm infoForm;
        /// <summary>
        /// Context assembled by the most recent Build; Save builds its own local context instead.
        /// </summary>
        BuilderContext context;
        /// <summary>
        /// Set by the worker thread in SnapshotBuilder_DoWork and read by btnBuild_Click once the
        /// modal progress form has closed.
        /// </summary>
        bool builderException;

        public DatabaseWizard()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitializeLicense()
        {
            if (license == null)
            {
                license = (mibeDexLicense) LicenseManager.Validate(typeof(DatabaseWizard), new ProductBuilder());
            }
        }

        /// <summary>
        /// Returns true only for Valid or Trial status; a null license counts as invalid.
        /// </summary>
        private bool ValidateLicense()
        {
            InitializeLicense();

            if (license == null)
                return false;

            // in trial or licensed states license is valid
            if (license.LicenseStatus == LicenseValidationStatus.Valid ||
                license.LicenseStatus == LicenseValidationStatus.Trial)
                return true;
            else
                // in expired, cancelled, failed or message not found states license is not valid
                return false;
        }

        /// <summary>
        /// Builds the label as "Version: " plus the assembly version and one status suffix: ",
        /// Trial", ", Licensed", ", Expired" for an expired or null license, and no suffix for any
        /// other status.
        /// </summary>
        private void InitVersion()
        {
            AssemblyInfo info = new AssemblyInfo();
            lblVersion.Text = "Version: " + info.Version;

            // add information about license
            InitializeLicense();
            if (license != null)
            {
                if (license.LicenseStatus == LicenseValidationStatus.Trial)
                {
                    lblVersion.Text += ", Trial";
                }
                else if (license.LicenseStatus == LicenseValidationStatus.Valid)
                {
                    lblVersion.Text += ", Licensed";
                }

                // if state is expired, return
                if (license.LicenseStatus == LicenseValidationStatus.Expired)
                {
                    lblVersion.Text += ", Expired";
                    return;
                }
            }
            else
            {
                lblVersion.Text += ", Expired";
            }
        }

        /// <summary>
        /// The order of the Add calls defines the wPages indices, so adding a page after the
        /// preferences page would break the cast in btnBuild_Click.
        /// </summary>
        private void InitMembers()
        {
            // init buttons
            btnBack.Enabled = false;

            configFile = string.Empty;

            // prepare collections
            wPages = new WizardPageCollection();
            wPages.Add(new PageHelper(ucStartPage1, panStartPage, MessageResource.FirstStepTitle, MessageResource.FirstStepDescription));
            wPages.Add(new PageHelper(ucSourceDatabase1, panSource, MessageResource.SourceDatabaseTitle, MessageResource.SourceDatabaseDescription));
            // new database
            wPages.Add(new PageHelper(ucDestinationType1, panDestinationType, MessageResource.DestinationTypeTitle, MessageResource.DestinationTypeDescription));
            wPages.Add(new PageHelper(ucDestinationCreateBlank1, panNewDestBlank, MessageResource.DestinationNewTitle, MessageResource.DestinationNewDescription));
            wPages.Add(new PageHelper(ucDestinationCreateFromBackup1, panNewDestBackup, MessageResource.DestinationBackupTitle, MessageResource.DestinationBackupDescription));
            wPages.Add(new PageHelper(ucDestinationCreateFromScript1, panNewDestScript, MessageResource.DestinationScriptTitle, MessageResource.DestinationScriptDescription));
            // existing database
            wPages.Add(new PageHelper(ucDestinationDatabase1, panDestinationExisting, MessageResource.DestinationExistingTitle, MessageResource.DestinationExistingDescription));

            wPages.Add(new PageHelper(ucCustomScripts1, panScripts, MessageResource.CustomScriptsTitle, MessageResource.CustomScriptsDescription));
            wPages.Add(new PageHelper(ucLoggingOptions1, panLoggings, MessageResource.LogginsTitle, MessageResource.LogginsDescription));
            wPages.Add(new PageHelper(ucEmailSettings1, panEmail, MessageResource.EmailTitle, MessageResource.EmailDescription));
            wPages.Add(new PageHelper(ucPreferences1, panFinal, MessageResource.LastStepTitle, MessageResource.LastStepDescription));
            visitedPages = new Stack<PageHelper>();

            // The static title and description labels are assigned before the first Show call
            // below.
            PageHelper.LabelTitle = lblTitle;
            PageHelper.LabelDescription = lblDescription;

            InitVersion();

            // Starts on the first page with an empty history, so Back stays disabled.
            currentPage = wPages[0];
            currentPage.Show();
        }

        /// <summary>
        /// ShowDialog blocks here until SnapshotBuilder_RunWorkerCompleted closes infoForm. That
        /// event is raised on the UI thread, so when this method returns the build has finished and
        /// builderException holds its final value.
        /// </summary>
        private void StartBackgroundWorker(SnapshotBuilder snapshotBuilder)
        {
            infoForm = new InfoForm(snapshotBuilder);

            bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler(SnapshotBuilder_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SnapshotBuilder_RunWorkerCompleted);

            bgWorker.RunWorkerAsync(snapshotBuilder);
            infoForm.ShowDialog(this);
        }

        private void OnSnapshotEvent(object sender, SnapshotBuilderEventArgs e)
        {
        }

        #endregion


        #region Methods: backgroungworker methods
        /// <summary>
        /// Runs on the worker thread. Exceptions are caught here instead of surfacing in
        /// RunWorkerCompleted's e.Error, so the outcome is carried by builderException; the two
        /// builder-specific types show their full ToString text, others only Message. The flag is
        /// reset first because the field persists between builds.
        /// </summary>
        private void SnapshotBuilder_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                builderException = false;
                var builder = (SnapshotBuilder)e.Argument;
                builder.Build();
                e.Result = builder;
            }
            catch (SchemaDataException sde)
            {
                Utils.ShowMessageBox(sde.ToString(), MessageBoxIcon.Error);
                builderException = true;
            }
            catch (BuilderOperationException boe)
            {
                Utils.ShowMessageBox(boe.ToString(), MessageBoxIcon.Error);
                builderException = true;
            }
            catch (Exception ex)
            {
                Utils.ShowMessageBox(ex.Message, MessageBoxIcon.Error);
                builderException = true;
            }
        }

        /// <summary>
        /// Closing the progress form ends its ShowDialog call in StartBackgroundWorker, which lets
        /// btnBuild_Click continue.
        /// </summary>
        private void SnapshotBuilder_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (infoForm != null)
            {
                infoForm.Close();
            }
            infoForm = null;
        }
        #endregion
        #region Methods: navigation

        /// <summary>
        /// The argument is unused; a page counts as first exactly when no page has been pushed by
        /// Next.
        /// </summary>
        private bool IsFirstPage(PageHelper ph)
        {
            return visitedPages.Count == 0;
        }

        /// <summary>
        /// A page is last when it names no successor; Save and Build stop their walks at the same
        /// point.
        /// </summary>
        private bool IsLastPage(PageHelper ph)
        {
            return (ph.Page.GetNextPage(wPages) == null);
        }

        #endregion


        #region Methods: event

        /// <summary>
        /// The current page decides both whether it may be left (ValidateEntry) and which page
        /// follows (GetNextPage), so the route can differ between runs; PrepareToShow receives all
        /// pages before the new page is displayed.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (IsLastPage(currentPage))
            {
                return;
            }

            // apply page rules
            if (!currentPage.Page.ValidateEntry(false))
            {
                return;
            }
            currentPage.Page.MoveNext();

            // perform page exchange
            currentPage.Hide();

            // Pushing the page actually left, rather than relying on its position in wPages, lets
            // Back return along the route taken.
            visitedPages.Push(currentPage);

            currentPage = currentPage.Page.GetNextPage(wPages);
            currentPage.Page.PrepareToShow(wPages);

            currentPage.Show();

            btnBack.Enabled = true;
            if (IsLastPage(currentPage))
            {
                btnNext.Enabled = false;
            }
            else
            {
                btnNext.Enabled = true;
            }
        }

        /// <summary>
        /// Going back skips validation; MoveBack is called on the page being left, and the previous
        /// page is restored from the history.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (IsFirstPage(currentPage))
            {
                return;
            }

            currentPage.Page.MoveBack();

            // perform page exchange
            currentPage.Hide();

            currentPage = visitedPages.Pop();
            currentPage.Show();

            btnBack.Enabled = !IsFirstPage(currentPage);
            // The page just left is reachable again, so Next is always enabled after going back.
            btnNext.Enabled = true;
        }

        /// <summary>
        /// Only the current page is validated. Pages are collected by following GetNextPage from
        /// the start page, so pages off the chosen route write nothing into the saved context.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!currentPage.Page.ValidateEntry(false))
            {
                return;
            }

            BuilderContext context;
            PageHelper ph;
            // This local shadows the field, which only supplies the dialog's default name and is
            // not updated with the saved path; an empty result from the dialog means nothing is
            // written.
            string configFile = Utils.SaveFileDialog(MessageResource.WZSaveConfigDlgCaption,
                "xml files (*.xml)|*.xml|All files (*.*)|*.*", this.configFile);
            if (configFile.Trim() != string.Empty) 
            {
                try
                {
                    context = new BuilderContext();
                    ph = wPages[0];
                    while (ph != null)
                    {
                        ph.Page.WriteToContext(context);
                        ph = ph.Page.GetNextPage(wPages);
                    }

                    context.SaveToXml(configFile);
                    Utils.ShowMessageBox(string.Format(MessageResource.WZConfigSaveConfirm,
                        Environment.NewLine, configFile), MessageBoxIcon.Information);
                }
                catch (BuilderSerializationException bse)
                {
                    Utils.ShowMessageBox(bse.ToString(), MessageBoxIcon.Error);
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

        /// <summary>
        /// Clearing the static license forces a fresh validation on every build, so a license
        /// activated or expired while the wizard is open is taken into account.
        /// </summary>
        private void btnBuild_Click(object sender, EventArgs e)
        {
            // validate license (create new license object)
            license = null;
            if (!ValidateLicense())
            {
                LicenseActivation act = new LicenseActivation();
                act.ShowDialog(this);

                return;
            }


            // Refreshes the version label with the status just validated.
            InitVersion();

            if (!currentPage.Page.ValidateEntry(false))
            {
                // do not build
                return;
            }

            // Same route walk as Save, but the context is kept in the field.
            context = new BuilderContext();
            PageHelper ph = wPages[0];
            while (ph != null)
            {
                ph.Page.WriteToContext(context);
                ph = ph.Page.GetNextPage(wPages);
            }

            string outputDirectory = FileHelper.GetDirectoryName(context.Preferences.OutputName);

            // The extra warning text is included only when the preferences page's
            // DeleteFilesOutputFolder is true; otherwise an empty string fills that format
            // argument.
            string deleteMessage = ((ucPreferences)(wPages[wPages.Count - 1].Page)).DeleteFilesOutputFolder ?
                string.Format(MessageResource.WZFileDeleteMessage, outputDirectory, Environment.NewLine) : string.Empty;

            DialogResult dr = MessageBox.Show(string.Format(MessageResource.WZPackageConfirmation, 
                outputDirectory, Environment.NewLine, deleteMessage),
                InternalSettings.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dr == DialogResult.No)
            {
                return;
            }


            SnapshotBuilder snapshotBuilder = new SnapshotBuilder(context);

            // The strong name key file is set only when appSettings holds a KeyFile entry, and is
            // trimmed of surrounding spaces.
            if (ConfigurationManager.AppSettings["KeyFile"] != null)
                // use strong name key file stored in appSettings.KeyFile
                BuilderSettings.StrongNameFile = ConfigurationManager.AppSettings["KeyFile"].Trim();

            StartBackgroundWorker(snapshotBuilder);

            // Reached only after the modal progress form has closed, so the flag reflects this
            // build.
            if (!builderException)
            {
                Utils.ShowMessageBox(string.Format(MessageResource.WZSuccessConfirm,
                    Environment.NewLine, context.Preferences.OutputName), MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Raised for every close, including the Exit button and the Escape key mapped through
        /// CancelButton; answering No keeps the wizard open.
        /// </summary>
        private void DatabaseWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult dr = MessageBox.Show(MessageResource.ExitConfirm, InternalSettings.Caption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dr == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A new configuration resets every page in wPages, not only those on the current route.
        /// Loading a file reads it into a BuilderContext and lets every page pull its values from
        /// it; on any failure configFile is cleared so the path is not offered as the save default.
        /// </summary>
        private void FirstPageCompleted(object sender, FirstPageEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.SettingsChanged == false)
            {
                return;
            }

            if (e.NewConfiguration)
            {
                // reset all pages
                configFile = string.Empty;
                foreach (PageHelper ph in wPages)
                {
                    ph.Page.Reset();
                }
            }
            else
            {
                // An empty selection leaves the pages as they are.
                if (e.SelectedFile == string.Empty)
                {
                    // do nothing
                    return;
                }

                if (!File.Exists(e.SelectedFile))
                {
                    Utils.ShowMessageBox(MessageResource.WZConfigFileNotFound);
                    return;
                }


                try
                {
                    configFile = e.SelectedFile; 

                    BuilderContext context = BuilderContext.CreateFromXml(e.SelectedFile);
                    foreach (PageHelper ph in wPages)
                    {
                        ph.Page.ReadFromContext(context);
                    }
                }
                catch (BuilderSerializationException bse)
                {
                    configFile = string.Empty;
                    Utils.ShowMessageBox(bse.ToString(), MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    configFile = string.Empty;
                    Utils.ShowMessageBox(ex.Message, MessageBoxIcon.Error);
                }

            }
        }
        #endregion

        /// <summary>
        /// An invalid license only shows a modeless notice owned by the wizard; the wizard stays
        /// usable, and Build checks the license again.
        /// </summary>
        private void DatabaseWizard_Load(object sender, EventArgs e)
        {
            if (!ValidateLicense())
            {
                // show about dialog (console/UI shows expiration dialog)
                LicenseExpiration about = new LicenseExpiration();
                about.Show(this);
            }
        }
    }
}
