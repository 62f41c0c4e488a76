using System;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// Base of the tool's document windows. Derived forms call InitMembers from their constructor;
    /// LoadLayout runs when the form loads.
    /// </summary>
    public class FormBase : Form
    {
        public FormBase()
        {
        }

        protected virtual void InitMembers()
        {
        }

        protected virtual void LoadLayout()
        {
            this.StartPosition = FormStartPosition.CenterParent;
        }

        protected override void OnLoad(EventArgs e)
        {
            LoadLayout();
            base.OnLoad(e);
        }
    }
}
