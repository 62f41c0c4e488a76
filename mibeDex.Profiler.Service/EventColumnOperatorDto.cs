/*
 * Serializable data carrier for one operator that a column supports: a display Name, an integer
 * Value and a back reference to its owning column DTO.
 */
using System;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    [Serializable]
    public class EventColumnOperatorDto:IEventColumnOperatorDto
    {        
        private string name;

        private int value;

        private IEventColumnDto eventColumn;

        public string Name
        {
            get{return name;}
            set{name=value;}
        }

        public int Value
        {
            // The this. qualifier separates the field from the setter's implicit value parameter,
            // which has the same name.
            get { return this.value; }
            set { this.value = value; }
        }

        public IEventColumnDto EventColumn
        {
            get { return eventColumn; }
            set { eventColumn = value; }
        }
    }
}
