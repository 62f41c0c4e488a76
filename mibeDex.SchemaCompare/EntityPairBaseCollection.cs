using System;
using System.Collections;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Common base of the pair collections: holds the pairs in a list that is kept in CompareTo
	/// order when the collection is sorted, and flags pairs by their relation.
	/// </summary>
	public class EntityPairBaseCollection : IEnumerable
	{
		#region Protected Members
		/// <summary>
		/// The pairs of the collection.
		/// </summary>
		protected ArrayList oElements;

		/// <summary>
		/// True when the pairs are kept in CompareTo order, so searches may use a binary search.
		/// </summary>
		protected bool bSorted;

		/// <summary>
		/// True between BeginUpdate and EndUpdate: adds append without keeping the order.
		/// </summary>
		protected bool bUpdateMode;
		#endregion

		#region Constructors
		/// <summary>
		/// An unsorted collection.
		/// </summary>
		public EntityPairBaseCollection() : this(false)
		{
		}

		/// <summary>
		/// A collection that keeps its pairs sorted when sortCollection is true.
		/// </summary>
		public EntityPairBaseCollection(bool sortCollection)
		{
			this.oElements = new ArrayList();
			this.bSorted = sortCollection;
			this.bUpdateMode = false;
		}
		#endregion

		#region Public Members
		/// <summary>
		/// The number of pairs in the collection.
		/// </summary>
		public int Count
		{
			get { return this.oElements.Count; }
		}

		/// <summary>
		/// Sorts the pairs by their own CompareTo.
		/// </summary>
		public void Sort()
		{
			this.oElements.Sort();
		}

		/// <summary>
		/// Adds append without sorting until EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
			this.bUpdateMode = true;
		}

		/// <summary>
		/// Adds keep the order again.
		/// </summary>
		public void EndUpdate()
		{
			this.bUpdateMode = false;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.oElements.GetEnumerator();
		}
		#endregion

		#region Internal Members
		/// <summary>
		/// Includes in the synchronization the pairs whose relation is one of the bits of
		/// includedRelationTypes and excludes the others.
		/// </summary>
		internal void FlagObjects(int includedRelationTypes)
		{
			foreach (EntityPairBase pair in this.oElements)
			{
				pair.IncludeInSynchronization = (((int)pair.ObjectRelation & includedRelationTypes) != 0);
			}
		}
		#endregion
	}
}
