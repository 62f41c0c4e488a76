namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// The view of a synchronization script as the ribbon's commands reach it.
    /// </summary>
    public interface IRibbonScriptControl
    {
        #region Properties

        /// <summary>
        /// True while execution is disabled; the ribbon then switches the view's commands off.
        /// </summary>
        bool Disabled { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Runs the script on its target.
        /// </summary>
        void Execute();

        void ViewScriptLog();

        void ViewScriptingOptions();

        void SaveScript();

        void PrintScript();

        #endregion
    }
}
