using System;
using System.Web.UI;
using mibeDex.Licensing.SqlServer;
using mibeDex.RssReporter.Core;

namespace mibeDex.RssReporter
{
    /// <summary>
    /// Master page of the user site (RssMaster.master): the form around each page. It opens the licence store
    /// that the workspace's licence box reads.
    /// </summary>
    public class RssMasterPage : MasterPage
    {
        #region Constructors

        /// <summary>
        /// Opens the RSS Reporter's licence store.
        /// </summary>
        public RssMasterPage()
        {
            SqlLicenseStore.CreateInstance(new RssReporterProduct(), PublicSettings.Instance.LicenseSubFolder);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The site's root path.
        /// </summary>
        public string RootPath
        {
            get { return this.ResolveUrl("~/"); }
        }

        #endregion
    }
}
