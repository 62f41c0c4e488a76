using System;
using System.Windows.Forms;
using System.Drawing;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// A one-pixel silver line docked to the bottom of its parent, used as a visual separator
    /// rather than to show text.
    /// </summary>
    public class SeparatorLableComponent : Label
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SeparatorLableComponent"/> class.
        /// </summary>
        public SeparatorLableComponent()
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
            // AutoSize must be off first, otherwise the label would size itself to its text and
            // ignore the fixed height of 1.
            this.AutoSize = false;
            this.BackColor = Color.Silver;
            this.Height = 1;
            this.Dock = DockStyle.Bottom;
            this.Text = String.Empty;
        }

        #endregion
    }
}
