using System;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Names a comparison session and describes it; both may be left empty.
    /// </summary>
    public class SessionNameForm : DialogBaseForm
    {
        #region Constants

        private const int MAX_NAME_LENGTH = 50;

        #endregion

        #region Fields

        private Label nameLabel;
        private TextBox nameTextBox;
        private Label descriptionLabel;
        private TextBox descriptionTextBox;

        #endregion

        #region Constructor

        public SessionNameForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        public string SessionName
        {
            get { return this.nameTextBox.Text.Trim(); }
            set { this.nameTextBox.Text = value ?? string.Empty; }
        }

        public string SessionDescription
        {
            get { return this.descriptionTextBox.Text.Trim(); }
            set { this.descriptionTextBox.Text = value ?? string.Empty; }
        }

        #endregion

        #region Overrides

        protected override void LoadLayout()
        {
            this.Caption = UILabelResource.SESSION_NAME_FORM_CAPTION;
            this.Title = string.Format(UILabelResource.SESSION_NAME_FORM_NAME_MAX, MAX_NAME_LENGTH);
            this.Icon = OracleImageManager.Instance.Icon;
            this.nameLabel.Text = UILabelResource.SESSION_NAME_FORM_NAME;
            this.descriptionLabel.Text = UILabelResource.SESSION_NAME_FORM_DESCR;
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            this.descriptionLabel = new Label();
            this.descriptionTextBox = new TextBox();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();

            this.nameLabel.Location = new Point(15, 15);
            this.nameLabel.Size = new Size(90, 20);
            this.nameTextBox.Location = new Point(110, 12);
            this.nameTextBox.Size = new Size(300, 20);
            this.nameTextBox.MaxLength = MAX_NAME_LENGTH;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.TabIndex = 0;
            this.descriptionLabel.Location = new Point(15, 45);
            this.descriptionLabel.Size = new Size(90, 20);
            this.descriptionTextBox.Location = new Point(110, 42);
            this.descriptionTextBox.Size = new Size(300, 80);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.ScrollBars = ScrollBars.Vertical;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.TabIndex = 1;

            this.centerPanel.Controls.Add(this.nameLabel);
            this.centerPanel.Controls.Add(this.nameTextBox);
            this.centerPanel.Controls.Add(this.descriptionLabel);
            this.centerPanel.Controls.Add(this.descriptionTextBox);
            this.ClientSize = new Size(430, 240);
            this.Name = "SessionNameForm";
            this.SetButtonsTabIndex(2, 3);
            this.centerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
