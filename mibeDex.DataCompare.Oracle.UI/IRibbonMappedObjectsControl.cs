namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// The view of the paired objects (the mappings page) as the ribbon's commands reach it.
    /// </summary>
    public interface IRibbonMappedObjectsControl
    {
        #region Properties

        /// <summary>
        /// True while comparison is disabled; the ribbon then switches the view's commands off.
        /// </summary>
        bool Disabled { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Compares the data of the included pairs.
        /// </summary>
        void CompareData();

        /// <summary>
        /// Shows the comparison options.
        /// </summary>
        void ViewComparisonOptions();

        /// <summary>
        /// Shows the mapping rules.
        /// </summary>
        void ViewMappingRules();

        /// <summary>
        /// Reads the schemas again and pairs their objects.
        /// </summary>
        void RefreshResult();

        void IncreaseFontSize();

        void DecreaseFontSize();

        void SetDefaultFontSize();

        /// <summary>
        /// Includes every pair shown.
        /// </summary>
        void SelectAllObjects();

        /// <summary>
        /// Excludes every pair shown.
        /// </summary>
        void ClearAllObjects();

        void ToggleTables();

        void ToggleViews();

        void GenerateReport();

        void ExportToExcel();

        #endregion
    }
}
