/*
 * Serializable data carrier for a trace event: its Id, its event definition DTO and the columns
 * selected for it. CategoryName and EventName are derived from the definition.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.Service
{
    [Serializable]
    public class TraceEventDto:ITraceEventDto
    {
        private Guid id;

        private List<IEventColumnDto> eventColumnDtos;

        private IEventDefinitionDto eventDefinitionDto;

        public List<IEventColumnDto> EventColumnDtos
        {
            get { return eventColumnDtos; }
            set { eventColumnDtos = value; }
        }

        public IEventDefinitionDto EventDefinitionDto
        {
            get { return eventDefinitionDto; }
            set { eventDefinitionDto = value; }
        }

        public string CategoryName
        {
            // Both derived names read through EventDefinitionDto, so it must be set before either
            // is read. The constructor leaves it and the column list null.
            get { return EventDefinitionDto.Category.Name; }
        }

        public string EventName
        {
            get { return EventDefinitionDto.Name; }
        }

        public Guid Id
        {
            get{return id;}
            set{id = value;}
        }

        public TraceEventDto()
        {            
        }
    }
}
