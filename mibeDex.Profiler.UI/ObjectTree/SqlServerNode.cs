/*
 * Tree node that holds a SQL Server DTO and shows its Name as the caption, or its ServerName when
 * Name is empty.
 */
namespace mibeDex.Profiler.UI.ObjectTree
{
    using mibeDex.Profiler.Interfaces;

    public class SqlServerNode : EntityNode
    {
        private ISqlServerDto sqlServer;
        
        public SqlServerNode(ISqlServerDto server)
        {
            sqlServer = server;
            Text = server.Name != string.Empty ? server.Name : server.ServerName;
        }

        public ISqlServerDto Server
        {
            get { return sqlServer; }
        }
    }
}
