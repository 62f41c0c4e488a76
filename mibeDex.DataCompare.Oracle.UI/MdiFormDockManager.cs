/*
 * Docks an output user control along the bottom of a form through an inherited dock manager, then
 * reads back whether it is collapsed and how tall it is; the docking style and image list come
 * from shared singleton instances.
 */
using System.Windows.Forms;
using mibeDex.DataCompare.UI;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// MDI window docking manager
    /// </summary>
    public sealed class MdiFormDockManager : DockManager
    {
        #region Constructors

        /// <summary>
        /// The docking style and image list are read here from the UISettings and
        /// OracleImageManager instances.
        /// </summary>
        public MdiFormDockManager(Form dockingForm)
            : base(dockingForm, UISettings.Instance.DockingStyle, 
                OracleImageManager.Instance.MdiDockingImageList)
        {
        }

        #endregion

        #region Public Methods

        public void DockOutputControl(UserControl outputControl, int height)
        {
            dockManager.DockControl(outputControl, dockingForm,
                Syncfusion.Windows.Forms.Tools.DockingStyle.Bottom, height);

            // The close and menu buttons are hidden on the docked output panel.
            dockManager.SetCloseButtonVisibility(outputControl, false);
            dockManager.SetMenuButtonVisibility(outputControl, false);
            dockManager.SetDockLabel(outputControl, UILabelResource.DOCKING_OUTPUT_WINDOW_CAPTION);
            dockManager.SetDockIcon(outputControl, OracleImageManager.Instance.MdiDockingOutputImageIndex);
        }

        public bool IsOutputControlCollapsed(UserControl outputControl)
        {
            // Auto-hide mode is what counts as collapsed here.
            return dockManager.GetAutoHideMode(outputControl);
        }

        public int GetOutputControlHeight(UserControl outputControl)
        {
            return dockManager.GetControlSize(outputControl).Height;
        }

        public void SetAutoHideMode(UserControl control, bool collapsed)
        {
            // Only true is applied; passing false leaves the current auto-hide mode unchanged.
            if (collapsed)
            {
                dockManager.SetAutoHideMode(control, collapsed);
            }
        }

        #endregion
    }
}
