/*
 * Carries one event definition filter to the client: a column, a logical operator code and a list
 * of filter items, each of which points back to its owning filter. The constructor draws a fresh
 * Id, and the item list is created on first read, so callers can add items without assigning a
 * list first. Clone copies the filter, clones each item and repoints each copied item at the new
 * filter, so the copied items belong to the copy and not to the source.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using EntLib = Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// EventDefinitionFilterDto is a class that is used to transport information about a Event Definition Filter to the client.
    /// This class implements the IEventDefinitionFilterDto interface.
    /// </summary>
    [Serializable]
    public class EventDefinitionFilterDto : IEventDefinitionFilterDto, ICloneable
    {
        Guid id;
        int logicalOperator;
        IEventColumnDto eventColumn;
        List<IEventDefinitionFilterItemDto> eventFilterItems;
        bool isNew;

        public EventDefinitionFilterDto()
        {
            EntLib.LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, "Creating new instance of type EventDefinitionFilterDto...");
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

        public List<IEventDefinitionFilterItemDto> EventDefinitionFilterItems
        {
            get 
            {
                // The getter never returns null: even after null is assigned through the setter,
                // the next read replaces it with an empty list.
                if (this.eventFilterItems == null)
                {
                    this.eventFilterItems = new List<IEventDefinitionFilterItemDto>();
                }

                return this.eventFilterItems; 
            }
            set { this.eventFilterItems = value; }
        }

        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        /// <returns>Cloned EventDefinitionFilterDto</returns>
        public object Clone()
        {
            ProfilerFactory factory = new ProfilerFactory();
            // The cast assumes the factory returns this concrete type; any other
            // IEventDefinitionFilterDto implementation would make it throw an
            // InvalidCastException.
            EventDefinitionFilterDto clonedFilter = (EventDefinitionFilterDto)factory.CreateEventDefinitionFilter();
            clonedFilter.Id = this.Id;
            clonedFilter.LogicalOperator = this.LogicalOperator;
            clonedFilter.EventDefinitionFilterItems = new List<IEventDefinitionFilterItemDto>();
            clonedFilter.EventColumn = this.EventColumn;
            foreach (IEventDefinitionFilterItemDto filterItem in this.EventDefinitionFilterItems)
            {
                IEventDefinitionFilterItemDto clonedFilterItem = (IEventDefinitionFilterItemDto)filterItem.Clone();
                // Setting the owner here ties each copied item to the new filter, whatever the
                // item's own Clone left in that property.
                clonedFilterItem.EventDefinitionFilter = clonedFilter;
                clonedFilter.EventDefinitionFilterItems.Add(clonedFilterItem);
            }
            return clonedFilter;
        }
    }
}
