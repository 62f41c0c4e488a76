/*
 * Handles application and session lifecycle events for the admin site; every handler is empty
 * except Application_Error.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;

namespace mibeDex.RssReporter.Admin
{
	public class Global : System.Web.HttpApplication
	{
		#region Webform handlers
		protected void Application_Start(Object sender, EventArgs e)
		{

		}

		protected void Session_Start(Object sender, EventArgs e)
		{

		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{
			// An unhandled error in any request is transferred to the error page.
			Server.Transfer("~/error.aspx");
		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
		#endregion
	}
}
