using System.ComponentModel;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
	#region CatalogPair Class
	/// <summary>
	///  Entity Pair for SQL FullTextCatalog comparison.
	/// </summary>
	/// <remarks>
	///  This class is responsible for handling the comparison of two catalogs that
	///  are identified as similar.
	/// </remarks>
	public class CatalogPair : EntityPairBase, System.IComparable
	{
		#region private variables
		private FullTextCatalog _leftEntity;
		private FullTextCatalog _rightEntity;
		#endregion private variables

		#region constructor
		/// <summary>
		///  Creates a new instance of CatalogPair class.
		/// </summary>
		/// <param name="leftCatalog">
		///  The catalog from the source database.
		/// </param>
		/// <param name="rightCatalog">
		///  The catalog from the destination database.
		/// </param>
		public CatalogPair(FullTextCatalog leftCatalog, FullTextCatalog rightCatalog)
			:base(ObjectType.FullTextCatalog)
		{
			_leftEntity = leftCatalog;
			_rightEntity = rightCatalog;
		} // constructor ()
		#endregion constructor
 
		#region Public functions
		public FullTextCatalog LeftEntity
		{
			get 
			{
				return this._leftEntity;
			} // get ()
			set 
			{
				this._leftEntity = value;
			} // set ()
		} // LeftEntity ()

		public FullTextCatalog RightEntity
		{
			get 
			{
				return this._rightEntity;
			} // get ()
			set 
			{
				this._rightEntity = value;
			} // set ()
		} // RightEntity ()

		/// <summary>
		/// Equality is defined entirely by CompareTo, so two pairs with equal sides are equal even
		/// when they are different instances.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			// GetHashCode is not overridden alongside this, so instances should not be used as
			// keys in hashed collections.
			return (this.CompareTo(obj) == 0);
		} // Equals()

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			// Any cast failure, including a non-CatalogPair argument, is reported as 1 (this sorts
			// after), never as an exception.
			try
			{
				// try to apply a cast and call the strong alternative
				return this.CompareTo((CatalogPair)obj);
			}
			catch(System.Exception)
			{
				return 1;
			} // try
		} // CompareTo()

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(CatalogPair cPair)
		{
			if(cPair == null)
			{
				// A null argument sorts before this pair, matching the usual IComparable
				// convention.
				return 1;
			} // if cPair null

			return EntityPairComparer<FullTextCatalog>.Compare(
				_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
		} // CompareTo()

		public override string ToString()
		{
			return base.GetName(this._leftEntity, this._rightEntity);
		} // ToString()
		#endregion Public functions
	} // class CatalogPair
	#endregion Class CatalogPair
} // namespace
