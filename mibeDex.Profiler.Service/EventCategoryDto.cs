using System;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using EntLib = Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// EventCategoryDto is a class that is used to transport information about a event category to the client.
    /// This class implements the IEventCategoryDto interface.
    /// </summary>
    [Serializable]
    public class EventCategoryDto : IEventCategoryDto
    {
        string name;
        Guid id;
        string description;
        bool isNew;

        public EventCategoryDto()
        {
            EntLib.LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, "Creating new instance of type EventCategoryDto...");
            // A fresh key is generated here, so a default-constructed category never has an empty
            // Guid.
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

        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        /// <returns>Event Category Name</returns>
        public override string ToString()
        {
            return this.name;
        }
    }
}
