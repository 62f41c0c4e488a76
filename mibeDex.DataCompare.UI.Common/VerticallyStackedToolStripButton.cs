/*
 * A tool strip button that draws its image above its text. Each constructor passes its arguments
 * to the matching ToolStripButton constructor and then applies the same layout, so every way of
 * creating the button gives the same look.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace mibeDex.DataCompare.UI.Common
{
    public class VerticallyStackedToolStripButton : ToolStripButton
    {
        public VerticallyStackedToolStripButton()
            : base()
        {
            InitCustomLayout();
        }

        public VerticallyStackedToolStripButton(Image image)
            : base(image)
        {
            InitCustomLayout();
        }

        public VerticallyStackedToolStripButton(String text)
            : base(text)
        {
            InitCustomLayout();
        }

        public VerticallyStackedToolStripButton(String text, Image image)
            : base(text, image)
        {
            InitCustomLayout();
        }

        public VerticallyStackedToolStripButton(String text, Image image, EventHandler onClick)
            : base(text, image, onClick)
        {
            InitCustomLayout();
        }

        public VerticallyStackedToolStripButton(String text, Image image, EventHandler onClick, string name)
            : base(text, image, onClick, name)
        {
            InitCustomLayout();
        }

        /// <summary>
        /// With image scaling off, the image keeps its own size instead of the strip's scaling
        /// size. The image is centred and the text sits bottom-centre beneath it.
        /// </summary>
        private void InitCustomLayout()
        {
            this.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.ImageScaling = ToolStripItemImageScaling.None;
            this.ImageAlign = ContentAlignment.MiddleCenter;
            this.TextImageRelation = TextImageRelation.ImageAboveText;
            this.TextAlign = ContentAlignment.BottomCenter;
        }
    }
}
