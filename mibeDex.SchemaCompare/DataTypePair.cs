/*
 * Holds comparison pairs of user-defined data types and turns them into synchronization scripts;
 * each pair has a left and a right type, and either side may be null. DataTypePairCollection keeps
 * its pairs in an element list from its base class. When the collection is sorted it inserts each
 * pair in CompareTo order, and otherwise it appends. Lookups use binary search when sorted and a
 * linear Equals scan when not. The FlagObjects overloads set each pair's IncludeInSynchronization
 * from a set of chosen database objects or from a relation bit mask, and can pass the result on to
 * the pair's child collections. DataTypePairEnumerator walks the collection by index, and
 * DataTypePair builds its child default and rule pairs and its scripts in either direction.
 */
using System;
using System.Collections;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Index-based cursor over a DataTypePairCollection; it starts before the first pair, so
	/// MoveNext must be called before Current is read.
	/// </summary>
	public class DataTypePairEnumerator:IEnumerator
	{
		int _position=-1;
		DataTypePairCollection _dataTypePairs;
		public DataTypePairEnumerator(DataTypePairCollection dataTypePairs)
		{
			_dataTypePairs=dataTypePairs;
			_position=-1;
		}
		public void Reset()
		{
			_position=-1;
		}
		object IEnumerator.Current
		{
			get
			{
				return _dataTypePairs[_position];
			}
		}
		public DataTypePair Current
		{
			get
			{
				return _dataTypePairs[_position];
			}
		}
		public bool MoveNext()
		{
			// Count is read again on every call, so the cursor stops at the last index the
			// collection has right now; with 3 pairs, positions 0, 1 and 2 are reached and the
			// fourth call returns false.
			if(_position < (_dataTypePairs.Count -1))
			{
				_position++;                
				return true;
			}
			else
			{
				return false;
			}
		}
	}
	public class DataTypePairCollection:EntityPairBaseCollection
	{
		#region "Private Methods"
		/// <summary>
		/// Finds a match only while the list is in CompareTo order; a null probe, a missing list or
		/// no match all give null.
		/// </summary>
		object BinarySearch(DataTypePair searchEntity)
		{
			if(searchEntity==null)
				return null;

			if(oElements==null)
				return null;

			int nPos = oElements.BinarySearch(searchEntity);
			if(nPos >=0)
				return oElements[nPos];
			else 
				return null;
		}
		/// <summary>
		/// Linear scan that uses DataTypePair.Equals, which means CompareTo returning 0; the first
		/// match wins, and null comes back when nothing matches.
		/// </summary>
		object RegularSearch(DataTypePair searchEntity)
		{
			object result=null;
			if(searchEntity==null)
				return null;

			if(oElements==null)
				return null;

			foreach(DataTypePair entityPair in oElements)
			{
				if(entityPair.Equals(searchEntity))
				{
					result=entityPair;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Picks the lookup by the base class's sorted flag, because binary search needs the
		/// ordering that Add keeps only for sorted collections.
		/// </summary>
		object GetElement(DataTypePair entityPair)
		{
			if(bSorted)
				return BinarySearch(entityPair);
			else
				return RegularSearch(entityPair);
		}
        /// <summary>
        /// Includes a pair only when includedObjects holds an object with the owner, name and SQL
        /// object type of its left type, or of its right type when the left is null; a null
        /// includedObjects excludes every pair.
        /// </summary>
        internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			DBObject dbObject;
			foreach(DataTypePair dataTypePair in this.oElements)
			{
				if(includedObjects==null)
				{
					dataTypePair.IncludeInSynchronization=false;
				}
				else
				{
					dbObject=null;
					if(dataTypePair.LeftEntity!=null)
					{
						dbObject=includedObjects.GetItem(((Entity)dataTypePair.LeftEntity).Owner,((Entity)dataTypePair.LeftEntity).Name,((Entity)dataTypePair.LeftEntity).SqlObjectType);
					}
					else if(dataTypePair.RightEntity!=null)
					{
						dbObject=includedObjects.GetItem(((Entity)dataTypePair.RightEntity).Owner,((Entity)dataTypePair.RightEntity).Name,((Entity)dataTypePair.RightEntity).SqlObjectType);
					}

					// A pair with both sides null also reaches here with dbObject still null, so
					// it is excluded.
					if(dbObject==null)
					{
						dataTypePair.IncludeInSynchronization=false;
					}
					else
					{
						dataTypePair.IncludeInSynchronization=true;
					}
				}

				// The children take the parent's decision as it stands; they are not matched on
				// their own.
				if(cascadeToChildren)
				{
					mibeDexCollectionHelper.FlagCollectionPairs(dataTypePair.ExtendedPropertyPairs,dataTypePair.IncludeInSynchronization);
					mibeDexCollectionHelper.FlagCollectionPairs(dataTypePair.RuleBoundPairs,dataTypePair.IncludeInSynchronization);
					mibeDexCollectionHelper.FlagCollectionPairs(dataTypePair.DefaultBoundPairs,dataTypePair.IncludeInSynchronization);
				}
			}
		}
		/// <summary>
		/// Includes a pair when its ObjectRelation value shares any bit with includeRelationTypes,
		/// a mask built by OR-ing relation values; a mask of 0 excludes every pair.
		/// </summary>
		internal void FlagObjects(int includeRelationTypes, bool cascadeToChildren)
		{
			foreach(DataTypePair dataTypePair in this.oElements)
			{
				if(((int)dataTypePair.ObjectRelation & includeRelationTypes) !=0)
				{
					dataTypePair.IncludeInSynchronization=true;
				}
				else
				{
					dataTypePair.IncludeInSynchronization=false;
				}
				// Unlike the other overload, the children receive the mask itself rather than the
				// parent's decision.
				if(cascadeToChildren)
				{
					if(dataTypePair.ExtendedPropertyPairs!=null)
					{
						dataTypePair.ExtendedPropertyPairs.FlagObjects((int)includeRelationTypes);
					}
					if(dataTypePair.RuleBoundPairs!=null)
					{
						dataTypePair.RuleBoundPairs.FlagObjects((int)includeRelationTypes);
					}
					if(dataTypePair.DefaultBoundPairs!=null)
					{
						dataTypePair.DefaultBoundPairs.FlagObjects((int)includeRelationTypes);
					}
				}
			}
		}
		#endregion

		#region "Constructors"
		public DataTypePairCollection():base()
		{
		}
		public DataTypePairCollection(bool sortCollection):base(sortCollection)
		{
		}
		#endregion
		#region "Public Methods"
		/// <summary>
		/// Returns null instead of throwing for an index at or past Count.
		/// </summary>
		public DataTypePair this[int idx]
		{
			get
			{
				if(idx>=oElements.Count)
					return null;
				else
					return (DataTypePair)oElements[idx];
			}
		}
		public bool Contains(DataTypePair dataTypePair)
		{
			return (GetElement(dataTypePair)!=null);
		}

		/// <summary>
		/// Matches a type on either side through the three probes in GetItem.
		/// </summary>
		public bool Contains(UserDefinedDataType dataType)
		{
			return (GetItem(dataType)!=null);
		}

		public DataTypePair GetItem(string owner,string name)
		{
			// A null or empty name returns null before any probe is built.
			if(name==null || name==string.Empty)
				return null;
			else
				return GetItem(new UserDefinedDataType(owner,name));
		}
		/// <summary>
		/// Tries three probe pairs in turn: the type on both sides, then on the left only, then on
		/// the right only. It returns the first stored pair a lookup finds. CompareTo passes both
		/// sides to the comparer, so each probe shape is tried separately.
		/// </summary>
		public DataTypePair GetItem(UserDefinedDataType dataType)
		{
			DataTypePair dataTypePair=null;
			DataTypePair sindpair=new DataTypePair(dataType, dataType);
			DataTypePair ldPair=new DataTypePair(dataType, null);
			DataTypePair rdPair=new DataTypePair(null, dataType);
			dataTypePair =(DataTypePair)GetElement(sindpair); 
			if(dataTypePair==null)
				dataTypePair=(DataTypePair)GetElement(ldPair);
			if(dataTypePair==null)
				dataTypePair=(DataTypePair)GetElement(rdPair);
			return dataTypePair;
		}
		
		
		
		/// <summary>
		/// Returns the index the pair went to. Unsorted collections, and sorted ones in update
		/// mode, append at the end. Otherwise the pair goes in before the first element that
		/// compares greater, which keeps the list in the CompareTo order that BinarySearch needs.
		/// </summary>
		public int Add(DataTypePair dataTypePair)
		{
			
			if(!bSorted)
			{
				return oElements.Add(dataTypePair);
			}
			if(bUpdateMode)
			{
				return oElements.Add(dataTypePair);
			}

			// Equal elements are passed over, so a new pair lands after its equals: for existing
			// keys A, C, C, D, adding C stops at D and inserts at index 3.
			int i=0;
			foreach(DataTypePair el in oElements)
			{
				int iResult=el.CompareTo(dataTypePair);
				if(iResult > 0)
					break;
				i++;
			}
			oElements.Insert(i,dataTypePair);
			return i;

		}

		public void Remove(DataTypePair dataTypePair)
		{
			oElements.Remove(dataTypePair);
		}
		/// <summary>
		/// Hides the base enumerator so that foreach over this collection yields DataTypePair
		/// values.
		/// </summary>
		public new DataTypePairEnumerator GetEnumerator()
		{
			return new DataTypePairEnumerator(this);
		}
		#endregion
	}

	/// <summary>
	/// Pairs a left and right user defined data type, with the pairs of the defaults and rules
	/// bound to them and of their extended properties and permissions.
	/// </summary>
	public class DataTypePair : EntityPairBase, IComparable, IExtendedPropertyPair
	{
		private UserDefinedDataType _leftEntity;
		private UserDefinedDataType _rightEntity;
		/// <summary>
		/// The constructor creates all four child collections and none has a setter, so they stay
		/// non-null for the pair's lifetime.
		/// </summary>
		private EntityPairCollection _defaultBoundPairs;
		private EntityPairCollection _ruleBoundPairs;
		private EntityPairCollection _extendedPropertyPairs;
		private EntityPairCollection _permissionPairs;

		public DataTypePair(UserDefinedDataType leftDataType, UserDefinedDataType rightDataType) : base(ObjectType.UserDefinedDataType)
		{
			_leftEntity = leftDataType;
			_rightEntity = rightDataType;
			_defaultBoundPairs = new EntityPairCollection();
			_ruleBoundPairs = new EntityPairCollection();
			_extendedPropertyPairs = new EntityPairCollection();
			_permissionPairs = new EntityPairCollection();
		}

		public UserDefinedDataType LeftEntity
		{
			get { return _leftEntity; }
			set { _leftEntity = value; }
		}

		public UserDefinedDataType RightEntity
		{
			get { return _rightEntity; }
			set { _rightEntity = value; }
		}

		public EntityPairCollection ExtendedPropertyPairs
		{
			get { return _extendedPropertyPairs; }
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal EntityPairCollection DefaultBoundPairs
		{
			get { return _defaultBoundPairs; }
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal EntityPairCollection RuleBoundPairs
		{
			get { return _ruleBoundPairs; }
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal EntityPairCollection PermissionPairs
		{
			get { return _permissionPairs; }
		}

		/// <summary>
		/// Pairs the default and the rule bound to the two types; a binding on one side only gets
		/// a pair with a null other side.
		/// </summary>
		internal void InitComparableObjects(long CompareObjects, long CompareOptions)
		{
			EntityPair p;
			// A binding whose default or rule name is empty is no binding.
			Entity left = (_leftEntity == null || _leftEntity.BoundDefault.DefaultName == "") ? null : _leftEntity.BoundDefault;
			Entity right = (_rightEntity == null || _rightEntity.BoundDefault.DefaultName == "") ? null : _rightEntity.BoundDefault;
			if (left != null || right != null)
			{
				p = new EntityPair(left, right);
				// Each child pair takes SchemaParent as it is at this moment, so it must already
				// be set on this pair before this call.
				p.SchemaParent = this.SchemaParent;
				_defaultBoundPairs.Add(p);
			}
			left = (_leftEntity == null || _leftEntity.BoundRule.RuleName == "") ? null : _leftEntity.BoundRule;
			right = (_rightEntity == null || _rightEntity.BoundRule.RuleName == "") ? null : _rightEntity.BoundRule;
			// When neither type has a bound rule, no rule pair is added and the collection stays
			// empty.
			if (left != null || right != null)
			{
				p = new EntityPair(left, right);
				p.SchemaParent = this.SchemaParent;
				_ruleBoundPairs.Add(p);
			}
		}

		public override string GetLeftAsRightScript()
		{
			// Passes direction 1 with the left-as-right drop and add texts; GetRightAsLeftScript
			// passes 2 with the right-as-left texts.
			return this.GetScript(this.LeftAsRightDrop, this.LeftAsRightAdd, 1);
		}

		public override string GetRightAsLeftScript()
		{
			return this.GetScript(this.RightAsLeftDrop, this.RightAsLeftAdd, 2);
		}

		private string GetScript(string drop, string add, int direction)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// A pair whose sides are equal produces an empty script, with no description, header
			// or footer.
			if (ObjectRelation == ObjectRelation.Equal)
			{
				return string.Empty;
			}
			// Without a schema parent, only the drop, add and child texts are written.
			if (schemaParent != null)
			{
				sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, direction));
				// The header and the footer both depend on this SchemaOptions bit, so the same
				// mask is tested again after the body.
				if ((schemaParent.SchemaOptions & 67108864L) != 0)
				{
					sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, direction));
					sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, direction));
				}
			}
			mibeDexCollectionHelper.GetObjectSyncScript(ref sb, drop, add, _extendedPropertyPairs, _permissionPairs, direction);
			if (schemaParent != null && (schemaParent.SchemaOptions & 67108864L) != 0)
			{
				sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, direction) + mibeDexSyncSetting.SyncScriptVeryEnd());
			}
			return sb.ToString();
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			// Equality means CompareTo returning 0, so it follows the side-by-side comparison
			// rather than reference identity.
			return (this.CompareTo(obj) == 0);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			DataTypePair pair = obj as DataTypePair;
			if (pair == null)
			{
				// Null or a non-DataTypePair sorts this pair after it and never counts as equal.
				return 1;
			}
			return EntityPairComparer<UserDefinedDataType>.Compare(_leftEntity, _rightEntity, pair.LeftEntity, pair.RightEntity);
		}

		public override string ToString()
		{
			return GetName(_leftEntity, _rightEntity);
		}
	}
}
