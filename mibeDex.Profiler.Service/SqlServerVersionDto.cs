/*
 * Carries a SQL Server version to the client: an Id drawn at construction, a name, a version
 * string and the event columns that version supports.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using EntLib = Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// SqlServerVersionDto is a class that is used to transport information about a SqlServerVersion to the client.
    /// This class implements the ISqlServerVersionDto interface
    /// </summary>
    [Serializable]
    public class SqlServerVersionDto : ISqlServerVersionDto
    {
        Guid id;
        string name;
        string version;
        List<IEventColumnDto> supportedEventColumns;
        
        public SqlServerVersionDto()
        { 
            EntLib.LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, "Creating new instance of type SqlServerVersionDto...");
            // SqlServerVersionAssembler.CreateNewDto replaces this generated key with the stored
            // entity's key.
            this.id = (Guid)PrimaryKey.NewKey();
        }

        public Guid Id
        {
            get { return id; }
            set { id = value;}
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public List<IEventColumnDto> SupportedEventColumns
        {
            // The list is created on first read, so the getter never returns null, even after null
            // is assigned, and assemblers can add columns without setting the list first.
            get 
            {
                if (this.supportedEventColumns == null)
                {
                    this.supportedEventColumns = new List<IEventColumnDto>();
                }
                return supportedEventColumns; 
            }
            set { supportedEventColumns = value; }
        }
    }
}
