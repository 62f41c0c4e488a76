using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// The band above a comparison: the two schemas compared, the comparison's status (not
    /// compared, equal, different), a link that names the session and the search box.
    /// </summary>
    public class ComparisonHeaderUserControl : UserControl
    {
        #region Fields

        private IContainer components = null;
        private PictureBox statusPictureBox;
        private Label databasesLabel;
        private StyledLinkLabel nameSessionLinkLabel;
        private SearchUserControl searchUserControl;

        #endregion

        #region Events

        /// <summary>
        /// Fires when the user wants to name the session.
        /// </summary>
        public event EventHandler NameSessionRequested;

        /// <summary>
        /// Fires with the text the user searches for.
        /// </summary>
        public event EventHandler<SearchTextEventArgs> SearchRequested;

        #endregion

        #region Constructor

        public ComparisonHeaderUserControl()
        {
            this.InitializeComponent();
            this.nameSessionLinkLabel.Text = UILabelResource.COMPARE_HEADER_NAME_SESSION;
            this.ResetStatus();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the left and right connection with their schemas; an empty schema is the
        /// connection's default one.
        /// </summary>
        public void Init(ServerStorage xServer, string xSchema, ServerStorage yServer, string ySchema)
        {
            this.databasesLabel.Text = string.Format("{0}  \u2194  {1}", GetDatabaseText(xServer, xSchema), GetDatabaseText(yServer, ySchema));
        }

        /// <summary>
        /// Back to "not compared", as when a comparison starts.
        /// </summary>
        public void ResetStatus()
        {
            this.statusPictureBox.Image = OracleImageManager.Instance.ComparisonStatusDatabaseImage;
            this.databasesLabel.ForeColor = Color.Black;
        }

        /// <summary>
        /// Shows whether the compared data are equal.
        /// </summary>
        public void SetStatus(bool dataEqual)
        {
            if (dataEqual)
            {
                this.statusPictureBox.Image = OracleImageManager.Instance.ComparisonStatusEqualImage;
                this.databasesLabel.ForeColor = Color.DarkGreen;
            }
            else
            {
                this.statusPictureBox.Image = OracleImageManager.Instance.ComparisonStatusDifferentImage;
                this.databasesLabel.ForeColor = Color.Firebrick;
            }
        }

        #endregion

        #region Private Methods

        private static string GetDatabaseText(ServerStorage server, string schema)
        {
            string serverName = server == null ? string.Empty : server.NativeName;
            return string.Format("{0}, schema: {1}", serverName, string.IsNullOrEmpty(schema) ? "<default>" : schema);
        }

        #endregion

        #region Event Handlers

        private void nameSessionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.NameSessionRequested != null)
            {
                this.NameSessionRequested(this, new EventArgs());
            }
        }

        private void searchUserControl_Search(object sender, SearchTextEventArgs e)
        {
            if (this.SearchRequested != null)
            {
                this.SearchRequested(this, e);
            }
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.statusPictureBox = new PictureBox();
            this.databasesLabel = new Label();
            this.nameSessionLinkLabel = new StyledLinkLabel();
            this.searchUserControl = new SearchUserControl();
            this.SuspendLayout();

            this.statusPictureBox.Dock = DockStyle.Left;
            this.statusPictureBox.Width = 32;
            this.statusPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.statusPictureBox.Name = "statusPictureBox";
            this.databasesLabel.Dock = DockStyle.Fill;
            this.databasesLabel.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.databasesLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.databasesLabel.AutoEllipsis = true;
            this.databasesLabel.Name = "databasesLabel";
            this.nameSessionLinkLabel.Dock = DockStyle.Right;
            this.nameSessionLinkLabel.Width = 110;
            this.nameSessionLinkLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.nameSessionLinkLabel.Name = "nameSessionLinkLabel";
            this.nameSessionLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.nameSessionLinkLabel_LinkClicked);
            this.searchUserControl.Dock = DockStyle.Right;
            this.searchUserControl.Width = 220;
            this.searchUserControl.Padding = new Padding(0, 5, 5, 5);
            this.searchUserControl.Name = "searchUserControl";
            this.searchUserControl.Search += new EventHandler<SearchTextEventArgs>(this.searchUserControl_Search);

            this.Controls.Add(this.databasesLabel);
            this.Controls.Add(this.statusPictureBox);
            this.Controls.Add(this.nameSessionLinkLabel);
            this.Controls.Add(this.searchUserControl);
            this.BackColor = Color.White;
            this.Name = "ComparisonHeaderUserControl";
            this.Size = new Size(790, 35);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
