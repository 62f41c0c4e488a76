/*
 * Header node pairing one DependencyEntity (Parent) with the entities it depends on, used to raise
 * dependency ranks step by step. RemoveFromDependencyList finds each dependency's own header in a
 * DependencyHListCollection. A dependency with no header, or whose header's parent is a leaf,
 * counts as resolved: it raises Parent's rank and can be removed from the list.
 */
using System.Data.SqlClient;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
	internal sealed class DependencyHList : Entity
	{
		private DependencyEntity oParent;
		private DependencyEntityCollection colDependencies;

		internal DependencyHList ()
		{
			oParent		= null;
			colDependencies = new DependencyEntityCollection ();
			comparer		= new DependencyHListComparer ();
		}

		/// <summary>
		/// The header's key is copied from the parent so that a temporary header built from any
		/// entity finds the real one in the headers collection.
		/// </summary>
		internal DependencyHList (DependencyEntity Parent) : base (Parent.Owner, Parent.Name, Parent.SqlObjectType)
		{
			oParent = Parent;
			colDependencies = new DependencyEntityCollection ();
			comparer		= new DependencyHListComparer ();
		}

		internal DependencyEntity Parent
		{
			get	{ return oParent; } 
			// Besides storing the parent, keeps the header's key in step with it; a null value
			// throws on value.Name.
			set 
			{ 
				oParent = value; 
				Name	= value.Name;
				Owner	= value.Owner;
				SqlObjectType = value.SqlObjectType;
			}
		}

		internal DependencyEntityCollection Dependencies
		{
			get { return colDependencies; }
		}
        
		//  all dependant objects of the dbObject in the header need to be 
		//  1) not in the headers collection
		//  2) not set as a leaf
		//  otherwise, we are not done yet.
		internal bool RemoveFromDependencyList(DependencyHListCollection headers, int Level, bool bRemoveObject)
		{
			DependencyEntityCollection removedItems = new DependencyEntityCollection ();
			bool bReturn = false;

			foreach (DependencyEntity oEntity in colDependencies)
			{
				// Builds a throwaway header around the dependency just to look it up by key in the
				// headers collection.
				DependencyHList oDepHeader = headers.GetItem(new DependencyHList (oEntity));
				if (oDepHeader == null) //if it doesn't exist, it is a leaf, remove it.
				{
					// Example: with Level 1 and Parent rank 0, the rank becomes 1; a rank already
					// above Level is kept.
					if (Parent.DepRank < Level)
						Parent.DepRank = Level;

					if (bRemoveObject)
						removedItems.Add(oEntity);

					bReturn = true;
				}
				else
				{
					if (oDepHeader.Parent.IsLeaf)
					{
						// Example: a dependency header whose leaf parent has rank 2 lifts Parent
						// to at least 3.
						if (Parent.DepRank < oDepHeader.Parent.DepRank + 1)
							Parent.DepRank = oDepHeader.Parent.DepRank + 1;

						if (bRemoveObject)
							removedItems.Add(oEntity);

						bReturn = true;
					}
				}
			}
			// Resolved entries are collected during the loop and removed only afterward, so the
			// loop walks the full original list.
			if (bRemoveObject)
		{
			foreach (DependencyEntity oEntity in removedItems)
				colDependencies.Remove(oEntity);
		}
			// True when at least one dependency was resolved in this call, whether or not anything
			// was removed.
			return bReturn;
		}
	}
}
