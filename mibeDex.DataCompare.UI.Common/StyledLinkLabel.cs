/*
 * A link label with a 9-point Segoe UI font that underlines only on hover. It owns a ToolTip, so
 * tooltip text can be read and set like an ordinary property.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace mibeDex.DataCompare.UI.Common
{
    public class StyledLinkLabel : LinkLabel
    {
        ToolTip toolTip;

        public StyledLinkLabel()
        {
            Init();
        }

        void Init()
        {
            // The ToolTip must exist before ToolTipText is used, because both accessors call into
            // it.
            toolTip = new ToolTip();

            this.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular);
            this.LinkBehavior = LinkBehavior.HoverUnderline;
        }

        /// <summary>
        /// Both accessors go through the label's own ToolTip component, so the text is stored there
        /// rather than in a field.
        /// </summary>
        public String ToolTipText
        {
            set
            {
                toolTip.SetToolTip(this, value);
            }
            get
            {
                return toolTip.GetToolTip(this);
            }
        }
    }
}
