/*
 * Base page whose constructor sets up Storage from the configured connection string, and which
 * exposes URL helpers built from the current request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using mibeDex.RssReporter.Data;
using mibeDex.RssReporter.UI.Common;

namespace mibeDex.RssReporter
{
	public class BasePage : Page
	{
		#region Constructors

		private void InitPage()
		{
			string connString = ConfigHelper.GetDatabase();

			// An empty or missing connection string falls back to the parameterless CreateInstance
			// overload.
			if (string.IsNullOrEmpty(connString))
			{
				Storage.CreateInstance();
			}
			else
			{
				Storage.CreateInstance(connString);
			}
		}

		public BasePage()
		{
			InitPage();
		}

		#endregion

		#region Properties

		public string RootPath
		{
			get { return ResolveUrl("~/"); }
		}

		public string Url
		{
			get { return Request.Url.AbsoluteUri; }
		}

		public string Domain
		{
			get
			{
				string applicationPath = Request.ApplicationPath;
				if (applicationPath == "/")
				{
					applicationPath = "";
				}
			   
				return Request.Url.GetLeftPart(UriPartial.Authority) + applicationPath;
			}
		}

		#endregion
	}
}
