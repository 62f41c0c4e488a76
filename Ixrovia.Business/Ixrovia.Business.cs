using System;

namespace Ixrovia.Business {

	/// <summary>
	/// Supplies the next primary key per record type, as a long or a string. Implementations may be
	/// called from several threads at once, so the counter behind each type must be advanced
	/// atomically or two records can receive the same key.
	/// </summary>
	public interface IPrimaryKeyProvider {
		///<summary>
		/// This method needs to be overridden to return the next available key for the
		// given type. Usually this is done with a little utility class that has its own
		// static counter and returns it...
		// WARNING: If you need to overwrite this method, make sure you maintan thread safety!!!
		///</summary>
		long GetLongKey(Type type);
		///<summary>
		// This method needs to be overridden to return the next available key for the
		// given type. Usually this is done with a little utility class that has its own
		// static counter and returns it...
		// WARNING: If you need to overwrite this method, make sure you maintan thread safety!!!
		///</summary>
		string GetStringKey(Type type);
	}
	/// <summary>
	/// Enumeration for LogicalOperator
	/// </summary>
	public enum LogicalOperator {
		/// <summary>
		/// AND
		/// </summary>
		AND ,
		/// <summary>
		/// OR
		/// </summary>
		OR
	}
	/// <summary>
	/// Enumeration for SortingOrder
	/// </summary>
	public enum SortingOrder {
		/// <summary>
		/// Asceding
		/// </summary>
		Asceding,
		/// <summary>
		/// Descending
		/// </summary>
		Descending
	}
}
