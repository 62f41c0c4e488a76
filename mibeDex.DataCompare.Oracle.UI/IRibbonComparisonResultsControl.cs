namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// The view of the comparison results as the ribbon's commands reach it.
    /// </summary>
    public interface IRibbonComparisonResultsControl
    {
        #region Properties

        /// <summary>
        /// True while scripting is disabled; the ribbon then switches the view's commands off.
        /// </summary>
        bool Disabled { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the comparison options.
        /// </summary>
        void ViewCompareOptions();

        /// <summary>
        /// Compares the data again.
        /// </summary>
        void RefreshResult();

        /// <summary>
        /// Generates the script that makes the left schema equal to the right one.
        /// </summary>
        void GenerateLeftTargetScript();

        /// <summary>
        /// Generates the script that makes the right schema equal to the left one.
        /// </summary>
        void GenerateRightTargetScript();

        void IncreaseFontSize();

        void DecreaseFontSize();

        void SetDefaultFontSize();

        void SelectAllObjects();

        void ClearAllObjects();

        void GenerateReport();

        /// <summary>
        /// Exports the grid of the compared pairs.
        /// </summary>
        void ExportObjectsGrid();

        /// <summary>
        /// Exports the rows of the pair shown.
        /// </summary>
        void ExportDataGrid();

        void ToggleTables();

        void ToggleViews();

        void ToggleInvalidObjects();

        void ToggleEqualObject();

        void GoToNextDifference();

        void GoToPreviousDifference();

        #endregion
    }
}
