using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using mibeDex.RssReporter.Core;

namespace mibeDex.RssReporter.Admin
{
    // mibeDex.Utils (a namespace of its own) would hide the feed library's Utils here.
    using Utils = mibeDex.RssReporter.Core.Utils;

    /// <summary>
    /// The page that displays and logs the last unhandled error.
    /// </summary>
    public partial class PageError : Page
    {
        #region "Event Handlers"

        /// <summary>
        /// The Page Load event. Shows and logs the last server error, then clears it.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Page Event.</param>
        protected void Page_Load( object sender, EventArgs e )
        {
            if( !this.IsPostBack )
            {
                try
                {
                    Exception ex = this.Server.GetLastError();
                    // Only the inner exception is shown and logged. An unhandled page error
                    // reaches here wrapped in an outer exception whose own message is generic.
                    if( ex != null && ex.InnerException != null )
                    {
                        this.errorDetails.InnerHtml = Utils.FormatForHtml( ex.InnerException.Message );

                        ErrorRepository.Instance.Write( ex.InnerException );
                    }
                    // Clearing the error stops ASP.NET from running its own error handling after
                    // this page has rendered it.
                    this.Server.ClearError();
                }
                catch( Exception )
                {
                }
            }
        }
        #endregion
    }
}
