using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace mibeDex.RssReporter.Admin
{
    /// <summary>
    /// The page to display as 404. Does nothing really.
    /// </summary>
    public partial class Page404 : Page
    {
        #region "Event Handlers"

        /// <summary>
        /// The Page load event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Page Event.</param>
        protected void Page_Load( object sender, EventArgs e )
        {

        }

        #endregion
    }
}
