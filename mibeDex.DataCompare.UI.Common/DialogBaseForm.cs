using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// Base of the tool's dialogs: a title band, the dialog's own controls in centerPanel, and a
    /// bottom band with bottomLeftPanel, a status line and OK/Cancel. InitMembers runs from the
    /// constructor; LoadLayout and LoadData run when the dialog loads. OK runs ValidateEntry and,
    /// when it passes, Accept, and closes the dialog with DialogResult.OK.
    /// </summary>
    public class DialogBaseForm : Form
    {
        private static readonly Color TITLE_BACK_COLOR = Color.White;
        private static readonly Color STATUS_ERROR_COLOR = Color.Firebrick;
        private static readonly Color STATUS_SUCCESS_COLOR = Color.DarkGreen;
        private static readonly Color STATUS_WARNING_COLOR = Color.DarkOrange;

        private Panel titlePanel;
        private Label titleLabel;
        private Panel bottomPanel;
        private Stack<bool> itemStatus;
        private Cursor savedCursor;

        protected Panel centerPanel;
        protected Panel bottomLeftPanel;
        protected Label statusLabel;
        protected Button UIOkButton;
        protected Button UICancelButton;

        public DialogBaseForm()
        {
            InitializeBaseComponent();
            InitMembers();
        }

        private void InitializeBaseComponent()
        {
            this.titlePanel = new Panel();
            this.titleLabel = new Label();
            this.centerPanel = new Panel();
            this.bottomPanel = new Panel();
            this.bottomLeftPanel = new Panel();
            this.statusLabel = new Label();
            this.UIOkButton = new Button();
            this.UICancelButton = new Button();
            this.SuspendLayout();

            this.titleLabel.Dock = DockStyle.Fill;
            this.titleLabel.Font = new Font("Arial", 10f, FontStyle.Bold);
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.titleLabel.Padding = new Padding(10, 0, 0, 0);
            this.titlePanel.Dock = DockStyle.Top;
            this.titlePanel.Height = 48;
            this.titlePanel.BackColor = TITLE_BACK_COLOR;
            this.titlePanel.Controls.Add(this.titleLabel);

            this.centerPanel.Dock = DockStyle.Fill;

            this.UIOkButton.Text = "&OK";
            this.UIOkButton.Size = new Size(80, 25);
            this.UIOkButton.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.UIOkButton.Click += new EventHandler(UIOkButton_Click);
            this.UICancelButton.Text = "&Cancel";
            this.UICancelButton.Size = new Size(80, 25);
            this.UICancelButton.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.UICancelButton.DialogResult = DialogResult.Cancel;

            this.bottomLeftPanel.Dock = DockStyle.Left;
            this.bottomLeftPanel.Width = 0;
            this.bottomLeftPanel.AutoSize = true;
            this.statusLabel.Location = new Point(6, 0);
            this.statusLabel.Size = new Size(300, 49);
            this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.statusLabel.ImageAlign = ContentAlignment.MiddleLeft;
            this.statusLabel.AutoEllipsis = true;
            this.statusLabel.Visible = false;
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Height = 49;
            this.bottomPanel.Controls.Add(this.statusLabel);
            this.bottomPanel.Controls.Add(this.UIOkButton);
            this.bottomPanel.Controls.Add(this.UICancelButton);
            this.bottomPanel.Controls.Add(this.bottomLeftPanel);
            this.bottomPanel.Resize += delegate { PlaceButtons(); };

            this.Controls.Add(this.centerPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.titlePanel);
            this.AcceptButton = this.UIOkButton;
            this.CancelButton = this.UICancelButton;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            PlaceButtons();
        }

        private void PlaceButtons()
        {
            int y = (this.bottomPanel.Height - this.UIOkButton.Height) / 2;
            this.UICancelButton.Location = new Point(this.bottomPanel.Width - this.UICancelButton.Width - 10, y);
            this.UIOkButton.Location = new Point(this.UICancelButton.Left - this.UIOkButton.Width - 6, y);
            this.statusLabel.Left = this.bottomLeftPanel.Right + 6;
        }

        #region Overridables

        protected virtual void InitMembers()
        {
            this.itemStatus = new Stack<bool>();
        }

        protected virtual void LoadLayout()
        {
        }

        protected virtual void LoadData()
        {
        }

        /// <summary>
        /// Checks the user's entries before Accept; false keeps the dialog open.
        /// </summary>
        protected virtual bool ValidateEntry()
        {
            return true;
        }

        protected virtual void Accept()
        {
        }

        protected virtual void StartBusyState()
        {
            this.savedCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            this.UIOkButton.Enabled = false;
        }

        protected virtual void EndBusyState()
        {
            this.Cursor = this.savedCursor ?? Cursors.Default;
            this.UIOkButton.Enabled = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            LoadLayout();
            LoadData();
            PlaceButtons();
            base.OnLoad(e);
        }

        #endregion

        #region Properties and helpers

        /// <summary>
        /// The window caption.
        /// </summary>
        public string Caption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// The title shown in the band above the dialog's controls.
        /// </summary>
        public string Title
        {
            get { return this.titleLabel.Text; }
            set { this.titleLabel.Text = value; }
        }

        public bool StatusLabelVisible
        {
            get { return this.statusLabel.Visible; }
            set { this.statusLabel.Visible = value; }
        }

        protected void UpdateStatus(string message)
        {
            UpdateStatus(message, StatusMessageSeverityEnum.Info);
        }

        protected void UpdateStatus(string message, StatusMessageSeverityEnum severity)
        {
            this.statusLabel.Visible = true;
            this.statusLabel.Text = (this.statusLabel.Image != null ? "      " : string.Empty) + message;
            switch (severity)
            {
                case StatusMessageSeverityEnum.Error:
                    this.statusLabel.ForeColor = STATUS_ERROR_COLOR;
                    break;
                case StatusMessageSeverityEnum.Success:
                    this.statusLabel.ForeColor = STATUS_SUCCESS_COLOR;
                    break;
                case StatusMessageSeverityEnum.Warning:
                    this.statusLabel.ForeColor = STATUS_WARNING_COLOR;
                    break;
                default:
                    this.statusLabel.ForeColor = this.ForeColor;
                    break;
            }
            this.statusLabel.Refresh();
        }

        protected void SetStatusImage(Image image)
        {
            this.statusLabel.Image = image;
            if (image != null && !this.statusLabel.Text.StartsWith(" "))
            {
                this.statusLabel.Text = "      " + this.statusLabel.Text;
            }
        }

        protected void ClearStatusImage()
        {
            this.statusLabel.Image = null;
            this.statusLabel.Text = this.statusLabel.Text.TrimStart(' ');
        }

        /// <summary>
        /// Saves an item's enabled state; PopItemStatus gives the states back in reverse order.
        /// </summary>
        protected void PushItemStatus(bool status)
        {
            this.itemStatus.Push(status);
        }

        protected bool PopItemStatus()
        {
            return this.itemStatus.Pop();
        }

        protected void SetButtonsTabIndex(int okTabIndex, int cancelTabIndex)
        {
            this.UIOkButton.TabIndex = okTabIndex;
            this.UICancelButton.TabIndex = cancelTabIndex;
        }

        #endregion

        private void UIOkButton_Click(object sender, EventArgs e)
        {
            if (!ValidateEntry())
            {
                return;
            }

            Accept();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
