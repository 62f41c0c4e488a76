/*
 * Hooks the ASP.NET application and session lifecycle events. Every handler is empty except the
 * error handler, which passes any unhandled request error to the error page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using mibeDex.RssReporter.Core;
using mibeDex.RssReporter.Data;

namespace mibeDex.RssReporter
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
        }

        protected void Session_Start(object sender, EventArgs e)
        {
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            // Server.Transfer runs the error page inside the same request on the server, so the
            // browser keeps the failing URL and no redirect round trip happens.
            Server.Transfer("~/error.aspx");
        }

        protected void Session_End(object sender, EventArgs e)
        {
        }

        protected void Application_End(object sender, EventArgs e)
        {
        }
    }
}
