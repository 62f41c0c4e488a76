/*
 * Describes one entry of the filter parser's operator table: a Token whose text is the operator
 * keyword. It carries a priority that orders operators into postfix form, and exactly one of a
 * criteria type or a logical operator. That choice tells the parser whether to build a comparison
 * or a composite criteria.
 */
namespace Ixrovia.Business
{
    class Operator : Token
    {
        private int priority;
        private int leftOperandsCount;
        private int rightOperandsCount;
        /// <summary>
        /// Both are nullable so the unset one can be detected; each constructor sets one and nulls
        /// the other.
        /// </summary>
        private FilterCriteriaType? criteriaType;
        private LogicalOperator? logicalOperator;

        internal Operator(string text, int priority, int leftOperandsCount, int rightOperandsCount, FilterCriteriaType criteriaType):base(text)
        {
            this.priority = priority;
            this.leftOperandsCount = leftOperandsCount;
            this.rightOperandsCount = rightOperandsCount;
            this.criteriaType = criteriaType;
            this.logicalOperator = null;
        }

        internal Operator(string text, int priority, int leftOperandsCount, int rightOperandsCount, LogicalOperator logicalOperator) : base(text)
        {
            this.priority = priority;
            this.leftOperandsCount = leftOperandsCount;
            this.rightOperandsCount = rightOperandsCount;
            this.logicalOperator = logicalOperator;
            this.criteriaType = null;
        }

        /// <summary>
        /// Higher values bind tighter; in the parser's table comparisons are 3, AND is 2 and OR is
        /// 1.
        /// </summary>
        internal int Priority
        {
            get { return priority; }
        }

        internal int LeftOperandsCount
        {
            get { return leftOperandsCount; }
        }

        internal int RightOperandsCount
        {
            get { return rightOperandsCount; }
        }

        internal FilterCriteriaType? CriteriaType
        {
            get { return criteriaType; }
        }

        internal LogicalOperator? LogicalOperator
        {
            get { return logicalOperator; }
        }
    }
}
