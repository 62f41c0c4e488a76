/*
 * Keeps the Oracle UI's settings as named values in a SerializableSettingsBase, under the name
 * "UISettings" in the file OracleUISettings.xml, with OracleErrorLog receiving the errors. Each
 * property reads or writes one key through a typed getter and SetValue, and enums are kept as Byte
 * or Int32 values. Init gives a default value to each of the seventeen keys, and the key list
 * passed to the base constructor names the same seventeen keys. The static constructor creates the
 * single instance. DockingStyle is the one property read from the application's
 * Properties.Settings instead of this store, and it has no setter.
 */
using System;
using System.Xml.Serialization;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Workspace;
using System.Windows.Forms;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.Oracle.UI.Properties;
using mibeDex.DataCompare.Oracle.UI.DataOptions;

namespace mibeDex.DataCompare.Oracle.UI
{
    internal sealed class UISettings : SerializableSettingsBase
    {
        #region Settings Keys

        /// <summary>
        /// Each constant is the name a setting is stored under, and each appears in both Init and
        /// the base constructor's key list; changing a string changes the stored name.
        /// </summary>
        private const String DATA_OPTIONS = "DataOptions";

        private const String CONNECTION_TIMEOUT_SETTING = "ConnectionTimeout";

        private const String COMMAND_TIMEOUT_SETTINGS = "CommandTimeout";

        private const String POOLED_SETTING = "Pooled";

        private const String FILE_ENCODING = "FileEncoding";

        private const String MDI_FORM_STATE = "MdiFormState";

        private const String MDI_FORM_POSITION_X = "MdiFormPositionX";

        private const String MDI_FORM_POSITION_Y = "MdiFormPositionY";

        private const String MDI_FORM_WIDTH = "MdiFormWidth";

        private const String MDI_FORM_HEIGHT = "MdiFormHeight";

        private const String OUTPUT_PANEL_COLLAPSED = "OutputPanelCollapsed";

        private const String OUTPUT_PANEL_HEIGHT = "OutputPanelHeight";

        private const String SAVE_SESSION = "SaveSession";

        /// <summary>
        /// The stored name is "MaxSessionCount", while the property is MaxSessionHistory.
        /// </summary>
        private const String MAX_SESSION_HISTORY = "MaxSessionCount";

        private const String SESSION_SORTING = "SessionSorting";

        private const string CHECK_CUSTOM_INDEX_UNIQUENESS = "CheckUniqueness";

        private const string PARSE_LINE_BREAKS = "ParseLineBreaks";

        #endregion Settings Keys

        /// <summary>
        /// The default output panel height; Init uses it, and it is public for use outside this
        /// class.
        /// </summary>
        public const Int32 OUTPUT_PANEL_DEFAULT_HEIGHT = 200;

        /// <summary>
        /// Assigned once, by the static constructor.
        /// </summary>
        public static UISettings Instance;

        protected override void Init()
        {
            // The data options default is kept as a string in the same comma-separated form that
            // OracleDataOptionManager.CreateFromString parses.
            this.SetValue(DATA_OPTIONS, OracleDataOptionManager.ConvertToString(OracleDataCompareOptions.DefaultOptions));
            this.SetValue(CONNECTION_TIMEOUT_SETTING, OracleInternalSettings.DEFAULT_CONNECTION_TIMEOUT);
            this.SetValue(COMMAND_TIMEOUT_SETTINGS, OracleInternalSettings.DEFAULT_COMMAND_TIMEOUT);
            this.SetValue(POOLED_SETTING, OracleInternalSettings.POOLED_CONNECTION);
            // Enums are stored as Byte and read back with GetByte, so the setter's cast and the
            // getter's read must use the same type.
            this.SetValue(FILE_ENCODING, (Byte)FileEncodingEnum.UTF8);
            // The form state is stored as Int32, and the default is Maximized.
            this.SetValue(MDI_FORM_STATE, (Int32)FormWindowState.Maximized);
            // Position and size start at zero.
            this.SetValue(MDI_FORM_POSITION_X, 0);
            this.SetValue(MDI_FORM_POSITION_Y, 0);
            this.SetValue(MDI_FORM_WIDTH, 0);
            this.SetValue(MDI_FORM_HEIGHT, 0);
            this.SetValue(OUTPUT_PANEL_COLLAPSED, false);
			this.SetValue(OUTPUT_PANEL_HEIGHT, OUTPUT_PANEL_DEFAULT_HEIGHT);
            this.SetValue(SAVE_SESSION, true);
            // The session history defaults to 25 entries.
            this.SetValue(MAX_SESSION_HISTORY, 25);
            this.SetValue(SESSION_SORTING, (Byte)SessionHistorySortOrderEnum.MostRecent);
            this.SetValue(CHECK_CUSTOM_INDEX_UNIQUENESS, false);
            this.SetValue(PARSE_LINE_BREAKS, OracleInternalSettings.PARSE_LINE_BREAKS);
        }

        /// <summary>
        /// A static constructor runs before the first access to any static member, so Instance is
        /// set the first time UISettings is used.
        /// </summary>
        static UISettings()
        {
            UISettings.Instance = new UISettings();
        }

        /// <summary>
        /// The base receives the section name, the file name, all seventeen keys and the error log.
        /// </summary>
        private UISettings()
            : base("UISettings", "OracleUISettings.xml",
            new String[] { DATA_OPTIONS, CONNECTION_TIMEOUT_SETTING, COMMAND_TIMEOUT_SETTINGS,
                      POOLED_SETTING, FILE_ENCODING, MDI_FORM_STATE, MDI_FORM_POSITION_X, MDI_FORM_POSITION_Y,
                      MDI_FORM_WIDTH, MDI_FORM_HEIGHT, OUTPUT_PANEL_COLLAPSED,OUTPUT_PANEL_HEIGHT,
                      SAVE_SESSION, MAX_SESSION_HISTORY, SESSION_SORTING, CHECK_CUSTOM_INDEX_UNIQUENESS,PARSE_LINE_BREAKS},
                      OracleErrorLog.Instance)
        {
        }

        #region Properties -----
        public String DataCompareOptions
        {
            get { return this.GetString(DATA_OPTIONS); }
            set { this.SetValue(DATA_OPTIONS, value); }
        }

        public Int32 ConnectionTimeout
        {
            get { return this.GetInt32(CONNECTION_TIMEOUT_SETTING); }
            set { this.SetValue(CONNECTION_TIMEOUT_SETTING, value); }
        }

        public Int32 CommandTimeout
        {
            get { return this.GetInt32(COMMAND_TIMEOUT_SETTINGS); }
            set { this.SetValue(COMMAND_TIMEOUT_SETTINGS, value); }
        }

        public Boolean ConnectionPooled
        {
            get { return this.GetBoolean(POOLED_SETTING); }
            set { this.SetValue(POOLED_SETTING, value); }
        }

        public FileEncodingEnum FileEncoding
        {
            // A C# enum cast does not check its value, so a stored byte with no matching member
            // gives an unnamed FileEncodingEnum value.
            get { return (FileEncodingEnum)this.GetByte(FILE_ENCODING); }
            set { this.SetValue(FILE_ENCODING, (Byte)value); }
        }

        // ------------------------------------------------------------------

        public FormWindowState MdiFormState
        {
            // The stored Int32 is cast back to FormWindowState without a check.
            get { return (FormWindowState)this.GetInt32(MDI_FORM_STATE); }
            set { this.SetValue(MDI_FORM_STATE, (Int32)value); }
        }

        public Int32 MdiFormPositionX
        {
            get { return this.GetInt32(MDI_FORM_POSITION_X); }
            set { this.SetValue(MDI_FORM_POSITION_X, value); }
        }

        public Int32 MdiFormPositionY
        {
            get { return this.GetInt32(MDI_FORM_POSITION_Y); }
            set { this.SetValue(MDI_FORM_POSITION_Y, value); }
        }

        public Int32 MdiFormWidth
        {
            get { return this.GetInt32(MDI_FORM_WIDTH); }
            set { this.SetValue(MDI_FORM_WIDTH, value); }
        }

        public Int32 MdiFormHeight
        {
            get { return this.GetInt32(MDI_FORM_HEIGHT); }
            set { this.SetValue(MDI_FORM_HEIGHT, value); }
        }
        // ------------------------------------------------------------------

        public Boolean OutputPanelCollapsed
        {
            get { return this.GetBoolean(OUTPUT_PANEL_COLLAPSED); }
            set { this.SetValue(OUTPUT_PANEL_COLLAPSED, value); }
        }

        public Int32 OutputPanelHeight
        {
            get { return this.GetInt32(OUTPUT_PANEL_HEIGHT); }
            set { this.SetValue(OUTPUT_PANEL_HEIGHT, value); }
        }
        // ------------------------------------------------------------------

        public Byte DockingStyle
        {
            // Read-only and taken from application settings, so it is not saved in
            // OracleUISettings.xml.
            get { return Properties.Settings.Default.DockingStyle; }
        }

        public Boolean SaveSession
        {
            get { return this.GetBoolean(SAVE_SESSION); }
            set { this.SetValue(SAVE_SESSION, value); }
        }

        public Int32 MaxSessionHistory
        {
            get { return this.GetInt32(MAX_SESSION_HISTORY); }
            set { this.SetValue(MAX_SESSION_HISTORY, value); }
        }

        public SessionHistorySortOrderEnum SessionSorting
        {
            // Same Byte-backed enum pattern as FileEncoding.
            get { return (SessionHistorySortOrderEnum)this.GetByte(SESSION_SORTING); }
            set { this.SetValue(SESSION_SORTING, (Byte)value); }
        }

        public Boolean CheckCustomIndexUniqueness
        {
            get { return this.GetBoolean(CHECK_CUSTOM_INDEX_UNIQUENESS); }
            set { this.SetValue(CHECK_CUSTOM_INDEX_UNIQUENESS, value); }
        }

        public Boolean ParseLineBreaks
        {
            get { return this.GetBoolean(PARSE_LINE_BREAKS); }
            set { this.SetValue(PARSE_LINE_BREAKS, value); }
        }
        #endregion Properties -----
    }
}
