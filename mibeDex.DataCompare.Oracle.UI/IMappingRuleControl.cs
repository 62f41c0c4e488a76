namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// An editor of mapping rules: it loads the rules of its mapping manager, checks what the user
    /// entered and writes it back.
    /// </summary>
    public interface IMappingRuleControl
    {
        void LoadRules();

        /// <summary>
        /// False keeps the dialog open; the control tells the user why.
        /// </summary>
        bool ValidateEntry();

        void SaveRules();
    }
}
