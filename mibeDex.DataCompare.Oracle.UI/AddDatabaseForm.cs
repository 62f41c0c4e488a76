/*
 * Runs the dialog that builds an Oracle server entry, for a new connection or for editing the one
 * passed to the second constructor and held in startingServer. LoadData fills the combos and
 * ranges, then loads either defaults or the stored server's properties. The connection-type combo
 * decides which input group is on screen, which validator ValidateEntry runs and which builder
 * BuildServer uses. Accept passes the built server to OracleWorkspace.UpdateServer. The test link
 * builds the same server and calls CreateOracleDatabase on a BackgroundWorker, with StartBusyState
 * and EndBusyState saving and restoring control states around the run.
 */
using System;
using System.Windows.Forms;

using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Workspace;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.Oracle.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI
{
	/// <summary>
	/// Form used to configure add database configurations
	/// </summary>
	public class AddDatabaseForm : DialogBaseForm
	{
		/// <summary>
		/// The x position that places a connection group box inside tabPage3; the designer starts
		/// basicConnectionGroupBox at (6, 55) to match.
		/// </summary>
		private const int	PANEL_VISIBLE_X		= 6;
		/// <summary>
		/// The x position that moves a group box far off the left edge so it can't be seen. The
		/// four group boxes share the spot at PANEL_Y, and only the one at x = 6 is visible; the
		/// designer starts the other three at (-1000, 55).
		/// </summary>
		private const int	PANEL_INVISIBLE_X	= -1000;
		private const int	PANEL_Y				= 55;

		/// <summary>
		/// Contains the server instance that has been started for
		/// this form
		/// </summary>
		private ServerStorage	startingServer;

		/// <summary>
		/// Handles background communication
		/// </summary>
		private System.ComponentModel.BackgroundWorker bgWorker;

		#region Init methods

		/// <summary>
		/// Runs the base setup first, then clears the edit target so the form starts in new-server
		/// mode.
		/// </summary>
		protected override void InitMembers()
		{
			base.InitMembers();

			// A null value makes LoadData call LoadNewSettings and makes BuildServer keep the new
			// server's own Guid.
			startingServer = null;
		}

		#endregion

		#region Layout methods

		/// <summary>
		/// Loads the layout
		/// </summary>
		protected override void LoadLayout()
		{
			// The base layout runs first, then every caption is replaced from the resource
			// strings, which overwrite the designer's literal texts.
			base.LoadLayout();

			// Main Form
			Caption = UILabelResource.ADD_CONNECTION_CAPTION;
			// TabPages[0] and [1] below are tabPage3 and tabPage4, in the order the designer adds
			// them to connectionTabControl.
			Title = UILabelResource.ADD_CONNECTION_TEXT;
			connectionNameLabel.Text = UILabelResource.ADD_CONNECTION_CONNECTION_NAME;
			osAuthRadioButton.Text = UILabelResource.ADD_CONNECTION_OS_AUTH;
			oracleAuthRadioButton.Text = UILabelResource.ADD_CONNECTION_ORACLE_AUTH;
			userIdLabel.Text = UILabelResource.USERNAME;
			passwordLabel.Text = UILabelResource.PASSWORD;
			roleLabel.Text = UILabelResource.ADD_CONNECTION_ROLE;
			connectionTabControl.TabPages[0].Text = UILabelResource.ADD_CONNECTION_BASIC_TAB;
			connectionTabControl.TabPages[1].Text = UILabelResource.ADD_CONNECTION_ADVANCED_TAB;
			connectionTypeLabel.Text = UILabelResource.ADD_CONNECTION_CONNECTION_TYPE;
			hostNameLabel.Text = UILabelResource.ADD_CONNECTION_HOST;
			portNumberLabel.Text = UILabelResource.ADD_CONNECTION_PORT;
			serviceNameLabel.Text = UILabelResource.ADD_CONNECTION_SERVICE;
			tnsIdentifierLabel.Text = UILabelResource.ADD_CONNECTION_TNS_IDENTIFIER;
			tnsIdentifierDescriptionTextBox.Text = UILabelResource.ADD_CONNECTION_TNS_IDENTIFIER_DESCR;
			easyConnectLabel.Text = UILabelResource.ADD_CONNECTION_EASY_CONNECT;
			easyConnectFormatLabel.Text = UILabelResource.ADD_CONNECTION_FORMAT;
			connectDescriptorLabel.Text = UILabelResource.ADD_CONNECTION_CONNECT_DESCRIPTOR;
			connectDescriptorFormatLabel.Text = UILabelResource.ADD_CONNECTION_FORMAT;
			restoreDefaultsLinkLabel.Text = UILabelResource.ADD_CONNECTION_RESTORE_DEFAULTS;
			connTimeoutLabel.Text = UILabelResource.CONNECTION_TIMEOUT;
			queryTimeoutLabel.Text = UILabelResource.QUERY_TIMEOUT;
			pooledCheckBox.Text = UILabelResource.CONNECTION_POOLED;

			// Buttons
			SetButtonsTabIndex(10, 11);
        }

        /// <summary>
        /// Loads the data
        /// </summary>
        protected override void LoadData()
        {
            // The Minimum and Maximum values are set before any Value is assigned, because
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range. With
            // the default Maximum of 100, loading a stored port of 8080 would throw before Maximum
            // is raised to 65535.
            base.LoadData();

			// Initialize the inner combos
			roleComboBox.DataSource = OracleEnumHelper.Instance.OracleDbaPrivileges;
			// Setting SelectedItem later in LoadNewSettings or LoadExistingServer raises
			// SelectedIndexChanged, and that handler moves the matching group box into view.
			connectionTypeComboBox.DataSource = OracleEnumHelper.Instance.OracleConnectionTypes;

			// Set the parameters
			portNumericUpDown.Minimum = 0;
			portNumericUpDown.Maximum = 65535;
			connTimeoutNumericUpDown.Minimum = 0;
			// A stored timeout above these maxima makes the Value assignment in LoadExistingServer
			// throw.
			connTimeoutNumericUpDown.Maximum = UIInternalSettings.MAX_CONNECTION_TIMEOUT;
			queryTimeoutNumericUpDown.Minimum = 0;
			queryTimeoutNumericUpDown.Maximum = UIInternalSettings.MAX_COMMAND_TIMEOUT;

			// startingServer is non-null only when the form was built with the ServerStorage
			// constructor.
			if(startingServer == null)
			{
				// New server was issed
				LoadNewSettings();
			}
			else
			{ 
				// Existing server was issued
				LoadExistingServer();
			}

			// Select the first object
			connectionNameTextBox.Select();
        }

		/// <summary>
		/// Loads the settings for a new server
		/// </summary>
		private void LoadNewSettings()
		{
			// Also handles the Restore Default Settings link, so it rewrites the port, both
			// timeouts, pooling, role and connection type. The name, credentials and connector
			// texts are left unchanged.
			UISettings settings = UISettings.Instance;
			// Set before the type is chosen, so the Basic group shows a port even when the user
			// later switches types.
			portNumericUpDown.Value = OracleInternalSettings.PORT_NUMBER;
			connTimeoutNumericUpDown.Value = settings.ConnectionTimeout;
			queryTimeoutNumericUpDown.Value = settings.CommandTimeout;
			pooledCheckBox.Checked = settings.ConnectionPooled;

			// Set the default values for inner combo
			roleComboBox.SelectedItem = OracleEnumHelper.Instance.OracleDbaPrivileges[(byte)OracleDbaPrivilegeEnum.None];
			// Both lists are indexed by casting the enum to byte, so each list's position has to
			// equal its enum value.
			connectionTypeComboBox.SelectedItem = OracleEnumHelper.Instance.OracleConnectionTypes[(byte)OracleConnectionTypeEnum.Basic];
		}

		/// <summary>
		/// Loads the settings from the server
		/// </summary>
		private void LoadServerFromBasicConnection()
		{
			// Each of host, port and service is filled only when the stored connection has that
			// property; a missing one leaves the control as it was.
			ConnectionPropertyStorage port = startingServer.Connection.Host;
			if(port != null)
				hostNameTextBox.Text = port.Value;
			port = startingServer.Connection.Port;
			if(port != null)
				portNumericUpDown.Value = UInt16.Parse(port.Value);
			port = startingServer.Connection.Service;
			if(port != null)
				serviceNameTextBox.Text = port.Value;
		}

		/// <summary>
		/// Loads the settings from the server
		/// </summary>
		private void LoadServerFromTNSConnection()
		{
			// TNS, Easy Connect and descriptor entries all store their text in the single
			// Connector property, so the connection type chosen by the caller decides which text
			// box receives it.
			ConnectionPropertyStorage port = startingServer.Connection.Connector;
			if(port != null)
				tnsIdentifierTextBox.Text = port.Value;
			// Resets the port to the default because these types store no Port property.
			portNumericUpDown.Value = OracleInternalSettings.PORT_NUMBER;
		}

		/// <summary>
		/// Loads the settings from the server
		/// </summary>
		private void LoadServerFromEasyConnect()
		{
			ConnectionPropertyStorage port = startingServer.Connection.Connector;
			if(port != null)
				easyConnectTextBox.Text = port.Value;
			portNumericUpDown.Value = OracleInternalSettings.PORT_NUMBER;
		}

		/// <summary>
		/// Loads the settings from the server
		/// </summary>
		private void LoadServerFromConnectDescriptor()
		{
			ConnectionPropertyStorage port = startingServer.Connection.Connector;
			if(port != null)
				connectDescriptorTextBox.Text = port.Value;
			portNumericUpDown.Value = OracleInternalSettings.PORT_NUMBER;
		}

		/// <summary>
		/// Loads the settings from the existing server
		/// </summary>
		private void LoadExistingServer()
		{
			// The fallbacks below use the current UISettings when a stored property is missing.
			UISettings settings = UISettings.Instance;

			connectionNameTextBox.Text = startingServer.NativeName;
			// Username and password are loaded only for non-trusted connections, so an
			// OS-authenticated entry opens with empty credential fields.
			if(startingServer.Connection.Trusted == true)
			{
				osAuthRadioButton.Checked = true;
				oracleAuthRadioButton.Checked = false;
			}
			else
			{
				osAuthRadioButton.Checked = false;
				oracleAuthRadioButton.Checked = true;
				userIdTextBox.Text = startingServer.Connection.UserId;
				passwordTextBox.Text = startingServer.Connection.Password;
			}
			ConnectionPropertyStorage property = startingServer.Connection.DbaPrivilege;
			if(property != null)
			{
				// The stored value is the EnumDescriptor Id written by BuildConnectionProperties.
				// For example, "2" is parsed and selects element 2 of the list. A value that is
				// not a byte number makes Byte.Parse throw FormatException.
				roleComboBox.SelectedItem = OracleEnumHelper.Instance.OracleDbaPrivileges[Byte.Parse(property.Value)];
			}
			else
				roleComboBox.SelectedItem = OracleEnumHelper.Instance.OracleDbaPrivileges[(byte)OracleDbaPrivilegeEnum.None];			

			property = startingServer.Connection.ConnectionType;
			if(property == null)
				connectionTypeComboBox.SelectedItem = OracleEnumHelper.Instance.OracleConnectionTypes[(byte)OracleConnectionTypeEnum.Basic];
			else
			{
				// Selecting the type first moves the right group box into view through
				// SelectedIndexChanged. The switch then fills that group's controls.
				connectionTypeComboBox.SelectedItem = OracleEnumHelper.Instance.OracleConnectionTypes[Byte.Parse(property.Value)];
				
				OracleConnectionTypeEnum connectionType = (OracleConnectionTypeEnum)Byte.Parse(property.Value);
				switch(connectionType)
				{
					case OracleConnectionTypeEnum.Basic:
						LoadServerFromBasicConnection();
						break;
					case OracleConnectionTypeEnum.TnsConnectIdentifier:
						LoadServerFromTNSConnection();
						break;
					case OracleConnectionTypeEnum.EasyConnect:
						LoadServerFromEasyConnect();
						break;
					// Every value that is not Basic, TNS or Easy Connect is loaded as a connect
					// descriptor.
					default:
						LoadServerFromConnectDescriptor();
						break;
				}
			}
			
			property = startingServer.Connection.ConnectionTimeoutProperty;
			if(property != null)
				connTimeoutNumericUpDown.Value = Int32.Parse(property.Value);
			else
				connTimeoutNumericUpDown.Value = settings.ConnectionTimeout;

			property = startingServer.Connection.CommandTimeoutProperty;
			if(property != null)
				queryTimeoutNumericUpDown.Value = Int32.Parse(property.Value);
			else
				queryTimeoutNumericUpDown.Value = settings.CommandTimeout;

			// The flag round-trips as the strings written by BuildConnectionProperties: only "1"
			// means pooled, and "0" or any other text means not pooled.
			property = startingServer.Connection.PooledProperty;
			if(property != null)
				pooledCheckBox.Checked = (property.Value == "1");
			else
				pooledCheckBox.Checked = settings.ConnectionPooled;

			// Servers name should not be changed
			connectionNameTextBox.Enabled = false;

		}

		#endregion

		#region Form communication methods

		/// <summary>
		/// Tests the current connection settings
		/// by connecting to the server and retrieving version number
		/// </summary>
		private void StartConnectionTestThread(ServerStorage server)
		{
			// The ServerData object carries the server into the worker and carries any exception
			// back out.
			ServerData sD = new ServerData(server);

			// A new worker is created for every test. Cancellation and progress are off, so a test
			// runs until CreateOracleDatabase returns or throws.
			bgWorker = new System.ComponentModel.BackgroundWorker();
			bgWorker.WorkerReportsProgress = false;
			bgWorker.WorkerSupportsCancellation = false;
			bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(bgWorker_DoWork);
			bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);

			// Update status
			UpdateStatus(string.Format(TextResource.CONNECTION_TESTING));
			ClearStatusImage();
			// Disables the inputs and the test link until bgWorker_RunWorkerCompleted calls
			// EndBusyState, so a second test can't start while one is running.
			StartBusyState();
			bgWorker.RunWorkerAsync(sD);
		}

		/// <summary>
		/// Tests the connection on a background thread
		/// </summary>
		private void bgWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Runs on a thread-pool thread, so it must not touch controls; it uses only the server
			// in ServerData.
			ServerData sData = e.Argument as ServerData;
			try
			{
				// Test connection for the server
				OracleWorkspace.Instance.CreateOracleDatabase(sData.Server);
			}
			catch(Exception ex)
			{
				// The exception is kept instead of rethrown. An uncaught exception in DoWork would
				// make reading e.Result in the completed handler throw.
				sData.Exception = ex;
			}
			finally
			{
				// Set in finally so the completed handler always receives the ServerData, whether
				// the test passed or failed.
				e.Result = sData;
			}
		}
		/// <summary>
		/// Background thread has completed the work
		/// </summary>
		private void bgWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// BackgroundWorker raises this on the thread that called RunWorkerAsync, here the UI
			// thread, so controls can be updated.
			ServerData sData = e.Result as ServerData;
			if(sData.Exception != null)
			{
				UpdateStatus(TextResource.CONNECTION_TESTING_FAILED, StatusMessageSeverityEnum.Error);
				SetStatusImage(OracleImageManager.Instance.ErrorImage);
				DialogHelper.ShowWarningDialog(string.Format(TextResource.CONNECTION_TESTING_FAILURE_MESSAGE, Environment.NewLine, sData.Exception.Message));
			}
			else
			{
				UpdateStatus(TextResource.CONNECTION_TESTING_SUCCEEDED, StatusMessageSeverityEnum.Success);
				SetStatusImage(OracleImageManager.Instance.SuccessImage);
			}
			// Runs on both paths so the controls disabled by StartBusyState are always given back
			// their states.
			EndBusyState();
		}

		#endregion

		#region Form validation methods

		/// <summary>
		/// Change of state of controls on the form
		/// </summary>
		protected override void StartBusyState()
		{
			// Each control's current Enabled value is pushed before it is disabled, so states set
			// elsewhere come back unchanged. These include the connection name disabled in edit
			// mode and the credentials panel disabled for Easy Connect.
			base.StartBusyState();

			// Save settings and disable the controls
			PushItemStatus(connectionNameTextBox.Enabled);
			connectionNameTextBox.Enabled = false;
			PushItemStatus(credentialsPanel.Enabled);
			credentialsPanel.Enabled = false;
			PushItemStatus(roleComboBox.Enabled);
			roleComboBox.Enabled = false;
			PushItemStatus(testConnectionLabel.Enabled);
			testConnectionLabel.Enabled = false;
			PushItemStatus(connectionTypeComboBox.Enabled);
			connectionTypeComboBox.Enabled = false;
			PushItemStatus(basicConnectionGroupBox.Enabled);
			basicConnectionGroupBox.Enabled = false;
			PushItemStatus(tnsIdentifierGroupBox.Enabled);
			tnsIdentifierGroupBox.Enabled = false;
			PushItemStatus(easyConnectGroupBox.Enabled);
			easyConnectGroupBox.Enabled = false;
			PushItemStatus(connectDescriptorGroupBox.Enabled);
			connectDescriptorGroupBox.Enabled = false;
			PushItemStatus(advancedSettingsPanel.Enabled);
			advancedSettingsPanel.Enabled = false;
		}
		/// <summary>
		/// Change of start of the control on the form
		/// </summary>
		protected override void EndBusyState()
		{
			// Restore setting and enable the controls
			advancedSettingsPanel.Enabled = PopItemStatus();
			// Pops run in the exact reverse of the pushes in StartBusyState, so each control gets
			// its own saved value. Adding a control means pushing it at the end of StartBusyState
			// and popping it at the start here.
			connectDescriptorGroupBox.Enabled = PopItemStatus();
			easyConnectGroupBox.Enabled = PopItemStatus();
			tnsIdentifierGroupBox.Enabled = PopItemStatus();
			basicConnectionGroupBox.Enabled = PopItemStatus();
			connectionTypeComboBox.Enabled = PopItemStatus();
			testConnectionLabel.Enabled = PopItemStatus();
			roleComboBox.Enabled = PopItemStatus();
			credentialsPanel.Enabled = PopItemStatus();
			connectionNameTextBox.Enabled = PopItemStatus();

			// The base call comes after the form's controls are restored, mirroring
			// StartBusyState, which calls the base first.
			base.EndBusyState();

		}

		/// <summary>
		/// Validates the credentials
		/// </summary>
		/// <returns>false if the validation fails</returns>
		private bool ValidateCredentials()
		{
			// Nothing is checked under OS authentication. Trimming makes an entry made only of
			// spaces count as missing, and the failing field is selected so the user lands on it.
			if(oracleAuthRadioButton.Checked == true)
			{
				if(userIdTextBox.Text.Trim() == string.Empty)
				{
					// User is missing
					DialogHelper.ShowWarningDialog(TextResource.CONNECTION_MISSING_USER_ID);
					userIdTextBox.Select();
					return false;
				}
				if(passwordTextBox.Text.Trim() == string.Empty)
				{
					// Password is missing
					DialogHelper.ShowWarningDialog(TextResource.CONNECTION_MISSING_PASSWORD);
					passwordTextBox.Select();
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Validates the connection
		/// </summary>
		/// <returns>false if the validation fails</returns>
		private bool ValidateBasicConnection()
		{
			if(ValidateCredentials() == false)
				return false;

			// The port is not checked; a port of 0 is allowed and leads
			// BuildServerFromBasicConnection to leave the Port property out.
			if(hostNameTextBox.Text.Trim() == string.Empty)
			{
				// Host is missing
				DialogHelper.ShowWarningDialog(TextResource.CONNECTION_MISSING_HOST);
				hostNameTextBox.Select();
				return false;
			}
			if(serviceNameTextBox.Text.Trim() == string.Empty)
			{
				// Service is missing
				DialogHelper.ShowWarningDialog(TextResource.CONNECTION_MISSING_SERVICE);
				serviceNameTextBox.Select();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validates the connection
		/// </summary>
		/// <returns>false if the validation fails</returns>
		private bool ValidateTnsConnection()
		{
			if(ValidateCredentials() == false)
				return false;

			if(tnsIdentifierTextBox.Text.Trim() == string.Empty)
			{
				// Connect identifier is missing
				DialogHelper.ShowWarningDialog(TextResource.CONNECTION_MISSING_TNS_IDENTIFIER);
				tnsIdentifierTextBox.Select();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validates the connection
		/// </summary>
		/// <returns>false if the validation fails</returns>
		private bool ValidateEasyConnect()
		{
			// No credential check here. Easy Connect disables the credentials panel, and
			// BuildServerFromEasyConnect does not read it.
			if(easyConnectTextBox.Text.Trim() == string.Empty)
			{
				// Easy connect string is missing
				DialogHelper.ShowWarningDialog(TextResource.CONNECTION_MISSING_EASY_CONNECT);
				easyConnectTextBox.Select();
				return false;
			}

			return true;
		}


		/// <summary>
		/// Validates the connection
		/// </summary>
		/// <returns>false if the validation fails</returns>
		private bool ValidateConnectDescriptor()
		{
			if(ValidateCredentials() == false)
				return false;

			if(connectDescriptorTextBox.Text.Trim() == string.Empty)
			{
				// Connect descriptor is missing
				DialogHelper.ShowWarningDialog(TextResource.CONNECTION_MISSING_CONNECT_DESCRIPTOR);
				connectDescriptorTextBox.Select();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validates data that was entered into the control
		/// </summary>
		protected override bool ValidateEntry()
		{
			// Validate connection name
			if(connectionNameTextBox.Text.Trim() == string.Empty)
			{
				// Connection name is missing
				DialogHelper.ShowWarningDialog(TextResource.CONNECTION_MISSING_NAME);
				// Stops at the first failure, so the user sees only one warning at a time.
				connectionNameTextBox.Select();
				return false;
			}

			// The type comes from the selected EnumDescriptor's Id. The same cast decides the
			// builder in BuildServer and the visible panel in
			// connectionTypeComboBox_SelectedIndexChanged.
			OracleConnectionTypeEnum connectionType = (OracleConnectionTypeEnum)(connectionTypeComboBox.SelectedItem as EnumDescriptor).Id;
			switch(connectionType)
			{
				case OracleConnectionTypeEnum.Basic:
					if(ValidateBasicConnection() == false)
						return false;
					break;
				case OracleConnectionTypeEnum.TnsConnectIdentifier:
					if(ValidateTnsConnection() == false)
						return false;
					break;
				case OracleConnectionTypeEnum.EasyConnect:
					if(ValidateEasyConnect() == false)
						return false;
					break;
				default:
					if(ValidateConnectDescriptor() == false)
						return false;
					break;
			}

			return true;
		}

		/// <summary>
		/// Builds connection from the user input
		/// </summary>
		private ConnectionStorage BuildConnection()
		{
			// Builds the authentication part that Basic, TNS and descriptor entries share. Trusted
			// connections get no UserId or Password.
			ConnectionStorage connection = new ConnectionStorage();
			if(osAuthRadioButton.Checked == true)
			{
				connection.Trusted = true;
			}
			else
			{
				// Build connection string
				connection.Trusted = false;
				connection.UserId = userIdTextBox.Text.Trim();
				// The password is trimmed like the other fields, so leading or trailing spaces are
				// not kept.
				connection.Password = passwordTextBox.Text.Trim();
			}
			return connection;
		}

		/// <summary>
		/// Builds connection properties from the user input
		/// </summary>
		private void BuildConnectionProperties(ConnectionStorage connection)
		{
           	// Stores combo Ids and spinner values as strings, and pooling as "1" or "0".
           	// LoadExistingServer parses them back with Byte.Parse, Int32.Parse and a comparison
           	// with "1".
           	connection.Properties.Add(ConnectionPropertyStorage.CreateDbaPrivilegeProperty(connection, (roleComboBox.SelectedItem as EnumDescriptor).Id.ToString()));
           	connection.Properties.Add(ConnectionPropertyStorage.CreateConnectionTypeProperty(connection, (connectionTypeComboBox.SelectedItem as EnumDescriptor).Id.ToString()));
           	connection.Properties.Add(ConnectionPropertyStorage.CreateConnectionTimeoutProperty(connection, connTimeoutNumericUpDown.Value.ToString()));
           	connection.Properties.Add(ConnectionPropertyStorage.CreateCommandTimeoutProperty(connection, queryTimeoutNumericUpDown.Value.ToString()));
           	connection.Properties.Add(ConnectionPropertyStorage.CreatePooledProperty(connection, pooledCheckBox.Checked ? "1" : "0"));
		}

		/// <summary>
		/// Builds server from the user input
		/// </summary>
		private ServerStorage BuildServerFromBasicConnection()
		{
			// Build connection string
			ConnectionStorage connection = BuildConnection();

			// Build server				
			ServerStorage server = new ServerStorage(connectionNameTextBox.Text.Trim(), connection);
			// Host, port and service are stored as separate properties, which
			// LoadServerFromBasicConnection reads back one by one.
			server.Connection.Properties.Add(ConnectionPropertyStorage.CreateHostProperty(server.Connection, hostNameTextBox.Text.Trim()));
			if(portNumericUpDown.Value != 0)
			{
				// Only set port number when it was specified
				server.Connection.Properties.Add(ConnectionPropertyStorage.CreatePortProperty(server.Connection, portNumericUpDown.Value.ToString()));
			}
			server.Connection.Properties.Add(ConnectionPropertyStorage.CreateServiceProperty(server.Connection, serviceNameTextBox.Text.Trim()));

			return server;
		}

		/// <summary>
		/// Builds server from the user input
		/// </summary>
		private ServerStorage BuildServerFromTNSConnection()
		{
			// Build connection string
			ConnectionStorage connection = BuildConnection();

			// Build server				
			ServerStorage server = new ServerStorage(connectionNameTextBox.Text.Trim(), connection);
			// The connect identifier goes into Connector, the same property that the Easy Connect
			// and descriptor builders use.
			server.Connection.Properties.Add(ConnectionPropertyStorage.CreateConnectorProperty(server.Connection, tnsIdentifierTextBox.Text.Trim()));

			return server;
		}

		/// <summary>
		/// Builds server from the user input
		/// </summary>
		private ServerStorage BuildServerFromEasyConnect()
		{
			// Build connection string
			ConnectionStorage connection = new ConnectionStorage();

			// Build server				
			ServerStorage server = new ServerStorage(connectionNameTextBox.Text.Trim(), connection);
			// Uses a fresh ConnectionStorage instead of BuildConnection, so no Trusted, UserId or
			// Password is set from the form.
			server.Connection.Properties.Add(ConnectionPropertyStorage.CreateConnectorProperty(server.Connection, easyConnectTextBox.Text.Trim()));

			return server;
		}

		/// <summary>
		/// Builds server from the user input
		/// </summary>
		private ServerStorage BuildServerFromConnectDescriptor()
		{
			// Build connection string
			ConnectionStorage connection = BuildConnection();

			// Build server				
			ServerStorage server = new ServerStorage(connectionNameTextBox.Text.Trim(), connection);
			// The descriptor text is trimmed as a whole; its inner line breaks are kept.
			server.Connection.Properties.Add(ConnectionPropertyStorage.CreateConnectorProperty(server.Connection, connectDescriptorTextBox.Text.Trim()));
			
			return server;
		}

		/// <summary>
		/// Builds server object from the user input
		/// </summary>
		private ServerStorage BuildServer()
		{
			ServerStorage server;

			// Like ValidateEntry, any type other than the three named ones goes to the descriptor
			// builder.
			OracleConnectionTypeEnum connectionType = (OracleConnectionTypeEnum)(connectionTypeComboBox.SelectedItem as EnumDescriptor).Id;
			switch(connectionType)
			{
				case OracleConnectionTypeEnum.Basic:
					server = BuildServerFromBasicConnection();
					break;
				case OracleConnectionTypeEnum.TnsConnectIdentifier:
					server = BuildServerFromTNSConnection();
					break;
				case OracleConnectionTypeEnum.EasyConnect:
					server = BuildServerFromEasyConnect();
					break;
				default:
					server = BuildServerFromConnectDescriptor();
					break;
			}

			// Parts common to the proper Oracle Connection Type
			BuildConnectionProperties(server.Connection);

			// If we are in the Edit Connection Mode, then update our GUID to match the original server.
			if (startingServer != null)
			{
				// Without this an edited entry would carry the Guid its new ServerStorage was
				// given and not the stored server's.
				server.Guid = startingServer.Guid;
			}

			// Add databases
			server.Databases.Add(new DatabaseStorage(server.NativeName, server));

			// Return the built server object
			return server;
		}

		#endregion

		#region Form logic methods

		/// <summary>
		/// Accepts the user changes
		/// </summary>
		protected override void Accept()
		{
			// Build server
			ServerStorage server = BuildServer();
			if(server == null)
				return;

			// New and edited servers both go through UpdateServer; the Guid copied in BuildServer
			// is the only thing that differs in edit mode.
			OracleWorkspace.Instance.UpdateServer(server);
		}

		#endregion

		#region Form initialization

		/// <summary>
		/// Builds the controls only; values are loaded later by LoadData.
		/// </summary>
		public AddDatabaseForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the edit target after this() has built the controls, so LoadData sees it and loads
		/// the stored values.
		/// </summary>
		public AddDatabaseForm(ServerStorage server): this()
		{
			startingServer = server;
		}

		#endregion

		#region Events

		private void osAuthRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Only the OS radio button has this handler wired. The two buttons share
			// credentialsPanel, so checking either one unchecks the other and raises this event.
			userIdTextBox.Enabled = oracleAuthRadioButton.Checked;
			passwordTextBox.Enabled = oracleAuthRadioButton.Checked;
		}

		private void connectionTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Repositions all four group boxes so exactly one sits at x = 6. For example, choosing
			// Easy Connect moves Basic, TNS and Descriptor to x = -1000, moves Easy Connect to (6,
			// 55) and disables the credentials panel. An Id outside the four cases moves nothing.
			OracleConnectionTypeEnum connectionType = (OracleConnectionTypeEnum)(connectionTypeComboBox.SelectedItem as EnumDescriptor).Id;
			switch(connectionType)
			{
				case OracleConnectionTypeEnum.Basic:
					tnsIdentifierGroupBox.Location = new System.Drawing.Point(PANEL_INVISIBLE_X, PANEL_Y);
					easyConnectGroupBox.Location = new System.Drawing.Point(PANEL_INVISIBLE_X, PANEL_Y);
					connectDescriptorGroupBox.Location = new System.Drawing.Point(PANEL_INVISIBLE_X, PANEL_Y);
					basicConnectionGroupBox.Location = new System.Drawing.Point(PANEL_VISIBLE_X, PANEL_Y);
					credentialsPanel.Enabled = true;
					break;
				case OracleConnectionTypeEnum.TnsConnectIdentifier:
					basicConnectionGroupBox.Location = new System.Drawing.Point(PANEL_INVISIBLE_X, PANEL_Y);
					easyConnectGroupBox.Location = new System.Drawing.Point(PANEL_INVISIBLE_X, PANEL_Y);
					connectDescriptorGroupBox.Location = new System.Drawing.Point(PANEL_INVISIBLE_X, PANEL_Y);
					tnsIdentifierGroupBox.Location = new System.Drawing.Point(PANEL_VISIBLE_X, PANEL_Y);
					credentialsPanel.Enabled = true;
					break;
				case OracleConnectionTypeEnum.EasyConnect:
					basicConnectionGroupBox.Location = new System.Drawing.Point(PANEL_INVISIBLE_X, PANEL_Y);
					tnsIdentifierGroupBox.Location = new System.Drawing.Point(PANEL_INVISIBLE_X, PANEL_Y);
					connectDescriptorGroupBox.Location = new System.Drawing.Point(PANEL_INVISIBLE_X, PANEL_Y);
					easyConnectGroupBox.Location = new System.Drawing.Point(PANEL_VISIBLE_X, PANEL_Y);
					// Easy Connect turns credentials off here, and the other three cases turn them
					// back on.
					credentialsPanel.Enabled = false;
					break;
				case OracleConnectionTypeEnum.ConnectDescriptor:
					basicConnectionGroupBox.Location = new System.Drawing.Point(PANEL_INVISIBLE_X, PANEL_Y);
					tnsIdentifierGroupBox.Location = new System.Drawing.Point(PANEL_INVISIBLE_X, PANEL_Y);
					easyConnectGroupBox.Location = new System.Drawing.Point(PANEL_INVISIBLE_X, PANEL_Y);
					connectDescriptorGroupBox.Location = new System.Drawing.Point(PANEL_VISIBLE_X, PANEL_Y);
					credentialsPanel.Enabled = true;
					break;
			}
		}

		private void restoreDefaultsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Only resets the values that LoadNewSettings sets; see its comment.
			LoadNewSettings();
		}

		private void testConnectionLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Runs the same checks as OK, so a test never starts with an empty required field.
			if(ValidateEntry() == false)
				return;

			ServerStorage server  = BuildServer();
			// The server built here is used only for the test and is not passed to UpdateServer.
			StartConnectionTestThread(server);
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. The three alternative group boxes start at (-1000, 55) and the basic
		/// one at (6, 55), matching the PANEL constants. Only the OS radio button's CheckedChanged
		/// and the two link and combo events are wired here.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.connectionTabControl = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.connectDescriptorGroupBox = new System.Windows.Forms.GroupBox();
            this.connectDescriptorFormatTextBox = new mibeDex.DataCompare.UI.Common.StyledTextBox();
            this.connectDescriptorFormatLabel = new System.Windows.Forms.Label();
            this.connectDescriptorLabel = new System.Windows.Forms.Label();
            this.connectDescriptorTextBox = new mibeDex.DataCompare.UI.Common.StyledTextBox();
            this.easyConnectGroupBox = new System.Windows.Forms.GroupBox();
            this.easyConnectFormatTextBox = new mibeDex.DataCompare.UI.Common.StyledTextBox();
            this.easyConnectTextBox = new mibeDex.DataCompare.UI.Common.StyledTextBox();
            this.easyConnectFormatLabel = new System.Windows.Forms.Label();
            this.easyConnectLabel = new System.Windows.Forms.Label();
            this.tnsIdentifierGroupBox = new System.Windows.Forms.GroupBox();
            this.tnsIdentifierDescriptionTextBox = new mibeDex.DataCompare.UI.Common.StyledTextBox();
            this.tnsIdentifierTextBox = new mibeDex.DataCompare.UI.Common.StyledTextBox();
            this.tnsIdentifierLabel = new System.Windows.Forms.Label();
            this.basicConnectionGroupBox = new System.Windows.Forms.GroupBox();
            this.portNumericUpDown = new mibeDex.DataCompare.UI.Common.StyledNumericUpDown();
            this.hostNameTextBox = new mibeDex.DataCompare.UI.Common.StyledTextBox();
            this.serviceNameLabel = new System.Windows.Forms.Label();
            this.hostNameLabel = new System.Windows.Forms.Label();
            this.serviceNameTextBox = new mibeDex.DataCompare.UI.Common.StyledTextBox();
            this.portNumberLabel = new System.Windows.Forms.Label();
            this.connectionTypeLabel = new System.Windows.Forms.Label();
            this.connectionTypeComboBox = new System.Windows.Forms.ComboBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.advancedSettingsPanel = new System.Windows.Forms.Panel();
            this.connTimeoutNumericUpDown = new mibeDex.DataCompare.UI.Common.StyledNumericUpDown();
            this.queryTimeoutLabel = new System.Windows.Forms.Label();
            this.pooledCheckBox = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.queryTimeoutNumericUpDown = new mibeDex.DataCompare.UI.Common.StyledNumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.connTimeoutLabel = new System.Windows.Forms.Label();
            this.restoreDefaultsLinkLabel = new mibeDex.DataCompare.UI.Common.StyledLinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.testConnectionLabel = new mibeDex.DataCompare.UI.Common.StyledLinkLabel();
            this.credentialsPanel = new System.Windows.Forms.Panel();
            this.osAuthRadioButton = new System.Windows.Forms.RadioButton();
            this.passwordTextBox = new mibeDex.DataCompare.UI.Common.StyledTextBox();
            this.oracleAuthRadioButton = new System.Windows.Forms.RadioButton();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.userIdTextBox = new mibeDex.DataCompare.UI.Common.StyledTextBox();
            this.userIdLabel = new System.Windows.Forms.Label();
            this.connectionNameTextBox = new mibeDex.DataCompare.UI.Common.StyledTextBox();
            this.connectionNameLabel = new System.Windows.Forms.Label();
            this.roleLabel = new System.Windows.Forms.Label();
            this.roleComboBox = new System.Windows.Forms.ComboBox();
            this.centerPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.connectionTabControl.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.connectDescriptorGroupBox.SuspendLayout();
            this.easyConnectGroupBox.SuspendLayout();
            this.tnsIdentifierGroupBox.SuspendLayout();
            this.basicConnectionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.advancedSettingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connTimeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.queryTimeoutNumericUpDown)).BeginInit();
            this.panel1.SuspendLayout();
            this.credentialsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.tabControl);
            this.centerPanel.Size = new System.Drawing.Size(543, 550);
            // 
            // statusLabel
            // 
            this.statusLabel.Size = new System.Drawing.Size(321, 49);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(5, 5);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(533, 540);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.connectionTabControl);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(525, 514);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Connection";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // connectionTabControl
            // 
            this.connectionTabControl.Controls.Add(this.tabPage3);
            this.connectionTabControl.Controls.Add(this.tabPage4);
            this.connectionTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectionTabControl.Location = new System.Drawing.Point(3, 189);
            this.connectionTabControl.Name = "connectionTabControl";
            this.connectionTabControl.SelectedIndex = 0;
            this.connectionTabControl.Size = new System.Drawing.Size(519, 322);
            this.connectionTabControl.TabIndex = 6;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.connectDescriptorGroupBox);
            this.tabPage3.Controls.Add(this.easyConnectGroupBox);
            this.tabPage3.Controls.Add(this.tnsIdentifierGroupBox);
            this.tabPage3.Controls.Add(this.basicConnectionGroupBox);
            this.tabPage3.Controls.Add(this.connectionTypeLabel);
            this.tabPage3.Controls.Add(this.connectionTypeComboBox);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(511, 296);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "Basic Settings";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // connectDescriptorGroupBox
            // 
            this.connectDescriptorGroupBox.Controls.Add(this.connectDescriptorFormatTextBox);
            this.connectDescriptorGroupBox.Controls.Add(this.connectDescriptorFormatLabel);
            this.connectDescriptorGroupBox.Controls.Add(this.connectDescriptorLabel);
            this.connectDescriptorGroupBox.Controls.Add(this.connectDescriptorTextBox);
            this.connectDescriptorGroupBox.Location = new System.Drawing.Point(-1000, 55);
            this.connectDescriptorGroupBox.Name = "connectDescriptorGroupBox";
            this.connectDescriptorGroupBox.Size = new System.Drawing.Size(499, 235);
            this.connectDescriptorGroupBox.TabIndex = 13;
            this.connectDescriptorGroupBox.TabStop = false;
            // 
            // connectDescriptorFormatTextBox
            // 
            this.connectDescriptorFormatTextBox.BackColor = System.Drawing.Color.Beige;
            this.connectDescriptorFormatTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.connectDescriptorFormatTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.connectDescriptorFormatTextBox.Location = new System.Drawing.Point(19, 131);
            this.connectDescriptorFormatTextBox.MaxLength = 128;
            this.connectDescriptorFormatTextBox.Multiline = true;
            this.connectDescriptorFormatTextBox.Name = "connectDescriptorFormatTextBox";
            this.connectDescriptorFormatTextBox.ReadOnly = true;
            this.connectDescriptorFormatTextBox.Size = new System.Drawing.Size(466, 98);
            this.connectDescriptorFormatTextBox.TabIndex = 26;
            this.connectDescriptorFormatTextBox.Text = "(DESCRIPTION =\r\n   (ADDRESS_LIST =\r\n     (ADDRESS = (PROTOCOL = TCP)(Host = <host" +
                "name>)(Port = <port>))\r\n   )\r\n   (CONNECT_DATA = (SERVICE_NAME = <sid>))\r\n)";
            // 
            // connectDescriptorFormatLabel
            // 
            this.connectDescriptorFormatLabel.AutoSize = true;
            this.connectDescriptorFormatLabel.Location = new System.Drawing.Point(11, 116);
            this.connectDescriptorFormatLabel.Name = "connectDescriptorFormatLabel";
            this.connectDescriptorFormatLabel.Size = new System.Drawing.Size(42, 13);
            this.connectDescriptorFormatLabel.TabIndex = 28;
            this.connectDescriptorFormatLabel.Text = "Format:";
            // 
            // connectDescriptorLabel
            // 
            this.connectDescriptorLabel.AutoSize = true;
            this.connectDescriptorLabel.Location = new System.Drawing.Point(10, 9);
            this.connectDescriptorLabel.Name = "connectDescriptorLabel";
            this.connectDescriptorLabel.Size = new System.Drawing.Size(126, 13);
            this.connectDescriptorLabel.TabIndex = 27;
            this.connectDescriptorLabel.Text = "Connect Descriptor string";
            // 
            // connectDescriptorTextBox
            // 
            this.connectDescriptorTextBox.Font = new System.Drawing.Font("Arial", 9F);
            this.connectDescriptorTextBox.Location = new System.Drawing.Point(19, 26);
            this.connectDescriptorTextBox.MaxLength = 2048;
            this.connectDescriptorTextBox.Multiline = true;
            this.connectDescriptorTextBox.Name = "connectDescriptorTextBox";
            this.connectDescriptorTextBox.Size = new System.Drawing.Size(466, 84);
            this.connectDescriptorTextBox.TabIndex = 13;
            // 
            // easyConnectGroupBox
            // 
            this.easyConnectGroupBox.Controls.Add(this.easyConnectFormatTextBox);
            this.easyConnectGroupBox.Controls.Add(this.easyConnectTextBox);
            this.easyConnectGroupBox.Controls.Add(this.easyConnectFormatLabel);
            this.easyConnectGroupBox.Controls.Add(this.easyConnectLabel);
            this.easyConnectGroupBox.Location = new System.Drawing.Point(-1000, 55);
            this.easyConnectGroupBox.Name = "easyConnectGroupBox";
            this.easyConnectGroupBox.Size = new System.Drawing.Size(499, 154);
            this.easyConnectGroupBox.TabIndex = 12;
            this.easyConnectGroupBox.TabStop = false;
            // 
            // easyConnectFormatTextBox
            // 
            this.easyConnectFormatTextBox.BackColor = System.Drawing.Color.Beige;
            this.easyConnectFormatTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.easyConnectFormatTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.easyConnectFormatTextBox.Location = new System.Drawing.Point(22, 114);
            this.easyConnectFormatTextBox.MaxLength = 128;
            this.easyConnectFormatTextBox.Multiline = true;
            this.easyConnectFormatTextBox.Name = "easyConnectFormatTextBox";
            this.easyConnectFormatTextBox.ReadOnly = true;
            this.easyConnectFormatTextBox.Size = new System.Drawing.Size(459, 27);
            this.easyConnectFormatTextBox.TabIndex = 14;
            this.easyConnectFormatTextBox.Text = "username/password@[//]host[:port][/service_name]";
            // 
            // easyConnectTextBox
            // 
            this.easyConnectTextBox.Font = new System.Drawing.Font("Arial", 9F);
            this.easyConnectTextBox.Location = new System.Drawing.Point(22, 30);
            this.easyConnectTextBox.MaxLength = 2048;
            this.easyConnectTextBox.Multiline = true;
            this.easyConnectTextBox.Name = "easyConnectTextBox";
            this.easyConnectTextBox.Size = new System.Drawing.Size(459, 54);
            this.easyConnectTextBox.TabIndex = 12;
            // 
            // easyConnectFormatLabel
            // 
            this.easyConnectFormatLabel.AutoSize = true;
            this.easyConnectFormatLabel.Location = new System.Drawing.Point(13, 99);
            this.easyConnectFormatLabel.Name = "easyConnectFormatLabel";
            this.easyConnectFormatLabel.Size = new System.Drawing.Size(42, 13);
            this.easyConnectFormatLabel.TabIndex = 26;
            this.easyConnectFormatLabel.Text = "Format:";
            // 
            // easyConnectLabel
            // 
            this.easyConnectLabel.AutoSize = true;
            this.easyConnectLabel.Location = new System.Drawing.Point(13, 13);
            this.easyConnectLabel.Name = "easyConnectLabel";
            this.easyConnectLabel.Size = new System.Drawing.Size(101, 13);
            this.easyConnectLabel.TabIndex = 24;
            this.easyConnectLabel.Text = "Easy Connect string";
            // 
            // tnsIdentifierGroupBox
            // 
            this.tnsIdentifierGroupBox.Controls.Add(this.tnsIdentifierDescriptionTextBox);
            this.tnsIdentifierGroupBox.Controls.Add(this.tnsIdentifierTextBox);
            this.tnsIdentifierGroupBox.Controls.Add(this.tnsIdentifierLabel);
            this.tnsIdentifierGroupBox.Location = new System.Drawing.Point(-1000, 55);
            this.tnsIdentifierGroupBox.Name = "tnsIdentifierGroupBox";
            this.tnsIdentifierGroupBox.Size = new System.Drawing.Size(499, 130);
            this.tnsIdentifierGroupBox.TabIndex = 11;
            this.tnsIdentifierGroupBox.TabStop = false;
            // 
            // tnsIdentifierDescriptionTextBox
            // 
            this.tnsIdentifierDescriptionTextBox.BackColor = System.Drawing.Color.White;
            this.tnsIdentifierDescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tnsIdentifierDescriptionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tnsIdentifierDescriptionTextBox.Location = new System.Drawing.Point(14, 61);
            this.tnsIdentifierDescriptionTextBox.MaxLength = 128;
            this.tnsIdentifierDescriptionTextBox.Multiline = true;
            this.tnsIdentifierDescriptionTextBox.Name = "tnsIdentifierDescriptionTextBox";
            this.tnsIdentifierDescriptionTextBox.ReadOnly = true;
            this.tnsIdentifierDescriptionTextBox.Size = new System.Drawing.Size(440, 43);
            this.tnsIdentifierDescriptionTextBox.TabIndex = 12;
            this.tnsIdentifierDescriptionTextBox.Text = "A connect identifier that exists in the LOCAL Oracle tnsnames.ora file.";
            // 
            // tnsIdentifierTextBox
            // 
            this.tnsIdentifierTextBox.Font = new System.Drawing.Font("Arial", 9F);
            this.tnsIdentifierTextBox.Location = new System.Drawing.Point(135, 19);
            this.tnsIdentifierTextBox.MaxLength = 128;
            this.tnsIdentifierTextBox.Name = "tnsIdentifierTextBox";
            this.tnsIdentifierTextBox.Size = new System.Drawing.Size(319, 21);
            this.tnsIdentifierTextBox.TabIndex = 7;
            // 
            // tnsIdentifierLabel
            // 
            this.tnsIdentifierLabel.AutoSize = true;
            this.tnsIdentifierLabel.Location = new System.Drawing.Point(14, 23);
            this.tnsIdentifierLabel.Name = "tnsIdentifierLabel";
            this.tnsIdentifierLabel.Size = new System.Drawing.Size(115, 13);
            this.tnsIdentifierLabel.TabIndex = 21;
            this.tnsIdentifierLabel.Text = "TNS Connect Identifier";
            // 
            // basicConnectionGroupBox
            // 
            this.basicConnectionGroupBox.Controls.Add(this.portNumericUpDown);
            this.basicConnectionGroupBox.Controls.Add(this.hostNameTextBox);
            this.basicConnectionGroupBox.Controls.Add(this.serviceNameLabel);
            this.basicConnectionGroupBox.Controls.Add(this.hostNameLabel);
            this.basicConnectionGroupBox.Controls.Add(this.serviceNameTextBox);
            this.basicConnectionGroupBox.Controls.Add(this.portNumberLabel);
            this.basicConnectionGroupBox.Location = new System.Drawing.Point(6, 55);
            this.basicConnectionGroupBox.Name = "basicConnectionGroupBox";
            this.basicConnectionGroupBox.Size = new System.Drawing.Size(499, 130);
            this.basicConnectionGroupBox.TabIndex = 7;
            this.basicConnectionGroupBox.TabStop = false;
            // 
            // portNumericUpDown
            // 
            this.portNumericUpDown.Font = new System.Drawing.Font("Arial", 9F);
            this.portNumericUpDown.Location = new System.Drawing.Point(109, 43);
            this.portNumericUpDown.Name = "portNumericUpDown";
            this.portNumericUpDown.Size = new System.Drawing.Size(74, 21);
            this.portNumericUpDown.TabIndex = 8;
            // 
            // hostNameTextBox
            // 
            this.hostNameTextBox.Font = new System.Drawing.Font("Arial", 9F);
            this.hostNameTextBox.Location = new System.Drawing.Point(109, 19);
            this.hostNameTextBox.MaxLength = 1024;
            this.hostNameTextBox.Name = "hostNameTextBox";
            this.hostNameTextBox.Size = new System.Drawing.Size(345, 21);
            this.hostNameTextBox.TabIndex = 7;
            // 
            // serviceNameLabel
            // 
            this.serviceNameLabel.AutoSize = true;
            this.serviceNameLabel.Location = new System.Drawing.Point(29, 88);
            this.serviceNameLabel.Name = "serviceNameLabel";
            this.serviceNameLabel.Size = new System.Drawing.Size(74, 13);
            this.serviceNameLabel.TabIndex = 27;
            this.serviceNameLabel.Text = "Service Name";
            // 
            // hostNameLabel
            // 
            this.hostNameLabel.AutoSize = true;
            this.hostNameLabel.Location = new System.Drawing.Point(28, 23);
            this.hostNameLabel.Name = "hostNameLabel";
            this.hostNameLabel.Size = new System.Drawing.Size(75, 13);
            this.hostNameLabel.TabIndex = 25;
            this.hostNameLabel.Text = "Host Name/IP";
            // 
            // serviceNameTextBox
            // 
            this.serviceNameTextBox.Font = new System.Drawing.Font("Arial", 9F);
            this.serviceNameTextBox.Location = new System.Drawing.Point(109, 84);
            this.serviceNameTextBox.MaxLength = 1024;
            this.serviceNameTextBox.Name = "serviceNameTextBox";
            this.serviceNameTextBox.Size = new System.Drawing.Size(345, 21);
            this.serviceNameTextBox.TabIndex = 9;
            // 
            // portNumberLabel
            // 
            this.portNumberLabel.AutoSize = true;
            this.portNumberLabel.Location = new System.Drawing.Point(37, 46);
            this.portNumberLabel.Name = "portNumberLabel";
            this.portNumberLabel.Size = new System.Drawing.Size(66, 13);
            this.portNumberLabel.TabIndex = 26;
            this.portNumberLabel.Text = "Port Number";
            // 
            // connectionTypeLabel
            // 
            this.connectionTypeLabel.AutoSize = true;
            this.connectionTypeLabel.Location = new System.Drawing.Point(21, 22);
            this.connectionTypeLabel.Name = "connectionTypeLabel";
            this.connectionTypeLabel.Size = new System.Drawing.Size(88, 13);
            this.connectionTypeLabel.TabIndex = 20;
            this.connectionTypeLabel.Text = "Connection Type";
            // 
            // connectionTypeComboBox
            // 
            this.connectionTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.connectionTypeComboBox.FormattingEnabled = true;
            this.connectionTypeComboBox.Location = new System.Drawing.Point(115, 19);
            this.connectionTypeComboBox.Name = "connectionTypeComboBox";
            this.connectionTypeComboBox.Size = new System.Drawing.Size(198, 21);
            this.connectionTypeComboBox.TabIndex = 6;
            this.connectionTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.connectionTypeComboBox_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.advancedSettingsPanel);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(511, 296);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "Advanced Settings";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // advancedSettingsPanel
            // 
            this.advancedSettingsPanel.Controls.Add(this.connTimeoutNumericUpDown);
            this.advancedSettingsPanel.Controls.Add(this.queryTimeoutLabel);
            this.advancedSettingsPanel.Controls.Add(this.pooledCheckBox);
            this.advancedSettingsPanel.Controls.Add(this.label11);
            this.advancedSettingsPanel.Controls.Add(this.queryTimeoutNumericUpDown);
            this.advancedSettingsPanel.Controls.Add(this.label12);
            this.advancedSettingsPanel.Controls.Add(this.connTimeoutLabel);
            this.advancedSettingsPanel.Controls.Add(this.restoreDefaultsLinkLabel);
            this.advancedSettingsPanel.Location = new System.Drawing.Point(10, 18);
            this.advancedSettingsPanel.Name = "advancedSettingsPanel";
            this.advancedSettingsPanel.Size = new System.Drawing.Size(498, 189);
            this.advancedSettingsPanel.TabIndex = 45;
            // 
            // connTimeoutNumericUpDown
            // 
            this.connTimeoutNumericUpDown.Font = new System.Drawing.Font("Arial", 9F);
            this.connTimeoutNumericUpDown.Location = new System.Drawing.Point(183, 41);
            this.connTimeoutNumericUpDown.Name = "connTimeoutNumericUpDown";
            this.connTimeoutNumericUpDown.Size = new System.Drawing.Size(74, 21);
            this.connTimeoutNumericUpDown.TabIndex = 18;
            // 
            // queryTimeoutLabel
            // 
            this.queryTimeoutLabel.AutoSize = true;
            this.queryTimeoutLabel.Location = new System.Drawing.Point(105, 71);
            this.queryTimeoutLabel.Name = "queryTimeoutLabel";
            this.queryTimeoutLabel.Size = new System.Drawing.Size(72, 13);
            this.queryTimeoutLabel.TabIndex = 49;
            this.queryTimeoutLabel.Text = "Query timeout";
            // 
            // pooledCheckBox
            // 
            this.pooledCheckBox.AutoSize = true;
            this.pooledCheckBox.Location = new System.Drawing.Point(183, 106);
            this.pooledCheckBox.Name = "pooledCheckBox";
            this.pooledCheckBox.Size = new System.Drawing.Size(116, 17);
            this.pooledCheckBox.TabIndex = 20;
            this.pooledCheckBox.Text = "Pooled Connection";
            this.pooledCheckBox.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(261, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(47, 13);
            this.label11.TabIndex = 50;
            this.label11.Text = "seconds";
            // 
            // queryTimeoutNumericUpDown
            // 
            this.queryTimeoutNumericUpDown.Font = new System.Drawing.Font("Arial", 9F);
            this.queryTimeoutNumericUpDown.Location = new System.Drawing.Point(183, 68);
            this.queryTimeoutNumericUpDown.Name = "queryTimeoutNumericUpDown";
            this.queryTimeoutNumericUpDown.Size = new System.Drawing.Size(74, 21);
            this.queryTimeoutNumericUpDown.TabIndex = 19;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(261, 71);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 13);
            this.label12.TabIndex = 51;
            this.label12.Text = "seconds";
            // 
            // connTimeoutLabel
            // 
            this.connTimeoutLabel.AutoSize = true;
            this.connTimeoutLabel.Location = new System.Drawing.Point(79, 44);
            this.connTimeoutLabel.Name = "connTimeoutLabel";
            this.connTimeoutLabel.Size = new System.Drawing.Size(98, 13);
            this.connTimeoutLabel.TabIndex = 48;
            this.connTimeoutLabel.Text = "Connection timeout";
            // 
            // restoreDefaultsLinkLabel
            // 
            this.restoreDefaultsLinkLabel.AutoSize = true;
            this.restoreDefaultsLinkLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.restoreDefaultsLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.restoreDefaultsLinkLabel.Location = new System.Drawing.Point(363, 12);
            this.restoreDefaultsLinkLabel.Name = "restoreDefaultsLinkLabel";
            this.restoreDefaultsLinkLabel.Size = new System.Drawing.Size(132, 15);
            this.restoreDefaultsLinkLabel.TabIndex = 17;
            this.restoreDefaultsLinkLabel.TabStop = true;
            this.restoreDefaultsLinkLabel.Text = "Restore Default Settings";
            this.restoreDefaultsLinkLabel.ToolTipText = "";
            this.restoreDefaultsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.restoreDefaultsLinkLabel_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.testConnectionLabel);
            this.panel1.Controls.Add(this.credentialsPanel);
            this.panel1.Controls.Add(this.connectionNameTextBox);
            this.panel1.Controls.Add(this.connectionNameLabel);
            this.panel1.Controls.Add(this.roleLabel);
            this.panel1.Controls.Add(this.roleComboBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.panel1.Size = new System.Drawing.Size(519, 186);
            this.panel1.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Silver;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(0, 175);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(519, 1);
            this.label1.TabIndex = 9;
            // 
            // testConnectionLabel
            // 
            this.testConnectionLabel.AutoSize = true;
            this.testConnectionLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.testConnectionLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.testConnectionLabel.Location = new System.Drawing.Point(415, 148);
            this.testConnectionLabel.Name = "testConnectionLabel";
            this.testConnectionLabel.Size = new System.Drawing.Size(94, 15);
            this.testConnectionLabel.TabIndex = 6;
            this.testConnectionLabel.TabStop = true;
            this.testConnectionLabel.Text = "Test Connection";
            this.testConnectionLabel.ToolTipText = "";
            this.testConnectionLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.testConnectionLabel_LinkClicked);
            // 
            // credentialsPanel
            // 
            this.credentialsPanel.Controls.Add(this.osAuthRadioButton);
            this.credentialsPanel.Controls.Add(this.passwordTextBox);
            this.credentialsPanel.Controls.Add(this.oracleAuthRadioButton);
            this.credentialsPanel.Controls.Add(this.passwordLabel);
            this.credentialsPanel.Controls.Add(this.userIdTextBox);
            this.credentialsPanel.Controls.Add(this.userIdLabel);
            this.credentialsPanel.Location = new System.Drawing.Point(19, 39);
            this.credentialsPanel.Name = "credentialsPanel";
            this.credentialsPanel.Size = new System.Drawing.Size(490, 96);
            this.credentialsPanel.TabIndex = 1;
            // 
            // osAuthRadioButton
            // 
            this.osAuthRadioButton.AutoSize = true;
            this.osAuthRadioButton.Location = new System.Drawing.Point(100, 6);
            this.osAuthRadioButton.Name = "osAuthRadioButton";
            this.osAuthRadioButton.Size = new System.Drawing.Size(111, 17);
            this.osAuthRadioButton.TabIndex = 1;
            this.osAuthRadioButton.Text = "OS Authentication";
            this.osAuthRadioButton.UseVisualStyleBackColor = true;
            this.osAuthRadioButton.CheckedChanged += new System.EventHandler(this.osAuthRadioButton_CheckedChanged);
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Font = new System.Drawing.Font("Arial", 9F);
            this.passwordTextBox.Location = new System.Drawing.Point(100, 70);
            this.passwordTextBox.MaxLength = 128;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(188, 21);
            this.passwordTextBox.TabIndex = 4;
            // 
            // oracleAuthRadioButton
            // 
            this.oracleAuthRadioButton.AutoSize = true;
            this.oracleAuthRadioButton.Checked = true;
            this.oracleAuthRadioButton.Location = new System.Drawing.Point(100, 26);
            this.oracleAuthRadioButton.Name = "oracleAuthRadioButton";
            this.oracleAuthRadioButton.Size = new System.Drawing.Size(127, 17);
            this.oracleAuthRadioButton.TabIndex = 2;
            this.oracleAuthRadioButton.TabStop = true;
            this.oracleAuthRadioButton.Text = "Oracle Authentication";
            this.oracleAuthRadioButton.UseVisualStyleBackColor = true;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(41, 74);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(53, 13);
            this.passwordLabel.TabIndex = 12;
            this.passwordLabel.Text = "Password";
            // 
            // userIdTextBox
            // 
            this.userIdTextBox.Font = new System.Drawing.Font("Arial", 9F);
            this.userIdTextBox.Location = new System.Drawing.Point(100, 47);
            this.userIdTextBox.MaxLength = 128;
            this.userIdTextBox.Name = "userIdTextBox";
            this.userIdTextBox.Size = new System.Drawing.Size(188, 21);
            this.userIdTextBox.TabIndex = 3;
            // 
            // userIdLabel
            // 
            this.userIdLabel.AutoSize = true;
            this.userIdLabel.Location = new System.Drawing.Point(39, 51);
            this.userIdLabel.Name = "userIdLabel";
            this.userIdLabel.Size = new System.Drawing.Size(55, 13);
            this.userIdLabel.TabIndex = 13;
            this.userIdLabel.Text = "Username";
            // 
            // connectionNameTextBox
            // 
            this.connectionNameTextBox.Font = new System.Drawing.Font("Arial", 9F);
            this.connectionNameTextBox.Location = new System.Drawing.Point(119, 12);
            this.connectionNameTextBox.MaxLength = 64;
            this.connectionNameTextBox.Name = "connectionNameTextBox";
            this.connectionNameTextBox.Size = new System.Drawing.Size(345, 21);
            this.connectionNameTextBox.TabIndex = 0;
            // 
            // connectionNameLabel
            // 
            this.connectionNameLabel.AutoSize = true;
            this.connectionNameLabel.Location = new System.Drawing.Point(21, 16);
            this.connectionNameLabel.Name = "connectionNameLabel";
            this.connectionNameLabel.Size = new System.Drawing.Size(92, 13);
            this.connectionNameLabel.TabIndex = 4;
            this.connectionNameLabel.Text = "Connection Name";
            // 
            // roleLabel
            // 
            this.roleLabel.AutoSize = true;
            this.roleLabel.Location = new System.Drawing.Point(84, 145);
            this.roleLabel.Name = "roleLabel";
            this.roleLabel.Size = new System.Drawing.Size(29, 13);
            this.roleLabel.TabIndex = 8;
            this.roleLabel.Text = "Role";
            // 
            // roleComboBox
            // 
            this.roleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.roleComboBox.FormattingEnabled = true;
            this.roleComboBox.Location = new System.Drawing.Point(119, 142);
            this.roleComboBox.Name = "roleComboBox";
            this.roleComboBox.Size = new System.Drawing.Size(141, 21);
            this.roleComboBox.TabIndex = 5;
            // 
            // AddDatabaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "AddDatabaseForm";
            this.ClientSize = new System.Drawing.Size(543, 656);
            this.Name = "AddDatabaseForm";
            this.StatusLabelVisible = true;
            this.Text = "AddDatabaseForm";
            this.centerPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.connectionTabControl.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.connectDescriptorGroupBox.ResumeLayout(false);
            this.connectDescriptorGroupBox.PerformLayout();
            this.easyConnectGroupBox.ResumeLayout(false);
            this.easyConnectGroupBox.PerformLayout();
            this.tnsIdentifierGroupBox.ResumeLayout(false);
            this.tnsIdentifierGroupBox.PerformLayout();
            this.basicConnectionGroupBox.ResumeLayout(false);
            this.basicConnectionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.advancedSettingsPanel.ResumeLayout(false);
            this.advancedSettingsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connTimeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.queryTimeoutNumericUpDown)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.credentialsPanel.ResumeLayout(false);
            this.credentialsPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region Designer fields

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private mibeDex.DataCompare.UI.Common.StyledTextBox connectionNameTextBox;
		private System.Windows.Forms.Label connectionNameLabel;
		private System.Windows.Forms.Label userIdLabel;
		private System.Windows.Forms.Label passwordLabel;
		private mibeDex.DataCompare.UI.Common.StyledTextBox passwordTextBox;
		private mibeDex.DataCompare.UI.Common.StyledTextBox userIdTextBox;
		private System.Windows.Forms.TabControl connectionTabControl;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label roleLabel;
		private System.Windows.Forms.ComboBox roleComboBox;
		private System.Windows.Forms.Label connectionTypeLabel;
		private System.Windows.Forms.ComboBox connectionTypeComboBox;
		private mibeDex.DataCompare.UI.Common.StyledLinkLabel restoreDefaultsLinkLabel;
		private System.Windows.Forms.RadioButton osAuthRadioButton;
		private System.Windows.Forms.RadioButton oracleAuthRadioButton;
		private mibeDex.DataCompare.UI.Common.StyledTextBox tnsIdentifierDescriptionTextBox;
		private System.Windows.Forms.Label tnsIdentifierLabel;
		private mibeDex.DataCompare.UI.Common.StyledTextBox tnsIdentifierTextBox;
		private mibeDex.DataCompare.UI.Common.StyledTextBox easyConnectFormatTextBox;
		private System.Windows.Forms.Label easyConnectFormatLabel;
		private mibeDex.DataCompare.UI.Common.StyledTextBox easyConnectTextBox;
		private System.Windows.Forms.Label easyConnectLabel;
		private System.Windows.Forms.GroupBox tnsIdentifierGroupBox;
		private System.Windows.Forms.GroupBox basicConnectionGroupBox;
		private mibeDex.DataCompare.UI.Common.StyledTextBox hostNameTextBox;
		private System.Windows.Forms.Label serviceNameLabel;
		private System.Windows.Forms.Label hostNameLabel;
		private mibeDex.DataCompare.UI.Common.StyledTextBox serviceNameTextBox;
		private System.Windows.Forms.Label portNumberLabel;
		private System.Windows.Forms.GroupBox easyConnectGroupBox;
		private System.Windows.Forms.GroupBox connectDescriptorGroupBox;
		private mibeDex.DataCompare.UI.Common.StyledTextBox connectDescriptorFormatTextBox;
		private System.Windows.Forms.Label connectDescriptorFormatLabel;
		private System.Windows.Forms.Label connectDescriptorLabel;
		private mibeDex.DataCompare.UI.Common.StyledTextBox connectDescriptorTextBox;
		private mibeDex.DataCompare.UI.Common.StyledNumericUpDown portNumericUpDown;
		private System.Windows.Forms.Panel credentialsPanel;
		private mibeDex.DataCompare.UI.Common.StyledLinkLabel testConnectionLabel;
		private System.Windows.Forms.Panel advancedSettingsPanel;
		private System.Windows.Forms.Label label1;
		private mibeDex.DataCompare.UI.Common.StyledNumericUpDown connTimeoutNumericUpDown;
		private System.Windows.Forms.Label queryTimeoutLabel;
		private System.Windows.Forms.CheckBox pooledCheckBox;
		private System.Windows.Forms.Label label11;
		private mibeDex.DataCompare.UI.Common.StyledNumericUpDown queryTimeoutNumericUpDown;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label connTimeoutLabel;

		#endregion

		#region Private types

		/// <summary>
		/// Passed as the worker argument and returned as its result. It carries the server to the
		/// background thread and brings back the exception from CreateOracleDatabase, which stays
		/// null when the test succeeds.
		/// </summary>
		private class ServerData
		{
			public ServerData(ServerStorage server)
			{ 
				Server = server;
				Exception = null; 
			}
			public ServerStorage Server;
			public Exception Exception;
		}
		#endregion
	}
}
