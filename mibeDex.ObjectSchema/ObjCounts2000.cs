using System;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	#region Base Classes

	/// <summary>
	/// Base class for counting objects according to the object type.
	/// </summary>
	internal	class	ObjectCountsBase
	{
		#region Variables

		/// <summary>
		/// Hastable holding the counts.
		/// </summary>
		protected	ObjectCounts	objectCounts;

		/// <summary>
		/// String indicating the server SQL for receiving object counts.
		/// </summary>
		protected	string			sysQuery;

		#endregion Variables


		#region Constructors

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public ObjectCountsBase()
		{
			// Per-type counts start empty and the query text starts as an empty string until a
			// derived class supplies one.
			objectCounts	= new ObjectCounts();
			sysQuery		= string.Empty;
		}

		/// <summary>
		/// Constructor with server SqlQuery.
		/// </summary>
		/// <param name="systemQuery">SQL Query for server.</param>
		public	ObjectCountsBase(string systemQuery)
			: this()
		{
			sysQuery	= systemQuery;
		}

		#endregion Constructors


		#region Properties

		/// <summary>
		/// Gets the object count Hashtable.
		/// </summary>
		internal	ObjectCounts	Counts
		{
			get
			{
				return objectCounts;
			}
		}

		/// <summary>
		/// Gets the SQL query for server.
		/// </summary>
		internal	string	SystemQuery
		{
			get
			{
				return sysQuery;
			}
			set
			{
				sysQuery	= value;
			}
		}

		#endregion Properties


		#region Methods

		/// <summary>
		/// Simply add an object count to a given database.
		/// </summary>
		/// <param name="objectType">New to-be-added ObjectType</param>
		/// <param name="objectCount">New to-be-added ObjectType count.</param>
		internal void Add(ObjectType objectType, int objectCount)
		{
			objectCounts.Add(objectType, objectCount);
		}

		/// <summary>
		/// Adds object count to a given database accoring to the "had" sql type
		/// </summary>
		/// <param name="sqlObjectType">System type of database object.</param>
		/// <param name="objectCount">New to-be-added ObjectType count.</param>
		internal virtual void Add(string sqlObjectType, int objectCount)
		{ }

		/// <summary>
		/// Checks whether a given ObjectType is already included and has a positive count.
		/// Used to check if calculation on that particular ObjectType is desired or not.
		/// </summary>
		/// <param name="objectType">ObjectType to check.</param>
		/// <returns>True if the count is positive, false otherwise.</returns>
		internal	bool ContainsWithPositiveCount(ObjectType objectType)
		{
			// A type that is present but has a count of zero counts as not requested.
			return	objectCounts.Contains(objectType) && 
				objectCounts[objectType] > 0;
		}

		#endregion Methods

	}

	/// <summary>
	/// Base Validation class.
	/// </summary>
	internal	class EditionValidationBase : ObjectCountsBase
	{
		#region Constructors

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public EditionValidationBase()
		{}

		/// <summary>
		/// Constructor with server SQL Query.
		/// </summary>
		/// <param name="sysQuery">SQL Query string to execute.</param>
		public	EditionValidationBase(string sysQuery)
			: base(sysQuery)
		{ }

		#endregion Constructors


		#region Methods

		/// <summary>
		/// Refers to the count of a given object type.
		/// </summary>
		/// <param name="objectType">Object Type to check for.</param>
		/// <returns>Count of this object type.</returns>
		private	int GetCount(ObjectType objectType)
		{
			// A missing type yields -1, which is always within the limits, so absent types pass
			// validation.
			if (objectCounts.Contains(objectType))
				return objectCounts[objectType];
			else
				return	-1;
		}

		/// <summary>
		/// Validates the object counts of the database against the 
		/// specifications of the SQL Server works in this particular edition.
		/// </summary>
		/// <returns></returns>
		internal	virtual	bool Validate()
		{
			bool	valid	= true;

			// Each count is checked against the fixed table: tables at most 25, views, procedures
			// and scalar functions at most 40 each. Defaults are counted but never checked.
			valid	&=	GetCount(ObjectType.Table)		<= preObjectCounts[0];
			valid	&=	GetCount(ObjectType.View)		<= preObjectCounts[1];
			valid	&=	GetCount(ObjectType.StoredProcedure) <= preObjectCounts[2];
			valid	&=	GetCount(ObjectType.ScalarFunction)	<= preObjectCounts[3];
			// Every check runs even after one fails; the result is true only if all four pass.
			return valid;
		}

		/// <summary>
		/// Determines the ObjectType out of a given (SQL specific) 
		/// database object type.
		/// </summary>
		/// <param name="sqlObjectType">Database (System) type of an object.</param>
		/// <param name="objectCount">Count of this object type.</param>
		internal	override	void Add(string sqlObjectType, int objectCount)
		{
			// Codes are trimmed first, so padded values such as "U " still match. Unknown codes
			// are ignored.
			switch	(sqlObjectType.Trim())
			{
				case "U":	//	User Table.
					Add(ObjectType.Table, objectCount);
					break;
				case "V":	//	View.
					Add(ObjectType.View, objectCount);
					break;
				case "D":	//	DEFAULT (constraint or stand-alone)
					Add(ObjectType.Default, objectCount);
					break;
				case "P":	//	Stored procedure.
					Add(ObjectType.StoredProcedure, objectCount);
					break;
				case "FN":	//	Scalar Function.
					Add(ObjectType.ScalarFunction, objectCount);
					break;
			}

		}

		#endregion Methods


		#region Class Data

		/// <summary>
		/// Maximum object counts per object type for SQL Server 2000 desktop edition.
		/// </summary>
		private static	readonly	int[]	preObjectCounts = 
			{25,		// Tables.
			 40,		// Views.
			 40,		// Stored Procedures.
			 40};		// Functions
		#endregion Class Data

	}

	#endregion Base Classes


	#region Derived classes

	/// <summary>
	/// Validates a SQL Server 2000 database.
	/// </summary>
	internal	class EditionValidationSql2000	: EditionValidationBase
	{

		#region Constructors

		/// <summary>
		/// Constructor including system query.
		/// </summary>
		public	EditionValidationSql2000()
			: base(mibeDexSysQueryConst.sEVCountQuery)
		{ }

		#endregion Constructors

	}

	#endregion Derived classes

}
