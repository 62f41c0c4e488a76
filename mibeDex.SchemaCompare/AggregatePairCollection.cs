using System;
using System.Collections.Generic;
using System.Linq;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// AggregatePair container.
	/// </summary>
	public class AggregatePairCollection : EntityPairBaseCollection
	{
		#region Constructors

		public AggregatePairCollection()
			: base()												// All constructor work done in the base class.
		{
		}

		public AggregatePairCollection( bool sortCollection )
			: base( sortCollection )
		{
		}

		#endregion

		#region Private Methods

		private object BinarySearch( AggregatePair searchEntity )
		{
			if ( null == searchEntity )
			{
				return ( null );						
			}

			// 
			// Since AggregatePair implements IComparable, the ArrayList.BinarySearch method 
			// will work. It will call the AggregatePair.CompareTo method on each item in 
			// oElements until it finds the object it is looking for. Therefore, it should be OK for the collection
			// to contain null entries in it.
			//
			if ( null == oElements )
			{
				return ( null );						
			}

			// This needs oElements to be in CompareTo order. A negative result means no match, and
			// null is returned.
			int	iReturnVal	= oElements.BinarySearch( searchEntity );

			if ( 0 <= iReturnVal ) 
			{
				return ( oElements[ iReturnVal ] );
			}
		
			return ( null );						
		}

		private object RegularSearch( AggregatePair searchEntity )
		{
			object	oReturnVal	= null;

			if ( null == searchEntity )
			{
				return ( null );						
			}

			if ( null == oElements )
			{
				return ( null );						
			}

			// Linear scan using Equals, returning the first match. This is used when the
			// collection is not kept sorted.
			foreach ( AggregatePair item in oElements )
				{
					if ( item.Equals( searchEntity ) )
					{
						oReturnVal = item;
						break;
					}
				}

			return ( oReturnVal );						
		}

		private object GetElement( AggregatePair entityPair )
		{
			if ( bSorted )
			{
				return ( BinarySearch( entityPair ) );
			}
			else
			{
				return ( RegularSearch( entityPair ) );
			}
		}

		#endregion

		#region Internal Methods

		internal void FlagObjects( DBObjectCollection includedObjects, bool cascadeToChildren )
		{
			DBObject				dbObject;

			foreach ( AggregatePair item in oElements )
			{
				// A null selection clears the flag on every pair instead of skipping the loop.
				if ( null == includedObjects )
				{
					item.IncludeInSynchronization = false;
				}
				else
				{
					dbObject = null;
					// The left entity is looked up first. The right entity is used only when there
					// is no left one, and a pair with neither side is excluded.
					if ( item.LeftEntity != null )
					{
						dbObject = includedObjects.GetItem( item.LeftEntity.Owner, item.LeftEntity.Name, item.LeftEntity.SqlObjectType );
					}
					else
					{
						if ( item.RightEntity != null )
						{
							dbObject = includedObjects.GetItem( item.RightEntity.Owner, item.RightEntity.Name, item.RightEntity.SqlObjectType );
						}
					}

					if ( null == dbObject )
					{
						item.IncludeInSynchronization = false;
					}
					else
					{
						item.IncludeInSynchronization = true;
					}
				}

				if ( cascadeToChildren )
				{
					//
					// Update any children.
					//
					mibeDexCollectionHelper.FlagCollectionPairs( item.ExtendedPropertyPairs, item.IncludeInSynchronization );
				}
			}
		}

		internal void FlagObjects( int includeRelationTypes, bool cascadeToChildren )
		{
			foreach ( AggregatePair item in oElements )
			{
				// The relation value is treated as bit flags. A pair is included when any of its
				// flags is set in includeRelationTypes, so a mask of zero excludes every pair.
				if ( ( (int)item.ObjectRelation & includeRelationTypes ) != 0 )
				{
					item.IncludeInSynchronization = true;													
				}
				else
				{
					item.IncludeInSynchronization = false;													
				}

				if ( true == cascadeToChildren )
				{
					if ( null != item.ExtendedPropertyPairs )
					{
						item.ExtendedPropertyPairs.FlagObjects( includeRelationTypes );
					}
				}
			}
		}

		#endregion

		#region Public Properties

		public AggregatePair this[ int idx ]
		{ 
			get
			{
				// Only the upper bound is checked. An index past the end gives null, but a
				// negative index reaches the list indexer directly.
				if ( idx >= oElements.Count ) 
				{
					return ( null );						
				}
				else 
				{
					return( (AggregatePair)oElements[ idx ] );						
				}
			}
		}

		#endregion

		#region Public Methods

		public bool Contains( AggregatePair aggregatePair )
		{
			return ( null != GetElement( aggregatePair ) ? true : false );
		}

		public bool Contains( UserDefinedAggregate aggregate )
		{
			return ( null != GetItem( aggregate ) ? true : false );
		}

		public AggregatePair GetItem( string owner, string name )
		{
			// An empty or null name never matches. A null owner is still passed through to the
			// search.
			if ( ( ( null == name ) || ( String.Empty == name ) ) )
			{
				return ( null );
			}

			return( GetItem( new UserDefinedAggregate( owner, name ) ) );
		}

		public AggregatePair GetItem( UserDefinedAggregate aggregate )
		{
			AggregatePair aggregatePair		= null;

			//
			// First construct a search item using the aggregate parameter for both 
			// Left and Right. The AggregatePair.Equality function returns true only 
			// if both Left and Right match.
			//
			AggregatePair	searchMatch1 = new AggregatePair( aggregate, aggregate );
			// Equality needs both sides to match, so a pair present on only one side is found only
			// by these one-sided probes; the exact two-sided match is tried first.
			AggregatePair	searchMatch2 = new AggregatePair( aggregate, null );
			AggregatePair	searchMatch3 = new AggregatePair( null, aggregate );

			aggregatePair = (AggregatePair)GetElement( searchMatch1 );
			if ( null == aggregatePair )
			{
				aggregatePair = (AggregatePair)GetElement( searchMatch2 );
			}
			if ( null == aggregatePair )
			{
				aggregatePair = (AggregatePair)GetElement( searchMatch3 );
			}

			return ( aggregatePair );
		}


		public int Add( AggregatePair aggregatePair )
		{
			if ( !bSorted )
			{
				return ( oElements.Add( aggregatePair ) );
			}
			else
			{
				//
				// If we are in update mode, just tack the element onto the end of the collection.
				// 
				if ( true == bUpdateMode )
				{
					// In update mode items are appended without ordering, so the list can stop
					// being sorted and binary search can miss items until it is sorted again.
					return ( oElements.Add( aggregatePair ) );
				}

				//
				// For sorted collections, insert the element in the appropriate location in the
				// collection.
				//
				int idx		= 0;
				int result	= 0;

				foreach( AggregatePair item in oElements )
				{
					result = item.CompareTo( aggregatePair );
					if ( result > 0 )						// i.e Element should go before item 
					{
						break;
					}
					idx++;
				}

				// Inserting before the first item that compares greater keeps equal items in
				// arrival order. An empty list, or no greater item, gives idx equal to Count, an
				// append.
				oElements.Insert( idx, aggregatePair );		
				return( idx );
			}
		}

		public void Remove( AggregatePair aggregatePair )
		{
			oElements.Remove( aggregatePair );
		}

		public AggregatePairEnumerator GetEnumerator()
		{
			return( new AggregatePairEnumerator( this ) );
		}

		#endregion
	}
}
