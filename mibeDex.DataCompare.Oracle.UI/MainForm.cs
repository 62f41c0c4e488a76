/*
 * Hosts the main MDI window. The constructor loads user settings, copies entries from the
 * application Settings into the core and Oracle engines' static configuration, builds the docked
 * output panel and tab manager, and loads the workspace. OnLoad then shows the landing page and
 * restores the saved window layout. Commands from the ribbon and from the workspace renderer go to
 * shared helpers that create or edit workspaces, servers and sessions and open ComparisonForm
 * children. Messages go through a UIMessageDispatcher built around the output control, so that
 * control must exist before any setting is applied. On closing, the child forms are closed and
 * then settings and workspace are saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle;
using mibeDex.DataCompare.Oracle.UI.DataOptions;
using mibeDex.DataCompare.Oracle.UI.DataOptions.Forms;
using mibeDex.DataCompare.Oracle.UI.Properties;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.Oracle.UI.Workspace;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Workspace;
using mibeDex.Licensing;
using mibeDex.Licensing.Oracle;

namespace mibeDex.DataCompare.Oracle.UI
{
    public partial class MainForm : Form
    {
        #region Constants

        /// <summary>
        /// Keys into Settings.Default. Each Apply method first looks the key up in
        /// Settings.Default.Properties, so a key missing from the settings leaves the engine's
        /// current value unchanged and raises no error.
        /// </summary>
        private const string ENABLE_ROW_SERIALIZATION_PROPERTY = "EnableRowSerialization";
        private const string ROW_SERIALIZATION_THRESHOLD_PROPERTY = "RowSerializationThreshold";
        private const string ENABLE_SCRIPT_SERIALIZATION_PROPERTY = "EnableScriptSerialization";
        private const string SCRIPT_SERIALIZATION_THRESHOLD_PROPERTY = "ScriptSerializationThreshold";
        private const string COMPLIANCE_LEVEL_PROPERTY = "ComplianceLevel";
        private const string DOCKING_STYLE_PROPERTY = "DockingStyle";
        private const string SANITIZE_UNICODE_DATA_PROPERTY = "SanitizeUnicodeData";
        private const string MAX_INLINE_CLOB_DATA_SIZE_PROPERTY = "MaxInlineClobDataSize";
        private const string MAX_INLINE_NCLOB_DATA_SIZE_PROPERTY = "MaxInlineNClobDataSize";
        private const string MAX_INLINE_BLOB_DATA_SIZE_PROPERTY = "MaxInlineBlobDataSize";
        /// <summary>
        /// Both collection values are accepted only when they are non-empty and at most 10
        /// characters long; see ApplyOracleApiSettings.
        /// </summary>
        private const string COLLECTION_TYPE_PROPERTY_DELIMITER = "CollectionPropertyDelimiter";
        private const string COLLECTION_PSEUDO_TYPE_TEMPLATE = "CollectionPseudoTypeTemplate";
        #endregion

        #region Private Fields
        /// <summary>
        /// Created in InitDockManager and used again to restore the output panel's collapsed state
        /// on load and to read its state and height on save.
        /// </summary>
        private MdiFormDockManager dockManager;
        private TabManager tabManager;
        /// <summary>
        /// Created in InitMembers before any setting is applied, because the message dispatcher
        /// writes into it and the Apply methods report invalid values through that dispatcher.
        /// </summary>
        private OutputUserControl outputControl;
        private UIMessageDispatcher messageDispatcher;
        /// <summary>
        /// The UISettings singleton, loaded in the constructor. It supplies the output panel
        /// height, the saved window geometry and the serialized data compare options, and receives
        /// them back in SaveSettings.
        /// </summary>
        private UISettings settings;
        /// <summary>
        /// Shown from OnLoad rather than the constructor, as an MDI child with no control box.
        /// </summary>
        private LandingForm landingForm;
        /// <summary>
        /// Numbers each ComparisonForm opened by StartComparison.
        /// </summary>
        private CompareFormIndexManager compareFormIndex;
        #endregion

        #region Constructor
        /// <summary>
        /// The order matters. InitMembers creates the dispatcher that the Apply methods write
        /// warnings to. LoadSettings must come before InitDockManager and LoadDataOptions, which
        /// read this.settings. AttachEventHandlers runs before LoadWorkspace, so the workspace's
        /// Loading and Loaded events already reach the dispatcher. ApplyUISettings also pushes
        /// sorting and history limits into the workspace before it is loaded.
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();
            this.InitMembers();
            this.InitStaticFields();            
            this.LoadSettings();
            this.ApplyUISettings();
            this.ApplyCoreApiSettings();
            this.ApplyOracleApiSettings();
            this.InitDockManager();
            this.InitTabManager();
            this.AttachEventHandlers();
            this.LoadWorkspace();
            this.LoadDataOptions();
            this.CheckProductUpdate();
        }
        #endregion

        #region Form Event Overrides
        /// <summary>
        /// The landing page is created as an MDI child, renderer handlers are attached, the saved
        /// geometry is applied, and any trial dialog is shown modally last.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitLandingPage();
            this.AttachWorkspaceRendererEventHandlers();
            this.RestoreMdiFormLayout();
            this.ApplyExtendedStyles();
            this.CheckTrial();
        }

        /// <summary>
        /// base.OnFormClosing raises FormClosing first. Each open MDI child, such as the landing
        /// page and comparison forms, is then closed before settings and workspace are written.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            foreach (Form childForm in this.MdiChildren)
            {
                childForm.Close();
            }

            this.SaveSettings();
            this.SaveWorkspace();
        }

        /// <summary>
        /// Setting Handled stops the help request from being passed on to parent controls once
        /// HelpManager has shown help.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            HelpManager.Instance.ShowHelp(this);
            hevent.Handled = true;
        }
        #endregion

        #region Initialization Methods
        /// <summary>
        /// Title and icon come from resources. UIMessageDispatcher.CreateInstance binds the
        /// singleton to the new output control, and the field keeps the resulting Instance for
        /// later WriteLine calls.
        /// </summary>
        private void InitMembers()
        {
            this.Text = TextResource.APPLICATION_DESCRIPTION;
            this.Icon = OracleImageManager.Instance.Icon;

            this.outputControl = new OutputUserControl();
            UIMessageDispatcher.CreateInstance(this.outputControl);
            this.messageDispatcher = UIMessageDispatcher.Instance;

            this.compareFormIndex = new CompareFormIndexManager();
        }

        /// <summary>
        /// Fills static fields that other classes read: the log folder under the machine-wide
        /// CommonApplicationData folder, the default caption and owner window for DialogHelper
        /// dialogs, and the images used by the grid image cells.
        /// </summary>
        private void InitStaticFields()
        {
            // Assign read/write folder
            InternalSettings.DEFAULT_LOG_FOLDER = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), UIInternalSettings.LOG_FOLDER);
           
            DialogHelper.DIALOG_CAPTION = TextResource.APPLICATION_NAME;
            DialogHelper.DIALOG_OWNER = this;

            EntityTypeImageDataCell.COLUMN_IMAGE = OracleImageManager.Instance.ColumnImage;
            EntityTypeImageDataCell.TABLE_IMAGE = OracleImageManager.Instance.TableImage;
            EntityTypeImageDataCell.VIEW_IMAGE = OracleImageManager.Instance.ViewImage;
            EntityTypeImageDataCell.PRIMARY_KEY_IMAGE = OracleImageManager.Instance.PrimaryKeyImage;
            EntityTypeImageDataCell.UNIQUE_CONSTRAINT_IMAGE = OracleImageManager.Instance.UniqueConstraintImage;
            EntityTypeImageDataCell.INDEX_IMAGE = OracleImageManager.Instance.IndexImage;
            EntityTypeImageDataCell.CUSTOM_INDEX_IMAGE = OracleImageManager.Instance.CustomIndexImage;

            EntityComparisonStatusImageDataCell.INVALID_IMAGE = OracleImageManager.Instance.InvalidImage;
            EntityComparisonStatusImageDataCell.EXCLUDED_IMAGE = OracleImageManager.Instance.ExcludedImage;
            EntityComparisonStatusImageDataCell.NOT_COMPARED_IMAGE = OracleImageManager.Instance.StatusUnknownImage;

            MappedSchemaButtonDataCell.MAPPING_IMAGE = OracleImageManager.Instance.BrokenLinkImage;

            TableOrViewImageDataCell.TABLE_IMAGE = OracleImageManager.Instance.TableImage;
            TableOrViewImageDataCell.VIEW_IMAGE = OracleImageManager.Instance.ViewImage;

            // Any exception while reading or converting GridSearchType sets grid search to None
            // instead of stopping start-up.
            try
            {
                XceedGridBase.SEARCH_TYPE = (XceedGridBase.SearchTypeEnum)Settings.Default.GridSearchType;
            }
            catch (Exception)
            {
                XceedGridBase.SEARCH_TYPE = XceedGridBase.SearchTypeEnum.None;
            }
        }

        /// <summary>
        /// Load fills the singleton before any later constructor step reads from it.
        /// </summary>
        private void LoadSettings()
        {
            this.settings = UISettings.Instance;
            this.settings.Load();
        }

        private void ApplyUISettings()
        {
            OracleWorkspace.Instance.SetSessionSorting(UISettings.Instance.SessionSorting);
            OracleWorkspace.Instance.MaxSessionHistory = UISettings.Instance.MaxSessionHistory;
        }

        /// <summary>
        /// Each setting sits in its own try block, so one bad value does not skip the rest. A wrong
        /// stored type makes the unboxing cast throw. That is reported in the output panel and
        /// replaced by the engine default: true for the two switches, a Reset call for the two
        /// thresholds. For example, a RowSerializationThreshold stored as text fails the (int) cast
        /// and ResetRowSerializationThreshold is called.
        /// </summary>
        private void ApplyCoreApiSettings()
        {
            
            object value;
            try
            {
                if (Settings.Default.Properties[ENABLE_ROW_SERIALIZATION_PROPERTY] != null)
                {
                    value = Settings.Default[ENABLE_ROW_SERIALIZATION_PROPERTY];
                    InternalSettings.SetRowSerializationStatus((bool)value);
                }
            }
            catch (Exception)
            {
                this.messageDispatcher.WriteLine(string.Format("Invalid setting: {0}. Default value will be used.", ENABLE_ROW_SERIALIZATION_PROPERTY));
                InternalSettings.SetRowSerializationStatus(true);
            }

            try
            {
                if (Settings.Default.Properties[ROW_SERIALIZATION_THRESHOLD_PROPERTY] != null)
                {
                    value = Settings.Default[ROW_SERIALIZATION_THRESHOLD_PROPERTY];
                    InternalSettings.SetRowSerializationThreshold((int)value);
                }
            }
            catch (Exception)
            {
                this.messageDispatcher.WriteLine(string.Format("Invalid setting: {0}. Default value will be used.", ROW_SERIALIZATION_THRESHOLD_PROPERTY));
                InternalSettings.ResetRowSerializationThreshold();
            }

            try
            {
                if (Settings.Default.Properties[ENABLE_SCRIPT_SERIALIZATION_PROPERTY] != null)
                {
                    value = Settings.Default[ENABLE_SCRIPT_SERIALIZATION_PROPERTY];
                    InternalSettings.SetScriptSerializationStatus((bool)value);
                }
            }
            catch (Exception)
            {
                this.messageDispatcher.WriteLine(string.Format("Invalid setting: {0}. Default value will be used.", ENABLE_SCRIPT_SERIALIZATION_PROPERTY));
                InternalSettings.SetScriptSerializationStatus(true);
            }

            try
            {
                if (Settings.Default.Properties[SCRIPT_SERIALIZATION_THRESHOLD_PROPERTY] != null)
                {
                    value = Settings.Default[SCRIPT_SERIALIZATION_THRESHOLD_PROPERTY];
                    InternalSettings.SetScriptSizeSerializationThreshold((int)value);
                }
            }
            catch (Exception)
            {
                this.messageDispatcher.WriteLine(string.Format("Invalid setting: {0}. Default value will be used.", SCRIPT_SERIALIZATION_THRESHOLD_PROPERTY));
                InternalSettings.ResetScriptSizeSerializationThreshold();
            }
        }

        /// <summary>
        /// Uses the same per-key pattern as ApplyCoreApiSettings, with extra validation for the
        /// three LOB inline sizes and the two collection strings.
        /// </summary>
        private void ApplyOracleApiSettings()
        {
            object value;
            try
            {
                if (Settings.Default.Properties[SANITIZE_UNICODE_DATA_PROPERTY] != null)
                {
                    value = Settings.Default[SANITIZE_UNICODE_DATA_PROPERTY];
                    OracleInternalSettings.SANITIZE_UNICODE_DATA = (bool)value;
                }
            }
            catch (Exception)
            {
                this.messageDispatcher.WriteLine(string.Format("Invalid setting: {0}. Default value will be used.", SANITIZE_UNICODE_DATA_PROPERTY));
                OracleInternalSettings.SANITIZE_UNICODE_DATA = true;
            }

            // The Is...InlineDataSizeValid checks fill this through ref with the reason a size was
            // rejected. It is shared by all three checks.
            string customMessage = null;
            try
            {
                if (Settings.Default.Properties[MAX_INLINE_CLOB_DATA_SIZE_PROPERTY] != null)
                {
                    value = Settings.Default[MAX_INLINE_CLOB_DATA_SIZE_PROPERTY];
                    // A size the validator rejects is reported with its reason and reset, and only
                    // accepted sizes are assigned. A non-int value throws at the cast and lands in
                    // the catch below.
                    if (!OracleInternalSettings.IsClobInlineDataSizeValid((int)value, ref customMessage))
                    {
                        this.messageDispatcher.WriteLine(string.Format("Invalid setting {0}: {1}. Default value will be used.", MAX_INLINE_CLOB_DATA_SIZE_PROPERTY, customMessage));
                        OracleInternalSettings.ResetClobInlineDataSize();
                    }
                    else
                    {
                        OracleInternalSettings.ClobInlineDataSize = (int)value;
                    }
                }
            }
            catch (Exception)
            {
                this.messageDispatcher.WriteLine(string.Format("Invalid setting: {0}. Default value will be used.", MAX_INLINE_CLOB_DATA_SIZE_PROPERTY));
                OracleInternalSettings.ResetClobInlineDataSize();
            }

            try
            {
                if (Settings.Default.Properties[MAX_INLINE_NCLOB_DATA_SIZE_PROPERTY] != null)
                {
                    value = Settings.Default[MAX_INLINE_NCLOB_DATA_SIZE_PROPERTY];
                    if (!OracleInternalSettings.IsNClobInlineDataSizeValid((int)value, ref customMessage))
                    {
                        this.messageDispatcher.WriteLine(string.Format("Invalid setting {0}: {1}. Default value will be used.", MAX_INLINE_NCLOB_DATA_SIZE_PROPERTY, customMessage));
                        OracleInternalSettings.ResetNClobInlineDataSize();
                    }
                    else
                    {
                        OracleInternalSettings.NClobInlineDataSize = (int)value;
                    }
                }
            }
            catch (Exception)
            {
                this.messageDispatcher.WriteLine(string.Format("Invalid setting: {0}. Default value will be used.", MAX_INLINE_NCLOB_DATA_SIZE_PROPERTY));
                OracleInternalSettings.ResetNClobInlineDataSize();
            }
            
            try
            {
                if (Settings.Default.Properties[MAX_INLINE_BLOB_DATA_SIZE_PROPERTY] != null)
                {
                    value = Settings.Default[MAX_INLINE_BLOB_DATA_SIZE_PROPERTY];
                    if (!OracleInternalSettings.IsBlobInlineDataSizeValid((int)value, ref customMessage))
                    {
                        this.messageDispatcher.WriteLine(string.Format("Invalid setting {0}: {1}. Default value will be used.", MAX_INLINE_BLOB_DATA_SIZE_PROPERTY, customMessage));
                        OracleInternalSettings.ResetBlobInlineDataSize();
                    }
                    else
                    {
                        OracleInternalSettings.BlobInlineDataSize = (int)value;
                    }
                }
            }
            catch (Exception)
            {
                this.messageDispatcher.WriteLine(string.Format("Invalid setting: {0}. Default value will be used.", MAX_INLINE_BLOB_DATA_SIZE_PROPERTY));
                OracleInternalSettings.ResetBlobInlineDataSize();
            }

            try
            {
                if (Settings.Default.Properties[COLLECTION_TYPE_PROPERTY_DELIMITER] != null)
                {
                    value = Settings.Default[COLLECTION_TYPE_PROPERTY_DELIMITER];
                    // Empty values, or values longer than 10 characters, are ignored without a
                    // message and the current delimiter is kept. Only an exception, such as a null
                    // value whose ToString call fails, triggers the reset.
                    if (!string.IsNullOrEmpty(value.ToString()) && value.ToString().Length <= 10)
                    {
                        OracleInternalSettings.COLLECTION_PROPERTY_DELIMITER = value.ToString();
                    }
                }
            }
            catch (Exception)
            {
                this.messageDispatcher.WriteLine(string.Format("Invalid setting: {0}. Default value will be used.", COLLECTION_TYPE_PROPERTY_DELIMITER));
                OracleInternalSettings.ResetCollectionPropertyDelimiter();
            }

            try
            {
                if (Settings.Default.Properties[COLLECTION_PSEUDO_TYPE_TEMPLATE] != null)
                {
                    value = Settings.Default[COLLECTION_PSEUDO_TYPE_TEMPLATE];
                    // Same length rule as the delimiter: for example, an 11-character template is
                    // skipped and the current template is kept.
                    if (!string.IsNullOrEmpty(value.ToString()) && value.ToString().Length <= 10)
                    {
                        OracleInternalSettings.COLLECTION_PSEUDO_TYPE_TEMPLATE = value.ToString();
                    }
                }
            }
            catch (Exception)
            {
                this.messageDispatcher.WriteLine(string.Format("Invalid setting: {0}. Default value will be used.", COLLECTION_PSEUDO_TYPE_TEMPLATE));
                OracleInternalSettings.ResetCollectionPseudoTypeTemplate();
            }
        }

        /// <summary>
        /// Ribbon commands go to handlers in this form. Workspace lifecycle and server events go
        /// straight to the message dispatcher instead.
        /// </summary>
        private void AttachEventHandlers()
        {
            this.mainRibbon.NewWorkspaceRequested += mainRibbon_NewWorkspaceRequested;
            this.mainRibbon.AppSettingsRequested += mainRibbon_AppSettingsRequested;
            this.mainRibbon.VisitWebRequested += new EventHandler(mainRibbon_VisitWebRequested);
            this.mainRibbon.AboutRequested += mainRibbon_AboutRequested;
            this.mainRibbon.AddDatabaseRequested += mainRibbon_AddDatabaseRequested;
            this.mainRibbon.RemoveDatabaseRequested += mainRibbon_RemoveDatabaseRequested;
            this.mainRibbon.OptionsRequested += mainRibbon_OptionsRequested;
            this.mainRibbon.CompareDatabasesRequested += mainRibbon_CompareDatabasesRequested;
            this.mainRibbon.CompareTablesRequested += mainRibbon_CompareTablesRequested;
            this.mainRibbon.ExitRequested += mainRibbon_ExitRequested;

            OracleWorkspace workspace = OracleWorkspace.Instance;
            workspace.Creating += this.messageDispatcher.WorkspaceCreating;
            workspace.Created += this.messageDispatcher.WorkspaceCreated;
            workspace.Loading += this.messageDispatcher.WorkspaceLoading;
            workspace.Loaded += this.messageDispatcher.WorkspaceLoaded;
            workspace.Saving += this.messageDispatcher.WorkspaceSaving;
            workspace.Saved += this.messageDispatcher.WorkspaceSaved;
            workspace.Updating += this.messageDispatcher.WorkspaceUpdating;
            workspace.ServerAdded += this.messageDispatcher.WorkspaceServerAdded;
            workspace.ServerUpdated += this.messageDispatcher.WorkspaceServerUpdated;
            workspace.ServerRemoved += this.messageDispatcher.WorkspaceServerRemoved;
        }

        /// <summary>
        /// ControlBox is turned off, so the page shows no minimize, maximize or close buttons. Its
        /// workspace view is loaded only after it is shown.
        /// </summary>
        private void InitLandingPage()
        {
            this.landingForm = new LandingForm(this.mainRibbon);
            this.landingForm.MdiParent = this;
            this.landingForm.ControlBox = false;         
            this.landingForm.Show();
            this.landingForm.LoadWorkspace();
        }

        /// <summary>
        /// Docking changes are bracketed by BeginDocking and EndDocking. A stored output height of
        /// zero or less falls back to 200, so 0 becomes 200 while 350 stays 350.
        /// </summary>
        private void InitDockManager()
        {
            this.dockManager = new MdiFormDockManager(this);
            this.dockManager.BeginDocking();
            this.dockManager.Initialize();
            this.dockManager.DockOutputControl(this.outputControl, this.settings.OutputPanelHeight <= 0 ? 200 : this.settings.OutputPanelHeight);
            this.dockManager.EndDocking();
        }

        private void InitTabManager()
        {
            this.tabManager = new TabManager(this);
            this.tabManager.Initialize();
        }

        /// <summary>
        /// Only WorkspaceException is caught, logged and echoed to the output panel; any other
        /// exception propagates out of the constructor.
        /// </summary>
        private void LoadWorkspace()
        {
            try
            {
                OracleWorkspace.Instance.Load();
            }
            catch (WorkspaceException ex)
            {
                OracleErrorLog.Instance.Write(ex);
                this.messageDispatcher.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the OracleDataOptionManager singleton from the options string that SaveSettings
        /// stores when the form closes.
        /// </summary>
        private void LoadDataOptions()
        {
            OracleDataOptionManager.CreateInstance(this.settings.DataCompareOptions);
        }

        /// <summary>
        /// Sets border and back color through ExtendedWindowAttributes, and hides the window icon
        /// only on Win32NT version 6 or later. Any failure is only written to the error log, so
        /// start-up continues.
        /// </summary>
        private void ApplyExtendedStyles()
        {
            OperatingSystem os = Environment.OSVersion;
            try
            {
                ExtendedWindowAttributes extFormStyle = new ExtendedWindowAttributes(this);
                extFormStyle.SetBorderStyle(System.Windows.Forms.BorderStyle.FixedSingle);
                extFormStyle.SetBackColor(Color.White);
                if (os.Platform == PlatformID.Win32NT && os.Version.Major >= 6)
                {
                    ExtendedWindowTheme extFormTheme = new ExtendedWindowTheme(this);
                    extFormTheme.HideIcon();
                }
            }
            catch (Exception ex)
            {
                OracleErrorLog.Instance.Write(string.Format(Resources.Text.TextResource.WINDOW_EXTENDED_ATTRIBUTES_FAILED, ex.Message));
            }
        }

        /// <summary>
        /// Skips the updater when a CheckUpdates property exists and its DefaultValue text is "0".
        /// Otherwise an Updater is created and run each time the main form is constructed.
        /// </summary>
        private void CheckProductUpdate()
        {
            SettingsProperty property = Settings.Default.Properties["CheckUpdates"];
            if (property != null && property.DefaultValue.ToString() == "0") return;

            Updater updater = new Updater();
            updater.Run();
        }

        /// <summary>
        /// Attached in OnLoad. The renderer's new-workspace, add-database, settings and about
        /// requests reach the same helpers as the matching ribbon commands.
        /// </summary>
        private void AttachWorkspaceRendererEventHandlers()
        {
            WorkspaceRenderer render = WorkspaceRenderer.Instance;
            render.NewWorkspaceRequested += this.renderer_NewWorkspaceRequested;
            render.AddDatabasesRequested += this.renderer_AddDatabasesRequested;
            render.AppSettingsRequested += this.renderer_AppSettingsRequested;
            render.RefreshWorkspaceRequested += this.renderer_RefreshWorkspaceRequested;
            render.AboutRequested += this.renderer_AboutRequested;
            render.SessionNameRequested += this.renderer_SessionNameRequested;
            render.ServerRemoveRequested += this.renderer_ServerRemoveRequested;
            render.ServerEditRequested += this.renderer_ServerEditRequested;
            render.SessionLaunchRequested += this.renderer_SessionLaunchRequested;
            render.SessionDeleteRequested += this.renderer_SessionDeleteRequested;
        }
        #endregion

        #region Other Methods
        /// <summary>
        /// Saves data compare options, GUI dock properties etc.
        /// </summary>
        private void SaveSettings()
        {
            //Save database options
            this.settings.DataCompareOptions = OracleDataOptionManager.Default.SerializeOptionsToString();

            //Save GUI dock properties
            this.settings.MdiFormState = this.WindowState;
            // When the form is maximized, position and size are stored as 0. RestoreMdiFormLayout
            // never reads them in that case, because it checks MdiFormState first.
            this.settings.MdiFormPositionX = this.WindowState == FormWindowState.Maximized ? 0 : this.Location.X;
            this.settings.MdiFormPositionY = this.WindowState == FormWindowState.Maximized ? 0 : this.Location.Y;
            this.settings.MdiFormWidth = this.WindowState == FormWindowState.Maximized ? 0 : this.Size.Width;
            this.settings.MdiFormHeight = this.WindowState == FormWindowState.Maximized ? 0 : this.Size.Height;
            // The output panel's state comes from the dock manager, so the next start can dock it
            // at the same height in InitDockManager and collapse it again in RestoreMdiFormLayout.
            this.settings.OutputPanelCollapsed = this.dockManager.IsOutputControlCollapsed(this.outputControl);
            this.settings.OutputPanelHeight = this.dockManager.GetOutputControlHeight(this.outputControl);

            this.settings.Save();
        }

        private void SaveWorkspace()
        {
            try
            {
                OracleWorkspace.Instance.Save();
            }
            catch (WorkspaceException ex)
            {
                OracleErrorLog.Instance.Write(ex);
                this.messageDispatcher.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Runs from OnLoad, after the dock manager exists, and replays what SaveSettings stored.
        /// </summary>
        private void RestoreMdiFormLayout()
        {
            if (this.settings.MdiFormState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                int posX = this.settings.MdiFormPositionX;
                int posY = this.settings.MdiFormPositionY;
                int width = this.settings.MdiFormWidth;
                int height = this.settings.MdiFormHeight;

                // A negative width or height, or a right or bottom edge above or left of the
                // screen origin, falls back to maximized. For example, X = -900 with width 800
                // gives -100 and maximizes.
                if (width < 0 || height < 0 || (posX + width) < 0 || (posY + height) < 0)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    this.Location = new Point(posX, posY);
                    // Accepted sizes are raised to MinimumSize, so a saved 600x400 (or 0x0) opens
                    // at 850x600.
                    this.Size = new Size(Math.Max(width, this.MinimumSize.Width), Math.Max(height, this.MinimumSize.Height));
                }
            }

            // A panel saved as collapsed is restored by switching it to auto-hide.
            this.dockManager.SetAutoHideMode(this.outputControl, this.settings.OutputPanelCollapsed);
        }

        /// <summary>
        /// Loads the full session from its header and reopens it as a comparison. A
        /// WorkspaceException is reported with its full ToString text and any other error with just
        /// its Message, both in the output panel and in a warning dialog.
        /// </summary>
        private void LoadSession(SessionHeaderStorage sessionHeader)
        {
            try
            {
                SessionStorage session = OracleWorkspace.Instance.LoadSession(sessionHeader);
                this.StartComparison(session.LeftDatabase.Server, session.LeftSchema, session.RightDatabase.Server, session.RightSchema, null, session);
            }
            catch (WorkspaceException ex)
            {
                this.messageDispatcher.WriteLine(string.Format(TextResource.SESSION_LOAD_FAILED, ex.ToString()));
                DialogHelper.ShowWarningDialog(string.Format(TextResource.SESSION_LOAD_FAILED, ex.ToString()));
            }
            catch (Exception ex)
            {
                this.messageDispatcher.WriteLine(string.Format(TextResource.SESSION_LOAD_FAILED, ex.Message));
                DialogHelper.ShowWarningDialog(string.Format(TextResource.SESSION_LOAD_FAILED, ex.Message));
            }
        }

        /// <summary>
        /// x is the left side and y the right side, matching how callers pass LeftServer and
        /// RightServer. The form is shown first and its SessionId is passed to CreateComparer,
        /// linking the comparer to that form. pairedObjects is null for whole-schema comparisons,
        /// and session is null unless a saved session is being reopened.
        /// </summary>
        private void StartComparison(ServerStorage xServer, string xSchema, ServerStorage yServer, string ySchema, PairedObjectCollection pairedObjects, SessionStorage session)
        {
            ComparisonForm comparisonForm = new ComparisonForm(xServer, xSchema, yServer, ySchema, this.mainRibbon, session);
            comparisonForm.Index = compareFormIndex.GetIndex();
            comparisonForm.FormClosed += compareForm_FormClosed;
            comparisonForm.MdiParent = this;
            comparisonForm.Show();

            OracleDataCompareManager.Instance.CreateComparer(xServer, xSchema, yServer, ySchema, pairedObjects, comparisonForm.SessionId, session);
        }

        /// <summary>
        /// Creates nothing unless the user confirms. A WorkspaceException is shown in full; any
        /// other error is shown as GENERIC_ERROR followed by its Message.
        /// </summary>
        private void CreateNewWorkspace()
        {
            if (DialogHelper.ShowYesNoDialog(TextResource.WORKSPACE_NEW_MESSAGE) == DialogResult.Yes)
            {
                try
                {
                    OracleWorkspace.Instance.Create();
                }
                catch (WorkspaceException ex)
                {
                    this.messageDispatcher.WriteLine(ex.ToString());
                    DialogHelper.ShowWarningDialog(ex.ToString());
                }
                catch (Exception ex)
                {
                    this.messageDispatcher.WriteLine(TextResource.GENERIC_ERROR + System.Environment.NewLine + ex.Message);
                    DialogHelper.ShowWarningDialog(TextResource.GENERIC_ERROR + System.Environment.NewLine + ex.Message);
                }
            }
        }

        /// <summary>
        /// The add commands pass null, while renderer_ServerEditRequested passes the selected
        /// server. The dialog is modal, with this form as owner.
        /// </summary>
        private void ShowAddDatabasesDialog(ServerStorage server)
        {
            AddDatabaseForm form = new AddDatabaseForm(server);
            form.ShowDialog(this);
        }

        private void RefreshWorkspace()
        {
            WorkspaceRenderer.Instance.RefreshWorkspace();
        }

        private void ShowAboutDialog()
        {
            AboutForm form = new AboutForm();
            form.ShowDialog();
        }

        /// <summary>
        /// The workspace is re-sorted and redrawn only when the dialog returns OK and reports
        /// WorkspaceNeedsRefresh. ApplySessionRules runs before the redraw, so the redraw reflects
        /// its result.
        /// </summary>
        private void ShowAppSettings()
        {
            SettingsForm settingsForm = new SettingsForm();
            if (settingsForm.ShowDialog() == DialogResult.OK && settingsForm.WorkspaceNeedsRefresh)
            {
                OracleWorkspace.Instance.ApplySessionRules();
                RefreshWorkspace();
            }
        }

        /// <summary>
        /// Deletes only after confirmation, with the same two-level error reporting as
        /// CreateNewWorkspace.
        /// </summary>
        private void DeleteSession(SessionHeaderStorage sessionHeader)
        {
            if (DialogHelper.ShowYesNoDialog(TextResource.SESSION_DELETE_CONFIRM) == DialogResult.Yes)
            {
                try
                {
                    OracleWorkspace.Instance.DeleteSession(sessionHeader);
                }
                catch (WorkspaceException ex)
                {
                    this.messageDispatcher.WriteLine(ex.ToString());
                    DialogHelper.ShowWarningDialog(ex.ToString());
                }
                catch (Exception ex)
                {
                    this.messageDispatcher.WriteLine(TextResource.GENERIC_ERROR + System.Environment.NewLine + ex.Message);
                    DialogHelper.ShowWarningDialog(TextResource.GENERIC_ERROR + System.Environment.NewLine + ex.Message);
                }
            }
        }

        /// <summary>
        /// Opens the product web page through the shell's default handler. If Process.Start throws,
        /// a warning dialog is shown instead.
        /// </summary>
        private void LaunchDataCompareWeb()
        {
            try
            {
                Process.Start("http://www.datatools-vendor.example/products/oracle_data_compare/");
            }
            catch (Exception ex)
            {
                mibeDex.DataCompare.UI.Common.DialogHelper.ShowWarningDialog(Resources.Text.TextResource.GENERIC_ERROR + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Shows the trial dialog only during a trial with seven or fewer days left: 8 days shows
        /// nothing, while 7 or 0 shows it. The cast to LicenseStore gives access to
        /// GetTrialRemainingDays.
        /// </summary>
        private void CheckTrial()
        {
            TrialForm trialForm = null;
            if (OracleLicenseStore.Instance.InTrial())
            {
                int daysLeft = ((LicenseStore)OracleLicenseStore.Instance).GetTrialRemainingDays();
                if (daysLeft <= 7)
                {
                    trialForm = new TrialForm(TrialUserControl.TrialStatusEnum.Trial, daysLeft);
                    trialForm.ShowDialog();
                }
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Ribbon and renderer handlers forward to the same helpers, so a change to a helper
        /// affects both entry points.
        /// </summary>
        private void mainRibbon_NewWorkspaceRequested(object sender, EventArgs e)
        {
            this.CreateNewWorkspace();
        }

        private void mainRibbon_AppSettingsRequested(object sender, EventArgs e)
        {
            this.ShowAppSettings();
        }

        private void mainRibbon_VisitWebRequested(object sender, EventArgs e)
        {
            this.LaunchDataCompareWeb();
        }

        private void mainRibbon_AddDatabaseRequested(object sender, EventArgs e)
        {
            this.ShowAddDatabasesDialog(null);
        }

        /// <summary>
        /// Removal is left to RemoveDatabaseForm; its dialog result is not used here.
        /// </summary>
        private void mainRibbon_RemoveDatabaseRequested(object sender, EventArgs e)
        {
            RemoveDatabaseForm form = new RemoveDatabaseForm();
            form.ShowDialog();
        }

        private void mainRibbon_OptionsRequested(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Compares whole schemas, so no paired objects and no saved session are passed.
        /// </summary>
        private void mainRibbon_CompareDatabasesRequested(object sender, EventArgs e)
        {
            DatabaseSelectionForm form = new DatabaseSelectionForm();
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                this.StartComparison(form.LeftServer, form.LeftSchema, form.RightServer, form.RightSchema, null, null);
            }
        }

        /// <summary>
        /// Passes the object pairs chosen in the dialog on to the comparer through StartComparison.
        /// </summary>
        private void mainRibbon_CompareTablesRequested(object sender, EventArgs e)
        {
            TableSelectionForm form = new TableSelectionForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.StartComparison(form.LeftServer, form.LeftSchema, form.RightServer, form.RightSchema, form.PairedObjects, null);
            }
        }

        /// <summary>
        /// Close goes through OnFormClosing, so settings and workspace are saved as on any other
        /// close.
        /// </summary>
        private void mainRibbon_ExitRequested(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mainRibbon_AboutRequested(object sender, EventArgs e)
        {
            this.ShowAboutDialog();
        }

        private void compareForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void renderer_NewWorkspaceRequested(object sender, EventArgs e)
        {
            this.CreateNewWorkspace();
        }

        private void renderer_AddDatabasesRequested(object sender, EventArgs e)
        {
            this.ShowAddDatabasesDialog(null);
        }

        private void renderer_AppSettingsRequested(object sender, EventArgs e)
        {
            this.ShowAppSettings();
        }

        private void renderer_RefreshWorkspaceRequested(object sender, EventArgs e)
        {
            this.RefreshWorkspace();
        }

        private void renderer_AboutRequested(object sender, EventArgs e)
        {
            this.ShowAboutDialog();
        }

        /// <summary>
        /// Asks for confirmation, naming the server by its FriendlyName, before removing it from
        /// the workspace.
        /// </summary>
        private void renderer_ServerRemoveRequested(object sender, ServerStorageEventArgs e)
        {
            if (mibeDex.DataCompare.UI.Common.DialogHelper.ShowYesNoDialog(string.Format(TextResource.DELETE_CONNECTION_CONFIRM, e.Server.FriendlyName)) == DialogResult.Yes)
            {
                OracleWorkspace.Instance.RemoveServer(e.Server);
            }
        }

        /// <summary>
        /// Reuses the add dialog, but with the existing server so it can be edited.
        /// </summary>
        private void renderer_ServerEditRequested(object sender, ServerStorageEventArgs e)
        {
            this.ShowAddDatabasesDialog(e.Server);
        }

        /// <summary>
        /// Edits the header's name and description in place only when the dialog returns OK. It
        /// then redraws the workspace and flags it as modified.
        /// </summary>
        private void renderer_SessionNameRequested(object sender, SessionHeaderStorageEventArgs e)
        {
            SessionNameForm sessionNameForm = new SessionNameForm();
            sessionNameForm.SessionName = e.Session.Name;
            sessionNameForm.SessionDescription = e.Session.Description;

            if (sessionNameForm.ShowDialog() == DialogResult.OK)
            {
                e.Session.Name = sessionNameForm.SessionName;
                e.Session.Description = sessionNameForm.SessionDescription;
                WorkspaceRenderer.Instance.RefreshWorkspace();
                OracleWorkspace.Instance.FlagWorkspaceAsModified();
            }
        }

        private void renderer_SessionLaunchRequested(object sender, SessionHeaderStorageEventArgs e)
        {
            this.LoadSession(e.Session);
        }

        private void renderer_SessionDeleteRequested(object sender, SessionHeaderStorageEventArgs e)
        {
            this.DeleteSession(e.Session);
        }
        #endregion

        #region Private Classes
        /// <summary>
        /// Hands out increasing form numbers. The list starts as [0], and each GetIndex appends the
        /// last entry + 1 and returns it, so the first two forms get 1 and 2. The next number is
        /// based on the last entry, so removing 2 from [0, 1, 2] lets 2 be handed out again.
        /// Removing 1 leaves [0, 2], and the next call returns 3.
        /// </summary>
        private class CompareFormIndexManager
        {
            #region Private Fields
            private List<int> indexes;
            #endregion

            #region Constructor
            public CompareFormIndexManager()
            {
                this.indexes = new List<int>();
                this.indexes.Add(0);
            }
            #endregion

            #region Public Methods
            public int GetIndex()
            {
                // Re-seeds 0 if every entry has been removed, so the next index is 1 again.
                if (this.indexes.Count == 0)
                {
                    this.indexes.Add(0);
                }

                this.indexes.Add(this.indexes[this.indexes.Count - 1] + 1);
                return this.indexes[this.indexes.Count - 1];
            }

            public void RemoveIndex(int formIndex)
            {
                // Indexes not in the list are ignored.
                if (this.indexes.Contains(formIndex))
                {
                    this.indexes.Remove(formIndex);
                }
            }

            /// <summary>
            /// True when only one entry remains, normally the seed 0.
            /// </summary>
            public bool Empty
            {
                get 
                {
                    return this.indexes.Count == 1;
                }
            }
            #endregion
        }
        #endregion
    }
}
