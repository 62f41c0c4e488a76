using System;
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Shows the MDI windows of the main form (the landing page and the comparisons) as tabs
    /// below the ribbon: each window gets a tab when it is first activated, clicking a tab
    /// activates its window, and the tab goes when the window closes. The windows are shown
    /// maximized.
    /// </summary>
    internal sealed class TabManager
    {
        #region Constants

        private const int TAB_STRIP_HEIGHT = 24;

        #endregion

        #region Fields

        private Form mdiParent;
        private TabControl tabControl;
        private bool selecting;

        #endregion

        #region Constructor

        public TabManager(Form mdiParent)
        {
            this.mdiParent = mdiParent;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds the tab strip to the main form and follows its MDI windows from now on.
        /// </summary>
        public void Initialize()
        {
            this.tabControl = new TabControl();
            this.tabControl.Dock = DockStyle.Top;
            this.tabControl.Height = TAB_STRIP_HEIGHT;
            this.tabControl.Font = new Font("Arial", 9F, FontStyle.Regular);
            this.tabControl.TabStop = false;
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            this.mdiParent.Controls.Add(this.tabControl);
            this.tabControl.BringToFront();

            this.mdiParent.MdiChildActivate += new EventHandler(this.mdiParent_MdiChildActivate);
        }

        #endregion

        #region Private Methods

        private TabPage FindPage(Form form)
        {
            foreach (TabPage page in this.tabControl.TabPages)
            {
                if (page.Tag == form)
                {
                    return page;
                }
            }
            return null;
        }

        private TabPage AddPage(Form form)
        {
            TabPage page = new TabPage(form.Text);
            page.Tag = form;
            form.TextChanged += new EventHandler(this.form_TextChanged);
            form.FormClosed += new FormClosedEventHandler(this.form_FormClosed);
            this.tabControl.TabPages.Add(page);
            return page;
        }

        #endregion

        #region Event Handlers

        private void mdiParent_MdiChildActivate(object sender, EventArgs e)
        {
            Form form = this.mdiParent.ActiveMdiChild;
            if (form == null || form.IsDisposed)
            {
                return;
            }

            TabPage page = this.FindPage(form);
            if (page == null)
            {
                page = this.AddPage(form);
            }
            if (form.WindowState != FormWindowState.Maximized)
            {
                form.WindowState = FormWindowState.Maximized;
            }

            this.selecting = true;
            this.tabControl.SelectedTab = page;
            this.selecting = false;
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A tab chosen by the user activates its window; one chosen here follows a window.
            if (this.selecting || this.tabControl.SelectedTab == null)
            {
                return;
            }
            Form form = this.tabControl.SelectedTab.Tag as Form;
            if (form != null && !form.IsDisposed)
            {
                form.Activate();
            }
        }

        private void form_TextChanged(object sender, EventArgs e)
        {
            TabPage page = this.FindPage(sender as Form);
            if (page != null)
            {
                page.Text = ((Form)sender).Text;
            }
        }

        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            TabPage page = this.FindPage(sender as Form);
            if (page != null)
            {
                this.tabControl.TabPages.Remove(page);
            }
        }

        #endregion
    }
}
