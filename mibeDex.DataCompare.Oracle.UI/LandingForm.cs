using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.Oracle.UI.Workspace;
using mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// The start page, an MDI window that stays open: the workspace's connections and session
    /// history with their links, drawn by the workspace renderer into a browser. Until the browser
    /// has a document (and for good where no browser engine is installed, as under Mono without
    /// Gecko) the page shows the same elements and links as plain controls; both raise the
    /// renderer's events.
    /// </summary>
    public class LandingForm : Form
    {
        #region Constants

        private const string PAGE_TITLE = "Start Page";

        #endregion

        #region Fields

        private IContainer components = null;
        private MainRibbon ribbon;
        private WebBrowser webBrowser;
        private FlowLayoutPanel workspacePanel;
        private bool documentLoaded;

        #endregion

        #region Constructor

        public LandingForm(MainRibbon ribbon)
        {
            this.ribbon = ribbon;
            this.documentLoaded = false;
            this.InitializeComponent();
            this.Text = PAGE_TITLE;
            this.Icon = OracleImageManager.Instance.Icon;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the workspace and follows its changes from now on.
        /// </summary>
        public void LoadWorkspace()
        {
            WorkspaceRenderer.Instance.WorkspaceHtml.Refreshed += new EventHandler(this.workspaceHtml_Refreshed);
            this.ShowWorkspace();

            this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            this.webBrowser.Navigate("about:blank");
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The ribbon's comparison commands do not apply to the start page.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (this.ribbon != null)
            {
                this.ribbon.DisableAllTabs(true);
                this.ribbon.SelectHomeTab();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.documentLoaded)
            {
                WorkspaceRenderer.Instance.AdjustHtmlSize();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Draws the page's elements as controls, with the names the page gives their links.
        /// </summary>
        private void ShowWorkspace()
        {
            this.workspacePanel.SuspendLayout();
            this.workspacePanel.Controls.Clear();

            Label title = this.AddLabel(this.workspacePanel, TextResource.APPLICATION_DESCRIPTION, 14F, FontStyle.Bold);
            title.Margin = new Padding(3, 3, 3, 12);
            this.AddLink(this.workspacePanel, "newWorkspaceTextHref", "New Workspace", null, new LinkLabelLinkClickedEventHandler(this.newWorkspaceLink_LinkClicked));
            this.AddLink(this.workspacePanel, "addDatabasesTextHref", "Add Oracle Connection", null, new LinkLabelLinkClickedEventHandler(this.addDatabasesLink_LinkClicked));

            this.AddLabel(this.workspacePanel, "Registered Oracle Connections", 10F, FontStyle.Bold).Margin = new Padding(3, 15, 3, 5);
            foreach (ServerStorage server in OracleWorkspace.Instance.Servers)
            {
                FlowLayoutPanel row = this.AddRow();
                this.AddLabel(row, server.DisplayName, 9F, FontStyle.Regular);
                this.AddLink(row, "edit_" + server.Guid, "Edit", server, new LinkLabelLinkClickedEventHandler(this.editLink_LinkClicked));
                this.AddLink(row, "remove_" + server.Guid, "Remove", server, new LinkLabelLinkClickedEventHandler(this.removeLink_LinkClicked));
            }

            this.AddLabel(this.workspacePanel, "Session History", 10F, FontStyle.Bold).Margin = new Padding(3, 15, 3, 5);
            foreach (SessionHeaderStorage session in OracleWorkspace.Instance.Sessions)
            {
                FlowLayoutPanel row = this.AddRow();
                this.AddLink(row, "name_" + session.Guid, string.IsNullOrEmpty(session.Name) ? "Unnamed Session" : session.Name, session,
                    new LinkLabelLinkClickedEventHandler(this.sessionNameLink_LinkClicked));
                this.AddLabel(row, string.Format("{0:MMM dd, yyyy hh:mm tt}  {1} ({2})  \u2194  {3} ({4})", session.DateCreated,
                    session.LeftServer, GetSchemaText(session.LeftSchema), session.RightServer, GetSchemaText(session.RightSchema)), 9F, FontStyle.Regular);
                this.AddLink(row, "launch_" + session.Guid, "Launch", session, new LinkLabelLinkClickedEventHandler(this.launchLink_LinkClicked));
                this.AddLink(row, "delete_" + session.Guid, "Delete", session, new LinkLabelLinkClickedEventHandler(this.deleteLink_LinkClicked));
            }

            FlowLayoutPanel bottom = this.AddRow();
            bottom.Margin = new Padding(3, 20, 3, 3);
            this.AddLink(bottom, "appSettingsHrefText", "Application Settings", null, new LinkLabelLinkClickedEventHandler(this.appSettingsLink_LinkClicked));
            this.AddLink(bottom, "aboutHrefText", "About Data Compare", null, new LinkLabelLinkClickedEventHandler(this.aboutLink_LinkClicked));
            this.AddLabel(bottom, AssemblyInfo.Instance.Version, 8F, FontStyle.Regular).Name = "version";

            this.workspacePanel.ResumeLayout(true);
        }

        private static string GetSchemaText(string schema)
        {
            return string.IsNullOrEmpty(schema) ? "<default>" : schema;
        }

        private FlowLayoutPanel AddRow()
        {
            FlowLayoutPanel row = new FlowLayoutPanel();
            row.FlowDirection = FlowDirection.LeftToRight;
            row.WrapContents = false;
            row.AutoSize = true;
            row.Margin = new Padding(15, 2, 3, 2);
            this.workspacePanel.Controls.Add(row);
            return row;
        }

        private Label AddLabel(Control parent, string text, float size, FontStyle style)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Font = new Font("Tahoma", size, style);
            label.Text = text;
            parent.Controls.Add(label);
            return label;
        }

        private void AddLink(Control parent, string name, string text, object target, LinkLabelLinkClickedEventHandler handler)
        {
            LinkLabel link = new LinkLabel();
            link.AutoSize = true;
            link.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            link.LinkColor = Color.FromArgb(0, 110, 185);
            link.Name = name;
            link.Text = text;
            link.Tag = target;
            link.LinkClicked += handler;
            parent.Controls.Add(link);
        }

        #endregion

        #region Event Handlers

        private void workspaceHtml_Refreshed(object sender, EventArgs e)
        {
            if (!this.documentLoaded)
            {
                this.ShowWorkspace();
            }
        }

        /// <summary>
        /// From the first document on, the renderer draws the page into the browser.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (this.documentLoaded || this.webBrowser.Document == null)
            {
                return;
            }
            this.documentLoaded = true;
            WorkspaceRenderer.Instance.HtmlDocument = this.webBrowser.Document;
            WorkspaceRenderer.Instance.RefreshWorkspace();
            this.workspacePanel.Visible = false;
            this.webBrowser.Visible = true;
        }

        private void newWorkspaceLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WorkspaceRenderer.Instance.RaiseNewWorkspaceRequestedEvent();
        }

        private void addDatabasesLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WorkspaceRenderer.Instance.RaiseAddDatabasesRequestedEvent();
        }

        private void appSettingsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WorkspaceRenderer.Instance.RaiseAppSettingsRequestedEvent();
        }

        private void aboutLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WorkspaceRenderer.Instance.RaiseAboutRequestedEvent();
        }

        private void editLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WorkspaceRenderer.Instance.RaiseServerEditEvent((ServerStorage)((Control)sender).Tag);
        }

        private void removeLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WorkspaceRenderer.Instance.RaiseServerRemoveRequestedEvent((ServerStorage)((Control)sender).Tag);
        }

        private void sessionNameLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WorkspaceRenderer.Instance.RaiseSessionNameRequestedEvent((SessionHeaderStorage)((Control)sender).Tag);
        }

        private void launchLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WorkspaceRenderer.Instance.RaiseSessionLaunchRequestedEvent((SessionHeaderStorage)((Control)sender).Tag);
        }

        private void deleteLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WorkspaceRenderer.Instance.RaiseSessionDeleteRequestedEvent((SessionHeaderStorage)((Control)sender).Tag);
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.webBrowser = new WebBrowser();
            this.workspacePanel = new FlowLayoutPanel();
            this.SuspendLayout();

            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Visible = false;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Name = "webBrowser";
            this.workspacePanel.Dock = DockStyle.Fill;
            this.workspacePanel.FlowDirection = FlowDirection.TopDown;
            this.workspacePanel.WrapContents = false;
            this.workspacePanel.AutoScroll = true;
            this.workspacePanel.BackColor = Color.White;
            this.workspacePanel.Padding = new Padding(10);
            this.workspacePanel.Name = "workspacePanel";

            this.Controls.Add(this.workspacePanel);
            this.Controls.Add(this.webBrowser);
            this.BackColor = Color.White;
            this.Name = "LandingForm";
            this.ClientSize = new Size(800, 500);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
