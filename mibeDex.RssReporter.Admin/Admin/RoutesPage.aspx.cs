/*
 * Re-registers URL routes on demand and reports the outcome. Update_Click can first empty the
 * application-wide route table. It then re-adds the built-in routes and afterwards the custom
 * routes, with RouteManager filling one collection with the routes that succeeded and another with
 * those that failed. The click finally rebuilds both result panels as HTML-encoded lists. If
 * anything throws, the success panel is emptied and the failure panel shows the exception message.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Web;
using System.Web.Routing;
using mibeDex.RssReporter.UI.Common;

namespace mibeDex.RssReporter.Admin
{
    /// <summary>
    /// The page for regenerating routes for RSS feeds and outputs.
    /// </summary>
    public partial class RoutesPage : BasePage
    {
        #region "Event Handlers"

        /// <summary>
        /// The Page Load event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event for the page.</param>
        protected void Page_Load( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Handles the Update button click event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event for the button click.</param>
        protected void Update_Click( object sender, EventArgs e )
        {
            StringBuilder sb;
            // Both collections are filled by UpdateCustomRoutes and read afterwards to build the
            // report.
            Collection<RouteManager.CustomRoutes> succeeded = new Collection<RouteManager.CustomRoutes>();
            Collection<RouteManager.CustomRoutes> failed = new Collection<RouteManager.CustomRoutes>();

            try
            {
                if (this.clearAllCheckBox.Checked)
                {
                    // Clearing empties the shared route table for every request until the two
                    // calls below add routes back.
                    RouteTable.Routes.Clear();
                }

                // Built-in routes are added before the custom ones.
                RouteManager.Instance.UpdateBuiltInRoutes(true);

                RouteManager.Instance.UpdateCustomRoutes(-1, true, succeeded, failed);
                
                // Display Succeeded and Failed routes.
                
                this.failedRoutes.InnerHtml = "";
                // Both panels are reset so that only this click's results appear.
                this.succeededRoutes.InnerHtml = "";

                // With no custom routes reported at all, a plain success heading is shown instead
                // of two empty lists.
                if ((succeeded.Count == 0) && (failed.Count == 0))
                {
                    this.succeededRoutes.InnerHtml = "<h1>Routes successfully updated ! </h1>";
                }
                else
                {
                    // Failures are written first; both panels can be filled in the same run when
                    // some routes fail and others succeed.
                    if (failed.Count > 0)
                    {
                        sb = new StringBuilder("<h1>The following routes failed to register: </h1>");
                        sb.Append("<ul class='no-spacing'>");

                        foreach (RouteManager.CustomRoutes cr in failed)
                        {
                            // The public URL and error text are HTML-encoded so they render as
                            // text, not markup.
                            sb.AppendFormat("<li>Route: <b>{0}</b><br/>Error Message: {1}</li>", HttpUtility.HtmlEncode(cr.PublicUrl), HttpUtility.HtmlEncode(cr.ErrorMessage));
                        }

                        sb.Append("</ul>");
                        this.failedRoutes.InnerHtml = sb.ToString();
                    }

                    if (succeeded.Count > 0)
                    {
                        sb = new StringBuilder("<h1>The following routes registered successfully: </h1>");
                        sb.Append("<ul class='no-spacing'>");

                        foreach (RouteManager.CustomRoutes cr in succeeded)
                        {
                            // Each success shows its public URL next to the private URL it maps
                            // to, both encoded.
                            sb.AppendFormat("<li>Route: <b>{0}</b><br/>Url: <b>{1}</b></li>", HttpUtility.HtmlEncode(cr.PublicUrl), HttpUtility.HtmlEncode(cr.PrivateUrl));
                        }

                        sb.Append("</ul>");
                        this.succeededRoutes.InnerHtml = sb.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The success panel is emptied so a partial run is not shown as successful.
                this.succeededRoutes.InnerHtml = "";
                // The exception message is encoded as well, as it is placed straight into
                // InnerHtml.
                this.failedRoutes.InnerHtml = "<h1>Route update did not complete: </h1>" + HttpUtility.HtmlEncode(ex.Message);
            }
        }
        #endregion
    }
}
