using System;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Lists the connections of the workspace; the link (or the Delete key) removes the selected
    /// one from the workspace at once.
    /// </summary>
    public class RemoveDatabaseForm : DialogBaseForm
    {
        #region Fields

        private DatabaseTreeView databaseTreeView;
        private StyledLinkLabel removeLinkLabel;

        #endregion

        #region Constructor

        public RemoveDatabaseForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Overrides

        protected override void LoadLayout()
        {
            this.Caption = UILabelResource.REMOVE_CONNECTION_CAPTION;
            this.Title = UILabelResource.REMOVE_CONNECTION_TITLE;
            this.Icon = OracleImageManager.Instance.Icon;
            this.removeLinkLabel.Text = UILabelResource.REMOVE_CONNECTION_REMOVE_LINK;

            // Removal happens at once, so there is nothing to confirm.
            this.UIOkButton.Visible = false;
            this.UICancelButton.Text = "&Close";
            this.AcceptButton = this.UICancelButton;
        }

        protected override void LoadData()
        {
            this.databaseTreeView.LoadData();
            this.removeLinkLabel.Enabled = this.databaseTreeView.Nodes.Count > 0;
        }

        #endregion

        #region Event Handlers

        private void removeLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.databaseTreeView.RemoveSelectedNode();
        }

        private void databaseTreeView_OracleDatabaseNodeRemoved(object sender, OracleDatabaseEventArgs e)
        {
            this.removeLinkLabel.Enabled = this.databaseTreeView.Nodes.Count > 0;
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.databaseTreeView = new DatabaseTreeView();
            this.removeLinkLabel = new StyledLinkLabel();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();

            this.databaseTreeView.Location = new Point(12, 10);
            this.databaseTreeView.Size = new Size(376, 220);
            this.databaseTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.databaseTreeView.Name = "databaseTreeView";
            this.databaseTreeView.TabIndex = 0;
            this.databaseTreeView.OracleDatabaseNodeRemoved += new EventHandler<OracleDatabaseEventArgs>(this.databaseTreeView_OracleDatabaseNodeRemoved);
            this.removeLinkLabel.Location = new Point(12, 238);
            this.removeLinkLabel.Size = new Size(376, 20);
            this.removeLinkLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.removeLinkLabel.Name = "removeLinkLabel";
            this.removeLinkLabel.TabIndex = 1;
            this.removeLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.removeLinkLabel_LinkClicked);

            this.centerPanel.Controls.Add(this.databaseTreeView);
            this.centerPanel.Controls.Add(this.removeLinkLabel);
            this.ClientSize = new Size(400, 370);
            this.Name = "RemoveDatabaseForm";
            this.centerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
