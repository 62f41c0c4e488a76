/*
 * Sends all UI text to one IMessageWriter. It offers plain Write and WriteLine calls, plus methods
 * shaped as event handlers for workspace, comparison-session and comparer-creation events. Each
 * handler writes at most one line. Workspace lines come from text resources, session lines are
 * built from the session Guid with fixed English format strings, and operation and exception lines
 * pass text from the event arguments through. CreateInstance must run before Instance is used,
 * because everything, including the option parser's error reporting, reaches the writer through
 * that static field.
 */
using System;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI
{
    // ----------------------------------------------
    //  UIMessageDispatcher
    // ----------------------------------------------
    
    public sealed class UIMessageDispatcher
    {

        /// <summary>
        /// Stays null until CreateInstance assigns it.
        /// </summary>
        public static UIMessageDispatcher Instance;

        // ------------------------------------------
        //  Fields
        // ------------------------------------------

        IMessageWriter writer;

        // ------------------------------------------
        //  Constructor
        // ------------------------------------------
        private UIMessageDispatcher(IMessageWriter writer)
        {
            // The writer is stored as given, and every method below calls through it.
            this.writer = writer;
        }

        // ------------------------------------------
        //  Methods
        // ------------------------------------------
        public static void CreateInstance(IMessageWriter writer)
        {
            // The constructor is private, so this is the only way to build a dispatcher, and each
            // call replaces the previous one.
            UIMessageDispatcher.Instance = new UIMessageDispatcher(writer);
        }

        internal void Write(String text)
        {
            writer.Write(text);
        }

        internal void WriteLine(String text)
        {
            writer.WriteLine(text);
        }

        #region Workspace Event Handlers ---------

        internal void WorkspaceCreating(Object sender, EventArgs e)
        {
            writer.WriteLine(TextResource.WORKSPACE_EVENT_CREATING);
        }

        internal void WorkspaceCreated(Object sender, EventArgs e)
        {
            writer.WriteLine(TextResource.WORKSPACE_EVENT_CREATED);
        }

        internal void WorkspaceLoading(Object sender, EventArgs e)
        {
            writer.WriteLine(TextResource.WORKSPACE_EVENT_LOADING);
        }

        internal void WorkspaceLoaded(Object sender, EventArgs e)
        {
            writer.WriteLine(TextResource.WORKSPACE_EVENT_LOADED);
        }

        internal void WorkspaceSaving(Object sender, EventArgs e)
        {
            writer.WriteLine(TextResource.WORKSPACE_EVENT_SAVING);
        }

        internal void WorkspaceSaved(Object sender, EventArgs e)
        {
            writer.WriteLine(TextResource.WORKSPACE_EVENT_SAVED);
        }

        internal void WorkspaceUpdating(Object sender, EventArgs e)
        {
            writer.WriteLine(TextResource.WORKSPACE_EVENT_UPDATING);
        }

        internal void WorkspaceServerAdded(Object sender, ServerStorageEventArgs e)
        {
            // Added, updated and removed servers all write the same UPDATED text, so the output
            // does not tell the three apart.
            writer.WriteLine(TextResource.WORKSPACE_EVENT_UPDATED);
        }

        internal void WorkspaceServerUpdated(Object sender, ServerStorageEventArgs e)
        {
            writer.WriteLine(TextResource.WORKSPACE_EVENT_UPDATED);
        }

        internal void WorkspaceServerRemoved(Object sender, ServerStorageEventArgs e)
        {
            writer.WriteLine(TextResource.WORKSPACE_EVENT_UPDATED);
        }

        internal void WorkspaceOperationOccurred(Object sender, WorkspaceOperationEventArgs e)
        {
            // The line is the event's own Message, written unchanged.
            writer.WriteLine(e.Message);
        }

        #endregion -------------------------------

        #region Comparison Session Event Handlers

        internal void SessionCreated(Object sender, SessionHeaderStorageEventArgs e)
        {
            // Each session line puts e.Session.Guid in the {0} slot, for example "Session <guid>
            // created successfully".
            this.WriteLine(String.Format("Session {0} created successfully", e.Session.Guid));
        }

        internal void SessionUpdated(Object sender, SessionHeaderStorageEventArgs e)
        {
            this.WriteLine(String.Format("Session {0} updated successfully", e.Session.Guid));
        }

        internal void SessionDeleted(Object sender, SessionHeaderStorageEventArgs e)
        {
            this.WriteLine(String.Format("Session {0} deleted successfully", e.Session.Guid));
        }

        /// <summary>
        /// Saving and Saved take SessionStorageEventArgs, while the other session handlers take
        /// SessionHeaderStorageEventArgs; each of these types exposes Session.Guid.
        /// </summary>
        internal void SessionSaving(Object sender, SessionStorageEventArgs e)
        {
            this.WriteLine(String.Format("Saving session {0}...", e.Session.Guid));
        }

        internal void SessionSaved(Object sender, SessionStorageEventArgs e)
        {
            this.WriteLine(String.Format("Session {0} saved successfully", e.Session.Guid));
        }

        internal void SessionLoading(Object sender, SessionHeaderStorageEventArgs e)
        {
            this.WriteLine(String.Format("Loading session {0}...", e.Session.Guid));
        }

        internal void SessionLoaded(Object sender, SessionHeaderStorageEventArgs e)
        {
            this.WriteLine(String.Format("Session {0} loaded", e.Session.Guid));
        }

        #endregion Comparison Session Event Handlers

        internal void CreateComparerInstanceStarting(Object sender, SessionProgressEventArgs e)
        {

        }

        internal void CreateComparerInstanceFailed(Object sender, SessionExceptionEventArgs e)
        {
            // Nothing is written when the failure carries no exception; otherwise
            // Exception.ToString writes the type, message and stack trace.
            if (e.Exception != null)
            {
                writer.WriteLine(e.Exception.ToString());
            }
        }

    }
}
