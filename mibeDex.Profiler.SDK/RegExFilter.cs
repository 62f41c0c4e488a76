using System.Text.RegularExpressions;
using Ixrovia.Business;

namespace mibeDex.Profiler.SDK
{
    internal class RegExFilter
    {
        private Regex expression;

        private string value;

        private EventColumn column;

        private LogicalOperator logicalOperator;

        private BaseEntity owner;

        internal RegExFilter(string value, EventColumn column, LogicalOperator logicalOperator, BaseEntity owner)
        {
            this.value = value;
            this.column = column;
            this.logicalOperator = logicalOperator;
            this.owner = owner;
        }

        internal Regex Expression
        {
            get
            {
                if (expression == null)
                    CreateRegEx();

                return expression;
            }
        }

        internal string Value
        {
            get
            {
                return value;
            }
        }

        internal EventColumn Column
        {
            get
            {
                return column;
            }
        }

        /// <summary>
        /// An OR item is one of a group, the OR items of the same owner, of which one match is enough.
        /// </summary>
        internal LogicalOperator LogicalOperator
        {
            get
            {
                return logicalOperator;
            }
        }

        /// <summary>
        /// The trace or the event definition whose filter holds this item.
        /// </summary>
        internal BaseEntity Owner
        {
            get
            {
                return owner;
            }
        }

        private void CreateRegEx()
        {
            expression = new Regex(value, RegexOptions.Compiled);
        }
    }
}
