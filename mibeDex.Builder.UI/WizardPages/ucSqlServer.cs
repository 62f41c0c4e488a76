using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.Utils;

namespace mibeDex.Builder.UI.WizardPages
{
	/// <summary>
	/// The server part of the source and destination pages: the server (with network discovery
	/// through SqlServerEnumeratorComboBox), the authentication, the login and the connection
	/// options.
	/// </summary>
	public class ucSqlServer : UserControl
	{
		#region Constants

		private const int DEFAULT_CONNECTION_TIMEOUT = 15;
		private const int DEFAULT_EXECUTION_TIMEOUT = 1200;

		/// <summary>
		/// The authentication choices in list order; the names shown are in AUTHENTICATION_NAMES.
		/// </summary>
		private static readonly SqlAuthenticationTypeEnum[] AUTHENTICATION_TYPES = new SqlAuthenticationTypeEnum[] {
			SqlAuthenticationTypeEnum.Windows,
			SqlAuthenticationTypeEnum.SqlServer,
			SqlAuthenticationTypeEnum.ActiveDirectoryPassword,
			SqlAuthenticationTypeEnum.ActiveDirectoryIntegrated };

		private static readonly string[] AUTHENTICATION_NAMES = new string[] {
			"Windows Authentication",
			"SQL Server Authentication",
			"Active Directory - Password",
			"Active Directory - Integrated" };

		#endregion

		#region Fields

		private Label lblServer;
		private SqlServerEnumeratorComboBox cmbServer;
		private Label lblAuthentication;
		private ComboBox cmbAuthentication;
		private Label lblUsername;
		private TextBox txtUsername;
		private Label lblPassword;
		private TextBox txtPassword;
		private Label lblConnectionTimeout;
		private NumericUpDown numConnectionTimeout;
		private Label lblExecutionTimeout;
		private NumericUpDown numExecutionTimeout;
		private CheckBox chkPooled;
		private Label lblLineDivider;

		#endregion

		#region Events

		public event EventHandler ServerDiscoveryStarting;
		public event EventHandler ServerDiscoveryEnded;

		#endregion

		#region Constructors

		public ucSqlServer()
		{
			this.InitializeComponent();
			foreach (string name in AUTHENTICATION_NAMES)
			{
				this.cmbAuthentication.Items.Add(name);
			}
			this.cmbServer.ServerDiscoveryStarting += new EventHandler(this.cmbServer_ServerDiscoveryStarting);
			this.cmbServer.ServerDiscoveryEnded += new EventHandler(this.cmbServer_ServerDiscoveryEnded);
			this.Reset();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The trimmed server name; empty when none is entered.
		/// </summary>
		public string ServerName
		{
			get { return this.cmbServer.Text.Trim(); }
			set { this.cmbServer.Text = value == null ? string.Empty : value; }
		}

		public SqlAuthenticationTypeEnum SqlAuthenticationType
		{
			get
			{
				int index = this.cmbAuthentication.SelectedIndex;
				return index < 0 ? AUTHENTICATION_TYPES[0] : AUTHENTICATION_TYPES[index];
			}
			set
			{
				int index = Array.IndexOf(AUTHENTICATION_TYPES, value);
				this.cmbAuthentication.SelectedIndex = index < 0 ? 0 : index;
			}
		}

		/// <summary>
		/// The trimmed user name; empty when none is entered.
		/// </summary>
		public string Username
		{
			get { return this.txtUsername.Text.Trim(); }
			set { this.txtUsername.Text = value == null ? string.Empty : value; }
		}

		public string Password
		{
			get { return this.txtPassword.Text; }
			set { this.txtPassword.Text = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Seconds; 0 waits without limit.
		/// </summary>
		public int ConnectionTimeout
		{
			get { return (int)this.numConnectionTimeout.Value; }
			set { this.numConnectionTimeout.Value = Math.Max(0, Math.Min(value, (int)this.numConnectionTimeout.Maximum)); }
		}

		/// <summary>
		/// Seconds; 0 waits without limit.
		/// </summary>
		public int ExecutionTimeout
		{
			get { return (int)this.numExecutionTimeout.Value; }
			set { this.numExecutionTimeout.Value = Math.Max(0, Math.Min(value, (int)this.numExecutionTimeout.Maximum)); }
		}

		public bool Pooled
		{
			get { return this.chkPooled.Checked; }
			set { this.chkPooled.Checked = value; }
		}

		/// <summary>
		/// Shows the line under the server part.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowLineDivider
		{
			get { return this.lblLineDivider.Visible; }
			set { this.lblLineDivider.Visible = value; }
		}

		/// <summary>
		/// The servers found by the last discovery.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<string> DiscoveredServers
		{
			get { return this.cmbServer.GetDiscoveredServers(); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Empty server and login, Windows authentication, the default timeouts, no pooling.
		/// </summary>
		public void Reset()
		{
			this.ServerName = string.Empty;
			this.SqlAuthenticationType = SqlAuthenticationTypeEnum.Windows;
			this.Username = string.Empty;
			this.Password = string.Empty;
			this.ConnectionTimeout = DEFAULT_CONNECTION_TIMEOUT;
			this.ExecutionTimeout = DEFAULT_EXECUTION_TIMEOUT;
			this.Pooled = false;
		}

		/// <summary>
		/// Offers the servers another page found, without a new discovery.
		/// </summary>
		public void PrePopulateServers(List<string> servers)
		{
			string server = this.ServerName;
			this.cmbServer.SetDiscoveredServers(servers);
			this.ServerName = server;
		}

		private void cmbAuthentication_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only SQL Server and Active Directory password logins take a user name and password.
			bool credentials = this.SqlAuthenticationType == SqlAuthenticationTypeEnum.SqlServer
				|| this.SqlAuthenticationType == SqlAuthenticationTypeEnum.ActiveDirectoryPassword;
			this.txtUsername.Enabled = credentials;
			this.txtPassword.Enabled = credentials;
		}

		private void cmbServer_ServerDiscoveryStarting(object sender, EventArgs e)
		{
			if (this.ServerDiscoveryStarting != null)
			{
				this.ServerDiscoveryStarting(this, e);
			}
		}

		private void cmbServer_ServerDiscoveryEnded(object sender, EventArgs e)
		{
			if (this.ServerDiscoveryEnded != null)
			{
				this.ServerDiscoveryEnded(this, e);
			}
		}

		#endregion

		private void InitializeComponent()
		{
			this.lblServer = new Label();
			this.cmbServer = new SqlServerEnumeratorComboBox();
			this.lblAuthentication = new Label();
			this.cmbAuthentication = new ComboBox();
			this.lblUsername = new Label();
			this.txtUsername = new TextBox();
			this.lblPassword = new Label();
			this.txtPassword = new TextBox();
			this.lblConnectionTimeout = new Label();
			this.numConnectionTimeout = new NumericUpDown();
			this.lblExecutionTimeout = new Label();
			this.numExecutionTimeout = new NumericUpDown();
			this.chkPooled = new CheckBox();
			this.lblLineDivider = new Label();
			((ISupportInitialize)(this.numConnectionTimeout)).BeginInit();
			((ISupportInitialize)(this.numExecutionTimeout)).BeginInit();
			this.SuspendLayout();
			// 
			// lblServer
			// 
			this.lblServer.AutoSize = true;
			this.lblServer.Location = new Point(89, 19);
			this.lblServer.Name = "lblServer";
			this.lblServer.Text = "Server";
			// 
			// cmbServer
			// 
			this.cmbServer.Location = new Point(133, 15);
			this.cmbServer.Name = "cmbServer";
			this.cmbServer.Size = new Size(310, 23);
			this.cmbServer.TabIndex = 0;
			// 
			// lblAuthentication
			// 
			this.lblAuthentication.AutoSize = true;
			this.lblAuthentication.Location = new Point(52, 48);
			this.lblAuthentication.Name = "lblAuthentication";
			this.lblAuthentication.Text = "Authentication";
			// 
			// cmbAuthentication
			// 
			this.cmbAuthentication.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbAuthentication.Location = new Point(133, 44);
			this.cmbAuthentication.Name = "cmbAuthentication";
			this.cmbAuthentication.Size = new Size(310, 21);
			this.cmbAuthentication.TabIndex = 1;
			this.cmbAuthentication.SelectedIndexChanged += new EventHandler(this.cmbAuthentication_SelectedIndexChanged);
			// 
			// lblUsername
			// 
			this.lblUsername.AutoSize = true;
			this.lblUsername.Location = new Point(70, 75);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Text = "User name";
			// 
			// txtUsername
			// 
			this.txtUsername.Location = new Point(133, 72);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new Size(200, 20);
			this.txtUsername.TabIndex = 2;
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new Point(74, 101);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Text = "Password";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new Point(133, 98);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new Size(200, 20);
			this.txtPassword.TabIndex = 3;
			// 
			// lblConnectionTimeout
			// 
			this.lblConnectionTimeout.AutoSize = true;
			this.lblConnectionTimeout.Location = new Point(13, 128);
			this.lblConnectionTimeout.Name = "lblConnectionTimeout";
			this.lblConnectionTimeout.Text = "Connection timeout (s)";
			// 
			// numConnectionTimeout
			// 
			this.numConnectionTimeout.Location = new Point(133, 125);
			this.numConnectionTimeout.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
			this.numConnectionTimeout.Name = "numConnectionTimeout";
			this.numConnectionTimeout.Size = new Size(70, 20);
			this.numConnectionTimeout.TabIndex = 4;
			// 
			// lblExecutionTimeout
			// 
			this.lblExecutionTimeout.AutoSize = true;
			this.lblExecutionTimeout.Location = new Point(225, 128);
			this.lblExecutionTimeout.Name = "lblExecutionTimeout";
			this.lblExecutionTimeout.Text = "Execution timeout (s)";
			// 
			// numExecutionTimeout
			// 
			this.numExecutionTimeout.Location = new Point(343, 125);
			this.numExecutionTimeout.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
			this.numExecutionTimeout.Name = "numExecutionTimeout";
			this.numExecutionTimeout.Size = new Size(100, 20);
			this.numExecutionTimeout.TabIndex = 5;
			// 
			// chkPooled
			// 
			this.chkPooled.AutoSize = true;
			this.chkPooled.Location = new Point(133, 153);
			this.chkPooled.Name = "chkPooled";
			this.chkPooled.TabIndex = 6;
			this.chkPooled.Text = "Use connection pooling";
			// 
			// lblLineDivider
			// 
			this.lblLineDivider.BackColor = Color.DarkGray;
			this.lblLineDivider.Dock = DockStyle.Bottom;
			this.lblLineDivider.Name = "lblLineDivider";
			this.lblLineDivider.Size = new Size(600, 1);
			// 
			// ucSqlServer
			// 
			this.Controls.Add(this.lblServer);
			this.Controls.Add(this.cmbServer);
			this.Controls.Add(this.lblAuthentication);
			this.Controls.Add(this.cmbAuthentication);
			this.Controls.Add(this.lblUsername);
			this.Controls.Add(this.txtUsername);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblConnectionTimeout);
			this.Controls.Add(this.numConnectionTimeout);
			this.Controls.Add(this.lblExecutionTimeout);
			this.Controls.Add(this.numExecutionTimeout);
			this.Controls.Add(this.chkPooled);
			this.Controls.Add(this.lblLineDivider);
			this.Name = "ucSqlServer";
			this.Size = new Size(600, 190);
			((ISupportInitialize)(this.numConnectionTimeout)).EndInit();
			((ISupportInitialize)(this.numExecutionTimeout)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
