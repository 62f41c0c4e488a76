/*
 * Carries one condition of a trace filter to the client: a comparison operator code, the value to
 * compare against and a back-reference to the owning filter. Display getters turn the codes into
 * text. The column name and the AND/OR text are not stored on the item but read through
 * TraceFilter, so those getters need an owner to be set. Clone copies only the Id, the operator
 * and the value, and leaves setting the owner to the caller.
 */
using System;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using EntLib = Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// TraceFilterItemDto is a class that is used to transport information about a TraceFilterItem to the client.
    /// This class implements the ITraceFilterItemDto interface
    /// </summary>
    [Serializable]
    public class TraceFilterItemDto : ITraceFilterItemDto, ICloneable
    {
        Guid id;
        string value;
        int comparisonOperator;
        ITraceFilterDto traceFilter;

        public TraceFilterItemDto()
        {
            EntLib.LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, "Creating new instance of type TraceFilterItemDto...");
            this.id = (Guid)PrimaryKey.NewKey();
        }

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Value
        {
            get { return this.value; }
            set { this.value = value;}
        }

        public int ComparisonOperator
        {
            get { return comparisonOperator; }
            set { comparisonOperator = value; }
        }

        /// <summary>
        /// Codes 0 to 7 use the same names as EventColumnOperatorAssembler but without spaces,
        /// codes 8 to 10 add RegEx, IsNull and IsNotNull, and any other code yields an empty
        /// string; for example, 4 gives "GreaterThanOrEqual".
        /// </summary>
        public string ComparisonOperatorName
        {
            get 
            {
                switch (this.ComparisonOperator)
                {
                    case 0:
                        return "Equal";
                    case 2:
                        return "GreaterThan";
                    case 4:
                        return "GreaterThanOrEqual";
                    case 3:
                        return "LessThan";
                    case 5:
                        return "LessThanOrEqual";
                    case 6:
                        return "Like";
                    case 1:
                        return "NotEqual";
                    case 7:
                        return "NotLike";
                    case 8:
                        return "RegEx";
                    case 9:
                        return "IsNull";
                    case 10:
                        return "IsNotNull";
                    default:
                        return "";
                }
            }
        }

        public ITraceFilterDto TraceFilter
        {
            get { return traceFilter; }
            set { traceFilter = value; }
        }

        public string EventColumnName
        {
            get 
            {
                // The getter reads through the owner and then its column, so a null TraceFilter or
                // a null EventColumn throws a NullReferenceException.
                return this.TraceFilter.EventColumn.Name;
            }
        }

        public string LogicalOperator
        {
            get
            {
                // The logical operator belongs to the filter, so every item of one filter shows
                // the same text: 0 gives AND, 1 gives OR and any other code gives an empty string.
                switch (this.TraceFilter.LogicalOperator)
                {
                    case 0:
                        return "AND";
                    case 1:
                        return "OR";
                    default:
                        return "";
                }
            }
        }

        /// <returns>Cloned TraceFilterItem</returns>
        public object Clone()
        {
            ProfilerFactory factory = new ProfilerFactory();
            ITraceFilterItemDto clonedItem = factory.CreateTraceFilterItem();
            clonedItem.Id = this.Id;
            clonedItem.ComparisonOperator = this.ComparisonOperator;
            clonedItem.Value = this.Value;
            return clonedItem;
        }
    }
}
