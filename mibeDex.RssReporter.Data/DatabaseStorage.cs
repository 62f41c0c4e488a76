using System;
using mibeDex.RssReporter.Core;

namespace mibeDex.RssReporter.Data
{
    /// <summary>
    /// A database chosen on a monitored server.
    /// </summary>
    public sealed class DatabaseStorage
    {
        #region Fields

        private int id;
        private string name;
        private ServerStorage server;

        #endregion

        #region Constructors

        /// <summary>
        /// The database of the given name on the server.
        /// </summary>
        public DatabaseStorage(string name, ServerStorage server)
        {
            this.name = name;
            this.server = server;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The database's id; set when its server is stored.
        /// </summary>
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// The database's name on the server.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The server for the feed library, connected to this database.
        /// </summary>
        public SqlServer CreateSqlServer()
        {
            return this.server.CreateSqlServer(this.name);
        }

        #endregion
    }
}
