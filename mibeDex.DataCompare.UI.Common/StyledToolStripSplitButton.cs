/*
 * A tool strip split button that shows its image above bottom-centered text. Each of the four
 * constructors passes its arguments to the matching base constructor and then calls
 * InitCustomLayout, so the layout is the same however the button is built.
 */
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    public class StyledToolStripSplitButton : ToolStripSplitButton
    {
        public StyledToolStripSplitButton()
            : base()
        {
            this.InitCustomLayout();
        }

        public StyledToolStripSplitButton(Image image)
            : base(image)
        {
            this.InitCustomLayout();
        }

        public StyledToolStripSplitButton(string text)
            : base(text)
        {
            this.InitCustomLayout();
        }

        public StyledToolStripSplitButton(string text, Image image)
            : base(text, image)
        {
            this.InitCustomLayout();
        }

        /// <summary>
        /// Runs after the base constructor, so these settings replace its defaults.
        /// ImageScaling.None keeps the image at its own size instead of scaling it to the tool
        /// strip's image size.
        /// </summary>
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
