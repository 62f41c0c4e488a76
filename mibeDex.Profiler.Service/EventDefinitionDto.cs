/*
 * Serializable data carrier for an event definition, holding its identity, name, description and
 * category, plus three child lists of columns, SQL events and filters. The constructor assigns a
 * fresh key and empty lists and marks the instance as new. The list getters recreate a list if a
 * setter stored null, so callers can add items without a null check. EventsList and HasEventColumn
 * derive a display string and a name-based membership test from these lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using Ixrovia.Common;
using System.Diagnostics;

namespace mibeDex.Profiler.Service
{	
    [Serializable]
	public class EventDefinitionDto:IEventDefinitionDto
	{
        private string name;
        private Guid id;       
        private string description;
        private IEventCategoryDto category;
        private List<IEventColumnDto> eventColumnDtos;
        private List<ISqlEventDto> sqlEventDtos;
        private List<IEventDefinitionFilterDto> eventFilters;
        private bool isNew;

        public EventDefinitionDto()
        {
            LogUtils.Write(TraceLevel.Verbose, "Creating new instance of type EventDefinitionDto...");
            // Every instance starts with a generated key and IsNew set to true. Both have public
            // setters, so a caller building the DTO from a stored entity can overwrite them.
            id = (Guid) PrimaryKey.NewKey();
            eventFilters = new List<IEventDefinitionFilterDto>();
            sqlEventDtos = new List<ISqlEventDto>();
            eventColumnDtos = new List<IEventColumnDto>();
            isNew = true;
        }

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set {name = value;}
        }
        
        public string Description
        {
            get { return description; }
            set { this.description = value; }
        }
        

        public IEventCategoryDto Category
        {
            get { return category; }
            set { category = value; }
        }

        public string CategoryName
        {
            get { return this.Category.Name; }           
        }

        public List<IEventColumnDto> EventColumnDtos
        {
            get
            {
                // If the setter stored null, the next read replaces it with an empty list. The
                // same pattern guards SqlEvents and EventFilters.
                if (eventColumnDtos == null)
                {
                    eventColumnDtos = new List<IEventColumnDto>();
                }
                return eventColumnDtos;
            }
            set { eventColumnDtos = value; }
        }

        public List<ISqlEventDto> SqlEvents
        {
            get
            {
                if (sqlEventDtos == null)
                {
                    sqlEventDtos = new List<ISqlEventDto>();
                }
                return sqlEventDtos;
            }
            set { sqlEventDtos = value; }
        }

        public List<IEventDefinitionFilterDto> EventFilters
        {
            get
            {
                if (eventFilters == null)
                {
                    eventFilters = new List<IEventDefinitionFilterDto>();
                }
                return eventFilters;
            }
            set { eventFilters = value; }
        }

        public string EventsList
        {
            get
            {
                // Appends each SQL event name followed by three spaces, reading the backing field
                // directly. For events A and B the result is "A   B   ", with trailing spaces.
                StringBuilder builder = new StringBuilder();
                foreach (SqlEventDto sqlEvent in this.sqlEventDtos)
                {
                    builder.Append(sqlEvent.Name);
                    builder.Append("   ");
                }

                return builder.ToString();
            }
        }

        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        public bool HasEventColumn(IEventColumnDto column)
        {
            bool eventColumnFound = false;

            // Matching uses Name only, not Id, and the loop stops at the first hit. A column named
            // X matches any column DTO named X in the list. The string == operator compares
            // ordinally, so case matters.
            for (int j = 0; j < this.EventColumnDtos.Count && !eventColumnFound; j++)
            {
                if (EventColumnDtos[j].Name == column.Name)
                {
                    eventColumnFound = true;
                }
            }

            return eventColumnFound;
        }
    }
}
