using System.Windows.Forms;

namespace mibeDex.DataCompare.Oracle.UI.Workspace
{
    /// <summary>
    /// A part of the landing page: its HTML, and the handlers of its links once the page holds it.
    /// </summary>
    internal interface IHtmlElement
    {
        /// <summary>
        /// The HTML the page shows for this element.
        /// </summary>
        string GetHtmlFragment();

        /// <summary>
        /// Attaches the element's link handlers to the document the page was written to.
        /// </summary>
        void AttachHtmlEventHandlers(HtmlDocument document);
    }
}
