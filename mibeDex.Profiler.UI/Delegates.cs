using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// Adds a database to the given server (the tree's "Add database" on a server node).
    /// </summary>
    public delegate void AddDatabaseDelegate(ISqlServerDto server);

    /// <summary>
    /// Adds a database to a server chosen in the dialog (the tree's "Add database" with no node selected).
    /// </summary>
    public delegate void AddDatabaseFromAnyServerDelegate();

    /// <summary>
    /// Adds a server (the tree's "Add server").
    /// </summary>
    public delegate void AddServerDelegate();

    /// <summary>
    /// Handles a change of the menu and docking renderers.
    /// </summary>
    public delegate void StyleChangedEventHandler(object sender, StyleChangedEventArgs e);
}
