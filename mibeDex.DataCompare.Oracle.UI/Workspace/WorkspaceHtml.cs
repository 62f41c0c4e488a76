using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI.Workspace
{
    /// <summary>
    /// The whole landing page: the page template with the workspace's connections, its session
    /// history and the program's version filled in, and the handlers of the page's own links
    /// (new workspace, add connection, settings, about) besides those of its elements.
    /// </summary>
    internal sealed class WorkspaceHtml : IHtmlElement
    {
        #region Constants

        private const string IMAGE_PATH_TOKEN = "$$image_path$$";
        private const string DATABASE_TREE_TOKEN = "$$databaseTree$$";
        private const string SESSION_HISTORY_TOKEN = "$$sessionHistory$$";
        private const string VERSION_TOKEN = "$$version$$";

        private static readonly string[] NEW_WORKSPACE_IDS = new string[] { "newWorkspaceImageHref", "newWorkspaceTextHref" };
        private static readonly string[] ADD_DATABASES_IDS = new string[] { "addDatabasesImageHref", "addDatabasesTextHref" };
        private static readonly string[] APP_SETTINGS_IDS = new string[] { "appSettingsHrefImage", "appSettingsHrefText" };
        private static readonly string[] ABOUT_IDS = new string[] { "aboutHrefImage", "aboutHrefText" };

        #endregion

        #region Fields

        private WorkspaceRenderer renderer;
        private List<ServerHtml> servers;
        private List<SessionHtml> sessions;

        #endregion

        #region Events

        /// <summary>
        /// Fires when the elements were built again from the workspace.
        /// </summary>
        public event EventHandler Refreshed;

        #endregion

        #region Constructor

        public WorkspaceHtml(WorkspaceRenderer renderer)
        {
            this.renderer = renderer;
            this.Refresh();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the elements again from the workspace's connections and sessions.
        /// </summary>
        public void Refresh()
        {
            this.servers = new List<ServerHtml>();
            foreach (ServerStorage server in OracleWorkspace.Instance.Servers)
            {
                this.servers.Add(new ServerHtml(this.renderer, server));
            }
            this.sessions = new List<SessionHtml>();
            foreach (SessionHeaderStorage session in OracleWorkspace.Instance.Sessions)
            {
                this.sessions.Add(new SessionHtml(this.renderer, session));
            }
            if (this.Refreshed != null)
            {
                this.Refreshed(this, new EventArgs());
            }
        }

        public string GetHtmlFragment()
        {
            StringBuilder databaseTree = new StringBuilder();
            foreach (ServerHtml server in this.servers)
            {
                databaseTree.Append(server.GetHtmlFragment());
            }
            StringBuilder sessionHistory = new StringBuilder();
            foreach (SessionHtml session in this.sessions)
            {
                sessionHistory.Append(session.GetHtmlFragment());
            }

            // The image path goes last: the server fragments carry the token too.
            StringBuilder page = new StringBuilder(this.renderer.HtmlResource.GetWorkspaceFragment());
            page.Replace(DATABASE_TREE_TOKEN, databaseTree.ToString());
            page.Replace(SESSION_HISTORY_TOKEN, sessionHistory.ToString());
            page.Replace(VERSION_TOKEN, AssemblyInfo.Instance.Version);
            page.Replace(IMAGE_PATH_TOKEN, this.renderer.HtmlResource.GetImagePath());
            return page.ToString();
        }

        public void AttachHtmlEventHandlers(HtmlDocument document)
        {
            AttachClick(document, NEW_WORKSPACE_IDS, new HtmlElementEventHandler(this.newWorkspace_Click));
            AttachClick(document, ADD_DATABASES_IDS, new HtmlElementEventHandler(this.addDatabases_Click));
            AttachClick(document, APP_SETTINGS_IDS, new HtmlElementEventHandler(this.appSettings_Click));
            AttachClick(document, ABOUT_IDS, new HtmlElementEventHandler(this.about_Click));

            foreach (ServerHtml server in this.servers)
            {
                server.AttachHtmlEventHandlers(document);
            }
            foreach (SessionHtml session in this.sessions)
            {
                session.AttachHtmlEventHandlers(document);
            }
        }

        #endregion

        #region Private Methods

        private static void AttachClick(HtmlDocument document, string[] ids, HtmlElementEventHandler handler)
        {
            foreach (string id in ids)
            {
                HtmlElement element = document.GetElementById(id);
                if (element != null)
                {
                    element.Click += handler;
                }
            }
        }

        #endregion

        #region Event Handlers

        private void newWorkspace_Click(object sender, HtmlElementEventArgs e)
        {
            this.renderer.RaiseNewWorkspaceRequestedEvent();
        }

        private void addDatabases_Click(object sender, HtmlElementEventArgs e)
        {
            this.renderer.RaiseAddDatabasesRequestedEvent();
        }

        private void appSettings_Click(object sender, HtmlElementEventArgs e)
        {
            this.renderer.RaiseAppSettingsRequestedEvent();
        }

        private void about_Click(object sender, HtmlElementEventArgs e)
        {
            this.renderer.RaiseAboutRequestedEvent();
        }

        #endregion
    }
}
