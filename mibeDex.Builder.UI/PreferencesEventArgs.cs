/*
 * Empty argument type; unlike the other argument types here, it does not derive from EventArgs.
 */
namespace mibeDex.Builder.UI
{
    internal class PreferencesEventArgs
    {
        public PreferencesEventArgs()
        {
        }
    }
}
