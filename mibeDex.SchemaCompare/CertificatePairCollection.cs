using System;
using mibeDex.telneLio;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Collection used to store certificatePair objects for SchemaCompare.
	/// </summary>
	/// <remarks>
	/// CertificatePairCollection derives from common schema compare class EntityPairBaseCollection.
	/// EntityPairBaseCollection handles common methods used by schema's collection classes.
	/// This class also provides custom sorting support.  The default 
	/// sorting is in the way the objects are added to the certificatePair object and finally, to this
	/// collection, but optionally the object may be sorted alphabetically based upon the
	/// name of the left certificate object and then the right certificate object. 
	/// </remarks>
	public class CertificatePairCollection : EntityPairBaseCollection
	{
		#region Internal Search methods
		/// <summary>
		/// Correct only while the list is sorted by CompareTo; items added in update mode can make
		/// the search miss them.
		/// </summary>
		private object BinarySearch(CertificatePair searchEntity)
		{
			// Add check to see if parameter is null or the inner list is null
			if (searchEntity == null)
				return null;
			if (this.oElements == null)
				return null;

			int nFoundOffset = this.oElements.BinarySearch(searchEntity);

			if (nFoundOffset >= 0)
			{
				return this.oElements[nFoundOffset];
			}

			return null;   
		}

		/// <summary>
		/// Returns the first item that Equals the probe, which means the first one with CompareTo
		/// == 0.
		/// </summary>
		private object RegularSearch(CertificatePair searchEntity)
		{
			object result = null;

			if (searchEntity == null)
				return null;
			if (this.oElements == null)
				return null;

			foreach(CertificatePair entity in this.oElements)
			{
				if( entity.Equals(searchEntity) )
				{
					result = entity;
					break;
				}
			}

			return result;
		}

		private object GetElement(CertificatePair entityPair)
		{
			if (bSorted == true)
				return this.BinarySearch(entityPair);
			else
				return this.RegularSearch(entityPair);
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Includes a pair when its left certificate, or else its right one, is in includedObjects.
		/// A null includedObjects excludes every pair. Certificates have no children to cascade to,
		/// so cascadeToChildren is not used.
		/// </summary>
		internal void FlagObjects(DBObjectCollection includedObjects, bool cascadeToChildren)
		{
			foreach(CertificatePair entity in this.oElements)
			{
				if(includedObjects == null)
				{
					entity.IncludeInSynchronization = false;
				}
				else
				{
					DBObject dbObject = null;
					if(entity.LeftEntity != null)
						dbObject = includedObjects.GetItem(entity.LeftEntity.Owner, entity.LeftEntity.Name, entity.LeftEntity.SqlObjectType);
					else if(entity.RightEntity != null)
						dbObject = includedObjects.GetItem(entity.RightEntity.Owner, entity.RightEntity.Name, entity.RightEntity.SqlObjectType);
					if(dbObject != null)
						entity.IncludeInSynchronization = true;
					else
						entity.IncludeInSynchronization = false;
				}
			}
		}
		#endregion

		#region Constructors...
		/// <overload>Initialize an empty object</overload>
		/// <summary>Default object constructor.</summary>
		public CertificatePairCollection() : base()
		{
		}

		/// <summary>Overloaded constructor, Accepts a bool.</summary>
		/// <param name="sortCollection">A bool representing if the collection needs to be sorted.</param>
		public CertificatePairCollection(bool sortCollection) : base (sortCollection)
		{
		}
		#endregion 

		#region Public Methods...
		/// <summary>Returns a CertificatePair object from the collection.</summary>
		/// <param name="idx">An integer representing the zero_based index.</param>
		/// <returns>Returns a CertificatePair object from the collection.</returns>
		public CertificatePair this[int idx]
		{
			get 
			{ 
				// Any index past the end returns null; a negative index is not handled here.
				if(idx >= this.oElements.Count)
				{
					return null;
				}
				return (CertificatePair)this.oElements[idx];
			}
		}
	
		/// <summary>
		/// Used to determine if the collection contains a given certificatePair. 
		/// </summary>
		public bool Contains(CertificatePair certificatePair)
		{
			return !(GetElement(certificatePair) == null);
		}

		/// <summary>
		/// Used to determine if the collection contains a given Certificate. 
		/// </summary>
		public bool Contains(Certificate certificate)
		{
			return !(this.GetItem(certificate) == null);
		}

		/// <summary>
		/// Used to get the Certificate pairing that a given object belongs to. 
		/// </summary>
		/// <returns>Returns a certificatePair, else null if not found.</returns>
		/// Wrapper for GetItemPairing that takes a schema name and object name instead of an Certificate object.
		public CertificatePair GetItem(string owner, string name)
		{
			if (name == null || name == String.Empty)
				return null;

			return GetItem(new Certificate(owner, name));
		}

		/// <summary>
		/// Used to get the Certificate pairing that a given object belongs to. 
		/// </summary>
		/// <returns>Returns a certificatePair, else null if not found.</returns>
		public CertificatePair GetItem(Certificate certificate)
		{
			// Probes with the certificate on both sides, then on the left only, then on the right
			// only, so it matches pairs from either side.
			CertificatePair resultPair = null;

			CertificatePair searchPair = new CertificatePair(certificate, certificate);
			CertificatePair leftPair   = new CertificatePair(certificate, null);
			CertificatePair rightPair  = new CertificatePair(null, certificate);

			resultPair = (CertificatePair)this.GetElement(searchPair);
			if (resultPair == null)
				resultPair = (CertificatePair)this.GetElement(leftPair);
			if (resultPair == null)
				resultPair = (CertificatePair)this.GetElement(rightPair);

			return resultPair;
		}
		
		/// <summary>Wrapper for Add method.</summary>
		/// <remarks>
		/// Inserts the given object into the queue according to the default order or it adds it
		/// to the end if the collection is unsorted.
		/// </remarks>
		public int Add(CertificatePair certificatePair)
		{
			// if the list is not sorted then we need to
			//		get out of here with just a simple add.
			if (bSorted == false)
				return this.oElements.Add(certificatePair);

			// if the update mode is on
			//		We do NOT check the order - just add.
			if (this.bUpdateMode == true)
				return this.oElements.Add(certificatePair);

			// Inserts before the first item that compares greater; items that compare equal stay
			// in the order they were added.
			int i = 0;
			int result;
			foreach(CertificatePair pair in this.oElements)
			{
				result = pair.CompareTo(certificatePair);

				// If the current item is larger then the one passed in we are done.
				if (result > 0)
				{
					break;
				}

				i++;
			}

			// Insert the item in the correct location.
			this.oElements.Insert(i, certificatePair);
			return i;
		}

		/// <summary>
		/// Wrapper for remving a CertificatePair from the collection.
		/// </summary>
		public void Remove(CertificatePair certificatePair)
		{
			this.oElements.Remove(certificatePair);
		}
		
		/// <summary>Wrapper for GetEnumerator method in the Enumerator class.</summary>
		/// <value>Returns a new CertificatePairEnumerator constructed with the current CertificatePairCollection.</value>
		public CertificatePairEnumerator GetEnumerator()
		{
			return new CertificatePairEnumerator(this);
		}
		#endregion
	}
}
