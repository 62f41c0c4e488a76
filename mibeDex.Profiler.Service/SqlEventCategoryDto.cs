using System;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using EntLib = Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// SqlEventCategoryDto is a class that is used to transport information about a sql event category to the client.
    /// This class implements the ISqlEventCategoryDto interface
    /// </summary>
    [Serializable]
    public class SqlEventCategoryDto : ISqlEventCategoryDto
    {
        Guid id;
        string name;
        string description;

        /// <summary>
        /// Each construction writes a verbose log entry, so building many dtos produces one log
        /// line apiece.
        /// </summary>
        public SqlEventCategoryDto()
        { 
            EntLib.LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, "Creating new instance of type SqlEventCategoryDto...");
            // Every new instance gets a fresh key; assemblers that map an existing record
            // overwrite it through Id.
            this.id = (Guid)PrimaryKey.NewKey();
        }

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
}
