using System;
using System.Reflection;
using System.Drawing;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Provides images used by controls in the ribbon and by the ribbon itself ... as well as by other components.
    /// </summary>
    public sealed class RibbonImageManager : ImageResourceManagerBase
    {
        #region Private constants
        /// <summary>
        /// Prefix handed to the base class with the executing assembly. GetImage receives only a
        /// file name, so this must match the namespace and folder of the embedded Ribbon resources,
        /// including the trailing dot.
        /// </summary>
        private const string RESOURCE_PATH = "mibeDex.DataCompare.Oracle.UI.Resources.Ribbon.";

        /// <summary>
        /// Resource path to Application image (size 24,24)
        /// </summary>
        private const string APPLICATION_IMAGE_24 = "AppImage_24x24.png";

        /// <summary>
        /// Resource path to Application image (size 32,32)
        /// </summary>
        private const string APPLICATION_IMAGE_32 = "AppImage_32x32.png";

        /// <summary>
        /// Resource path to New Workspace image (24,24)
        /// </summary>
        private const string NEW_WORKSPACE_IMAGE = "NewWorkspace_24x24.png";

        /// <summary>
        /// Resource path to Add Database image
        /// </summary>
        private const string ADD_DATABASE_IMAGE = "AddDatabases.png";

        /// <summary>
        /// Resource path to Remove Database image
        /// </summary>
        private const string REMOVE_DATABASE_IMAGE = "RemoveDatabases.png";

        /// <summary>
        /// Resource path to Comparison Options image (size 32,32)
        /// </summary>
        private const string COMPARISON_OPTIONS_IMAGE_32 = "ComparisonOptions_32x32.png";

        /// <summary>
        /// Resource path to Compare Database image
        /// </summary>
        private const string COMPARE_DATABASES_IMAGE = "CompareDatabases.png";

        /// <summary>
        /// Resource path to Compare Table image
        /// </summary>
        private const string COMPARE_TABLES_IMAGE = "CompareTables.png";

        /// <summary>
        /// Resource path to Exit image (size 16,16)
        /// </summary>
        private const string EXIT_16_IMAGE = "Exit_16x16.png";

        /// <summary>
        /// Resource path to Exit image (size 32,32)
        /// </summary>
        private const string EXIT_32_IMAGE = "Exit_32x32.png";

        /// <summary>
        /// Resource path to Compare Data image
        /// </summary>
        private const string COMPARE_DATA_IMAGE = "CompareData.png";

        /// <summary>
        /// Resource path to Comparison Options image (size 16,16)
        /// </summary>
        private const string COMPARISON_OPTIONS_IMAGE_16 = "ComparisonOptions.png";

        /// <summary>
        /// Resource path to Mapping Rules image
        /// </summary>
        private const string MAPPING_RULES_IMAGE = "MappingRule.png";

        /// <summary>
        /// Resource path to Refresh image
        /// </summary>
        private const string REFRESH_IMAGE = "Refresh.png";

        /// <summary>
        /// Resource path to Font Size image
        /// </summary>
        private const string FONT_SIZE_IMAGE = "FontSize.png";

        /// <summary>
        /// Resource path to Clear Selection image
        /// </summary>
        private const string CLEAR_SELECTION_IMAGE = "ClearSelection.png";

        /// <summary>
        /// Resource path to Select All image
        /// </summary>
        private const string SELECT_ALL_IMAGE = "SelectAll.png";

        /// <summary>
        /// Resource path to Table image
        /// </summary>
        private const string TABLE_IMAGE = "Table.png";

        /// <summary>
        /// Resource path to View image
        /// </summary>
        private const string VIEW_IMAGE = "View.png";

        /// <summary>
        /// Resource path to Export image
        /// </summary>
        private const string EXPORT_IMAGE = "Export.png";

        /// <summary>
        /// Resource path to Report image
        /// </summary>
        private const string REPORT_IMAGE = "Report.png";

        /// <summary>
        /// Resource path to Font Increase image
        /// </summary>
        private const string FONT_INCREASE_IMAGE = "FontIncrease.png";

        /// <summary>
        /// Resource path to Font Decrease image
        /// </summary>
        private const string FONT_DECREASE_IMAGE = "FontDecrease.png";

        /// <summary>
        /// Resource path to Left Target image
        /// </summary>
        private const string LEFT_TARGET_IMAGE = "TargetLeft.png";

        /// <summary>
        /// Resource path to Right Target image
        /// </summary>
        private const string RIGHT_TARGET_IMAGE = "TargetRight.png";

        /// <summary>
        /// Resource path to Toggle Equal Objects image
        /// </summary>
        private const string TOGGLE_EQUAL_OBJECTS_IMAGE = "ToggleEqualObjects.png";

        /// <summary>
        /// Resource path to Toggle Invalid Objects image
        /// </summary>
        private const string TOGGLE_INVALID_OBJECTS_IMAGE = "ToggleInvalidObjects.png";

        /// <summary>
        /// Resource path to Next Difference image
        /// </summary>
        private const string NEXT_DIFFERENCE_IMAGE = "NextDifference.png";

        /// <summary>
        /// Resource path to Previous Difference image
        /// </summary>
        private const string PREVIOUS_DIFFERENCE_IMAGE = "PreviousDifference.png";

        /// <summary>
        /// Resource path to Export CSV image
        /// </summary>
        private const string EXPORT_CSV_IMAGE = "Export_CSV.png";

        /// <summary>
        /// Resource path to Execute image
        /// </summary>
        private const string EXECUTE_IMAGE = "Execute.png";

        /// <summary>
        /// Resource path to Scripting Log image
        /// </summary>
        private const string SCRIPTING_LOG_IMAGE = "ScriptingLog.png";

        /// <summary>
        /// Resource path to Scripting Options image
        /// </summary>
        private const string SCRIPTING_OPTIONS_IMAGE = "ScriptingOptions.png";

        /// <summary>
        /// Resource path to Save image
        /// </summary>
        private const string SAVE_IMAGE = "Save.png";

        /// <summary>
        /// Resource path to App Settings image
        /// </summary>
        private const string APP_SETTINGS_IMAGE = "AppSettings.png";

        /// <summary>
        /// Resource path to Web image
        /// </summary>
        private const string WEB_IMAGE = "Web.png";

        /// <summary>
        /// Resource path to Save Script image
        /// </summary>
        private const string SAVE_SCRIPT_IMAGE = "SaveScript.png";

        /// <summary>
        /// Resource path to Print Script image
        /// </summary>
        private const string PRINT_SCRIPT_IMAGE = "Print.png";

        /// <summary>
        /// Resource file name for the Help image.
        /// </summary>
        private const string HELP_IMAGE = "Help.png";

        #endregion

        #region Public variables

        /// <summary>
        /// The single instance of this class.
        /// </summary>
        public static RibbonImageManager Instance;

        #endregion

        #region Constructors
        /// <summary>
        /// Static constructor; creates the single instance.
        /// </summary>
        static RibbonImageManager()
        {
            // The static constructor runs once, before the first use of the class, so Instance is
            // set before any caller can read it. Instance is a plain public static field and can
            // still be reassigned from outside.
            Instance = new RibbonImageManager();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private RibbonImageManager()
            : base(Assembly.GetExecutingAssembly(), RESOURCE_PATH)
        {
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Returns Application image of size 24,24
        /// </summary>
        public Image ApplicationImage_24_24
        {
            // Each property read calls GetImage again with the file name. Nothing in this class
            // stores the result.
            get { return GetImage(APPLICATION_IMAGE_24); }
        }

        /// <summary>
        /// Returns Application image of size 32,32
        /// </summary>
        public Image ApplicationImage_32_32
        {
            get { return GetImage(APPLICATION_IMAGE_32); }
        }

        /// <summary>
        /// Returns New Workspace image
        /// </summary>
        public Image NewWorkspaceImage
        {
            get { return GetImage(NEW_WORKSPACE_IMAGE); }
        }

        /// <summary>
        /// Returns Application Setting image
        /// </summary>
        public Image AppSettingsImage
        {
            get { return GetImage(APP_SETTINGS_IMAGE); }
        }

        /// <summary>
        /// Returns Web image
        /// </summary>
        public Image WebImage
        {
            get { return GetImage(WEB_IMAGE); }
        }

        /// <summary>
        /// Returns Add Database image
        /// </summary>
        public Image AddDatabaseImage
        {
            get { return GetImage(ADD_DATABASE_IMAGE); }
        }

        /// <summary>
        /// Returns Remove Database image
        /// </summary>
        public Image RemoveDatabaseImage
        {
            get { return GetImage(REMOVE_DATABASE_IMAGE); }
        }

        /// <summary>
        /// Returns Comparison Option image of size 32,32
        /// </summary>
        public Image ComparisonOptionsImage32
        {
            // The 32x32 and 16x16 variants come from different files. Picking the wrong property
            // changes the image size shown.
            get { return GetImage(COMPARISON_OPTIONS_IMAGE_32); }
        }

        /// <summary>
        /// Returns Comparison Option image of size 16,16
        /// </summary>
        public Image ComparisonOptionsImage16
        {
            // This 16x16 file has no size suffix in its name, unlike ComparisonOptions_32x32.png.
            get { return GetImage(COMPARISON_OPTIONS_IMAGE_16); }
        }

        /// <summary>
        /// Returns Compare Databases image
        /// </summary>
        public Image CompareDatabasesImage
        {
            get { return GetImage(COMPARE_DATABASES_IMAGE); }
        }

        /// <summary>
        /// Returns Compare Tables image
        /// </summary>
        public Image CompareTablesImage
        {
            get { return GetImage(COMPARE_TABLES_IMAGE); }
        }

        /// <summary>
        /// Returns Exit image of size 16,16
        /// </summary>
        public Image Exit_16_Image
        {
            get { return GetImage(EXIT_16_IMAGE); }
        }

        /// <summary>
        /// Returns Exit image of size 32,32
        /// </summary>
        public Image Exit_32_Image
        {
            get { return GetImage(EXIT_32_IMAGE); }
        }

        /// <summary>
        /// Returns Compare Data image
        /// </summary>
        public Image CompareDataImage
        {
            get { return GetImage(COMPARE_DATA_IMAGE); }
        }

        /// <summary>
        /// Returns Mapping Rule image
        /// </summary>
        public Image MappingRulesImage
        {
            get { return GetImage(MAPPING_RULES_IMAGE); }
        }

        /// <summary>
        /// Returns Refresh image
        /// </summary>
        public Image RefreshImage
        {
            get { return GetImage(REFRESH_IMAGE); }
        }

        /// <summary>
        /// Returns Font Size image
        /// </summary>
        public Image FontSizeImage
        {
            get { return GetImage(FONT_SIZE_IMAGE); }
        }

        /// <summary>
        /// Returns Clear Selection image
        /// </summary>
        public Image ClearSelectionImage
        {
            get { return GetImage(CLEAR_SELECTION_IMAGE); }
        }

        /// <summary>
        /// Returns Select All image
        /// </summary>
        public Image SelectAllImage
        {
            get { return GetImage(SELECT_ALL_IMAGE); }
        }

        /// <summary>
        /// Returns Table image
        /// </summary>
        public Image TableImage
        {
            get { return GetImage(TABLE_IMAGE); }
        }

        /// <summary>
        /// Returns View image
        /// </summary>
        public Image ViewImage
        {
            get { return GetImage(VIEW_IMAGE); }
        }

        /// <summary>
        /// Returns Export image
        /// </summary>
        public Image ExportImage
        {
            get { return GetImage(EXPORT_IMAGE); }
        }

        /// <summary>
        /// Returns Report image
        /// </summary>
        public Image ReportImage
        {
            get { return GetImage(REPORT_IMAGE); }
        }

        /// <summary>
        /// Returns Font Increase image
        /// </summary>
        public Image FontIncreaseImage
        {
            get { return GetImage(FONT_INCREASE_IMAGE); }
        }

        /// <summary>
        /// Returns Font Decrease image
        /// </summary>
        public Image FontDecreaseImage
        {
            get { return GetImage(FONT_DECREASE_IMAGE); }
        }

        /// <summary>
        /// Returns Left Target image
        /// </summary>
        public Image TargetLeftImage
        {
            // The property is named TargetLeft while the constant is LEFT_TARGET. Both point to
            // TargetLeft.png.
            get { return GetImage(LEFT_TARGET_IMAGE); }
        }

        /// <summary>
        /// Returns Right Target image
        /// </summary>
        public Image TargetRightImage
        {
            get { return GetImage(RIGHT_TARGET_IMAGE); }
        }

        /// <summary>
        /// Returns Toggle Equal Objects image
        /// </summary>
        public Image ToggleEqualObjectsImage
        {
            get { return GetImage(TOGGLE_EQUAL_OBJECTS_IMAGE); }
        }

        /// <summary>
        /// Returns Toggle Invalid Objects image
        /// </summary>
        public Image ToggleInvalidObjectsImage
        {
            get { return GetImage(TOGGLE_INVALID_OBJECTS_IMAGE); }
        }

        /// <summary>
        /// Returns Next Difference image
        /// </summary>
        public Image NextDifferenceImage
        {
            get { return GetImage(NEXT_DIFFERENCE_IMAGE); }
        }

        /// <summary>
        /// Returns Previous Difference image
        /// </summary>
        public Image PreviousDifferenceImage
        {
            get { return GetImage(PREVIOUS_DIFFERENCE_IMAGE); }
        }

        /// <summary>
        /// Returns Export CSV image
        /// </summary>
        public Image ExportCsvImage
        {
            get { return GetImage(EXPORT_CSV_IMAGE); }
        }

        /// <summary>
        /// Returns Execute image
        /// </summary>
        public Image ExecuteImage
        {
            get { return GetImage(EXECUTE_IMAGE); }
        }

        /// <summary>
        /// Returns Scripting Log image
        /// </summary>
        public Image ScriptingLogImage
        {
            get { return GetImage(SCRIPTING_LOG_IMAGE); }
        }

        /// <summary>
        /// Returns Scripting Options image
        /// </summary>
        public Image ScriptingOptionsImage
        {
            get { return GetImage(SCRIPTING_OPTIONS_IMAGE); }
        }

        /// <summary>
        /// Returns Save image
        /// </summary>
        public Image SaveImage
        {
            get { return GetImage(SAVE_IMAGE); }
        }

        /// <summary>
        /// Returns Save Script image
        /// </summary>
        public Image SaveScriptImage
        {
            get { return GetImage(SAVE_SCRIPT_IMAGE); }
        }

        /// <summary>
        /// Returns Print Script image
        /// </summary>
        public Image PrintScriptImage
        {
            // Print Script uses the general Print.png file, not a script-specific image.
            get { return GetImage(PRINT_SCRIPT_IMAGE); }
        }

        /// <summary>
        /// Returns Help image
        /// </summary>
        public Image HelpImage
        {
            get { return GetImage(HELP_IMAGE); }
        }
        #endregion
    }
}
