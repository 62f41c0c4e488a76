/*
 * Keyed list of page helpers, looked up by each page's PageName; adding two pages with the same
 * name throws ArgumentException.
 */
namespace mibeDex.Builder.UI
{
    using System.Collections.ObjectModel;

    public sealed class WizardPageCollection : KeyedCollection<string, PageHelper>
    {
        public WizardPageCollection()
            : base()
        {
        }

        protected override string GetKeyForItem(PageHelper item)
        {
            return item.Page.PageName;
        }
    }
}
