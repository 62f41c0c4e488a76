/*
 * A SplitContainerAdv set up to fill its parent with the Office2007Black style, a 5-pixel splitter
 * moving in 2-pixel steps, and a fixed panel that defaults to Panel2.
 */
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.Enums;

namespace mibeDex.DataCompare.UI.Common
{
    public class StyledSplitContainerAdv : SplitContainerAdv
    {
        private const int PANEL_2_MIN_SIZE = 150;
        private const int SPLITTER_WIDTH = 5;

        public StyledSplitContainerAdv()
            : this(FixedPanel.Panel2)
        {
        }

        public StyledSplitContainerAdv(FixedPanel fixedPanel)
        {
            Init(fixedPanel);
        }

        private void Init(FixedPanel fixedPanel)
        {
            // Layout stays suspended while properties change, then resumes without forcing a pass.
            this.SuspendLayout();

            this.Dock = System.Windows.Forms.DockStyle.Fill;

            this.FixedPanel = fixedPanel;
            this.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2007Black;
            this.SplitterWidth = SPLITTER_WIDTH;
            this.SplitterIncrement = 2;

            this.ResumeLayout(false);
        }
    }
}
