using System;

namespace Ixrovia.Business
{
	/// <summary>
	/// This enum provide the different ways provided to filter entity instances based
    /// on some condition.
	/// </summary>
	public enum FilterCriteriaType
	{
		/// <summary>
		/// Used to filter an entity by a column value that is equal to some value.
		/// </summary>
		Equal,
		/// <summary>
		/// Used to filter an entity by a column value that is different than some value.
		/// </summary>
		NotEqual,
		/// <summary>
		/// Used to filter an entity by a column value that is between a range of values. Use
		/// it only with numeric or date and time column values.
		/// </summary>
		Range,
        /// <summary>
        /// Used to filter an entity by a column value that is like some expression value
        /// containing wildcards.
        /// </summary>
        Like,
        /// <summary>
        /// Used to filter an entity by a column value that is not like some expression value
        /// containing wildcards.
        /// </summary>
        NotLike,
        /// <summary>
        /// Used to filter an entity by a column value that is greater than some value
        /// </summary>
        GreaterThan,
        /// <summary>
        /// Used to filter an entity by a column value that is greater or equal than some value
        /// </summary>
        GreaterThanOrEqual,
        /// <summary>
        /// Used to filter an entity by a column value that is less than some value
        /// </summary>
        LessThan,
        /// <summary>
        /// Used to filter an entity by a column value that is less or equal than some value
        /// </summary>
        LessThanOrEqual,
        /// <summary>
        /// Used to filter an entity by a column value whose value is IS NULL
        /// </summary>
        IsNull,
        /// <summary>
        /// Used to filter an entity by a column value whose value is IS NOT NULL
        /// </summary>
        IsNotNull,
        /// <summary>
        /// Performs a custom filter
        /// </summary>
        Raw
    }
}
