/*
 * Renders the workspace as an HTML page inside a Windows Forms HtmlDocument and turns actions on
 * that page into events for the host form. One instance is built when the type is initialized; it
 * creates the element tree and resource holder, then subscribes to seven OracleWorkspace change
 * events, each of which triggers a full refresh. A refresh rebuilds the elements and, if a
 * document has been assigned, opens a fresh document, writes the HTML fragment and reattaches page
 * handlers. Callers report page actions through the Raise methods, which fire the matching public
 * events.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI.Workspace
{
	internal sealed class WorkspaceRenderer
	{
		/// <summary>
		/// Built by a static initializer; the constructor subscribes to OracleWorkspace.Instance,
		/// so that object must be available when this type is first used.
		/// </summary>
		public static WorkspaceRenderer Instance = new WorkspaceRenderer();

		HtmlDocument htmlDocument;
		public HtmlDocument HtmlDocument
		{
			get
			{
				return htmlDocument;
			}

			// Assigning only stores the document; nothing is drawn until RenderWorkspace or a
			// refresh runs, and a later refresh replaces this value with the document returned by
			// OpenNew.
			set
			{
				htmlDocument = value;
			}
		}

		HtmlResource htmlResource;
		public HtmlResource HtmlResource
		{
			get
			{
				return htmlResource;
			}
		}

		WorkspaceHtml workspaceHtml;
		/// <summary>
		/// The page's elements; the landing form draws them itself where no browser engine gives
		/// it a document.
		/// </summary>
		public WorkspaceHtml WorkspaceHtml
		{
			get
			{
				return workspaceHtml;
			}
		}

		private WorkspaceRenderer()
		{
			// Init must come first: the workspace handlers call RefreshWorkspaceInternal, which
			// dereferences workspaceHtml.
			Init();
			AttachWorkspaceEventHandlers();
		}

		# region Initialize

		private void Init()
		{
			// Starts with no document, so render calls do nothing and refreshes only rebuild
			// elements until the host assigns one.
			htmlDocument = null;

			workspaceHtml = new WorkspaceHtml(this);
			htmlResource = new HtmlResource();
		}

		private void AttachWorkspaceEventHandlers()
		{
			OracleWorkspace workspace = OracleWorkspace.Instance;

			workspace.Created += new EventHandler(workspace_Created);
			workspace.ServerAdded += new EventHandler<ServerStorageEventArgs>(workspace_ServerAdded);
			workspace.ServerUpdated += new EventHandler<ServerStorageEventArgs>(workspace_ServerUpdated);
			workspace.ServerRemoved += new EventHandler<ServerStorageEventArgs>(workspace_ServerRemoved);
			workspace.DatabaseRemoved += new EventHandler<DatabaseStorageEventArgs>(workspace_DatabaseRemoved);
			workspace.SessionSaved += new EventHandler<SessionStorageEventArgs>(workspace_SessionSaved);
			workspace.SessionDeleted += new EventHandler<SessionHeaderStorageEventArgs>(workspace_SessionDeleted);
		}

		private void AttachHtmlEventHandlers()
		{
			// Must follow each Write, because the handlers bind to elements of the document just
			// written.
			workspaceHtml.AttachHtmlEventHandlers(htmlDocument);
		}

		#endregion Initialize

		// Public

		#region Rendering

		public void RenderWorkspace()
		{
			RenderWorkspaceInternal();
		}

		public void RefreshWorkspace()
		{
			RefreshWorkspaceInternal();
		}

		public void AdjustHtmlSize()
		{
			// Calls two script functions by name in the loaded page; there is no null check here,
			// so a document must be assigned before this runs.
			htmlDocument.InvokeScript("setTreePanelHeight");
			htmlDocument.InvokeScript("setHistoryPanelHeight");
		}

		#endregion Rendering

		#region Event Raisers

		/// <summary>
		/// Each Raise method is a public entry that forwards to the private On method of the same
		/// event.
		/// </summary>
		public void RaiseNewWorkspaceRequestedEvent()
		{
			OnNewWorkspaceRequested();
		}

		public void RaiseAddDatabasesRequestedEvent()
		{
			OnAddDatabasesRequested();
		}

		public void RaiseAppSettingsRequestedEvent()
		{
			OnAppSettingsRequested();
		}

		public void RaiseRefreshWorkspaceRequestedEvent()
		{
			OnRefreshWorkspaceRequested();
		}

		public void RaiseAboutRequestedEvent()
		{
			OnAboutRequested();
		}

		public void RaiseSessionNameRequestedEvent(SessionHeaderStorage session)
		{
			OnSessionNameRequested(session);
		}

		public void RaiseSessionLaunchRequestedEvent(SessionHeaderStorage session)
		{
			OnSessionLaunchRequested(session);
		}

		public void RaiseSessionDeleteRequestedEvent(SessionHeaderStorage session)
		{
			OnSessionDeleteRequested(session);
		}

		public void RaiseServerEditEvent(ServerStorage server)
		{
			OnServerEditRequested(server);
		}

		public void RaiseServerRemoveRequestedEvent(ServerStorage server)
		{
			OnServerRemoveRequested(server);
		}

		#endregion Event Raisers

		#region Static Helpers

		public string EncodeJavaScriptText(string text)
		{
			// Backslashes are doubled first so the backslashes added for quotes are not doubled
			// again: the text a'b\c becomes a\'b\\c. A null text throws, since Replace is called
			// on it.
			return text.Replace(@"\", @"\\").Replace(@"'", @"\'").Replace(@"""", @"\""");
		}
		# endregion Static Helpers

		# region Workspace Object Event Handlers

		private void workspace_Created(object sender, EventArgs e)
		{
			// Every workspace handler ignores its event arguments and does the same full refresh,
			// whatever changed.
			RefreshWorkspaceInternal();
		}

		private void workspace_ServerAdded(object sender, ServerStorageEventArgs e)
		{
			RefreshWorkspaceInternal();
		}

		private void workspace_ServerUpdated(object sender, ServerStorageEventArgs e)
		{
			RefreshWorkspaceInternal();
		}

		private void workspace_ServerRemoved(object sender, ServerStorageEventArgs e)
		{
			RefreshWorkspaceInternal();
		}

		private void workspace_DatabaseRemoved(object sender, DatabaseStorageEventArgs e)
		{
			RefreshWorkspaceInternal();
		}

		private void workspace_SessionSaved(object sender, SessionStorageEventArgs e)
		{
			RefreshWorkspaceInternal();
		}

		private void workspace_SessionDeleted(object sender, SessionHeaderStorageEventArgs e)
		{
			RefreshWorkspaceInternal();
		}
		# endregion Workspace Object Event Handlers

		#region Internal Processings

		private void RenderWorkspaceInternal()
		{
			// With no document the call returns silently, leaving the page as it was.
			if (htmlDocument == null)
				return;

			htmlDocument.Write(workspaceHtml.GetHtmlFragment());
			AttachHtmlEventHandlers();
		}

		/// <summary>
		/// Without a document (no browser engine, or the landing form not loaded yet) only the
		/// elements are rebuilt.
		/// </summary>
		private void RefreshWorkspaceInternal()
		{
			workspaceHtml.Refresh();
			if (htmlDocument == null)
			{
				return;
			}

			// OpenNew(true) returns a new document that replaces the current entry in the browser
			// history; storing it matters because the following Write must go to the new document,
			// not the old one.
			htmlDocument = htmlDocument.OpenNew(true);

			RenderWorkspaceInternal();
		}

		#endregion Internal Processings

		#region Event Triggers

		public event EventHandler NewWorkspaceRequested;
		public event EventHandler AddDatabasesRequested;
		public event EventHandler AppSettingsRequested;
		public event EventHandler RefreshWorkspaceRequested;
		public event EventHandler AboutRequested;
		public event EventHandler<SessionHeaderStorageEventArgs> SessionNameRequested;
		public event EventHandler<SessionHeaderStorageEventArgs> SessionLaunchRequested;
		public event EventHandler<SessionHeaderStorageEventArgs> SessionDeleteRequested;
		public event EventHandler<ServerStorageEventArgs> ServerEditRequested;
		public event EventHandler<ServerStorageEventArgs> ServerRemoveRequested;

		/// <summary>
		/// Each On method builds fresh event arguments with this renderer as sender; with no
		/// subscriber the event is skipped.
		/// </summary>
		private void OnNewWorkspaceRequested()
		{
			if (NewWorkspaceRequested != null)
				NewWorkspaceRequested(this, new EventArgs());
		}

		private void OnAddDatabasesRequested()
		{
			if (AddDatabasesRequested != null)
				AddDatabasesRequested(this, new EventArgs());
		}

		private void OnAppSettingsRequested()
		{
			if (AppSettingsRequested != null)
				AppSettingsRequested(this, new EventArgs());
		}

		private void OnRefreshWorkspaceRequested()
		{
			if (RefreshWorkspaceRequested != null)
				RefreshWorkspaceRequested(this, new EventArgs());
		}

		private void OnAboutRequested()
		{
			if (AboutRequested != null)
				AboutRequested(this, new EventArgs());
		}

		private void OnSessionNameRequested(
			SessionHeaderStorage session)
		{
			if (SessionNameRequested != null)
				SessionNameRequested(this, new SessionHeaderStorageEventArgs(session));
		}

		private void OnSessionLaunchRequested(
			SessionHeaderStorage session)
		{
			if (SessionLaunchRequested != null)
				SessionLaunchRequested(this, new SessionHeaderStorageEventArgs(session));
		}

		private void OnSessionDeleteRequested(
			SessionHeaderStorage session)
		{
			if (SessionDeleteRequested != null)
				SessionDeleteRequested(this, new SessionHeaderStorageEventArgs(session));
		}

		private void OnServerEditRequested(
			ServerStorage server)
		{
			// Server actions wrap the ServerStorage in ServerStorageEventArgs, the same argument
			// type the workspace uses for its server events.
			if (ServerEditRequested != null)
				ServerEditRequested(this, new ServerStorageEventArgs(server));
		}

		private void OnServerRemoveRequested(
			ServerStorage server)
		{
			if (ServerRemoveRequested != null)
				ServerRemoveRequested(this, new ServerStorageEventArgs(server));
		}

		#endregion Event Triggers
	}
}
