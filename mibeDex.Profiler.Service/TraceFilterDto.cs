/*
 * Carries one trace filter to the client: the column it filters, a logical operator code and its
 * filter items, each of which points back to this filter. Clone copies the Id, the operator and
 * the column reference into a factory-made instance, then clones each item and repoints it at the
 * copy.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using EntLib = Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// TraceFilterDto is a class that is used to transport information about a TraceFilter to the client.
    /// This class implements the ITraceFilterDto interface.
    /// </summary>
    [Serializable]
    public class TraceFilterDto : ITraceFilterDto, ICloneable
    {
        Guid id;
        int logicalOperator;
        IEventColumnDto eventColumn;
        /// <summary>
        /// Unlike the event definition filter's list, this list is not created on demand, so
        /// TraceFilterItems is null until a caller sets it.
        /// </summary>
        List<ITraceFilterItemDto> traceFilterItems;

        public TraceFilterDto()
        {
            EntLib.LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, "Creating new instance of type TraceFilterDto...");
            this.id = (Guid)PrimaryKey.NewKey();
        }

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public int LogicalOperator
        {
            get { return logicalOperator; }
            set { logicalOperator = value; }
        }

        public IEventColumnDto EventColumn
        {
            get { return eventColumn; }
            set { eventColumn = value; }
        }

        public List<ITraceFilterItemDto> TraceFilterItems
        {
            get { return traceFilterItems; }
            set { traceFilterItems = value; }
        }

        /// <returns>Cloned TraceFilter</returns>
        public object Clone()
        {
            ProfilerFactory factory = new ProfilerFactory();
            TraceFilterDto clonedTraceFilter = (TraceFilterDto)factory.CreateTraceFilter();
            clonedTraceFilter.Id = this.Id;
            clonedTraceFilter.LogicalOperator = this.LogicalOperator;
            clonedTraceFilter.TraceFilterItems = new List<ITraceFilterItemDto>();
            clonedTraceFilter.EventColumn = this.EventColumn;
            // Iterating a null TraceFilterItems throws here, so a filter must have its item list
            // set before it is cloned.
            foreach (ITraceFilterItemDto traceFilterItem in this.TraceFilterItems)
            {
                ITraceFilterItemDto clonedItem = (ITraceFilterItemDto)traceFilterItem.Clone();
                // TraceFilterItemDto.Clone does not copy TraceFilter, so this line is what gives
                // each copied item an owner, and its EventColumnName and LogicalOperator getters
                // read through that owner.
                clonedItem.TraceFilter = clonedTraceFilter;
                clonedTraceFilter.TraceFilterItems.Add(clonedItem);
            }
            return clonedTraceFilter;
        }
    }
}
