using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// Drop-down ribbon button laid out like StyledToolStripSplitButton: image above, text below.
    /// </summary>
    public class StyledToolStripDropDownButton : ToolStripDropDownButton
    {
        public StyledToolStripDropDownButton(string text, Image image)
            : base(text, image)
        {
            this.InitCustomLayout();
        }

        void InitCustomLayout()
        {
            this.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.ImageAlign = ContentAlignment.MiddleCenter;
            this.ImageScaling = ToolStripItemImageScaling.None;
            this.TextAlign = ContentAlignment.BottomCenter;
            this.TextImageRelation = TextImageRelation.ImageAboveText;
        }
    }
}
