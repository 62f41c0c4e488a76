/*
 * Works out the product's license state once per master page instance and hands it to the markup
 * and the browser. The constructor first sets up the shared SQL license store and registers the
 * license number and hash from configuration. It then reads that store to pick Licensed, In-Trial
 * or Expired with a matching description, so the two calls must keep this order. On the first,
 * non-postback load the chosen state is written as a number into a hidden input.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using mibeDex.Licensing;
using mibeDex.Licensing.SqlServer;
using mibeDex.RssReporter.Core;
using mibeDex.RssReporter.UI.Common;

namespace mibeDex.RssReporter.Admin
{
    /// <summary>
    /// Master page for all the pages
    /// </summary>
    public partial class AdminMasterPage : MasterPage
    {
        #region "Fields"

        /// <summary>
        /// Set only from the constructor through ReadLicenseIndicators, and left at Expired when no
        /// store instance exists.
        /// </summary>
        private LicenseIndicatorEnum licenseIndicator;
        private string licenseDescription;

        #endregion

        #region "ctor"

        /// <summary>
        /// The constructor for the Dashboard pages.
        /// </summary>
        public AdminMasterPage()
        {
            // Must run first: ReadLicenseIndicators reads the store instance that this call
            // creates and registers the license into.
            InitMasterPage();
            ReadLicenseIndicators();
        }

        #endregion

        #region "Event Handlers"

        /// <summary>
        /// The Page Load event. Stores the license indicator in the hidden field.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event.</param>
        protected void Page_Load( object sender, EventArgs e )
        {
            if( !IsPostBack )
            {
                // Casting to byte writes the enum's numeric value, not its name, and this happens
                // only on the first request of the page.
                this.lIndicatorHidden.Value = ((byte)this.licenseIndicator).ToString();
            }
        }

        #endregion

        #region "Private methods."
        private void InitMasterPage()
        {
            // The store is created with this product and the configured license subfolder before
            // any license call is made on it.
            SqlLicenseStore.CreateInstance( new RssReporterProduct(), PublicSettings.Instance.LicenseSubFolder );

            string licNumber = ConfigHelper.GetLicenseNumber();
            string licHash = ConfigHelper.GetLicenseHash();

            // Registration is tried only when both number and hash are non-empty; otherwise the
            // state comes purely from the licensed and trial checks.
            if( !string.IsNullOrEmpty( licNumber ) && !string.IsNullOrEmpty( licHash ) )
            {
                SqlLicenseStore.Instance.RegisterLicense( licNumber, licHash );
            }

        }

        private void ReadLicenseIndicators()
        {
            // These defaults stand if the store is null, so a missing store reads as Expired with
            // an empty description.
            this.licenseIndicator = LicenseIndicatorEnum.Expired;
            this.licenseDescription = "";

            if( SqlLicenseStore.Instance == null )
            {
                return;
            }

            SqlLicenseStore sqlStore = SqlLicenseStore.Instance;

            // Checked in order: a licensed product wins over an active trial, and anything else
            // counts as expired.
            if( sqlStore.IsProductLicensed( false ) )
            {
                this.licenseIndicator = LicenseIndicatorEnum.Licensed;
                this.licenseDescription = "Licensed";
            }
            else if( sqlStore.InTrial() )
            {
                this.licenseIndicator = LicenseIndicatorEnum.InTrial;
                // For example, 12 remaining days gives "In-Trial, 12 days remaining".
                this.licenseDescription = string.Format( "In-Trial, {0} days remaining", sqlStore.GetTrialRemainingDays() );
            }
            else
            {
                this.licenseIndicator = LicenseIndicatorEnum.Expired;
                this.licenseDescription = "Trial Expired";
            }
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// The current version.
        /// </summary>
        public string Version
        {
            // Builds a new AssemblyInfo on every read of the property.
            get { return ( new AssemblyInfo() ).Version; }
        }

        /// <summary>
        /// Default root path of the application.
        /// </summary>
        public string RootPath
        {
            get { return ResolveUrl( "~/" ); }
        }

        /// <summary>
        /// Gets the license indicator description.
        /// </summary>
        public string LicenseDescription
        {
            get
            {
                return this.licenseDescription;
            }
        }

        /// <summary>
        /// Gets the license indicator.
        /// </summary>
        public LicenseIndicatorEnum LicenseIndicator
        {
            get
            {
                return this.licenseIndicator;
            }
        }
        #endregion
    }
}
