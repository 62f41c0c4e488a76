/*
 * Serializable data carrier for one database entry, holding a Guid Id, a Name and an integer
 * DatabaseId behind plain get and set properties.
 */
using System;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using Ixrovia.Common;
using System.Diagnostics;

namespace mibeDex.Profiler.Service
{    
    [Serializable]
    class DatabaseDto:IDatabaseDto
    {
        private Guid id;
        
        private string name;
        
        private int databaseId;

        public DatabaseDto()
        {
            LogUtils.Write(TraceLevel.Verbose, "Creating new instance of type DatabaseDto...");
            // The constructor logs at verbose level and gives every instance a freshly generated
            // key, so Id already holds a key before any caller assigns one.
            id = (Guid) PrimaryKey.NewKey();
        }

        public Guid Id
        {
            get{return id;}
            set{id = value;}
        }

        public string Name
        {
            get{return name;}
            set{name = value;}
        }

        public int DatabaseId
        {
            get { return databaseId; }
            set { databaseId = value; }
        }
    }
}
