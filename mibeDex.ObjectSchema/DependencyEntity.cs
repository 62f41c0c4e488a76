/*
 * Wraps one schema object (view, stored procedure, function, table, column, check or default
 * constraint, user, certificate, symmetric or asymmetric key) as an Entity node used in dependency
 * ranking. Each typed constructor copies the object's owner and name into the base Entity, records
 * a matching type tag and installs a DependencyEntityComparer. DepRank holds no rank of its own:
 * it casts the wrapped object by that tag and reads or writes the object's DependencyRank, so a
 * rank set here lands on the schema object itself. DependencyHList reads and raises DepRank and
 * checks IsLeaf while it resolves dependencies.
 */
using System.Data.SqlClient;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	#region Dependency Rank Extension
	[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
	internal sealed class DependencyEntity : Entity
	{
		/// <summary>
		/// The wrapped schema object; when it is null, DepRank reads as 0 and assignments to
		/// DepRank are dropped.
		/// </summary>
		private Entity oEntity;
		/// <summary>
		/// Chooses the cast in DepRank, so the cast only succeeds if oEntity really is of the type
		/// this tag names.
		/// </summary>
		private ObjectType iEntityType;

		/// <summary>
		/// A header whose parent has this flag set counts as resolved in
		/// DependencyHList.RemoveFromDependencyList, and its dependents are ranked one above it.
		/// </summary>
		private bool bIsLeaf;

		/// <summary>
		/// Node with nothing wrapped: the type tag is 0, which matches no case in DepRank, so its
		/// rank is always 0 and it starts as a leaf.
		/// </summary>
		internal DependencyEntity ()
		{
			oEntity = null;
			bIsLeaf	= true;
			iEntityType	= 0;
			comparer		= new DependencyEntityComparer ();
		}

		/// <summary>
		/// Every typed constructor follows this pattern; the base key (owner, name, ObjectType) is
		/// what the comparer and collection lookups see, so the wrapper matches other wrappers of
		/// the same object.
		/// </summary>
		internal DependencyEntity (View view) : base (view.Owner, view.Name, ObjectType.View)
		{
			oEntity		= view;
			iEntityType	= ObjectType.View;
			// Wrapped nodes start as non-leaf and stay so until IsLeaf is set.
			bIsLeaf		= false;
			comparer	= new DependencyEntityComparer ();
		}

		internal DependencyEntity (StoredProcedure procedure) : base (procedure.Owner, procedure.Name, ObjectType.StoredProcedure)
		{
			oEntity		= procedure;
			iEntityType	= ObjectType.StoredProcedure;
			bIsLeaf		= false;
			comparer	= new DependencyEntityComparer ();
		}

		internal DependencyEntity (UserDefinedFunction function) : base (function.Owner, function.Name, ObjectType.Function)
		{
			oEntity		= function;
			iEntityType	= ObjectType.Function;
			bIsLeaf		= false;
			comparer	= new DependencyEntityComparer ();
		}

		internal DependencyEntity (Table table) : base (table.Owner, table.Name, ObjectType.Table)
		{
			oEntity		= table;
			iEntityType	= ObjectType.Table;
			bIsLeaf		= false;
			comparer	= new DependencyEntityComparer ();
		}

		internal DependencyEntity (Column column) : base (column.Owner, column.Name, ObjectType.Column)
		{
			oEntity		= column;
			iEntityType	= ObjectType.Column;
			bIsLeaf		= false;
			comparer	= new DependencyEntityComparer ();
		}

		internal DependencyEntity (CheckConstraint checkConst) : base (checkConst.Owner, checkConst.Name, ObjectType.CheckConstraint)
		{
			oEntity		= checkConst;
			iEntityType	= ObjectType.CheckConstraint;
			bIsLeaf		= false;
			comparer	= new DependencyEntityComparer ();
		}

		internal DependencyEntity (DefaultConstraint defConst) : base (defConst.Owner, defConst.Name, ObjectType.DefaultConstraint)
		{
			oEntity		= defConst;
			iEntityType	= ObjectType.DefaultConstraint;
			bIsLeaf		= false;
			comparer	= new DependencyEntityComparer ();
		}

		internal DependencyEntity (User user) : base (user.Owner, user.Name, ObjectType.User)
		{
			oEntity		= user;
			iEntityType	= ObjectType.User;
			bIsLeaf		= false;
			comparer	= new DependencyEntityComparer ();
		}

		internal DependencyEntity (Certificate certificate) : base (certificate.Owner, certificate.Name, ObjectType.Certificate)
		{
			oEntity		= certificate;
			iEntityType	= ObjectType.Certificate;
			bIsLeaf		= false;
			comparer	= new DependencyEntityComparer ();
		}

		internal DependencyEntity (SymmetricKey symmetricKey) : base (symmetricKey.Owner, symmetricKey.Name, ObjectType.SymmetricKey)
		{
			oEntity		= symmetricKey;
			iEntityType	= ObjectType.SymmetricKey;
			bIsLeaf		= false;
			comparer	= new DependencyEntityComparer ();
		}

		internal DependencyEntity (AsymmetricKey asymmetricKey) : base (asymmetricKey.Owner, asymmetricKey.Name, ObjectType.AsymmetricKey)
		{
			oEntity		= asymmetricKey;
			iEntityType	= ObjectType.AsymmetricKey;
			bIsLeaf		= false;
			comparer	= new DependencyEntityComparer ();
		}

		/// <summary>
		/// Assigning here replaces the wrapped object but leaves the type tag chosen by the
		/// constructor unchanged.
		/// </summary>
		internal Entity DepEntity
		{
			get 
			{ 
				return oEntity; 
			}
			set
			{
				oEntity = value;
			}
		}

		/// <summary>
		/// Example: wrapping a View whose DependencyRank is 2 reads 2, and assigning 3 sets
		/// View.DependencyRank to 3.
		/// </summary>
		internal int DepRank 
		{
			get 
			{
				if (oEntity == null)
					return 0;
                
				switch (iEntityType)
				{
					case ObjectType.View:
						return ((View) this.oEntity).DependencyRank;

					case ObjectType.Function:
						return ((UserDefinedFunction) this.oEntity).DependencyRank;

					case ObjectType.StoredProcedure:
						return ((StoredProcedure) this.oEntity).DependencyRank;

					case ObjectType.Table:
						return ((Table) this.oEntity).DependencyRank;

					case ObjectType.Column:
						return ((Column) this.oEntity).DependencyRank;

					case ObjectType.CheckConstraint:
						return ((CheckConstraint) this.oEntity).DependencyRank;

					case ObjectType.DefaultConstraint:
						return ((DefaultConstraint) this.oEntity).DependencyRank;

					case ObjectType.User:
						return ((User) this.oEntity).DependencyRank;

					case ObjectType.Certificate:
						return ((Certificate) this.oEntity).DependencyRank;

					case ObjectType.AsymmetricKey:
						return ((AsymmetricKey) this.oEntity).DependencyRank;

					case ObjectType.SymmetricKey:
						return ((SymmetricKey) this.oEntity).DependencyRank;

					// Reached by tag 0 from the parameterless constructor and by any type not
					// listed above.
					default:
						return 0;
				}
			}

			set 
			{
				// An unmatched type tag falls through the switch, so the value is not stored
				// anywhere.
				if (oEntity != null)
				{
					switch (iEntityType)
					{
						case ObjectType.View:
							((View) this.oEntity).DependencyRank = value;
							break;

						case ObjectType.Function:
							((UserDefinedFunction) this.oEntity).DependencyRank = value;
							break;

						case ObjectType.StoredProcedure:
							((StoredProcedure) this.oEntity).DependencyRank = value;
							break;

						case ObjectType.Table:
							((Table) this.oEntity).DependencyRank = value;
							break;

						case ObjectType.Column:
							((Column) this.oEntity).DependencyRank = value;
							break;

						case ObjectType.CheckConstraint:
							((CheckConstraint) this.oEntity).DependencyRank = value;
							break;

						case ObjectType.DefaultConstraint:
							((DefaultConstraint) this.oEntity).DependencyRank = value;
							break;

						case ObjectType.User:
							((User) this.oEntity).DependencyRank = value;
							break;

						case ObjectType.Certificate:
							((Certificate) this.oEntity).DependencyRank = value;
							break;

						case ObjectType.AsymmetricKey:
							((AsymmetricKey) this.oEntity).DependencyRank = value;
							break;

						case ObjectType.SymmetricKey:
							((SymmetricKey) this.oEntity).DependencyRank = value;
							break;
					}
				}
			}
		}

		internal bool IsLeaf
		{
			get {return bIsLeaf;}
			set {bIsLeaf=value;}
		}
	}
	#endregion Dependency Rank Extension
}
