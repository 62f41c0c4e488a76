/*
 * Serializable data carrier implementing ISqlServerDto for one SQL Server configuration. It holds
 * the display name, server name, credentials and authentication mode, trace paths, version,
 * database list and an optional default load interval. The constructor gives each instance a new
 * key. The Databases getter creates its list on first use, so it never returns null. ToString
 * returns Name.
 */
using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Service
{
    using System.Collections.Generic;
    using Ixrovia.Common;
    using Ixrovia.Business;
    using mibeDex.Profiler.Interfaces;
    using mibeDex.Profiler.SDK;
    using System.Diagnostics;

    /// <summary>
    /// Marked so the runtime serializer can copy instances. The interface-typed fields serialize
    /// only if their runtime objects are serializable too.
    /// </summary>
    [Serializable()]
    public class SqlServerDto : ISqlServerDto
    {
        private string name;
        private string serverName;
        private string password;
        private bool useWindowsAuthentication;
        private string tracePath;
        private Guid id;
        private string username;
        private bool includeAllDatabases;
        private List<IDatabaseDto> databases;
        private ISqlServerVersionDto version;

        public SqlServerDto()
        {
            LogUtils.Write(TraceLevel.Verbose, "Creating new instance of type SqlServerDto...");
            // A new dto gets a unique key at once. Code that maps from an existing entity
            // overwrites it through the Id setter.
            this.id = (Guid)PrimaryKey.NewKey();
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string ServerName
        {
            get { return this.serverName; }
            set { this.serverName = value; }
        }

        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        public bool UseWindowsAuthentication
        {
            get { return this.useWindowsAuthentication; }
            set { this.useWindowsAuthentication = value; }
        }

        public string TracePath
        {
            get { return this.tracePath; }
            set { this.tracePath = value; }
        }
        
        /// <summary>
        /// An auto-property kept separate from TracePath; it is null until set.
        /// </summary>
        public string LoadDataTracePath { get; set; }

        public Guid Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public string Username
        {
            get { return this.username; }
            set { this.username = value; }
        }

        public bool IncludeAllDatabases
        {
            get { return this.includeAllDatabases; }
            set { this.includeAllDatabases = value; }
        }

        public List<IDatabaseDto> Databases
        {
            get {
                // The list is created lazily. Assigning null through the setter makes the next get
                // return a fresh empty list.
                if(this.databases == null)
                {
                    this.databases = new List<IDatabaseDto>();
                }
                return this.databases; 
            }
            set { this.databases = value; }
        }
        public ISqlServerVersionDto Version
        {
            get { return this.version; }
            set { this.version = value; }
        }
        /// <summary>
        /// Nullable, so null means no interval has been chosen.
        /// </summary>
        public int? DefaultLoadIntervalInSeconds { get; set; }

        public override string ToString()
        {
            // Returns Name so lists can show the display name. It returns null when Name is unset.
            return this.Name;
        }
        
    }
}
