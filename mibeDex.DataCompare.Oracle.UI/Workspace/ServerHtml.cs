using System;
using System.Text;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI.Workspace
{
    /// <summary>
    /// Html element wrapper class for a server element
    /// </summary>
    internal sealed class ServerHtml : IHtmlElement
    {
        #region Member Variables
        WorkspaceRenderer renderer;
        ServerStorage server;
        string editHrefId;
        string removeHrefId;

        /// <summary>
        /// The ids are prefixed by the server Guid so each server's links are unique in the page.
        /// They are passed to the template as {2} and {3}.
        /// </summary>
        const string EDIT_HREF_ID = "edit_{0}";
        const string REMOVE_HREF_ID = "remove_{0}";
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="renderer">Renderer instance</param>
        /// <param name="server">Server instance</param>
        public ServerHtml(WorkspaceRenderer renderer, ServerStorage server)
        {
            this.renderer = renderer;
            this.server = server;

            Init();
        }
        #endregion

        #region Properties
        public string EditHrefId
        {
            get { return this.editHrefId; }
        }

        public string RemoveHrefId
        {
            get { return this.removeHrefId; }
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Initialize
        /// </summary>
        void Init()
        {
            this.editHrefId = string.Format(EDIT_HREF_ID,
                server.Guid);
            this.removeHrefId = string.Format(REMOVE_HREF_ID,
                server.Guid);

            
        }

        /// <summary>
        /// Builds the html object
        /// </summary>
        string BuildHtmlFragment()
        {
            StringBuilder sb = new StringBuilder();
            // The order must match the server template: {0} Guid, {1} display name, {2} edit id,
            // {3} remove id. The display name is html encoded before insertion.
            sb.AppendFormat(renderer.HtmlResource.GetServerFragment(),
                server.Guid,
                HtmlEncode(server.DisplayName),
                this.editHrefId,
                this.removeHrefId);

            return sb.ToString();
        }

        /// <summary>
        /// Encodes text for safe insertion into html
        /// </summary>
        static string HtmlEncode(string text)
        {
            if (text == null)
                return null;
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
                .Replace("\"", "&quot;").Replace("'", "&#39;");
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Return an html fragment to render in the document
        /// </summary>
        public string GetHtmlFragment()
        {
            return BuildHtmlFragment();
        }

        /// <summary>
        /// Attach to event handler
        /// </summary>
        public void AttachHtmlEventHandlers(HtmlDocument document)
        {
            HtmlElement element = document.GetElementById(editHrefId);
            // Links that are absent from the rendered document are left without handlers.
            if (element != null)
                element.Click +=
                    new HtmlElementEventHandler(EditHrefClicked);

            element = document.GetElementById(removeHrefId);
            if (element != null)
                element.Click +=
                    new HtmlElementEventHandler(RemoveHrefClicked);
        }

        public void EditHrefClicked(object sender, HtmlElementEventArgs e)
        {
            renderer.RaiseServerEditEvent(this.server);
        }

        public void RemoveHrefClicked(object sender, HtmlElementEventArgs e)
        {
            renderer.RaiseServerRemoveRequestedEvent(this.server);
        }
        #endregion
    }
}
