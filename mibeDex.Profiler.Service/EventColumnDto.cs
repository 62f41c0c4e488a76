/*
 * Carries one event column to the client as a serializable object, with an identity, name, numeric
 * value, description, common flag, priority and lists of related SQL events and supported
 * operators. The constructor draws a fresh key, so each new instance has its own Id until a caller
 * overwrites it. Clone builds a copy through the factory that keeps the same Id but does not copy
 * either list or Priority.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using EntLib = Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// EventColumnDto is a class that is used to transport information about a event column to the client.
    /// This class implements the IEventColumnDto interface
    /// </summary>
    [Serializable]
    public class EventColumnDto : IEventColumnDto, ICloneable
    {
        string name;
        Guid id;
        int value;
        string description;
        bool common;
        /// <summary>
        /// Neither list is created by the constructor, so SqlEvents and SupportedOperators read as
        /// null until a caller sets them.
        /// </summary>
        List<ISqlEventDto> sqlEvents;
        List<IEventColumnOperatorDto> supportedOperators;
        int priority;

        public EventColumnDto()
        { 
            EntLib.LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, "Creating new instance of type EventColumnDto...");
            // Clone overwrites this generated key with the source's Id, so a clone and its source
            // carry the same Id.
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

        public int Value
        {
            get { return this.value; }
            set { this.value = value;}
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public bool Common
        {
            get { return common; }
            set { common = value; }
        }

        public List<ISqlEventDto> SqlEvents
        {
            get { return sqlEvents; }
            set { sqlEvents = value; }
        }

        public List<IEventColumnOperatorDto> SupportedOperators 
        {
            get { return supportedOperators; }
            set { supportedOperators = value; } 
        }

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        /// <returns>Cloned EventColumn</returns>
        public object Clone()
        {
            // The copy receives Id, Name, Value, Description and Common only; SqlEvents,
            // SupportedOperators and Priority are not copied, so the clone shares no list with
            // this instance.
            ProfilerFactory factory = new ProfilerFactory();
            IEventColumnDto clonedColumn = factory.CreateEventColumn();
            clonedColumn.Id = this.Id;
            clonedColumn.Name = this.Name;
            clonedColumn.Value = this.Value;
            clonedColumn.Description = this.Description;
            clonedColumn.Common = this.Common;
            return clonedColumn;
        }
    }
}
