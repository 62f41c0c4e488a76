/*
 * Runs a dialog that activates licenses either by sending a license number to a licensing web
 * service or by loading licenses from a file, and that can also write an activation request file.
 * On load it pre-fills the number from the first stored license and shows guidelines from an
 * embedded RTF resource. The Activate handler picks a source from the radio buttons and gathers an
 * array of licenses. It validates every one and saves them only if all pass. The web path goes
 * through GetLicenseFromWebSync, which calls the service and relies on ValidateWebResult to turn
 * error results into messages and a null return.
 */
using System;
using System.Windows.Forms;
using mibeDex.Licensing;
using mibeDex.Builder.Core;
using mibeDex.Builder.License.UI.ActivatorService;
using mibeDex.Builder.License.UI.Resources;
using mibeDex.Builder.License.UI.Properties;
using System.Reflection;

namespace mibeDex.Builder.License.UI
{
	public partial class LicenseActivation : System.Windows.Forms.Form
	{
        /// <summary>
        /// Sent as the credentials in the service header of each web activation call.
        /// </summary>
        private const string SERVICE_USER_ID = "<SERVICE_USER_ID>";
        private const string SERVICE_PASSWORD = "<SERVICE_PASSWORD>";
        /// <summary>
        /// Passed unchanged to ActivateProfile1, together with NEUTRAL_SCHEMA, as fixed arguments
        /// of every activation request.
        /// </summary>
        private const int PROFILE_ID = 500;
        private const string NEUTRAL_SCHEMA = "707";

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private Label lblStatus;
		private GroupBox groupBox3;
		private RadioButton optFile;
		private RadioButton optWeb;
		private Button btnOK;
		private TextBox txtFilename;
		private Button btnFromFile;
		private TextBox txtNewLicense;
		private Label label1;
		private GroupBox groupBox4;
		private Button btnSave;
		private RichTextBox txtGuidlines;
		private Label label4;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LicenseActivation()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void LicenseActivation_Load(object sender, System.EventArgs e)
		{
            // Only the first stored license fills the number box; a null or empty result leaves
            // the box blank.
            mibeDexLicense[] licenses = LicenseHelper.ReadLicenses(true);
			if (licenses != null && licenses.Length > 0)
			{
                txtNewLicense.Text = licenses[0].LicKey.LicenseNumber;
			}

            try
            {
                // Any failure while loading the embedded guidelines leaves the box empty instead
                // of stopping the form from loading.
                txtGuidlines.LoadFile(Assembly.GetExecutingAssembly().GetManifestResourceStream("mibeDex.Builder.License.UI.Resources.Guidelines.rtf"), RichTextBoxStreamType.RichText);
            }
            catch (Exception)
            {
                txtGuidlines.Text = "";
            }
			
			txtNewLicense.Focus();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				mibeDexLicense[] licenses = null;
                
				// In file mode the licenses are taken from the file as they are; a null result
				// means the file could not be read as licenses.
				if (optFile.Checked) //License from File
				{
					if (txtFilename.Text.Trim() == string.Empty)
					{
						MessageBox.Show(LicensingResources.NoLicenseFile, "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						txtFilename.Focus();
						return;
					}

					licenses = LicenseHelper.ReadLicenses(txtFilename.Text.Trim(), true);
					if (licenses == null)
					{
						MessageBox.Show(LicensingResources.InvalidLicenseFile, "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						txtFilename.Focus();
						return;
					}
				}
				else
				{
					if (txtNewLicense.Text.Trim() == string.Empty)
					{
						MessageBox.Show(LicensingResources.NoLicenseSpecified, "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						txtNewLicense.Focus();
						return;
					}

					if (!LicenseHelper.ValidateLicenseFormat(txtNewLicense.Text.Trim()))
					{
						MessageBox.Show(LicensingResources.InvalidLicense, "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						txtNewLicense.Focus();
						return;
					}

					// Before a web activation, stored licenses are compared by class with the new
					// number; on the first match the user must confirm the overwrite, and
					// answering No cancels the whole activation.
					licenses = LicenseHelper.ReadLicenses(true);
					if (licenses != null)
					{
						foreach (mibeDexLicense l in licenses)
						{
							if (l.LicKey != null && LicenseHelper.IsLicenseClassEqual(l.LicKey.LicenseNumber, txtNewLicense.Text.Trim()))
							{
								DialogResult res = MessageBox.Show(LicensingResources.OverrideLicense, "Product Upgrade", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (res == DialogResult.No)
								{
									txtNewLicense.Focus();
									return;
								}

								break;
							}
						}
					}

					//GENERATE REQUEST FOR THE LICENSE
					licenses = GetLicenseFromWebSync(txtNewLicense.Text.Trim(), string.Empty, LicenseHelper.GetSignature());
				}

				// A null result also comes from a failed web call, which has already shown its own
				// message; an empty array from a file returns with no message at all.
				if (licenses == null || licenses.Length == 0) return;

				// Every license is validated before any is saved, so a single invalid license in a
				// file stops all of them from being saved.
				foreach (mibeDexLicense l in licenses)
				{
					l.Validate();
					if (l.LicenseStatus != LicenseValidationStatus.ValidLicense)
					{
						MessageBox.Show(LicensingResources.InvalidLicense, "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						txtNewLicense.Focus();
						return;
					}
				}

                foreach (mibeDexLicense license in licenses)
                {
                    LicenseHelper.SaveLicense(license);
                }

				MessageBox.Show(LicensingResources.LicenseSucceded, "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				// Exceptions from reading, validating or saving are reported with their message
				// appended to the failure text.
				MessageBox.Show(LicensingResources.LicenseFailed + ex.Message, "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnFromFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter ="License files (*.dat)|*.dat|All files (*.*)|*.*";
			dialog.FilterIndex = 1;
			dialog.RestoreDirectory = true ;
			
			//If the user click in Open
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				txtFilename.Text = dialog.FileName;

				// The chosen file is parsed at once to pre-fill the number from its first license;
				// Activate reads the file again from the path box, so edits to the path still take
				// effect.
				mibeDexLicense[] licenses = LicenseHelper.ReadLicenses(dialog.FileName, true);
				if (licenses == null || licenses.Length == 0)
				{
					MessageBox.Show(LicensingResources.InvalidLicenseFile, "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				txtNewLicense.Text = licenses[0].LicKey.LicenseNumber;
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				if (txtNewLicense.Text.Trim() == string.Empty)
				{
					MessageBox.Show(LicensingResources.NoLicenseSpecified, "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtNewLicense.Focus();
					return;
				}

				if (!LicenseHelper.ValidateLicenseFormat(txtNewLicense.Text.Trim()))
				{
					MessageBox.Show(LicensingResources.InvalidLicense, "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					txtNewLicense.Focus();
					return;
				}

				//GENERATE REQUEST FOR THE LICENSE
				byte[] licenseData = LicenseHelper.PrepareLicenseData(txtNewLicense.Text.Trim(), null);
				// A null result means no request data could be built, so no save dialog is shown.
				if (licenseData == null)
				{
					MessageBox.Show(LicensingResources.LicenseDataFailed, "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					txtNewLicense.Focus();
					return;
				}

				//SAVE LICENSE DATA TO FILE
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Filter ="License data (*.dat)|*.dat|All files (*.*)|*.*";
				dialog.FilterIndex = 1;
				dialog.RestoreDirectory = true ;
				dialog.FileName = "Builder.LicenseRequest.dat";
			
				//If the user click in Save
				if(dialog.ShowDialog() == DialogResult.OK)
				{
					// The request data is built before the dialog opens, so cancelling the dialog
					// discards it without writing anything.
					if (LicenseHelper.SaveLicenseData(licenseData, dialog.FileName))
					{
						MessageBox.Show(string.Format(LicensingResources.LicenseDataSavedSucceded, dialog.FileName), "License Data", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show(LicensingResources.LicenseDataSavedFailed, "License Data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show(LicensingResources.LicenseDataSavedFailed, "License Data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Both radio buttons are wired to this handler, so it runs twice per switch; each run
		/// derives the state from optFile.Checked alone, which gives the same outcome both times.
		/// </summary>
		private void optFile_CheckedChanged(object sender, System.EventArgs e)
		{
			if (optFile.Checked)
			{
				txtFilename.Enabled = true;
				btnFromFile.Enabled = true;
				txtNewLicense.Enabled = false;
			}
			else
			{
				txtFilename.Enabled = false;
				btnFromFile.Enabled = false;
				txtNewLicense.Enabled = true;
			}
		}

		/// <summary>
		/// A result is accepted only if it is non-null, has a thumbprint and has error code zero;
		/// when it fails, the service's own error text is shown if it is not empty.
		/// </summary>
		private bool ValidateWebResult(Profile1LicenseActivationResult result)
		{
			if (result == null || result.Thumbprint == null)
			{
				MessageBox.Show(LicensingResources.WebLicenseFailed, "Product Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			if (result.ErrorCode != 0)
			{
				if (result.ErrorMessage != string.Empty)
				{
					MessageBox.Show(result.ErrorMessage, "Product Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					MessageBox.Show(LicensingResources.WebLicenseFailed, "Product Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// On success it returns a one-element array built from the new number and the returned
		/// thumbprint, stamped with the current time; on any failure it returns null.
		/// </summary>
		private mibeDexLicense[] GetLicenseFromWebSync(string newLicense, string previousLicense, string hSignature)
		{
			mibeDexLicense license = null;

			try
			{
				this.Cursor = Cursors.WaitCursor;
				lblStatus.Text = "Downloading license information ...";
                string appVersion = new AssemblyInfo().Version;

				LicenseManagerWebService webService = new LicenseManagerWebService();
				LicenseServiceHeader webHeader = new LicenseServiceHeader();
				webHeader.UserId = SERVICE_USER_ID;
				webHeader.Password = SERVICE_PASSWORD;
				
				webService.LicenseServiceHeaderValue = webHeader;
				try
				{
					// The timeout is in milliseconds and comes from the LicenseActivationTimeout
					// app setting. A missing key gives null, which converts to 0 and is replaced
					// by the check below. A non-numeric value throws, and the catch falls back to
					// 30000 instead.
					webService.Timeout = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["LicenseActivationTimeout"]);
				}
				catch (Exception)
				{
					webService.Timeout = 30000;
				}
				if (webService.Timeout == 0) webService.Timeout = 30000; 

				Profile1LicenseActivationResult webLicense = webService.ActivateProfile1(
					newLicense, previousLicense, hSignature, 
					PROFILE_ID, 
					appVersion, string.Empty, 
					NEUTRAL_SCHEMA, 
					string.Empty, string.Empty);

				// The status text and cursor are reset before the result is checked, so any error
				// message box appears with the normal cursor.
				lblStatus.Text = "";
				this.Cursor = Cursors.Default;

				if (!ValidateWebResult(webLicense)) return null;

				license = new mibeDexLicense(DateTime.Now, newLicense, webLicense.Thumbprint);
				return new mibeDexLicense[] { license };
			}
			catch(Exception)
			{
				// An exception from the service call is swallowed here without a message after the
				// cursor is restored, so the caller gets null and returns quietly.
				this.Cursor = Cursors.Default;
				lblStatus.Text = "";
			}

			return null;
		}

		private bool IsUpgradeLicense(string license)
		{
			// The length test uses the untrimmed string; for example " a" has length 2 and passes,
			// and the helper then receives "a".
			if (license.Trim() == string.Empty || license.Length <= 1)
			{
				return false;
			}
			
			return LicenseHelper.IsUpgradeLicense(license.Trim()); 
		}

	}
}
