/*
 * Defines a Button preset to a flat look with a one-pixel silver border, its image at the left,
 * its text at the right, and no padding or margin. The constructor applies these values, so any
 * property set later overrides them.
 */
using System.Windows.Forms;
using System.Drawing;

namespace mibeDex.DataCompare.UI.Common
{
    public class ImageTextButton : Button
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageTextButton"/> class.
        /// </summary>
        public ImageTextButton()
        {
            this.Init();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Init()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 1;
            this.FlatAppearance.BorderColor = Color.Silver;
            // Opposite alignments keep the image and the text apart when both are set.
            this.TextAlign = ContentAlignment.MiddleRight;
            this.ImageAlign = ContentAlignment.MiddleLeft;
            this.Padding = new Padding(0);
            this.Margin = new Padding(0);
        }

        #endregion
    }
}
