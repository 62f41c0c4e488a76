/*
 * Tree node that keeps the given database object and shows its Name as node text.
 */
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.UI.ObjectTree
{
    public class DatabaseNode : EntityNode
    {
        public DatabaseNode(IDatabaseDto database)
        {
            this.database = database;
            Text = database.Name;
        }

        public DatabaseNode() { }
    }
}
