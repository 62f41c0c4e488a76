using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using mibeDex.RssReporter.Data;
using mibeDex.RssReporter.Core;
using mibeDex.RssReporter.UI.Common;

namespace mibeDex.RssReporter.Admin
{
    /// <summary>
    /// Base page used as starting point for all the
    /// pages of RSS Reporter Admin.
    /// </summary>
    public class BasePage : Page
    {
        #region "Ctor"
        /// <summary>
        /// The constructor for the page. Sets the storage instance.
        /// </summary>
        public BasePage()
        {
            // This runs in the constructor, before any page event, so Storage.Instance exists by
            // the time Page_Load or click handlers run.
            InitPage();
        }

        #endregion

        #region "Private methods"

        /// <summary>
        /// Init the Page and create an instance of the storage.
        /// </summary>
        void InitPage()
        {
            string connString = ConfigHelper.GetDatabase();

            // With no configured connection string, the parameterless CreateInstance is used
            // instead.
            if( string.IsNullOrEmpty( connString ) )
            {
                Storage.CreateInstance();
                return;
            }

            Storage.CreateInstance( connString );
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Default root path of the application.
        /// </summary>
        public string RootPath
        {
            get { return ResolveUrl( "~/" ); }
        }

        /// <summary>
        /// Default url of the application.
        /// </summary>
        public string Url
        {
            get { return this.Request.Url.AbsoluteUri; }
        }

        /// <summary>
        /// Gets the application domain.
        /// </summary>
        public string Domain
        {
            get
            {
                string path = this.Request.ApplicationPath;

                if( path == "/" )
                {
                    path = "";
                }

                return this.Request.Url.GetLeftPart( UriPartial.Authority ) + path;
            }
        }

        #endregion
    }
}
