using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// Docking manager of the tool windows, in the Office 2007 look; DockManager sets the rest.
    /// </summary>
    public class StyledDockingManager : DockingManager
    {
        public StyledDockingManager()
            : base()
        {
            Init();
        }

        private void Init()
        {
            this.VisualStyle = VisualStyle.Office2007;
            this.DockTabAlignment = DockTabAlignmentStyle.Top;
            this.DisallowFloating = true;
        }
    }
}
