/*
 * Describes one node of a filter tree in one of three shapes: a property compared against values
 * by a FilterCriteriaType, a raw filter string with parameter names and values, or two child
 * criteria joined by a LogicalOperator. Instances only carry data through read-only properties.
 * Parse builds a tree of them from text by way of FilterExpressionParser, and a reader of the tree
 * tells the shapes apart by which fields are set.
 */
using System;

namespace Ixrovia.Business
{
    /// <summary>
    /// Contains logic to create a filter to match against the DataColumn.Expression
    /// property of a DataColumn. Please use {0} parameter for the column value and {1} 
    /// for a possible column parameter. For eg. 
    /// PropertyName = "Name"
    /// PropertyFilterType = FilterType.Like
    /// PropertyValue = "value"
    /// </summary>
    [Serializable]
    public class FilterCriteria
    {
        #region Private instance fields
        private string propertyName;
        private string rawFilter;
        private FilterCriteriaType filterType;
        private object[] filterValues;
        private string[] parameterNames;
        private FilterCriteria leftExpression;
        private FilterCriteria rightExpression;
        private LogicalOperator op;
        #endregion
    
        #region Constructor
        /// <summary>
        /// Shorthand for an equality test. The single value is wrapped in a one-element array, so a
        /// null value yields an array holding one null rather than a null array.
        /// </summary>
        public FilterCriteria(string propertyName, object filterValue)
            : this(propertyName, FilterCriteriaType.Equal, new object[] { filterValue })
        {
        
        }

        public FilterCriteria(string propertyName, FilterCriteriaType filterType, params object[] filterValues)
        {
            this.propertyName = propertyName;
            this.filterType = filterType;
            this.filterValues = filterValues;
        }

        /// <summary>
        /// Sets FilterType to Raw and leaves PropertyName null; the values are stored beside
        /// parameterNames as given.
        /// </summary>
        public FilterCriteria(string rawFilter, string[] parameterNames, params object[] filterValues)
        {
            this.filterType = FilterCriteriaType.Raw;
            this.rawFilter = rawFilter;
            this.parameterNames = parameterNames;
            this.filterValues = filterValues;
        }

        /// <summary>
        /// Leaves FilterType at its default, Equal, and PropertyName and FilterValues null, so a
        /// composite is recognised by its non-null LeftExpression rather than by its type.
        /// </summary>
        public FilterCriteria(FilterCriteria leftExpression, LogicalOperator op, FilterCriteria rightExpression)
        {
            this.leftExpression = leftExpression;
            this.op = op;
            this.rightExpression = rightExpression;
        }
        #endregion

        #region Public properties
        public string PropertyName
        {
            get { return this.propertyName; }
        }

        public string RawFilter
        {
            get { return this.rawFilter; }
        }

        public FilterCriteriaType FilterType
        {
            get { return this.filterType; }
        }

        public object[] FilterValues
        {
            get { return this.filterValues; }
        }

        public string[] ParameterNames
        {
            get { return parameterNames; }
        }

        public FilterCriteria LeftExpression
        {
            get { return leftExpression; }
        }

        public FilterCriteria RightExpression
        {
            get { return rightExpression; }
        }

        public LogicalOperator Operator
        {
            get { return op; }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Builds a new parser for every call because the parser keeps its working lists in fields.
        /// Values parsed from text arrive as strings and are never converted.
        /// </summary>
        public static FilterCriteria Parse(string filter)
        {
            FilterExpressionParser parser = new FilterExpressionParser();
            return parser.Parse(filter);
        }        
        #endregion
 
    }
}
