using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.Builder.Core;
using mibeDex.Builder.UI.Resources.Text;

namespace mibeDex.Builder.UI
{
    /// <summary>
    /// Wizard page of the e-mail the package sends at the end of its run.
    /// </summary>
    public class ucEmailSettings : UserControl, IWizardPage
    {
        public event PageNextEventHandler PageNext;
        public event PageBackEventHandler PageBack;

        private CheckBox chkSendEmail;
        private Panel panEmail;
        private Label lblSmtpServer;
        private TextBox txtSmtpServer;
        private Label lblPort;
        private NumericUpDown numPort;
        private CheckBox chkEnableSsl;
        private Label lblUsername;
        private TextBox txtUsername;
        private Label lblPassword;
        private TextBox txtPassword;
        private Label lblFrom;
        private TextBox txtFrom;
        private Label lblTo;
        private TextBox txtTo;

        public ucEmailSettings()
        {
            this.InitializeComponent();
            this.Reset();
        }

        private void chkSendEmail_CheckedChanged(object sender, EventArgs e)
        {
            this.panEmail.Enabled = this.chkSendEmail.Checked;
        }

        #region IWizardPage Members

        public void WriteToContext(BuilderContext context)
        {
            EmailSettings email = new EmailSettings();
            email.SendEmail = this.chkSendEmail.Checked;
            email.SmtpServer = this.txtSmtpServer.Text.Trim();
            email.Port = (int)this.numPort.Value;
            email.EnableSsl = this.chkEnableSsl.Checked;
            email.Username = this.txtUsername.Text.Trim();
            email.Password = this.txtPassword.Text;
            email.From = this.txtFrom.Text.Trim();
            email.To = this.txtTo.Text.Trim();
            context.EmailSettings = email;
        }

        public void ReadFromContext(BuilderContext context)
        {
            EmailSettings email = context.EmailSettings;
            this.chkSendEmail.Checked = email.SendEmail;
            this.txtSmtpServer.Text = email.SmtpServer;
            this.numPort.Value = Math.Max(this.numPort.Minimum, Math.Min(email.Port, this.numPort.Maximum));
            this.chkEnableSsl.Checked = email.EnableSsl;
            this.txtUsername.Text = email.Username;
            this.txtPassword.Text = email.Password;
            this.txtFrom.Text = email.From;
            this.txtTo.Text = email.To;
        }

        /// <summary>
        /// Only a sent e-mail is checked: the SMTP server, then the sender and the recipients.
        /// </summary>
        public bool ValidateEntry(bool quiet)
        {
            if (!this.chkSendEmail.Checked)
            {
                return true;
            }

            if (this.txtSmtpServer.Text.Trim() == string.Empty)
            {
                if (!quiet) { Utils.ShowMessageBox(MessageResource.WZMissingEmailServer); }
                return false;
            }

            if (this.txtFrom.Text.Trim() == string.Empty || this.txtTo.Text.Trim() == string.Empty)
            {
                if (!quiet) { Utils.ShowMessageBox(MessageResource.WZMissingEmailAddress); }
                return false;
            }

            return true;
        }

        /// <summary>
        /// No e-mail, port 25.
        /// </summary>
        public void Reset()
        {
            this.chkSendEmail.Checked = false;
            this.panEmail.Enabled = false;
            this.txtSmtpServer.Text = string.Empty;
            this.numPort.Value = 25;
            this.chkEnableSsl.Checked = false;
            this.txtUsername.Text = string.Empty;
            this.txtPassword.Text = string.Empty;
            this.txtFrom.Text = string.Empty;
            this.txtTo.Text = string.Empty;
        }

        public void MoveNext()
        {
            if (this.PageNext != null)
            {
                this.PageNext(this, new PageNextEventArgs());
            }
        }

        public void MoveBack()
        {
            if (this.PageBack != null)
            {
                this.PageBack(this, new PageBackEventArgs());
            }
        }

        public void PrepareToShow(WizardPageCollection pages)
        {
        }

        public PageHelper GetNextPage(WizardPageCollection pages)
        {
            return pages["Preferences"];
        }

        /// <summary>
        /// ucLoggingOptions.GetNextPage uses this key.
        /// </summary>
        public string PageName
        {
            get { return "EmailOptions"; }
        }

        #endregion

        private static void Place(Control control, int x, int y, int width, int tabIndex)
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, 20);
            control.TabIndex = tabIndex;
        }

        private void InitializeComponent()
        {
            this.chkSendEmail = new CheckBox();
            this.panEmail = new Panel();
            this.lblSmtpServer = new Label();
            this.txtSmtpServer = new TextBox();
            this.lblPort = new Label();
            this.numPort = new NumericUpDown();
            this.chkEnableSsl = new CheckBox();
            this.lblUsername = new Label();
            this.txtUsername = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.lblFrom = new Label();
            this.txtFrom = new TextBox();
            this.lblTo = new Label();
            this.txtTo = new TextBox();
            ((ISupportInitialize)(this.numPort)).BeginInit();
            this.panEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkSendEmail
            // 
            this.chkSendEmail.AutoSize = true;
            this.chkSendEmail.Location = new Point(21, 20);
            this.chkSendEmail.Name = "chkSendEmail";
            this.chkSendEmail.TabIndex = 0;
            this.chkSendEmail.Text = "Send an email with the result of the synchronization";
            this.chkSendEmail.CheckedChanged += new EventHandler(this.chkSendEmail_CheckedChanged);
            // 
            // labels and boxes of panEmail
            // 
            this.lblSmtpServer.Text = "SMTP Server";
            this.lblPort.Text = "Port";
            this.lblUsername.Text = "User name";
            this.lblPassword.Text = "Password";
            this.lblFrom.Text = "From";
            this.lblTo.Text = "To";
            Place(this.lblSmtpServer, 10, 13, 100, 0);
            Place(this.txtSmtpServer, 115, 10, 250, 1);
            Place(this.lblPort, 375, 13, 35, 0);
            Place(this.numPort, 410, 10, 70, 2);
            this.numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.chkEnableSsl.Text = "Use SSL";
            Place(this.chkEnableSsl, 115, 36, 200, 3);
            Place(this.lblUsername, 10, 65, 100, 0);
            Place(this.txtUsername, 115, 62, 200, 4);
            Place(this.lblPassword, 10, 91, 100, 0);
            Place(this.txtPassword, 115, 88, 200, 5);
            this.txtPassword.PasswordChar = '*';
            Place(this.lblFrom, 10, 125, 100, 0);
            Place(this.txtFrom, 115, 122, 365, 6);
            Place(this.lblTo, 10, 151, 100, 0);
            Place(this.txtTo, 115, 148, 365, 7);
            // 
            // panEmail
            // 
            this.panEmail.Controls.Add(this.lblSmtpServer);
            this.panEmail.Controls.Add(this.txtSmtpServer);
            this.panEmail.Controls.Add(this.lblPort);
            this.panEmail.Controls.Add(this.numPort);
            this.panEmail.Controls.Add(this.chkEnableSsl);
            this.panEmail.Controls.Add(this.lblUsername);
            this.panEmail.Controls.Add(this.txtUsername);
            this.panEmail.Controls.Add(this.lblPassword);
            this.panEmail.Controls.Add(this.txtPassword);
            this.panEmail.Controls.Add(this.lblFrom);
            this.panEmail.Controls.Add(this.txtFrom);
            this.panEmail.Controls.Add(this.lblTo);
            this.panEmail.Controls.Add(this.txtTo);
            this.panEmail.Location = new Point(21, 45);
            this.panEmail.Name = "panEmail";
            this.panEmail.Size = new Size(560, 180);
            this.panEmail.TabIndex = 1;
            // 
            // ucEmailSettings
            // 
            this.Controls.Add(this.panEmail);
            this.Controls.Add(this.chkSendEmail);
            this.Name = "ucEmailSettings";
            this.Size = new Size(600, 355);
            ((ISupportInitialize)(this.numPort)).EndInit();
            this.panEmail.ResumeLayout(false);
            this.panEmail.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
