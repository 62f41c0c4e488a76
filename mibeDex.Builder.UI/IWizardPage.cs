using mibeDex.Builder.Core;

namespace mibeDex.Builder.UI
{
    /// <summary>
    /// Contract each wizard page follows; entered values travel through BuilderContext via
    /// WriteToContext/ReadFromContext.
    /// </summary>
    public interface IWizardPage
    {
        void WriteToContext(BuilderContext context);
        void ReadFromContext(BuilderContext context);
        bool ValidateEntry(bool quiet);
        void Reset();
        void MoveNext();
        void MoveBack();
        void PrepareToShow(WizardPageCollection pages);
        PageHelper GetNextPage(WizardPageCollection pages);
        string PageName { get; }
    }
}
