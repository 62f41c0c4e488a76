namespace mibeDex.DataCompare.Oracle.UI.Resources.Text {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UILabelResource {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal UILabelResource() {
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("mibeDex.DataCompare.Oracle.UI.Resources.Text.UILabelResource", typeof(UILabelResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ABOUT_EXPIRED_TEXT {
            get {
                return ResourceManager.GetString("ABOUT_EXPIRED_TEXT", resourceCulture);
            }
        }

        internal static string ABOUT_LICENSED_TEXT {
            get {
                return ResourceManager.GetString("ABOUT_LICENSED_TEXT", resourceCulture);
            }
        }

        internal static string ABOUT_TRIAL_TEXT {
            get {
                return ResourceManager.GetString("ABOUT_TRIAL_TEXT", resourceCulture);
            }
        }

        internal static string ACTION_COMPARE_DESCR {
            get {
                return ResourceManager.GetString("ACTION_COMPARE_DESCR", resourceCulture);
            }
        }

        internal static string ACTION_COMPARE_NAME {
            get {
                return ResourceManager.GetString("ACTION_COMPARE_NAME", resourceCulture);
            }
        }

        internal static string ACTION_DECREASE_FONT_TEXT {
            get {
                return ResourceManager.GetString("ACTION_DECREASE_FONT_TEXT", resourceCulture);
            }
        }

        internal static string ACTION_DECREASE_FONT_TOOLTIP {
            get {
                return ResourceManager.GetString("ACTION_DECREASE_FONT_TOOLTIP", resourceCulture);
            }
        }

        internal static string ACTION_INCREASE_FONT_TEXT {
            get {
                return ResourceManager.GetString("ACTION_INCREASE_FONT_TEXT", resourceCulture);
            }
        }

        internal static string ACTION_INCREASE_FONT_TOOLTIP {
            get {
                return ResourceManager.GetString("ACTION_INCREASE_FONT_TOOLTIP", resourceCulture);
            }
        }

        internal static string ACTION_LEGEND_EXCLUDED {
            get {
                return ResourceManager.GetString("ACTION_LEGEND_EXCLUDED", resourceCulture);
            }
        }

        internal static string ACTION_LEGEND_INVALID {
            get {
                return ResourceManager.GetString("ACTION_LEGEND_INVALID", resourceCulture);
            }
        }

        internal static string ACTION_LEGEND_NOT_COMPARED {
            get {
                return ResourceManager.GetString("ACTION_LEGEND_NOT_COMPARED", resourceCulture);
            }
        }

        internal static string ACTION_LEGEND_TABLE {
            get {
                return ResourceManager.GetString("ACTION_LEGEND_TABLE", resourceCulture);
            }
        }

        internal static string ACTION_LEGEND_VIEW {
            get {
                return ResourceManager.GetString("ACTION_LEGEND_VIEW", resourceCulture);
            }
        }

        internal static string ACTION_MAPPING_RULES_DESCR {
            get {
                return ResourceManager.GetString("ACTION_MAPPING_RULES_DESCR", resourceCulture);
            }
        }

        internal static string ACTION_MAPPING_RULES_NAME {
            get {
                return ResourceManager.GetString("ACTION_MAPPING_RULES_NAME", resourceCulture);
            }
        }

        internal static string ACTION_NEXT_DIFFERENCE_TEXT {
            get {
                return ResourceManager.GetString("ACTION_NEXT_DIFFERENCE_TEXT", resourceCulture);
            }
        }

        internal static string ACTION_NEXT_DIFFERENCE_TOOLTIP {
            get {
                return ResourceManager.GetString("ACTION_NEXT_DIFFERENCE_TOOLTIP", resourceCulture);
            }
        }

        internal static string ACTION_OPTIONS_DESCR {
            get {
                return ResourceManager.GetString("ACTION_OPTIONS_DESCR", resourceCulture);
            }
        }

        internal static string ACTION_PREVIOUS_DIFFERENCE_TEXT {
            get {
                return ResourceManager.GetString("ACTION_PREVIOUS_DIFFERENCE_TEXT", resourceCulture);
            }
        }

        internal static string ACTION_PREVIOUS_DIFFERENCE_TOOLTIP {
            get {
                return ResourceManager.GetString("ACTION_PREVIOUS_DIFFERENCE_TOOLTIP", resourceCulture);
            }
        }

        internal static string ACTION_REFRESH_TEXT {
            get {
                return ResourceManager.GetString("ACTION_REFRESH_TEXT", resourceCulture);
            }
        }

        internal static string ACTION_REFRESH_TOOLTIP {
            get {
                return ResourceManager.GetString("ACTION_REFRESH_TOOLTIP", resourceCulture);
            }
        }

        internal static string ACTION_REPORT_TEXT {
            get {
                return ResourceManager.GetString("ACTION_REPORT_TEXT", resourceCulture);
            }
        }

        internal static string ACTION_REPORT_TOOLTIP {
            get {
                return ResourceManager.GetString("ACTION_REPORT_TOOLTIP", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_EXECUTE_DESCR {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_EXECUTE_DESCR", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_EXECUTE_NAME {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_EXECUTE_NAME", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_LOG_DESCR {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_LOG_DESCR", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_LOG_NAME {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_LOG_NAME", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_OPTIONS_TEXT {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_OPTIONS_TEXT", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_OPTIONS_TOOLTIP {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_OPTIONS_TOOLTIP", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_SAVE_DESCR {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_SAVE_DESCR", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_SAVE_TEXT {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_SAVE_TEXT", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_TARGET {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_TARGET", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_TARGET_DESCR {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_TARGET_DESCR", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_TARGET_DESCR1 {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_TARGET_DESCR1", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_TARGET_NAME {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_TARGET_NAME", resourceCulture);
            }
        }

        internal static string ACTION_SCRIPT_TARGET_NOTES {
            get {
                return ResourceManager.GetString("ACTION_SCRIPT_TARGET_NOTES", resourceCulture);
            }
        }

        internal static string ACTION_TOGGLE_EQUAL_OBJECT_TEXT {
            get {
                return ResourceManager.GetString("ACTION_TOGGLE_EQUAL_OBJECT_TEXT", resourceCulture);
            }
        }

        internal static string ACTION_TOGGLE_EQUAL_OBJECT_TOOLTIP {
            get {
                return ResourceManager.GetString("ACTION_TOGGLE_EQUAL_OBJECT_TOOLTIP", resourceCulture);
            }
        }

        internal static string ACTION_TOGGLE_INVALID_OBJECT_TEXT {
            get {
                return ResourceManager.GetString("ACTION_TOGGLE_INVALID_OBJECT_TEXT", resourceCulture);
            }
        }

        internal static string ACTION_TOGGLE_INVALID_OBJECT_TOOLTIP {
            get {
                return ResourceManager.GetString("ACTION_TOGGLE_INVALID_OBJECT_TOOLTIP", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_ADVANCED_TAB {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_ADVANCED_TAB", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_BASIC_TAB {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_BASIC_TAB", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_CAPTION {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_CAPTION", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_CONNECT_DESCRIPTOR {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_CONNECT_DESCRIPTOR", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_CONNECTION_NAME {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_CONNECTION_NAME", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_CONNECTION_TYPE {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_CONNECTION_TYPE", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_EASY_CONNECT {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_EASY_CONNECT", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_FORMAT {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_FORMAT", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_HOST {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_HOST", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_ORACLE_AUTH {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_ORACLE_AUTH", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_OS_AUTH {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_OS_AUTH", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_PORT {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_PORT", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_RESTORE_DEFAULTS {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_RESTORE_DEFAULTS", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_ROLE {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_ROLE", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_SERVICE {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_SERVICE", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_TEXT {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_TEXT", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_TNS_IDENTIFIER {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_TNS_IDENTIFIER", resourceCulture);
            }
        }

        internal static string ADD_CONNECTION_TNS_IDENTIFIER_DESCR {
            get {
                return ResourceManager.GetString("ADD_CONNECTION_TNS_IDENTIFIER_DESCR", resourceCulture);
            }
        }

        internal static string APP_SETTING_SESSION_GROUP_BOX {
            get {
                return ResourceManager.GetString("APP_SETTING_SESSION_GROUP_BOX", resourceCulture);
            }
        }

        internal static string APP_SETTING_TITLE {
            get {
                return ResourceManager.GetString("APP_SETTING_TITLE", resourceCulture);
            }
        }

        internal static string APP_SETTINGS_CAPTION {
            get {
                return ResourceManager.GetString("APP_SETTINGS_CAPTION", resourceCulture);
            }
        }

        internal static string APP_SETTINGS_CHECK_KEY_UNIQUENESS {
            get {
                return ResourceManager.GetString("APP_SETTINGS_CHECK_KEY_UNIQUENESS", resourceCulture);
            }
        }

        internal static string APP_SETTINGS_CONNECTION_GROUP_BOX {
            get {
                return ResourceManager.GetString("APP_SETTINGS_CONNECTION_GROUP_BOX", resourceCulture);
            }
        }

        internal static string APP_SETTINGS_MAX_SESSIONS_LABEL {
            get {
                return ResourceManager.GetString("APP_SETTINGS_MAX_SESSIONS_LABEL", resourceCulture);
            }
        }

        internal static string APP_SETTINGS_MISC_GROUP_BOX {
            get {
                return ResourceManager.GetString("APP_SETTINGS_MISC_GROUP_BOX", resourceCulture);
            }
        }

        internal static string APP_SETTINGS_SAVE_SESSION_CHECKBOX {
            get {
                return ResourceManager.GetString("APP_SETTINGS_SAVE_SESSION_CHECKBOX", resourceCulture);
            }
        }

        internal static string APP_SETTINGS_SESSION_SORTING_LABEL {
            get {
                return ResourceManager.GetString("APP_SETTINGS_SESSION_SORTING_LABEL", resourceCulture);
            }
        }

        internal static string COMPARE_FORM_CAPTION {
            get {
                return ResourceManager.GetString("COMPARE_FORM_CAPTION", resourceCulture);
            }
        }

        internal static string COMPARE_FORM_TAB_COMPARE {
            get {
                return ResourceManager.GetString("COMPARE_FORM_TAB_COMPARE", resourceCulture);
            }
        }

        internal static string COMPARE_FORM_TAB_PAIRS {
            get {
                return ResourceManager.GetString("COMPARE_FORM_TAB_PAIRS", resourceCulture);
            }
        }

        internal static string COMPARE_HEADER_NAME_SESSION {
            get {
                return ResourceManager.GetString("COMPARE_HEADER_NAME_SESSION", resourceCulture);
            }
        }

        internal static string COMPARISON_OPTIONS {
            get {
                return ResourceManager.GetString("COMPARISON_OPTIONS", resourceCulture);
            }
        }

        internal static string CONNECTION_POOLED {
            get {
                return ResourceManager.GetString("CONNECTION_POOLED", resourceCulture);
            }
        }

        internal static string CONNECTION_TIMEOUT {
            get {
                return ResourceManager.GetString("CONNECTION_TIMEOUT", resourceCulture);
            }
        }

        internal static string DATABASE {
            get {
                return ResourceManager.GetString("DATABASE", resourceCulture);
            }
        }

        internal static string DIALOG_COMPARE_CANCELING_OP {
            get {
                return ResourceManager.GetString("DIALOG_COMPARE_CANCELING_OP", resourceCulture);
            }
        }

        internal static string DIALOG_COMPARE_CAPTION {
            get {
                return ResourceManager.GetString("DIALOG_COMPARE_CAPTION", resourceCulture);
            }
        }

        internal static string DIALOG_CUSTOM_KEY_NAME {
            get {
                return ResourceManager.GetString("DIALOG_CUSTOM_KEY_NAME", resourceCulture);
            }
        }

        internal static string DIALOG_MAPPING_FORM_CAPTION {
            get {
                return ResourceManager.GetString("DIALOG_MAPPING_FORM_CAPTION", resourceCulture);
            }
        }

        internal static string DIALOG_MAPPING_FORM_TITLE {
            get {
                return ResourceManager.GetString("DIALOG_MAPPING_FORM_TITLE", resourceCulture);
            }
        }

        internal static string DIALOG_MAPPING_NAME_EXACT {
            get {
                return ResourceManager.GetString("DIALOG_MAPPING_NAME_EXACT", resourceCulture);
            }
        }

        internal static string DIALOG_MAPPING_NAME_IGNORE_POSTFIX {
            get {
                return ResourceManager.GetString("DIALOG_MAPPING_NAME_IGNORE_POSTFIX", resourceCulture);
            }
        }

        internal static string DIALOG_MAPPING_NAME_IGNORE_PREFIX {
            get {
                return ResourceManager.GetString("DIALOG_MAPPING_NAME_IGNORE_PREFIX", resourceCulture);
            }
        }

        internal static string DIALOG_MAPPING_NAME_LEFT {
            get {
                return ResourceManager.GetString("DIALOG_MAPPING_NAME_LEFT", resourceCulture);
            }
        }

        internal static string DIALOG_MAPPING_NAME_RIGHT {
            get {
                return ResourceManager.GetString("DIALOG_MAPPING_NAME_RIGHT", resourceCulture);
            }
        }

        internal static string DIALOG_MAPPING_TAB_NAME {
            get {
                return ResourceManager.GetString("DIALOG_MAPPING_TAB_NAME", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_ADD_KEY_LABEL {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_ADD_KEY_LABEL", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_DEFAULT_KEYS_LABEL {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_DEFAULT_KEYS_LABEL", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_FORM_CAPTION {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_FORM_CAPTION", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_FORM_TITLE {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_FORM_TITLE", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_INS_LABEL {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_INS_LABEL", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_LEFT_KEY_LABEL {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_LEFT_KEY_LABEL", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_RIGHT_KEY_LABEL {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_RIGHT_KEY_LABEL", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_TAB_CONTROL_DATA_KEY {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_TAB_CONTROL_DATA_KEY", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_TAB_CONTROL_EXCLUDED_COLUMNS {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_TAB_CONTROL_EXCLUDED_COLUMNS", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_TAB_CONTROL_MAPPED_COLUMNS {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_TAB_CONTROL_MAPPED_COLUMNS", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_TAB_CONTROL_WHERE_CLAUSE {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_TAB_CONTROL_WHERE_CLAUSE", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_VALIDATE_LABEL {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_VALIDATE_LABEL", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_WHERE_DESCR_LABEL {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_WHERE_DESCR_LABEL", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_WHERE_SAMECLAUSE_CHECKBOX {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_WHERE_SAMECLAUSE_CHECKBOX", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_WHERE_VALIDATE_LABEL {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_WHERE_VALIDATE_LABEL", resourceCulture);
            }
        }

        internal static string DIALOG_OBJECT_SETTINGS_WHERE_VALIDATE_TOOLTIP {
            get {
                return ResourceManager.GetString("DIALOG_OBJECT_SETTINGS_WHERE_VALIDATE_TOOLTIP", resourceCulture);
            }
        }

        internal static string DIALOG_OPTIONS_CAPTION {
            get {
                return ResourceManager.GetString("DIALOG_OPTIONS_CAPTION", resourceCulture);
            }
        }

        internal static string DIALOG_OPTIONS_TITLE {
            get {
                return ResourceManager.GetString("DIALOG_OPTIONS_TITLE", resourceCulture);
            }
        }

        internal static string DIALOG_PAIRING_OBJECTS {
            get {
                return ResourceManager.GetString("DIALOG_PAIRING_OBJECTS", resourceCulture);
            }
        }

        internal static string DIALOG_SCRIPT {
            get {
                return ResourceManager.GetString("DIALOG_SCRIPT", resourceCulture);
            }
        }

        internal static string DOCKING_OUTPUT_WINDOW_CAPTION {
            get {
                return ResourceManager.GetString("DOCKING_OUTPUT_WINDOW_CAPTION", resourceCulture);
            }
        }

        internal static string GRID_COLUMN {
            get {
                return ResourceManager.GetString("GRID_COLUMN", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_CLEAR_ALL {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_CLEAR_ALL", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_COMPARE {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_COMPARE", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_COMPARE_OPTIONS {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_COMPARE_OPTIONS", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_CUSTOMIZE_MAPPING {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_CUSTOMIZE_MAPPING", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_DEFAULT_FONT {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_DEFAULT_FONT", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_DESCREASE_FONT {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_DESCREASE_FONT", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_EXPORT {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_EXPORT", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_FONT_SIZE {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_FONT_SIZE", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_GENERATE_SYNC_SCRIPT {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_GENERATE_SYNC_SCRIPT", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_GOTO_NEXT_DIFFERENCE {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_GOTO_NEXT_DIFFERENCE", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_GOTO_PREVIOUS_DIFFERENCE {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_GOTO_PREVIOUS_DIFFERENCE", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_INCREASE_FONT {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_INCREASE_FONT", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_MAPPING_RULES {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_MAPPING_RULES", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_NO_FILTER {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_NO_FILTER", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_REFRESH {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_REFRESH", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_REPORT {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_REPORT", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_SELECT_ALL {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_SELECT_ALL", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_SETTINGS {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_SETTINGS", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_TOGGLE_EQUAL_OBJECTS {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_TOGGLE_EQUAL_OBJECTS", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_TOGGLE_INVALID_OBJECTS {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_TOGGLE_INVALID_OBJECTS", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_TOGGLE_TABLES {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_TOGGLE_TABLES", resourceCulture);
            }
        }

        internal static string GRID_CONTEXT_TOGGLE_VIEWS {
            get {
                return ResourceManager.GetString("GRID_CONTEXT_TOGGLE_VIEWS", resourceCulture);
            }
        }

        internal static string GRID_CUSTOM_INDEX {
            get {
                return ResourceManager.GetString("GRID_CUSTOM_INDEX", resourceCulture);
            }
        }

        internal static string GRID_DATA_TYPE {
            get {
                return ResourceManager.GetString("GRID_DATA_TYPE", resourceCulture);
            }
        }

        internal static string GRID_DIFFERENT_ROW_COUNT {
            get {
                return ResourceManager.GetString("GRID_DIFFERENT_ROW_COUNT", resourceCulture);
            }
        }

        internal static string GRID_ENTITY_TYPE {
            get {
                return ResourceManager.GetString("GRID_ENTITY_TYPE", resourceCulture);
            }
        }

        internal static string GRID_EQUAL_ROW_COUNT {
            get {
                return ResourceManager.GetString("GRID_EQUAL_ROW_COUNT", resourceCulture);
            }
        }

        internal static string GRID_INCLUDE_COMPARE {
            get {
                return ResourceManager.GetString("GRID_INCLUDE_COMPARE", resourceCulture);
            }
        }

        internal static string GRID_INCLUDE_SYNC {
            get {
                return ResourceManager.GetString("GRID_INCLUDE_SYNC", resourceCulture);
            }
        }

        internal static string GRID_INDEX {
            get {
                return ResourceManager.GetString("GRID_INDEX", resourceCulture);
            }
        }

        internal static string GRID_KEY {
            get {
                return ResourceManager.GetString("GRID_KEY", resourceCulture);
            }
        }

        internal static string GRID_LEFT_COLUMN {
            get {
                return ResourceManager.GetString("GRID_LEFT_COLUMN", resourceCulture);
            }
        }

        internal static string GRID_LEFT_DATA_TYPE {
            get {
                return ResourceManager.GetString("GRID_LEFT_DATA_TYPE", resourceCulture);
            }
        }

        internal static string GRID_LEFT_KEY {
            get {
                return ResourceManager.GetString("GRID_LEFT_KEY", resourceCulture);
            }
        }

        internal static string GRID_LEFT_NAME {
            get {
                return ResourceManager.GetString("GRID_LEFT_NAME", resourceCulture);
            }
        }

        internal static string GRID_LEFT_ROW_COUNT {
            get {
                return ResourceManager.GetString("GRID_LEFT_ROW_COUNT", resourceCulture);
            }
        }

        internal static string GRID_LEFT_SCHEMA {
            get {
                return ResourceManager.GetString("GRID_LEFT_SCHEMA", resourceCulture);
            }
        }

        internal static string GRID_LEFT_WHERE_CLAUSE {
            get {
                return ResourceManager.GetString("GRID_LEFT_WHERE_CLAUSE", resourceCulture);
            }
        }

        internal static string GRID_MAPPING_STATUS {
            get {
                return ResourceManager.GetString("GRID_MAPPING_STATUS", resourceCulture);
            }
        }

        internal static string GRID_PRIMARY_KEY {
            get {
                return ResourceManager.GetString("GRID_PRIMARY_KEY", resourceCulture);
            }
        }

        internal static string GRID_REASON {
            get {
                return ResourceManager.GetString("GRID_REASON", resourceCulture);
            }
        }

        internal static string GRID_RIGHT_COLUMN {
            get {
                return ResourceManager.GetString("GRID_RIGHT_COLUMN", resourceCulture);
            }
        }

        internal static string GRID_RIGHT_DATA_TYPE {
            get {
                return ResourceManager.GetString("GRID_RIGHT_DATA_TYPE", resourceCulture);
            }
        }

        internal static string GRID_RIGHT_KEY {
            get {
                return ResourceManager.GetString("GRID_RIGHT_KEY", resourceCulture);
            }
        }

        internal static string GRID_RIGHT_NAME {
            get {
                return ResourceManager.GetString("GRID_RIGHT_NAME", resourceCulture);
            }
        }

        internal static string GRID_RIGHT_ROW_COUNT {
            get {
                return ResourceManager.GetString("GRID_RIGHT_ROW_COUNT", resourceCulture);
            }
        }

        internal static string GRID_RIGHT_SCHEMA {
            get {
                return ResourceManager.GetString("GRID_RIGHT_SCHEMA", resourceCulture);
            }
        }

        internal static string GRID_RIGHT_WHERE_CLAUSE {
            get {
                return ResourceManager.GetString("GRID_RIGHT_WHERE_CLAUSE", resourceCulture);
            }
        }

        internal static string GRID_STATUS {
            get {
                return ResourceManager.GetString("GRID_STATUS", resourceCulture);
            }
        }

        internal static string GRID_STATUS_EQUAL {
            get {
                return ResourceManager.GetString("GRID_STATUS_EQUAL", resourceCulture);
            }
        }

        internal static string GRID_STATUS_EXCLUDED {
            get {
                return ResourceManager.GetString("GRID_STATUS_EXCLUDED", resourceCulture);
            }
        }

        internal static string GRID_STATUS_INVALID {
            get {
                return ResourceManager.GetString("GRID_STATUS_INVALID", resourceCulture);
            }
        }

        internal static string GRID_STATUS_SKIPPED {
            get {
                return ResourceManager.GetString("GRID_STATUS_SKIPPED", resourceCulture);
            }
        }

        internal static string GRID_TOTAL_ROW_COUNT {
            get {
                return ResourceManager.GetString("GRID_TOTAL_ROW_COUNT", resourceCulture);
            }
        }

        internal static string GRID_UNIQUE_CONSTRAINT {
            get {
                return ResourceManager.GetString("GRID_UNIQUE_CONSTRAINT", resourceCulture);
            }
        }

        internal static string LEFT_DATABASE {
            get {
                return ResourceManager.GetString("LEFT_DATABASE", resourceCulture);
            }
        }

        internal static string LEFT_SCHEMA {
            get {
                return ResourceManager.GetString("LEFT_SCHEMA", resourceCulture);
            }
        }

        internal static string PASSWORD {
            get {
                return ResourceManager.GetString("PASSWORD", resourceCulture);
            }
        }

        internal static string QUERY_TIMEOUT {
            get {
                return ResourceManager.GetString("QUERY_TIMEOUT", resourceCulture);
            }
        }

        internal static string REMOVE_CONNECTION_CAPTION {
            get {
                return ResourceManager.GetString("REMOVE_CONNECTION_CAPTION", resourceCulture);
            }
        }

        internal static string REMOVE_CONNECTION_REMOVE_LINK {
            get {
                return ResourceManager.GetString("REMOVE_CONNECTION_REMOVE_LINK", resourceCulture);
            }
        }

        internal static string REMOVE_CONNECTION_TITLE {
            get {
                return ResourceManager.GetString("REMOVE_CONNECTION_TITLE", resourceCulture);
            }
        }

        internal static string RIGHT_DATABASE {
            get {
                return ResourceManager.GetString("RIGHT_DATABASE", resourceCulture);
            }
        }

        internal static string RIGHT_SCHEMA {
            get {
                return ResourceManager.GetString("RIGHT_SCHEMA", resourceCulture);
            }
        }

        internal static string ROW_CONTROL_TAB_DIFFERENT {
            get {
                return ResourceManager.GetString("ROW_CONTROL_TAB_DIFFERENT", resourceCulture);
            }
        }

        internal static string ROW_CONTROL_TAB_EQUAL {
            get {
                return ResourceManager.GetString("ROW_CONTROL_TAB_EQUAL", resourceCulture);
            }
        }

        internal static string ROW_CONTROL_TAB_LEFT {
            get {
                return ResourceManager.GetString("ROW_CONTROL_TAB_LEFT", resourceCulture);
            }
        }

        internal static string ROW_CONTROL_TAB_RIGHT {
            get {
                return ResourceManager.GetString("ROW_CONTROL_TAB_RIGHT", resourceCulture);
            }
        }

        internal static string ROW_DETAIL_FORM_CAPTION {
            get {
                return ResourceManager.GetString("ROW_DETAIL_FORM_CAPTION", resourceCulture);
            }
        }

        internal static string ROW_DETAIL_FORM_TITLE {
            get {
                return ResourceManager.GetString("ROW_DETAIL_FORM_TITLE", resourceCulture);
            }
        }

        internal static string SCHEMA {
            get {
                return ResourceManager.GetString("SCHEMA", resourceCulture);
            }
        }

        internal static string SCHEMA_SELECTIN_CAPTION {
            get {
                return ResourceManager.GetString("SCHEMA_SELECTIN_CAPTION", resourceCulture);
            }
        }

        internal static string SCHEMA_SELECTION_AVAILABLE_SCHEMAS {
            get {
                return ResourceManager.GetString("SCHEMA_SELECTION_AVAILABLE_SCHEMAS", resourceCulture);
            }
        }

        internal static string SCHEMA_SELECTION_BUSY_STATUS {
            get {
                return ResourceManager.GetString("SCHEMA_SELECTION_BUSY_STATUS", resourceCulture);
            }
        }

        internal static string SCHEMA_SELECTION_TITLE {
            get {
                return ResourceManager.GetString("SCHEMA_SELECTION_TITLE", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_COPY {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_COPY", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_DEFAULT_FONT {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_DEFAULT_FONT", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_DESCREASE_FONT {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_DESCREASE_FONT", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_FONT_SIZE {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_FONT_SIZE", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_GOTO_LINE {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_GOTO_LINE", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_INCREASE_FONT {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_INCREASE_FONT", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_LAUNCH_SSMS {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_LAUNCH_SSMS", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_LINE_NUMBERS {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_LINE_NUMBERS", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_OPTIONS {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_OPTIONS", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_PREVIEW {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_PREVIEW", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_PRINT {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_PRINT", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_SAVE {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_SAVE", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_WHITESPACES {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_WHITESPACES", resourceCulture);
            }
        }

        internal static string SCRIPT_CONTEXT_WRAP_TEXT {
            get {
                return ResourceManager.GetString("SCRIPT_CONTEXT_WRAP_TEXT", resourceCulture);
            }
        }

        internal static string SCRIPT_LOG_FORM_CAPTION {
            get {
                return ResourceManager.GetString("SCRIPT_LOG_FORM_CAPTION", resourceCulture);
            }
        }

        internal static string SCRIPT_LOG_FORM_TITLE {
            get {
                return ResourceManager.GetString("SCRIPT_LOG_FORM_TITLE", resourceCulture);
            }
        }

        internal static string SCRIPT_LOG_HEADER {
            get {
                return ResourceManager.GetString("SCRIPT_LOG_HEADER", resourceCulture);
            }
        }

        internal static string SECONDS {
            get {
                return ResourceManager.GetString("SECONDS", resourceCulture);
            }
        }

        internal static string SELECT_DATABASE_CUSTOM_SCHEMA_OPTION {
            get {
                return ResourceManager.GetString("SELECT_DATABASE_CUSTOM_SCHEMA_OPTION", resourceCulture);
            }
        }

        internal static string SELECT_DATABASE_DEFAULT_SCHEMA_OPTION {
            get {
                return ResourceManager.GetString("SELECT_DATABASE_DEFAULT_SCHEMA_OPTION", resourceCulture);
            }
        }

        internal static string SELECT_DATABASE_SELECTED_SCHEMA {
            get {
                return ResourceManager.GetString("SELECT_DATABASE_SELECTED_SCHEMA", resourceCulture);
            }
        }

        internal static string SELECT_DATABASES_CAPTION {
            get {
                return ResourceManager.GetString("SELECT_DATABASES_CAPTION", resourceCulture);
            }
        }

        internal static string SELECT_DATABASES_TITLE {
            get {
                return ResourceManager.GetString("SELECT_DATABASES_TITLE", resourceCulture);
            }
        }

        internal static string SESSION_NAME_FORM_CAPTION {
            get {
                return ResourceManager.GetString("SESSION_NAME_FORM_CAPTION", resourceCulture);
            }
        }

        internal static string SESSION_NAME_FORM_DESCR {
            get {
                return ResourceManager.GetString("SESSION_NAME_FORM_DESCR", resourceCulture);
            }
        }

        internal static string SESSION_NAME_FORM_NAME {
            get {
                return ResourceManager.GetString("SESSION_NAME_FORM_NAME", resourceCulture);
            }
        }

        internal static string SESSION_NAME_FORM_NAME_MAX {
            get {
                return ResourceManager.GetString("SESSION_NAME_FORM_NAME_MAX", resourceCulture);
            }
        }

        internal static string TABLE_COMPARE_CAPTION {
            get {
                return ResourceManager.GetString("TABLE_COMPARE_CAPTION", resourceCulture);
            }
        }

        internal static string TABLE_COMPARE_CONTROL_LEFT_GROUPBOX {
            get {
                return ResourceManager.GetString("TABLE_COMPARE_CONTROL_LEFT_GROUPBOX", resourceCulture);
            }
        }

        internal static string TABLE_COMPARE_CONTROL_MAPPED {
            get {
                return ResourceManager.GetString("TABLE_COMPARE_CONTROL_MAPPED", resourceCulture);
            }
        }

        internal static string TABLE_COMPARE_CONTROL_NAME_FILTER {
            get {
                return ResourceManager.GetString("TABLE_COMPARE_CONTROL_NAME_FILTER", resourceCulture);
            }
        }

        internal static string TABLE_COMPARE_CONTROL_REFRESH_LINK {
            get {
                return ResourceManager.GetString("TABLE_COMPARE_CONTROL_REFRESH_LINK", resourceCulture);
            }
        }

        internal static string TABLE_COMPARE_CONTROL_RIGHT_GROUPBOX {
            get {
                return ResourceManager.GetString("TABLE_COMPARE_CONTROL_RIGHT_GROUPBOX", resourceCulture);
            }
        }

        internal static string TABLE_COMPARE_TITLE {
            get {
                return ResourceManager.GetString("TABLE_COMPARE_TITLE", resourceCulture);
            }
        }

        internal static string TRIAL_BUY_BUTTON {
            get {
                return ResourceManager.GetString("TRIAL_BUY_BUTTON", resourceCulture);
            }
        }

        internal static string TRIAL_CONTINUE_BUTTON {
            get {
                return ResourceManager.GetString("TRIAL_CONTINUE_BUTTON", resourceCulture);
            }
        }

        internal static string TRIAL_EXIT_BUTTON {
            get {
                return ResourceManager.GetString("TRIAL_EXIT_BUTTON", resourceCulture);
            }
        }

        internal static string TRIAL_EXPIRED_DESCR {
            get {
                return ResourceManager.GetString("TRIAL_EXPIRED_DESCR", resourceCulture);
            }
        }

        internal static string TRIAL_EXPIRED_LABEL {
            get {
                return ResourceManager.GetString("TRIAL_EXPIRED_LABEL", resourceCulture);
            }
        }

        internal static string TRIAL_FORM_CAPTION {
            get {
                return ResourceManager.GetString("TRIAL_FORM_CAPTION", resourceCulture);
            }
        }

        internal static string TRIAL_FORM_CAPTION1 {
            get {
                return ResourceManager.GetString("TRIAL_FORM_CAPTION1", resourceCulture);
            }
        }

        internal static string TRIAL_INFO_DESCR {
            get {
                return ResourceManager.GetString("TRIAL_INFO_DESCR", resourceCulture);
            }
        }

        internal static string TRIAL_INFO_LABEL {
            get {
                return ResourceManager.GetString("TRIAL_INFO_LABEL", resourceCulture);
            }
        }

        internal static string TRIAL_TITLE_LABEL {
            get {
                return ResourceManager.GetString("TRIAL_TITLE_LABEL", resourceCulture);
            }
        }

        internal static string TRIAL_URL_LABEL {
            get {
                return ResourceManager.GetString("TRIAL_URL_LABEL", resourceCulture);
            }
        }

        internal static string USERNAME {
            get {
                return ResourceManager.GetString("USERNAME", resourceCulture);
            }
        }

        internal static string WHERE_CLAUSE_STATUS_INVALID {
            get {
                return ResourceManager.GetString("WHERE_CLAUSE_STATUS_INVALID", resourceCulture);
            }
        }

        internal static string WHERE_CLAUSE_STATUS_VALID {
            get {
                return ResourceManager.GetString("WHERE_CLAUSE_STATUS_VALID", resourceCulture);
            }
        }
    }
}
