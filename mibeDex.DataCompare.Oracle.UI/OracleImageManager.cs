/*
 * Supplies the Oracle UI's icons, bitmaps and image lists from resources embedded in this
 * assembly. A single instance is built by the static constructor. It hands the executing assembly
 * and a resource path prefix to the base class. Each property then passes one file-name constant
 * to the base helpers GetImageStream, GetImage or GetImageList. Several image lists are paired
 * with index properties, and those indices must stay in step with the order of the names passed to
 * GetImageList.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
	public sealed class OracleImageManager : ImageResourceManagerBase
	{
		/// <summary>
		/// Prefix given to the base constructor; the file-name constants below are bare file names,
		/// and this value is the only location information passed to the base class.
		/// </summary>
		private const string RESOURCE_PATH = "mibeDex.DataCompare.Oracle.UI.Resources.Images.";
		
		// icon
		private const string ICON_IMAGE = "DataCompare.ico";

		// splash image
		private const string SPLASH_IMAGE = "SplashScreen.bmp";

		// toolbar images
		private const string ABOUT_IMAGE = "About.png";
		private const string DATABASE_IMAGE = "Database.png";
		private const string REFRESH_IMAGE = "Refresh.png";
		private const string CLEAR_SELECTION_IMAGE = "ClearSelection.png";
		private const string SELECT_ALL_IMAGE = "SelectAll.png";
		private const string SETTINGS_IMAGE = "Settings.png";
		private const string SAVE_IMAGE = "Save.png";
		private const string SCRIPTING_OPTIONS_IMAGE = "ScriptingOptions.png";
		private const string FONT_INCREASE_IMAGE = "FontIncrease.png";
		private const string FONT_DECREASE_IMAGE = "FontDecrease.png";
		private const string REPORT_IMAGE = "Report.png";
		private const string EXPORT_IMAGE = "Export.png";

		// grid images
		private const string COLUMN_IMAGE = "Column.png";
		private const string TABLE_IMAGE = "Table.png";
		private const string VIEW_IMAGE = "View.png";
		private const string PRIMARY_KEY_IMAGE = "PrimaryKey.png";
		private const string UNIQUE_CONSTRAINT_IMAGE = "UniqueConstraint.png";
		private const string INDEX_IMAGE = "Index.png";
		private const string CUSTOM_INDEX_IMAGE = "CustomIndex.png";
		private const string PAIRED_COLUMN_IMAGE = "PairedColumn.png";
		private const string PAIRED_TABLE_IMAGE = "PairedTable.png";
		private const string PAIRED_VIEW_IMAGE = "PairedView.png";
		private const string COMPARISON_OPTIONS_IMAGE = "ComparisonOptions.png";
		private const string LINE_NUMBERS_IMAGE = "LineNumbers.png";
		private const string WHITESPACES_IMAGE = "WhiteSpace.png";
		private const string BROKEN_LINK_IMAGE = "BrokenLink.png";
		private const string LINK_IMAGE = "Link.png";
		private const string COMPARE_IMAGE = "Compare.png";
		private const string SCHEMA_IMAGE = "Schema.png";
		
		// status images
		private const string EQUAL_IMAGE = "Equal.png";
		private const string LEFT_IMAGE = "Left.png";
		private const string RIGHT_IMAGE = "Right.png";
		private const string DIFFERENT_IMAGE = "Different.png";
		private const string INVALID_IMAGE = "Invalid.png";
		private const string UNKNOWN_IMAGE = "Unknown.png";
		private const string EXCLUDED_IMAGE = "Excluded.png";

		// workspace images
		private const string ACTION_COMPARE_IMAGE = "Action.Compare.png";
		private const string ACTION_COMPARISON_OPTIONS_IMAGE = "Action.ComparisonOptions.png";
		private const string ACTION_PAIRING_RULES_IMAGE = "Action.PairingRules.png";
		private const string ACTION_TARGET_LEFT_IMAGE = "Action.TargetLeft.png";
		private const string ACTION_TARGET_RIGHT_IMAGE = "Action.TargetRight.png";
		private const string ACTION_SCRIPT_EXECUTE_IMAGE = "Action.Execute.png";
		private const string ACTION_SCRIPT_LOG_IMAGE = "Action.Log.png";
		private const string ACTION_SAVE_SCRIPT_IMAGE = "Action.SaveScript.png";

		// mdi dock windows
		private const string OUTPUT_WINDOW_IMAGE = "Output.png";
		/// <summary>
		/// Position of OUTPUT_WINDOW_IMAGE in MdiDockingImageList, which is built from that single
		/// name, so the index is 0.
		/// </summary>
		private const int OUTPUT_WINDOW_IMAGE_INDEX = 0;
		
		// settings treeview node tab images
		private const int SETTINGS_TAB_COLUMN_IMAGE_INDEX = 0;
		private const int SETTINGS_TAB_KEY_IMAGE_INDEX = 1;

		// row grid image names
		private const string ROW_GRID_LEFT_ENTITY = "RowGrid.LeftEntity.png";
		private const string ROW_GRID_RIGHT_ENTITY = "RowGrid.RightEntity.png";
		
		// further images
		private const string TARGET_RIGHT_IMAGE = "TargetRight.png";
		private const string TARGET_LEFT_IMAGE = "TargetLeft.png";
		private const string NEXT_DIFFERENCE_IMAGE = "NextDifference.png";
		private const string PREVIOUS_DIFFERENCE_IMAGE = "PreviousDifference.png";
		private const string LINK_ARROW_IMAGE = "LinkArrow.png";
		private const string TOGGLE_EQUAL_OBJECTS_IMAGE = "ToggleEqualObjects.png";
		private const string TOGGLE_INVALID_OBJECTS_IMAGE = "ToggleInvalidObjects.png";
        /// <summary>
        /// These Status.-prefixed files are separate from EQUAL_IMAGE and DIFFERENT_IMAGE: they
        /// back the ComparisonStatus properties, while the plain ones back EqualImage,
        /// DifferentImage and RowTabImageList.
        /// </summary>
        private const string COMPARISON_STATUS_DATABASE_IMAGE = "Status.Database.png";
        private const string COMPARISON_STATUS_EQUAL_IMAGE = "Status.Equal.png";
        private const string COMPARISON_STATUS_DIFFERENT_IMAGE = "Status.Different.png";
		private const string ERROR_IMAGE = "Error.png";
		private const string SUCCESS_IMAGE = "Success.png";

		/// <summary>
		/// Assigned once by the static constructor before the class is first used; the private
		/// constructor keeps other code from creating further instances.
		/// </summary>
		public static OracleImageManager Instance;

		static OracleImageManager()
		{
			Instance = new OracleImageManager();
		}

		/// <summary>
		/// GetExecutingAssembly yields the assembly containing this class, so resources come from
		/// this UI assembly even when code in another assembly reads the properties.
		/// </summary>
		private OracleImageManager()
			: base(Assembly.GetExecutingAssembly(), RESOURCE_PATH)
		{
		}

		public Icon Icon
		{
			get { 
				// Builds a new Icon from the raw resource stream on every read instead of going
				// through GetImage, because the caller needs an Icon rather than an Image; each
				// read yields a separate Icon object.
				return new Icon(GetImageStream(ICON_IMAGE));
			}
		}

		/// <summary>
		/// Each Image property forwards exactly one constant to GetImage, but names do not always
		/// match word for word: StatusUnknownImage reads Unknown.png and WhiteSpacesImage reads
		/// WhiteSpace.png.
		/// </summary>
		public Image AboutImage
		{
			get { return GetImage(ABOUT_IMAGE); }
		}

		public Image DatabaseImage
		{
			get { return GetImage(DATABASE_IMAGE); }
		}

		public Image RefreshImage
		{
			get { return GetImage(REFRESH_IMAGE); }
		}

		public Image SelectAllImage
		{
			get { return GetImage(SELECT_ALL_IMAGE); }
		}

		public Image ClearSelectionImage
		{
			get { return GetImage(CLEAR_SELECTION_IMAGE); }
		}

		public Image SettingsImage
		{
			get { return GetImage(SETTINGS_IMAGE); }
		}

		public Image ComparisonOptionsImage
		{
			get { return GetImage(COMPARISON_OPTIONS_IMAGE); }
		}

		public Image CompareImage
		{
			get { return GetImage(COMPARE_IMAGE); }
		}

		public Image ActionCompareImage
		{
			get { return GetImage(ACTION_COMPARE_IMAGE); }
		}

		public Image ActionComparisonOptionsImage
		{
			get { return GetImage(ACTION_COMPARISON_OPTIONS_IMAGE); }
		}

		public Image ActionPairingRulesImage
		{
			get { return GetImage(ACTION_PAIRING_RULES_IMAGE); }
		}

		public Image ActionTargetLeftImage
		{
			get { return GetImage(ACTION_TARGET_LEFT_IMAGE); }
		}

		public Image ActionTargetRightImage
		{
			get { return GetImage(ACTION_TARGET_RIGHT_IMAGE); }
		}

		public Image ActionExecuteScriptImage
		{
			get { return GetImage(ACTION_SCRIPT_EXECUTE_IMAGE); }
		}

		public Image ActionSaveScriptImage
		{
			get { return GetImage(ACTION_SAVE_SCRIPT_IMAGE); }
		}

		public Image ActionScriptLogImage
		{
			get { return GetImage(ACTION_SCRIPT_LOG_IMAGE); }
		}

		public Image SaveImage
		{
			get { return GetImage(SAVE_IMAGE); }
		}

		public Image ScriptingOptionsImage
		{
			get { return GetImage(SCRIPTING_OPTIONS_IMAGE); }
		}

		public Image FontIncreaseImage
		{
			get { return GetImage(FONT_INCREASE_IMAGE); }
		}

		public Image FontDecreaseImage
		{
			get { return GetImage(FONT_DECREASE_IMAGE); }
		}

		public Image ReportImage
		{
			get { return GetImage(REPORT_IMAGE); }
		}

		public Image ExportImage
		{
			get { return GetImage(EXPORT_IMAGE); }
		}

		public Image ColumnImage
		{
			get { return GetImage(COLUMN_IMAGE); }
		}

		public Image TableImage
		{
			get { return GetImage(TABLE_IMAGE); }
		}

		public Image ViewImage
		{
			get { return GetImage(VIEW_IMAGE); }
		}

		public Image PrimaryKeyImage
		{
			get { return GetImage(PRIMARY_KEY_IMAGE); }
		}

		public Image UniqueConstraintImage
		{
			get { return GetImage(UNIQUE_CONSTRAINT_IMAGE); }
		}

		public Image IndexImage
		{
			get { return GetImage(INDEX_IMAGE); }
		}

		public Image CustomIndexImage
		{
			get { return GetImage(CUSTOM_INDEX_IMAGE); }
		}

		public Image PairedColumnImage
		{
			get { return GetImage(PAIRED_COLUMN_IMAGE); }
		}

		public Image PairedTableImage
		{
			get { return GetImage(PAIRED_TABLE_IMAGE); }
		}

		public Image PairedViewImage
		{
			get { return GetImage(PAIRED_VIEW_IMAGE); }
		}

		public Image EqualImage
		{
			get { return GetImage(EQUAL_IMAGE); }
		}

		public Image DifferentImage
		{
			get { return GetImage(DIFFERENT_IMAGE); }
		}

		public Image LeftImage
		{
			get { return GetImage(LEFT_IMAGE); }
		}

		public Image RightImage
		{
			get { return GetImage(RIGHT_IMAGE); }
		}

		public Image InvalidImage
		{
			get { return GetImage(INVALID_IMAGE); }
		}

		public Image ExcludedImage
		{
			get { return GetImage(EXCLUDED_IMAGE); }
		}

		public Image StatusUnknownImage
		{
			get { return GetImage(UNKNOWN_IMAGE); }
		}

		public Image LineNumbersImage
		{
			get { return GetImage(LINE_NUMBERS_IMAGE); }
		}

		public Image WhiteSpacesImage
		{
			get { return GetImage(WHITESPACES_IMAGE); }
		}

		public Image BrokenLinkImage
		{
			get { return GetImage(BROKEN_LINK_IMAGE); }
		}

		public Image LinkImage
		{
			get { return GetImage(LINK_IMAGE); }
		}

		public Image SchemaImage
		{
			get { return GetImage(SCHEMA_IMAGE); }
		}

		public Image TargetLeftImage
		{
			get { return GetImage(TARGET_LEFT_IMAGE); }
		}

		public Image TargetRightImage
		{
			get { return GetImage(TARGET_RIGHT_IMAGE); }
		}

		public Image NextDifferenceImage
		{
			get { return GetImage(NEXT_DIFFERENCE_IMAGE); }
		}

		public Image PreviousDifferenceImage
		{
			get { return GetImage(PREVIOUS_DIFFERENCE_IMAGE); }
		}

		public Image LinkArrowImage
		{
			get { return GetImage(LINK_ARROW_IMAGE); }
		}

		public Image ToggleEqualObjectsImage
		{
			get { return GetImage(TOGGLE_EQUAL_OBJECTS_IMAGE); }
		}

		public Image ToggleInvalidObjectsImage
		{
			get { return GetImage(TOGGLE_INVALID_OBJECTS_IMAGE); }
		}

		/// <summary>
		/// The splash picture is a .bmp file but goes through the same GetImage call as the .png
		/// images.
		/// </summary>
		public Image SplashImage
		{
			get { return GetImage(SPLASH_IMAGE); }
		}

		public Image ComparisonStatusDatabaseImage
		{
			get { return GetImage(COMPARISON_STATUS_DATABASE_IMAGE); }
		}

		public Image ComparisonStatusDifferentImage
		{
			get { return GetImage(COMPARISON_STATUS_DIFFERENT_IMAGE); }
		}

		public Image ComparisonStatusEqualImage
		{
			get { return GetImage(COMPARISON_STATUS_EQUAL_IMAGE); }
		}

		public Image ErrorImage
		{
			get { return GetImage(ERROR_IMAGE); }
		}

		public Image SuccessImage
		{
			get { return GetImage(SUCCESS_IMAGE); }
		}

		/// <summary>
		/// Four names in this argument order: equal, left, right, different. Code that picks an
		/// entry by index relies on that order.
		/// </summary>
		public ImageList RowTabImageList
		{
			get
			{
				return GetImageList(
					EQUAL_IMAGE,
					LEFT_IMAGE,
					RIGHT_IMAGE,
					DIFFERENT_IMAGE
				);
			}
		}

		/// <summary>
		/// PRIMARY_KEY_IMAGE is also used by ObjectSettingsTabImageList; like every list property
		/// here, each read calls GetImageList anew.
		/// </summary>
		public ImageList RowGridImageList
		{
			get
			{
				return GetImageList(
					PRIMARY_KEY_IMAGE,
					ROW_GRID_LEFT_ENTITY,
					ROW_GRID_RIGHT_ENTITY
				);
			}
		}

		public ImageList ObjectSettingsTabImageList
		{
			get
			{
				return GetImageList(
					COLUMN_IMAGE,
					PRIMARY_KEY_IMAGE
				);
			}
		}

		/// <summary>
		/// Returns 0, matching the position of COLUMN_IMAGE in the ObjectSettingsTabImageList call.
		/// </summary>
		public int ObjectSettingsColumnTabImageIndex
		{
			get { return SETTINGS_TAB_COLUMN_IMAGE_INDEX; }
		}

		/// <summary>
		/// Returns 1, matching the position of PRIMARY_KEY_IMAGE in the same call.
		/// </summary>
		public int ObjectSettingsKeyTabImageIndex
		{
			get { return SETTINGS_TAB_KEY_IMAGE_INDEX; }
		}

		/// <summary>
		/// One-entry list, so MdiDockingOutputImageIndex (0) is its only valid index.
		/// </summary>
		public ImageList MdiDockingImageList
		{
			get
			{
				return GetImageList(OUTPUT_WINDOW_IMAGE);
			}
		}

		public int MdiDockingOutputImageIndex
		{
			get { return OUTPUT_WINDOW_IMAGE_INDEX; }
		}
		
		/// <summary>
		/// One-entry list holding DATABASE_IMAGE, the same file that DatabaseImage returns on its
		/// own.
		/// </summary>
		public ImageList DatabaseTreeImageList
		{
			get
			{
				return GetImageList(DATABASE_IMAGE);
			}
		}
	}
}
