/*
 * Holds a table's default constraints as a typed list built on EntityCollection, with a comparer
 * that orders them by column name and a typed enumerator that walks them by index. Lookups scan
 * the elements list one by one, either by constraint name or by constraint column. SerializeEntity
 * writes the base collection data and then each constraint in list order. The reader constructor
 * restores the comparer, the sorted and duplicate flags, and a count, then reads that many
 * constraints and adds each through Add once those settings are in place.
 */
using System;
using mibeDex.telneLio;
using System.Collections;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	#region DefaultConstraintCollection Comparer
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DefaultConstraintComparer : System.Collections.IComparer
	{
		/// <summary>
		/// Compares the ConstraintColumn values after upper-casing them with the invariant culture,
		/// so "id" and "Name" compare as "ID" and "NAME" and give a negative result. A null x sorts
		/// first even when y is also null, and a null y sorts last. An exception, such as a
		/// non-DefaultConstraint argument or a null ConstraintColumn, yields 1.
		/// </summary>
		public int	Compare(object x, object y)
		{
            try
			{
				if(x == null)
					return -1;
				if(y == null)
					return 1;
				
				DefaultConstraint	objX	= (DefaultConstraint)x;
				DefaultConstraint	objY	= (DefaultConstraint)y;
				string strX = objX.ConstraintColumn.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
				string strY = objY.ConstraintColumn.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
				return string.Compare(strX,strY);
			}
			catch(System.Exception e)
			{
				return 1;
			}
		}
	}
	#endregion DefaultConstraint Comparer
	
	#region DefaultConstraintCollection Enumerator

	public class DefaultConstraintEnumerator : System.Collections.IEnumerator
	{
		/// <summary>
		/// Starts at -1, before the first element, so the first MoveNext lands on index 0.
		/// </summary>
		private int		_position	= -1;
		private DefaultConstraintCollection	_defaultConstraints;

		public DefaultConstraintEnumerator(DefaultConstraintCollection defaultConstraints)
		{
			_defaultConstraints = defaultConstraints;
			_position			= -1;
		}

		// Declare the MoveNext method required by IEnumerator:
		public bool MoveNext()
		{
			// Count is read on every call, so the bound follows the collection's current size.
			// With 3 elements the position goes 0, 1, 2, and the fourth call returns false with
			// the position left at 2.
			if(_position < _defaultConstraints.Count - 1)
			{
				_position++;
			return true;
			}
			else
                return false;
		}

		// Declare the Reset method required by IEnumerator:
		public void Reset()
		{
			_position = -1;
		}
	    
        // Declare the Current property required by IEnumerator:
		object System.Collections.IEnumerator.Current
		{
			get
			{
				// Reads through the collection's indexer, which returns null once the position is
				// at or past Count.
				return _defaultConstraints[_position];
			}
		}

        public DefaultConstraint Current
        {
            get
            {
                return _defaultConstraints[_position];
            }
        }
    }

	#endregion DefaultConstraintCollection Enumerator

	#region DefaultConstraintCollection

	public class DefaultConstraintCollection : EntityCollection
	{
		#region Constructor
		public DefaultConstraintCollection() : base()
		{}
		
		public DefaultConstraintCollection(bool sortCollection) : base(sortCollection)
		{}
		
		public DefaultConstraintCollection(bool sortCollection, bool allowDoubleEntry) : base(sortCollection, allowDoubleEntry)
		{}
		
		public DefaultConstraintCollection(bool sortCollection, bool allowDoubleEntry, System.Collections.IComparer comparer) : base(sortCollection, allowDoubleEntry, comparer)
		{}
        #endregion Constructor
		
		#region Properties
		/// <summary>
		/// An index at or past Count yields null instead of throwing, and any smaller index goes
		/// straight to the elements list.
		/// </summary>
		public DefaultConstraint this[int idx]
		{
			get
			{
				if(idx >= this.elements.Count)
					return null;
				else
					return (DefaultConstraint)this.elements[idx];
			}
		}
		#endregion Properties
            
        #region Methods
        public bool Contains(DefaultConstraint defaultConstraint)
		{
			// Presence is decided by the base GetElement returning a non-null result.
			return (this.GetElement(defaultConstraint) != null);
		}
		
		public bool Contains(string name)
		{
			// Matches on the constraint name with StrCmpCultureIns and the true flag, and stops at
			// the first hit.
			foreach(DefaultConstraint obj in this.elements)
			{
				if(mibeDexFormat.StrCmpCultureIns(obj.Name, name, true) == 0)
					return true;
			}
			return false;
		}

		public DefaultConstraint GetItem(string name)
		{			
			// Uses the same name comparison as Contains(string) and returns the first matching
			// constraint, or null when none matches.
			foreach(DefaultConstraint obj in this.elements)
			{
				if(mibeDexFormat.StrCmpCultureIns(obj.Name, name, true) == 0)
					return obj;
			}
			return null;
		}
				
		public DefaultConstraint GetConstraintByColumn(string columnName)
		{			
			// Matches on ConstraintColumn and uses the two-argument form of StrCmpCultureIns,
			// unlike the name lookups.
			foreach(DefaultConstraint obj in this.elements)
			{
				if(mibeDexFormat.StrCmpCultureIns(obj.ConstraintColumn, columnName) == 0)
					return obj;
			}
			return null;
		}
				

		public int Add(DefaultConstraint defaultConstraint)
		{
			return base.Add(defaultConstraint);
		}

		public void Remove(DefaultConstraint defaultConstraint)
		{
            // Removes directly from the elements list rather than going through a base method.
            this.elements.Remove(defaultConstraint);
		}

		public DefaultConstraintEnumerator GetEnumerator()
		{
			// Returns a fresh enumerator on each call, so a foreach over the collection gets typed
			// DefaultConstraint items.
			return new DefaultConstraintEnumerator(this);
		}
        #endregion Methods
        //**************************************************************************
        //Serialize and deserialize methods
        //**************************************************************************
        ///<exclude/>
		/// <summary>
		/// Serialize entities
		/// </summary>
		/// <param name="oWriter"></param>
		/// <param name="iOptions"></param>
		/// <param name="oLog"></param>
		//****************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDex.telneLio.mibeDexLogUtil oLog)
		{
			// The base members are written first, followed by each constraint in current list
			// order, so a reader must consume them in the same sequence.
			try
			{
				//Serialize ObjectEntity members
				base.SerializeEntity(oWriter, iOptions, oLog);
		
				//Serialize each default constraint
				foreach(DefaultConstraint cc in this.elements)
					cc.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch(mibeDex.telneLio.SchemaDataException e)
			{
				// A SchemaDataException passes through unchanged, while any other failure is
				// wrapped under the "errSerializeSaveObjects" message key.
				throw e;
			}
			catch(System.Exception e)
			{
                mibeDex.telneLio.SchemaDataException ex = new mibeDex.telneLio.SchemaDataException("errSerializeSaveObjects", e);           
                throw ex;
			}
		}

		///<exclude/>
		/// <summary>
		/// Deserialize default constraints
		/// </summary>
		/// <param name="oReader"></param>
		/// <param name="comparer"></param>
		/// <param name="iOptions"></param>
		/// <param name="oParent"></param>
		/// <param name="snapshotVersion"></param>
		//****************************************************************
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DefaultConstraintCollection(mibeDexBinaryReader oReader, System.Collections.IComparer comparer, byte iOptions, Table oParent, string snapshotVersion)
		{
			// Reads in a fixed order: sorted flag, duplicate flag, Int32 count, then the
			// constraints. The comparer and flags are set before any element is added, so Add runs
			// with the restored settings.
			this.comparer			= comparer;
			this.isSorted			= oReader.ReadBoolean();
			this.allowDoubleEntries = oReader.ReadBoolean();
			int		count			= oReader.ReadInt32();
			this.elements			= new System.Collections.ArrayList();
			// A count of zero leaves the list empty. Each constraint is read with the same
			// options, parent table and snapshot version.
			for(int i = 0; i < count; i++)
				this.Add(new DefaultConstraint(oReader, iOptions, oParent, snapshotVersion));
		}
	}
	#endregion DefaultConstraintCollection
}
