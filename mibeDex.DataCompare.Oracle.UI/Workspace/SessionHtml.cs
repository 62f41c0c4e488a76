/*
 * Renders one saved comparison session as an HTML fragment and turns clicks on its links into
 * renderer events. The constructor derives three element ids from the session Guid.
 * BuildHtmlFragment fills the renderer's session template with the name, creation time, both
 * servers and both schemas. AttachHtmlEventHandlers later looks up elements by those ids in the
 * loaded document and hooks the name, launch and delete handlers, so the fragment has to be in the
 * document before that call can find anything.
 */
using System;
using System.Text;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI.Workspace
{
    /// <summary>
    /// Html element wrapper class for a session node
    /// </summary>
    internal sealed class SessionHtml : IHtmlElement
    {
        #region Member Variables
        WorkspaceRenderer renderer;
        SessionHeaderStorage sessionHeader;
        /// <summary>
        /// Element ids for the name, launch and delete links. Each is fixed at construction and
        /// embeds the session Guid, so ids differ between sessions.
        /// </summary>
        string nameHrefId;
        string launchHrefId;
        string deleteHrefId;

        /// <summary>
        /// Each {0} is filled with the session Guid: a Guid of abc gives name_abc, launch_abc and
        /// delete_abc.
        /// </summary>
        const string NAME_HREF_ID = "name_{0}";
        const string LAUNCH_HREF_ID = "launch_{0}";
        const string DELETE_HREF_ID = "delete_{0}";
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="renderer">Workspace renderer</param>
        /// <param name="session">Session header storage instance</param>
        public SessionHtml(WorkspaceRenderer renderer,
            SessionHeaderStorage session)
        {
            this.renderer = renderer;
            this.sessionHeader = session;

            Init();
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Initialize instance
        /// </summary>
        void Init()
        {
            this.nameHrefId = string.Format(
                NAME_HREF_ID, sessionHeader.Guid);
            this.launchHrefId = string.Format(
                LAUNCH_HREF_ID, sessionHeader.Guid);
            this.deleteHrefId = string.Format(
                DELETE_HREF_ID, sessionHeader.Guid);
        }

        /// <summary>
        /// Builds fragment
        /// </summary>
        string BuildHtmlFragment()
        {
            // An empty or null schema shows a placeholder that is already entity-encoded, so it
            // renders as <default> and must not pass through HtmlEncode again. A real schema name
            // is encoded.
            string leftSchemaDesc =
                "Schema: " + (string.IsNullOrEmpty(sessionHeader.LeftSchema) ?
                    "&lt;default&gt;" :
                    HtmlEncode(sessionHeader.LeftSchema));
            string rightSchemaDesc =
                "Schema: " + (string.IsNullOrEmpty(sessionHeader.RightSchema) ?
                    "&lt;default&gt;" :
                    HtmlEncode(sessionHeader.RightSchema));
            // The date is formatted as abbreviated month, two-digit day, four-digit year and
            // 12-hour time with an AM/PM designator. A null server name is written as nothing,
            // because String.Format treats null arguments as empty.
            StringBuilder sb = new StringBuilder();
            // The argument order must match the {0}–{10} placeholders in the session template.
            // Items 7–10 repeat 3–6 encoded for JavaScript string use, while 1–6 are inserted
            // HTML-encoded.
            sb.AppendFormat(renderer.HtmlResource.GetSessionFragment(),
                Guid,  // id={0}
                HtmlEncode(Name), // {1}
                sessionHeader.DateCreated.ToString("MMM dd, yyyy hh:mm tt"), // {2}
                HtmlEncode(sessionHeader.LeftServer), // {3}
                leftSchemaDesc, // {4}
                HtmlEncode(sessionHeader.RightServer), // {5}
                rightSchemaDesc, // {6}
               renderer.EncodeJavaScriptText(sessionHeader.LeftServer), // {7}
               renderer.EncodeJavaScriptText(leftSchemaDesc), // {8}
               renderer.EncodeJavaScriptText(sessionHeader.RightServer), // {9}
               renderer.EncodeJavaScriptText(rightSchemaDesc)); // {10}

            return sb.ToString();
        }

        /// <summary>
        /// Encodes text for insertion into HTML
        /// </summary>
        private static string HtmlEncode(string text)
        {
            // Null passes through as null. The ampersand is replaced first so the entities added
            // by later replacements are not encoded twice: "<" becomes "&lt;", not "&amp;lt;".
            if (text == null)
                return null;
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
                .Replace("\"", "&quot;").Replace("'", "&#39;");
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Return a Html fragment to render in the document
        /// </summary>
        public string GetHtmlFragment()
        {
            return BuildHtmlFragment();
        }

        /// <summary>
        /// Attach to event handlers
        /// </summary>
        public void AttachHtmlEventHandlers(HtmlDocument document)
        {
            //
            // Attach events for html objects created
            //

            HtmlElement element = document.GetElementById(nameHrefId);
            // A missing element is skipped. Each call adds another handler, so calling this twice
            // on the same document makes one click raise the event twice.
            if (element != null)
                element.Click +=
                    new HtmlElementEventHandler(NameHrefClicked);

            element = document.GetElementById(launchHrefId);
            if (element != null)
                element.Click +=
                    new HtmlElementEventHandler(LaunchHrefClicked);

            element = document.GetElementById(deleteHrefId);
            if (element != null)
                element.Click +=
                    new HtmlElementEventHandler(DeleteHrefClicked);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reads through to the header on each access, while the href ids keep the Guid seen at
        /// construction.
        /// </summary>
        public string Guid
        {
            get { return sessionHeader.Guid; }
        }

        /// <summary>
        /// A null or empty session name displays as "Unnamed Session", and the fragment uses this
        /// property.
        /// </summary>
        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(sessionHeader.Name))
                    return "Unnamed Session";
                else
                    return sessionHeader.Name;
            }
        }

        public string LaunchHrefId
        {
            get { return this.launchHrefId; }
        }

        public string DeleteHrefId
        {
            get { return this.deleteHrefId; }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Session name clicked
        /// </summary>
        private void NameHrefClicked(object sender, HtmlElementEventArgs e)
        {
            // Each handler ignores the sender and the event data and passes the stored session
            // header to the matching renderer raise method, leaving the action to the renderer.
            renderer.RaiseSessionNameRequestedEvent(this.sessionHeader);
        }
        
        /// <summary>
        /// Session launch clicked
        /// </summary>
        private void LaunchHrefClicked(object sender, HtmlElementEventArgs e)
        {
            renderer.RaiseSessionLaunchRequestedEvent(this.sessionHeader);
        }
        
        /// <summary>
        /// Session delete clicked
        /// </summary>
        private void DeleteHrefClicked(object sender, HtmlElementEventArgs e)
        {
            renderer.RaiseSessionDeleteRequestedEvent(this.sessionHeader);
        }
        #endregion
    }
}
