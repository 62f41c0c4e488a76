/*
 * Lets the user activate a product license either online through a SOAP activation service or from
 * a local license file, and can also write a request file for activation by other means. On load,
 * the form opens the SQL license store and prefills the highest-ranked stored license. Both
 * activation paths first pass ValidateEntry. The file path registers licenses synchronously and
 * learns the new license number through the store's LicenseAdded event. The online path starts an
 * asynchronous call whose completion handler checks the service result, registers the returned
 * thumbprint and saves the store.
 */
using System;
using System.IO;
using System.Windows.Forms;

using mibeDex.Licensing;
using mibeDex.Licensing.SqlServer;

namespace mibeDex.LicenseActivator
{
	public class LicenseActivatorForm : Form
	{
		#region Private classes

		/// <summary>
		/// Groups the values sent to ActivateProfile1Async. activateButton_Click fills every field
		/// except AuthCode, which always starts as AUTH_CODE through its initializer.
		/// </summary>
		private class ServiceData
		{
			public string NewLicense;
			public string PreviousLicense;
			public string Name;
			public string Email;
			public string Signature;
			public int AuthCode = LicenseActivatorForm.AUTH_CODE;
			public string CoreVersion;
			public string UIVersion;
			public string ValidationSchema;
		}

		#endregion

		#region Private constants

		// result error codes
		private const int ERROR_GENERIC = 150;
		private const int ERROR_MISSING_LICENSE = 101;
		private const int ERROR_MISSING_OR_INVALID_LICENSE_STATUS = 102;
		private const int ERROR_LICENSE_NOT_PAID = 103;
		private const int ERROR_LICENSE_OBSOLETE = 104;
		private const int ERROR_LICENSE_DEACTIVATED = 105;
		private const int ERROR_MISSING_LICENSE_RECORD = 120;
		private const int ERROR_MISSING_VALIDATION_SCHEMA = 121;
		private const int ERROR_THUMBPRINT_FAILED = 122;
		private const int ERROR_MISSING_PREVIOUS_LICENSE = 201;
		private const int ERROR_INVALID_PREVIOUS_LICENSE = 202;
		private const int ERROR_PREVIOUS_LICENSE_NOT_PAID = 203;
		private const int ERROR_PREVIOUS_PRODUCT_NOT_MATCH = 204;
		private const int ERROR_UPGRADE_NOT_ALLOWED = 205;
		private const int ERROR_LICENSE_EXPIRED = 110;
		private const int ERROR_TOO_MANY_ACTIVATIONS = 111;
		private const int ERROR_WEB_CUSTOM = 300;

		// Authentication code
		private const int AUTH_CODE = 500;

		/// <summary>
		/// These credentials go into the SOAP LicenseServiceHeader on every online activation call.
		/// </summary>
		private const string SERVICE_USER_ID = "profile1";
		private const string SERVICE_PASSWORD = "SERVICE_PASSWORD_PLACEHOLDER";

		#endregion
		#region Private members

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel topPanel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox requestGroupBox;
		private System.Windows.Forms.RichTextBox txtGuidlines;
		private System.Windows.Forms.Button requestButton;
		private System.Windows.Forms.GroupBox licenseGroupBox;
		private System.Windows.Forms.Button activateButton;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.TextBox emailTextBox;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Label emailLabel;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox previousLicenseTextBox;
		private System.Windows.Forms.Label previousLicenseLabel;
		private System.Windows.Forms.TextBox newLicenseTextBox;
		private System.Windows.Forms.Label newLicenseLabel;
		private System.Windows.Forms.RadioButton fileRadioButton;
		private System.Windows.Forms.RadioButton webRadioButton;
		private System.Windows.Forms.TextBox filenameTextBox;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel infoLinkLabel;
		private System.Windows.Forms.Panel topTextPanel;
		private System.Windows.Forms.Label descrLabel;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Panel topImagePanel;

		/// <summary>
		/// Cursor captured at start-up. Every path that sets the wait cursor restores this value
		/// afterwards.
		/// </summary>
		private Cursor m_Cursor;

		#endregion

		/// <summary>
		/// Singleton store created in Init. Validation, registration and saving all go through it.
		/// </summary>
		private LicenseStore licenseStore;
		/// <summary>
		/// Highest-ranked license already stored when the form opened. It is null when the store
		/// holds none, and only LoadLicenseAndTogglePreviousLicense uses it.
		/// </summary>
		private LicenseBase existingLicense;

		#region Constructors

		public LicenseActivatorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent, so the store exists before OnLoad reads
			// existingLicense.
			Init();
		}
		#endregion

		private void Init()
		{
			// CreateInstance must run before Instance is read on the next line. Otherwise there is
			// no store to assign.
			SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), LicenseSettings.Instance.LicenseSubFolder);
			licenseStore = SqlLicenseStore.Instance;
			existingLicense = licenseStore.GetHighestRankedLicense();

			m_Cursor = Cursor;
		}

		/// <summary>
		/// Replaces the designer's placeholder texts with the configured application name and title
		/// and the localized resource strings. The guidelines box is loaded as rich text.
		/// </summary>
		private void LoadLabels()
		{
			Text		= LicenseSettings.Instance.AppName;
			titleLabel.Text = LicenseSettings.Instance.UITitleName;
			descrLabel.Text = LicenseSettings.Instance.UITitleDescr;

			txtGuidlines.LoadFile(ResourceManager.Instance.GetGuidelines(LicenseSettings.Instance.GuidelinesResourceName), System.Windows.Forms.RichTextBoxStreamType.RichText);

			infoLinkLabel.Text			= mibeDex.LicenseActivator.Resources.Text.TextResource.VIEW_INFO_LABEL;

			licenseGroupBox.Text		= mibeDex.LicenseActivator.Resources.Text.TextResource.LICENSE_GROUPBOX_TEXT;
			requestGroupBox.Text		= mibeDex.LicenseActivator.Resources.Text.TextResource.REQUEST_GROUPBOX_TEXT;
			
			webRadioButton.Text			= mibeDex.LicenseActivator.Resources.Text.TextResource.ONLINE_OPTION_TEXT;
			fileRadioButton.Text		= mibeDex.LicenseActivator.Resources.Text.TextResource.FILE_OPTION_TEXT;

			newLicenseLabel.Text		= mibeDex.LicenseActivator.Resources.Text.TextResource.NEW_LICENSE_LABEL;
			previousLicenseLabel.Text	= mibeDex.LicenseActivator.Resources.Text.TextResource.PREVIOUS_LICENSE_LABEL;
			nameLabel.Text				= mibeDex.LicenseActivator.Resources.Text.TextResource.NAME_LABEL;
			emailLabel.Text				= mibeDex.LicenseActivator.Resources.Text.TextResource.EMAIL_LABEL;
			
			activateButton.Text			= mibeDex.LicenseActivator.Resources.Text.TextResource.ACTIVATE_BUTTON;
			requestButton.Text			= mibeDex.LicenseActivator.Resources.Text.TextResource.REQUEST_BUTTON;
			closeButton.Text			= mibeDex.LicenseActivator.Resources.Text.TextResource.CLOSE_BUTTON;
		}

		private void LoadImages()
		{
			this.Icon		= ResourceManager.Instance.Icon;
			this.topImagePanel.BackgroundImage = ResourceManager.Instance.GetUITitleImage(LicenseSettings.Instance.UITitleImageResourceName);
			// Narrows the docked-left image panel from its designer width of 200. The fill-docked
			// text panel beside it takes the freed space.
			this.topImagePanel.Width = 100;
		}

		/// <summary>
		/// Prefills the new-license box with the stored license. The previous-license box is
		/// enabled only when that number is an upgrade, using the subscription or perpetual test as
		/// appropriate. With no stored license, both boxes keep their designer state, and the
		/// previous-license box starts disabled.
		/// </summary>
		private void LoadLicenseAndTogglePreviousLicense()
		{
			if (existingLicense != null)
			{
				newLicenseTextBox.Text = existingLicense.LicenseNumber;

				if (licenseStore.IsSubscriptionLicense(existingLicense.LicenseNumber))
				{
					previousLicenseTextBox.Enabled = licenseStore.IsUpgradeSubscriptionLicense(existingLicense.LicenseNumber);
				}
				else
				{
					previousLicenseTextBox.Enabled = licenseStore.IsUpgradeLicense(existingLicense.LicenseNumber);
				}
			}
		}

		/// <summary>
		/// Returns false after showing its own warning, so callers only need to refocus.
		/// Subscription numbers are checked by the store, while other numbers are checked by
		/// LicenseHelper. The two out flags are reset first and are set only when
		/// checkUpgradeLicense is true. At most one of them can be true, depending on which branch
		/// ran.
		/// </summary>
		private bool ValidateLicenseFormat(string licNumber, bool checkUpgradeLicense, out bool isSubscriptionUpgrade, out bool isPerpetualUpgrade)
		{
			isSubscriptionUpgrade = false;
			isPerpetualUpgrade = false;

			if (licenseStore.IsSubscriptionLicense(licNumber))
			{
				if (!licenseStore.IsSubscriptionLicenseFormatValid(licNumber))
				{
					DialogBox.ShowWarning(string.Format(mibeDex.LicenseActivator.Resources.Text.TextResource.LICENSE_FORMAT_INVALID, licNumber));
					return false;
				}
				if (checkUpgradeLicense)
				{
					isSubscriptionUpgrade = licenseStore.IsUpgradeSubscriptionLicense(licNumber);
				}
			}
			else
			{
				if (!LicenseHelper.IsLicenseFormatValid(licNumber))
				{
					DialogBox.ShowWarning(string.Format(mibeDex.LicenseActivator.Resources.Text.TextResource.LICENSE_FORMAT_INVALID, licNumber));
					return false;
				}
				if (checkUpgradeLicense)
				{
					isPerpetualUpgrade = licenseStore.IsUpgradeLicense(licNumber);
				}
			}

			return true;
		}

		protected override void OnLoad(EventArgs e)
		{
			// The base call raises the Load event before the form's own initialisation runs.
			base.OnLoad (e);

			LoadImages();
			LoadLabels();
			
			// Runs after LoadLabels so the prefilled number is set on a fully labelled form.
			LoadLicenseAndTogglePreviousLicense();
			
			// Set focus to new license text box
			newLicenseTextBox.Select();
		}

		/// <summary>
		/// Shared by the activate and request buttons. In online mode, it requires a well-formed
		/// new license. For an upgrade, it also requires a well-formed previous license. When the
		/// store already holds the number, the user must confirm by choosing Yes. In file mode, it
		/// requires a file name that exists on disk.
		/// </summary>
		private bool ValidateEntry()
		{
			if (webRadioButton.Checked)
			{
				string newLicenseText = newLicenseTextBox.Text.Trim();

				// License is required
				if (newLicenseText == string.Empty)
				{
					DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.MISSING_NEW_LICENSE);
					newLicenseTextBox.Select();
					return false;
				}

				bool isPerpetualUpgrade;
				bool isSubscriptionUpgrade;
				// The upgrade flags come from the new license alone. They decide whether the
				// previous-license checks below apply.
				if (!ValidateLicenseFormat(newLicenseText, true, out isSubscriptionUpgrade, out isPerpetualUpgrade))
				{
					newLicenseTextBox.Select();
					return false;
				}

				string prevLicenseText = previousLicenseTextBox.Text.Trim();
				if (isPerpetualUpgrade || isSubscriptionUpgrade)
				{
					// Previous License is required for upgrade
					if (prevLicenseText == string.Empty)
					{
						DialogBox.ShowWarning(string.Format(mibeDex.LicenseActivator.Resources.Text.TextResource.MISSING_PREVIOUS_LICENSE, newLicenseTextBox.Text.Trim()));
						previousLicenseTextBox.Select();
						return false;
					}

					// Passes false so the previous license is only format-checked. The out flags
					// are overwritten here but are not read again.
					if (!ValidateLicenseFormat(prevLicenseText, false, out isSubscriptionUpgrade, out isPerpetualUpgrade))
					{
						previousLicenseTextBox.Select();
						return false;
					}
				}

				// Re-activating a license that is already stored is allowed, but only after the
				// user answers Yes.
				if (licenseStore.ContainsLicense(newLicenseText))
				{
					if (DialogBox.ShowYesNo(mibeDex.LicenseActivator.Resources.Text.TextResource.LICENSE_EXISTS, false) == DialogResult.No)
					{
						return false;
					}
				}

				return true;
			}
			else // file
			{
				// License file is required

				if (filenameTextBox.Text.Trim() == string.Empty)
				{
					DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.MISSING_LICENSE_FILE);
					filenameTextBox.Select();
					return false;
				}

				if (!File.Exists(filenameTextBox.Text.Trim()))
				{
					DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.LICENSE_FILE_NOT_FOUND);
					filenameTextBox.Select();
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Clears the new-license box, then subscribes store_LicenseAdded so that registering the
		/// file writes each added license number into the box. The call succeeds only when
		/// registration returns true, the box then names a license the store contains, and the
		/// store covers the product. If no LicenseAdded event fired, the box stays empty and the
		/// second check fails. On success, the store is saved.
		/// </summary>
		private void ActivateLicenseFromFile(string fileName)
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				newLicenseTextBox.Text = "";

				licenseStore.LicenseAdded += new EventHandler<LicenseEventArgs>(store_LicenseAdded);

				// On failure, the store may leave the cause in its Exception property, which is
				// read just below.
				bool registered = licenseStore.RegisterLicensesFromFile(fileName, false);

				if (!registered)
				{
					if (licenseStore.Exception != null)
					{
						DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_FILE_ACTIVATION_FAILED + Environment.NewLine + licenseStore.Exception.Message);
					}
					else
					{
						DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_FILE_ACTIVATION_FAILED);
					}

					newLicenseTextBox.Text = "";
					filenameTextBox.Select();
					return;
				}

				if ((newLicenseTextBox.Text == "") || (!licenseStore.ContainsLicense(newLicenseTextBox.Text)))
				{
					DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_FILE_ACTIVATION_FAILED);
					newLicenseTextBox.Text = "";
					filenameTextBox.Select();
					return;
				}

				if ((newLicenseTextBox.Text != "") && (!licenseStore.IsProductCovered(newLicenseTextBox.Text.Trim())))
				{
					DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_FILE_LIC_PRODUCT_NOT_COVERED);
					newLicenseTextBox.Text = "";
					filenameTextBox.Select();
					return;
				}

				// Saving happens only after all three checks pass, so a rejected file leaves
				// nothing persisted by this method.
				licenseStore.Save();

				Cursor = m_Cursor;
				DialogBox.ShowInfo(mibeDex.LicenseActivator.Resources.Text.TextResource.FILE_ACTIVATION_SUCCEEDED);
			}
			catch(Exception exp)
			{
				DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_FILE_ACTIVATION_FAILED + Environment.NewLine + exp.Message);
				filenameTextBox.Select();
			}
			finally
			{
				// Removing a newly built delegate works because delegates with the same target and
				// method compare equal. This unsubscribes the handler even when an exception or
				// early return occurred, so the next file activation does not subscribe it twice.
				licenseStore.LicenseAdded -= new EventHandler<LicenseEventArgs>(store_LicenseAdded);
				Cursor = m_Cursor;
			}
		}

		/// <summary>
		/// Only starts the call. The result arrives in activator_ActivateProfile1Completed, which
		/// also restores the cursor. The catch here only covers failures raised while building the
		/// client or starting the call.
		/// </summary>
		private void ActivateLicenseOnLine(ServiceData serviceData)
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				mibeDex.LicenseActivator.ActivatorService.LicenseManagerWebServiceSoapClient service = new mibeDex.LicenseActivator.ActivatorService.LicenseManagerWebServiceSoapClient();
				mibeDex.LicenseActivator.ActivatorService.LicenseServiceHeader header = 
					new mibeDex.LicenseActivator.ActivatorService.LicenseServiceHeader();
				header.UserId = SERVICE_USER_ID;
				header.Password = SERVICE_PASSWORD;

				// The handler is attached to a new client on each call, so it fires once for this
				// request.
				service.ActivateProfile1Completed += new EventHandler<mibeDex.LicenseActivator.ActivatorService.ActivateProfile1CompletedEventArgs>(activator_ActivateProfile1Completed);
				service.ActivateProfile1Async(
					header,
					serviceData.NewLicense,
					serviceData.PreviousLicense,
					serviceData.Signature,
					serviceData.AuthCode,
					serviceData.CoreVersion,
					serviceData.UIVersion,
					serviceData.ValidationSchema,
					serviceData.Name,
					serviceData.Email,
					null);
			}
			catch(Exception)
			{
				DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_GENERIC);

				newLicenseTextBox.Select();
				Cursor = m_Cursor;
			}
		}

		/// <summary>
		/// Returns true only when a result exists and its ErrorCode is 0. Otherwise it shows a
		/// message chosen from the code and refocuses the new-license box. For example, code 111
		/// shows the too-many-activations warning. Codes without a case, such as ERROR_GENERIC,
		/// ERROR_MISSING_VALIDATION_SCHEMA, ERROR_THUMBPRINT_FAILED and
		/// ERROR_MISSING_PREVIOUS_LICENSE, fall to the default activation-failed text.
		/// </summary>
		private bool ValidateWebResult(mibeDex.LicenseActivator.ActivatorService.ActivateProfile1CompletedEventArgs e)
		{
			if ((e == null) || (e.Result == null))
			{
				DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_GENERIC);
				newLicenseTextBox.Select();
				return false;
			}

			// If the asynchronous call ended with an error, reading Result throws. The completion
			// handler catches that and shows the generic web error.
			mibeDex.LicenseActivator.ActivatorService.Profile1LicenseActivationResult r = e.Result;

			if (r.ErrorCode != 0)
			{
				switch (r.ErrorCode)
				{
					case ERROR_MISSING_LICENSE: 
					case ERROR_MISSING_OR_INVALID_LICENSE_STATUS: 
					case ERROR_MISSING_LICENSE_RECORD: 
						DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_LICENSE_NOT_FOUND);
						newLicenseTextBox.Select();
						return false;

					case ERROR_LICENSE_NOT_PAID: 
						DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_LICENSE_NOT_RELEASED);
						newLicenseTextBox.Select();
						return false;

					case ERROR_LICENSE_OBSOLETE: 
						DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_LICENSE_OBSOLETE);
						newLicenseTextBox.Select();
						return false;

					case ERROR_LICENSE_DEACTIVATED: 
						DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_LICENSE_DEACTIVATED);
						newLicenseTextBox.Select();
						return false;

					case ERROR_LICENSE_EXPIRED: 
						DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_LICENSE_EXPIRED);
						newLicenseTextBox.Select();
						return false;

					case ERROR_TOO_MANY_ACTIVATIONS: 
						DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_TOO_MANY_ACTIVATIONS);
						newLicenseTextBox.Select();
						return false;

					case ERROR_INVALID_PREVIOUS_LICENSE:
					case ERROR_PREVIOUS_LICENSE_NOT_PAID:
					case ERROR_PREVIOUS_PRODUCT_NOT_MATCH:
					case ERROR_UPGRADE_NOT_ALLOWED:
						DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_UPGRADE_FAILED);
						newLicenseTextBox.Select();
						return false;

					// Only this code shows text supplied by the server, falling back to the
					// generic message when that text is empty.
					case ERROR_WEB_CUSTOM:
						if (string.IsNullOrEmpty(r.ErrorMessage))
						{
							DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_GENERIC);
						}
						else
						{
							DialogBox.ShowWarning(r.ErrorMessage);
						}
						newLicenseTextBox.Select();
						return false;
						
					default:
						DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_ACTIVATION_FAILED);

						newLicenseTextBox.Select();
						return false;
				}
			}
			
			return true;
		}

		/// <summary>
		/// Registration and saving sit in separate try blocks, so a rejected license and a failed
		/// save report different messages. The success notice appears only when both steps succeed.
		/// </summary>
		private void SaveLicenseFromWeb(string licenseNumber, DateTime dateIssued, byte[] hashValue)
		{
			try
			{
				// false: not a teaser but a full license
				if (!licenseStore.RegisterLicense(licenseNumber, dateIssued, hashValue, false))
				{
					DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_VALIDATION_FAILED);

					// Refocus on new license text box
					newLicenseTextBox.Select();
					return;
				}
			}
			catch(Exception exp)
			{
				DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_VALIDATION_FAILED + Environment.NewLine + exp.Message);

				newLicenseTextBox.Select();
				return;
			}

			try
			{
				licenseStore.Save();
			}
			catch(Exception exp)
			{
				DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_SAVE_FAILED + Environment.NewLine + exp.Message);

				newLicenseTextBox.Select();
				return;
			}

			DialogBox.ShowInfo(mibeDex.LicenseActivator.Resources.Text.TextResource.WEB_ACTIVATION_SUCCEEDED);
		}

		#region Private event methods

		/// <summary>
		/// The cursor is restored first so that every exit below, including the catch, leaves the
		/// normal cursor. The license number is read from the text box as it stands now, not from
		/// the data that was sent. The returned thumbprint is stored as the license hash, with the
		/// current time as the issue date.
		/// </summary>
		private void activator_ActivateProfile1Completed(object sender, mibeDex.LicenseActivator.ActivatorService.ActivateProfile1CompletedEventArgs e)
		{
			Cursor = m_Cursor;

			try
			{
				if (!ValidateWebResult(e))
				{
					return;
				}

				// A license the service accepts is still rejected here when the store does not
				// cover this product.
				if (!licenseStore.IsProductCovered(newLicenseTextBox.Text.Trim()))
				{
					DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_LIC_PRODUCT_NOT_COVERED);
				
					newLicenseTextBox.Select();
					return;
				}

				SaveLicenseFromWeb(newLicenseTextBox.Text.Trim(), DateTime.Now, e.Result.Thumbprint);
			}
			catch(Exception)
			{
				DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_WEB_GENERIC);

				newLicenseTextBox.Select();
			}
		}

		/// <summary>
		/// Only the web button is wired to this handler. Both radio buttons share the license group
		/// box, so checking the file button unchecks this one and raises the event too. Switching
		/// to web enables the previous-license box whatever the current number is, until
		/// newLicenseTextBox_Leave re-evaluates it.
		/// </summary>
		private void webRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			bool isWeb = webRadioButton.Checked;

			// Web activation
			newLicenseTextBox.Enabled = isWeb;
			previousLicenseTextBox.Enabled = isWeb;
			nameTextBox.Enabled = isWeb;
			emailTextBox.Enabled = isWeb;

			// File activation
			filenameTextBox.Enabled = !isWeb;
			browseButton.Enabled = !isWeb;

			// Set focus to relevant text boxes
			if (isWeb)
			{
				newLicenseTextBox.Select();
			}
			else
			{
				filenameTextBox.Select();
			}
		}
		private void infoLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Shows the machine data that LicenseHelper collects, in a plain message box.
			MessageBox.Show(LicenseHelper.GetCollectedKeys(), mibeDex.LicenseActivator.Resources.Text.TextResource.DIALOG_LICENSE_INFO, MessageBoxButtons.OK);
		}
		/// <summary>
		/// Re-evaluates upgrade status each time focus leaves the box. Empty text leaves the
		/// previous-license box unchanged.
		/// </summary>
		private void newLicenseTextBox_Leave(object sender, EventArgs e)
		{
			string licNumber = newLicenseTextBox.Text.Trim();
			if (licNumber != string.Empty)
			{
				if (licenseStore.IsSubscriptionLicense(licNumber))
				{
					previousLicenseTextBox.Enabled = licenseStore.IsUpgradeSubscriptionLicense(licNumber);
				}
				else
				{
					previousLicenseTextBox.Enabled = licenseStore.IsUpgradeLicense(licNumber);
				}
			}
		}

		/// <summary>
		/// The close button is also the form's AcceptButton and CancelButton, so Enter and Esc both
		/// reach this handler.
		/// </summary>
		private void closeButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void activateButton_Click(object sender, EventArgs e)
		{
			if (! ValidateEntry())
			{
				return;
			}

			if (webRadioButton.Checked)
			{
				// AuthCode is not set here because the ServiceData initializer supplies it.
				ServiceData serviceData = new ServiceData();

				serviceData.NewLicense		= newLicenseTextBox.Text.Trim();
				serviceData.PreviousLicense	= previousLicenseTextBox.Text.Trim();
				serviceData.ValidationSchema = LicenseSettings.Instance.ValidationSchema;
				serviceData.CoreVersion = LicenseSettings.Instance.CoreVersion;
				serviceData.UIVersion = LicenseSettings.Instance.UIVersion;

				// The signature comes from LicenseHelper and is sent together with the license
				// numbers.
				serviceData.Signature = LicenseHelper.GetSignature();

				serviceData.Name = nameTextBox.Text.Trim();
				serviceData.Email = emailTextBox.Text.Trim();

				ActivateLicenseOnLine(serviceData);
			}
			else // file
			{
				ActivateLicenseFromFile(filenameTextBox.Text.Trim());
			}
		}

		/// <summary>
		/// Runs the same ValidateEntry as activation, then writes the entered license numbers and
		/// configured versions to a file the user picks. Cancelling the dialog does nothing. The
		/// finally block restores the cursor even after the early return when generation fails.
		/// </summary>
		private void requestButton_Click(object sender, EventArgs e)
		{
			if (! ValidateEntry())
			{
				return;
			}

			try
			{
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Filter = "License request file (*.request)|*.request|All files (*.*)|*.*";
				dialog.FilterIndex = 1 ;
				dialog.RestoreDirectory = true ;
				// Suggests the configured request file name. RestoreDirectory puts the working
				// directory back after the dialog closes.
				dialog.FileName = LicenseSettings.Instance.RequestFilename;

				if (dialog.ShowDialog() == DialogResult.OK)
				{

					Cursor = Cursors.WaitCursor;

					bool generated = LicenseHelper.GenerateRequestFile(newLicenseTextBox.Text.Trim(),
						previousLicenseTextBox.Text.Trim(),
						dialog.FileName,
						LicenseSettings.Instance.CoreVersion,
						LicenseSettings.Instance.UIVersion);
					
					if (!generated)
					{
						DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_REQUEST_DATA_NOT_GENERATED);
						newLicenseTextBox.Select();
						return;
					}

					DialogBox.ShowInfo(mibeDex.LicenseActivator.Resources.Text.TextResource.REQUEST_SUCCEEDED);
				}
			}
			catch(Exception exp)
			{
				DialogBox.ShowWarning(mibeDex.LicenseActivator.Resources.Text.TextResource.ERROR_REQUEST_GENERIC + Environment.NewLine + exp.Message);
				
				newLicenseTextBox.Select();
				return;
			}
			finally
			{
				Cursor = m_Cursor;
			}
		}

		/// <summary>
		/// Only fills the file name box. Activation still needs the activate button, which checks
		/// that the file exists.
		/// </summary>
		private void browseButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "License activation file (*.dat)|*.dat|All files (*.*)|*.*";
			dialog.FilterIndex = 1 ;
			dialog.RestoreDirectory = true ;

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				filenameTextBox.Text = dialog.FileName;
			}
		}

		#endregion

		/// <summary>
		/// Raised by the store for each license it adds during file registration. The last number
		/// written is the one ActivateLicenseFromFile checks afterwards.
		/// </summary>
		private void store_LicenseAdded(object sender, LicenseEventArgs e)
		{
			newLicenseTextBox.Text = e.LicenseNumber;
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The components container is null when no designer component was registered on
				// it.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.topPanel = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.infoLinkLabel = new System.Windows.Forms.LinkLabel();
			this.requestGroupBox = new System.Windows.Forms.GroupBox();
			this.txtGuidlines = new System.Windows.Forms.RichTextBox();
			this.requestButton = new System.Windows.Forms.Button();
			this.licenseGroupBox = new System.Windows.Forms.GroupBox();
			this.activateButton = new System.Windows.Forms.Button();
			this.browseButton = new System.Windows.Forms.Button();
			this.emailTextBox = new System.Windows.Forms.TextBox();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.emailLabel = new System.Windows.Forms.Label();
			this.nameLabel = new System.Windows.Forms.Label();
			this.previousLicenseTextBox = new System.Windows.Forms.TextBox();
			this.previousLicenseLabel = new System.Windows.Forms.Label();
			this.newLicenseTextBox = new System.Windows.Forms.TextBox();
			this.newLicenseLabel = new System.Windows.Forms.Label();
			this.fileRadioButton = new System.Windows.Forms.RadioButton();
			this.webRadioButton = new System.Windows.Forms.RadioButton();
			this.filenameTextBox = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.closeButton = new System.Windows.Forms.Button();
			this.topImagePanel = new System.Windows.Forms.Panel();
			this.topTextPanel = new System.Windows.Forms.Panel();
			this.descrLabel = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.topPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.requestGroupBox.SuspendLayout();
			this.licenseGroupBox.SuspendLayout();
			this.panel1.SuspendLayout();
			this.topTextPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// topPanel
			// 
			this.topPanel.BackColor = System.Drawing.Color.White;
			this.topPanel.Controls.Add(this.topTextPanel);
			this.topPanel.Controls.Add(this.topImagePanel);
			this.topPanel.Controls.Add(this.label3);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(0, 0);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(524, 62);
			this.topPanel.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Silver;
			this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label3.Location = new System.Drawing.Point(0, 61);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(524, 1);
			this.label3.TabIndex = 8;
			this.label3.Text = "label3";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.Controls.Add(this.infoLinkLabel);
			this.panel2.Controls.Add(this.requestGroupBox);
			this.panel2.Controls.Add(this.licenseGroupBox);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 62);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(524, 543);
			this.panel2.TabIndex = 1;
			// 
			// infoLinkLabel
			// 
			this.infoLinkLabel.AutoSize = true;
			this.infoLinkLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.infoLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.infoLinkLabel.Location = new System.Drawing.Point(352, 14);
			this.infoLinkLabel.Name = "infoLinkLabel";
			this.infoLinkLabel.Size = new System.Drawing.Size(149, 15);
			this.infoLinkLabel.TabIndex = 9;
			this.infoLinkLabel.TabStop = true;
			this.infoLinkLabel.Text = "View collected information";
			this.infoLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.infoLinkLabel_LinkClicked);
			// 
			// requestGroupBox
			// 
			this.requestGroupBox.Controls.Add(this.txtGuidlines);
			this.requestGroupBox.Controls.Add(this.requestButton);
			this.requestGroupBox.Location = new System.Drawing.Point(22, 278);
			this.requestGroupBox.Name = "requestGroupBox";
			this.requestGroupBox.Size = new System.Drawing.Size(479, 210);
			this.requestGroupBox.TabIndex = 14;
			this.requestGroupBox.TabStop = false;
			this.requestGroupBox.Text = "Request File";
			// 
			// txtGuidlines
			// 
			this.txtGuidlines.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtGuidlines.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtGuidlines.Location = new System.Drawing.Point(11, 19);
			this.txtGuidlines.Name = "txtGuidlines";
			this.txtGuidlines.ReadOnly = true;
			this.txtGuidlines.Size = new System.Drawing.Size(462, 158);
			this.txtGuidlines.TabIndex = 10;
			this.txtGuidlines.Text = "";
			// 
			// requestButton
			// 
			this.requestButton.Location = new System.Drawing.Point(329, 183);
			this.requestButton.Name = "requestButton";
			this.requestButton.Size = new System.Drawing.Size(144, 23);
			this.requestButton.TabIndex = 10;
			this.requestButton.Text = "&Generate Request File";
			this.requestButton.UseVisualStyleBackColor = true;
			this.requestButton.Click += new System.EventHandler(this.requestButton_Click);
			// 
			// licenseGroupBox
			// 
			this.licenseGroupBox.Controls.Add(this.activateButton);
			this.licenseGroupBox.Controls.Add(this.browseButton);
			this.licenseGroupBox.Controls.Add(this.emailTextBox);
			this.licenseGroupBox.Controls.Add(this.nameTextBox);
			this.licenseGroupBox.Controls.Add(this.emailLabel);
			this.licenseGroupBox.Controls.Add(this.nameLabel);
			this.licenseGroupBox.Controls.Add(this.previousLicenseTextBox);
			this.licenseGroupBox.Controls.Add(this.previousLicenseLabel);
			this.licenseGroupBox.Controls.Add(this.newLicenseTextBox);
			this.licenseGroupBox.Controls.Add(this.newLicenseLabel);
			this.licenseGroupBox.Controls.Add(this.fileRadioButton);
			this.licenseGroupBox.Controls.Add(this.webRadioButton);
			this.licenseGroupBox.Controls.Add(this.filenameTextBox);
			this.licenseGroupBox.Location = new System.Drawing.Point(22, 33);
			this.licenseGroupBox.Name = "licenseGroupBox";
			this.licenseGroupBox.Size = new System.Drawing.Size(479, 237);
			this.licenseGroupBox.TabIndex = 13;
			this.licenseGroupBox.TabStop = false;
			this.licenseGroupBox.Text = "License Information";
			// 
			// activateButton
			// 
			this.activateButton.Location = new System.Drawing.Point(329, 208);
			this.activateButton.Name = "activateButton";
			this.activateButton.Size = new System.Drawing.Size(144, 23);
			this.activateButton.TabIndex = 8;
			this.activateButton.Text = "&Activate License";
			this.activateButton.UseVisualStyleBackColor = true;
			this.activateButton.Click += new System.EventHandler(this.activateButton_Click);
			// 
			// browseButton
			// 
			this.browseButton.Enabled = false;
			this.browseButton.Location = new System.Drawing.Point(430, 169);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(30, 23);
			this.browseButton.TabIndex = 7;
			this.browseButton.Text = "...";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// emailTextBox
			// 
			this.emailTextBox.Location = new System.Drawing.Point(149, 113);
			this.emailTextBox.MaxLength = 100;
			this.emailTextBox.Name = "emailTextBox";
			this.emailTextBox.Size = new System.Drawing.Size(230, 20);
			this.emailTextBox.TabIndex = 3;
			// 
			// nameTextBox
			// 
			this.nameTextBox.Location = new System.Drawing.Point(149, 89);
			this.nameTextBox.MaxLength = 100;
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(230, 20);
			this.nameTextBox.TabIndex = 2;
			// 
			// emailLabel
			// 
			this.emailLabel.AutoSize = true;
			this.emailLabel.Location = new System.Drawing.Point(111, 116);
			this.emailLabel.Name = "emailLabel";
			this.emailLabel.Size = new System.Drawing.Size(32, 13);
			this.emailLabel.TabIndex = 21;
			this.emailLabel.Text = "Email";
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(108, 92);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(35, 13);
			this.nameLabel.TabIndex = 20;
			this.nameLabel.Text = "Name";
			// 
			// previousLicenseTextBox
			// 
			this.previousLicenseTextBox.Enabled = false;
			this.previousLicenseTextBox.Location = new System.Drawing.Point(149, 65);
			this.previousLicenseTextBox.MaxLength = 50;
			this.previousLicenseTextBox.Name = "previousLicenseTextBox";
			this.previousLicenseTextBox.Size = new System.Drawing.Size(278, 20);
			this.previousLicenseTextBox.TabIndex = 1;
			// 
			// previousLicenseLabel
			// 
			this.previousLicenseLabel.AutoSize = true;
			this.previousLicenseLabel.Location = new System.Drawing.Point(55, 68);
			this.previousLicenseLabel.Name = "previousLicenseLabel";
			this.previousLicenseLabel.Size = new System.Drawing.Size(88, 13);
			this.previousLicenseLabel.TabIndex = 19;
			this.previousLicenseLabel.Text = "Previous License";
			// 
			// newLicenseTextBox
			// 
			this.newLicenseTextBox.Location = new System.Drawing.Point(149, 41);
			this.newLicenseTextBox.MaxLength = 50;
			this.newLicenseTextBox.Name = "newLicenseTextBox";
			this.newLicenseTextBox.Size = new System.Drawing.Size(278, 20);
			this.newLicenseTextBox.TabIndex = 0;
			this.newLicenseTextBox.Leave += new System.EventHandler(this.newLicenseTextBox_Leave);
			// 
			// newLicenseLabel
			// 
			this.newLicenseLabel.AutoSize = true;
			this.newLicenseLabel.Location = new System.Drawing.Point(74, 44);
			this.newLicenseLabel.Name = "newLicenseLabel";
			this.newLicenseLabel.Size = new System.Drawing.Size(69, 13);
			this.newLicenseLabel.TabIndex = 18;
			this.newLicenseLabel.Text = "New License";
			// 
			// fileRadioButton
			// 
			this.fileRadioButton.AutoSize = true;
			this.fileRadioButton.Location = new System.Drawing.Point(26, 148);
			this.fileRadioButton.Name = "fileRadioButton";
			this.fileRadioButton.Size = new System.Drawing.Size(124, 17);
			this.fileRadioButton.TabIndex = 5;
			this.fileRadioButton.Text = "Load license from file";
			this.fileRadioButton.UseVisualStyleBackColor = true;
			// 
			// webRadioButton
			// 
			this.webRadioButton.AutoSize = true;
			this.webRadioButton.Checked = true;
			this.webRadioButton.Location = new System.Drawing.Point(26, 19);
			this.webRadioButton.Name = "webRadioButton";
			this.webRadioButton.Size = new System.Drawing.Size(131, 17);
			this.webRadioButton.TabIndex = 4;
			this.webRadioButton.TabStop = true;
			this.webRadioButton.Text = "Activate license online";
			this.webRadioButton.UseVisualStyleBackColor = true;
			this.webRadioButton.CheckedChanged += new System.EventHandler(this.webRadioButton_CheckedChanged);
			// 
			// filenameTextBox
			// 
			this.filenameTextBox.Enabled = false;
			this.filenameTextBox.Location = new System.Drawing.Point(45, 171);
			this.filenameTextBox.MaxLength = 1000;
			this.filenameTextBox.Name = "filenameTextBox";
			this.filenameTextBox.Size = new System.Drawing.Size(382, 20);
			this.filenameTextBox.TabIndex = 6;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.closeButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 561);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(524, 44);
			this.panel1.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Silver;
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(524, 1);
			this.label2.TabIndex = 1;
			this.label2.Text = "label2";
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(420, 11);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 11;
			this.closeButton.Text = "&Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// topImagePanel
			// 
			this.topImagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.topImagePanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.topImagePanel.Location = new System.Drawing.Point(0, 0);
			this.topImagePanel.Name = "topImagePanel";
			this.topImagePanel.Size = new System.Drawing.Size(200, 61);
			this.topImagePanel.TabIndex = 11;
			// 
			// topTextPanel
			// 
			this.topTextPanel.Controls.Add(this.descrLabel);
			this.topTextPanel.Controls.Add(this.titleLabel);
			this.topTextPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topTextPanel.Location = new System.Drawing.Point(200, 0);
			this.topTextPanel.Name = "topTextPanel";
			this.topTextPanel.Size = new System.Drawing.Size(324, 61);
			this.topTextPanel.TabIndex = 12;
			// 
			// descrLabel
			// 
			this.descrLabel.AutoSize = true;
			this.descrLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.descrLabel.Location = new System.Drawing.Point(6, 31);
			this.descrLabel.Name = "descrLabel";
			this.descrLabel.Size = new System.Drawing.Size(297, 15);
			this.descrLabel.TabIndex = 9;
			this.descrLabel.Text = "Activate a license for SQL Server Comparison Bundle";
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.titleLabel.Location = new System.Drawing.Point(6, 12);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(111, 15);
			this.titleLabel.TabIndex = 7;
			this.titleLabel.Text = "License Activation";
			// 
			// LicenseActivatorForm
			// 
			this.AcceptButton = this.closeButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(524, 605);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.topPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "LicenseActivatorForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "License Activation";
			this.topPanel.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.requestGroupBox.ResumeLayout(false);
			this.licenseGroupBox.ResumeLayout(false);
			this.licenseGroupBox.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.topTextPanel.ResumeLayout(false);
			this.topTextPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
