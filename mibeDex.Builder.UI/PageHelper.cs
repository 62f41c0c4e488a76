/*
 * Pairs a wizard page with its panel, title and description. Showing a page moves its panel into
 * view and writes its text into two labels that every helper shares; hiding it only moves the
 * panel far to the left.
 */
namespace mibeDex.Builder.UI
{
    using System.Windows.Forms;

    public sealed class PageHelper
    {
        /// <summary>
        /// Both values are assigned to the panel's Left (horizontal) position; -1000 puts panels
        /// narrower than 1000 pixels outside the visible area.
        /// </summary>
        private const int PAGE_VISIBLE_Y = 2;

        private const int PAGE_HIDDEN_Y = -1000;

        internal IWizardPage Page;
        internal Panel PagePanel;
        internal string Title;
        internal string Description;

        /// <summary>
        /// These labels are static, so they must be assigned before any Show call, or Show throws a
        /// NullReferenceException.
        /// </summary>
        internal static Label LabelTitle;
        internal static Label LabelDescription;

        public PageHelper(IWizardPage page, Panel panel, string title, string description)
        {
            this.Page = page;
            this.PagePanel = panel;
            this.Title = title;
            this.Description = description;
        }

        public void Show()
        {
            PagePanel.Left = PAGE_VISIBLE_Y;
            PageHelper.LabelTitle.Text = Title;
            PageHelper.LabelDescription.Text = Description;
        }

        public void Hide()
        {
            PagePanel.Left = PAGE_HIDDEN_Y;
        }
    }
}
