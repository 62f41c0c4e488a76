using System;
using System.Collections;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
  #region DependencyEntityEnumerator
  /// <summary>
  /// Enumerator Class for DependencyEntityCollection
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal class DependencyEntityEnumerator : IEnumerator
  {
    private int _position;
    private DependencyEntityCollection _depEntities;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="depEntities">DependencyEntityCollection to enumerate</param>
    public DependencyEntityEnumerator(DependencyEntityCollection depEntities)
    {
      _depEntities = depEntities;
      _position = -1;
    }

    /// <summary>Resets the enumerator to its initial position.</summary>
    public void Reset()
    {
      _position = -1;
    }

    object System.Collections.IEnumerator.Current
    {
      get
      {
        // The non-generic Current goes through the indexer, so reading it past the end returns
        // null instead of throwing.
        return _depEntities[_position];
      }
    }

    /// <summary>The current Entity.</summary>
    /// <value>The Entity at the current position.</value>
    internal DependencyEntity Current
    {
      get
      {
        return _depEntities[_position];
      }
    }

    /// <summary>
    /// Advances the enumerator to the next Entity.
    /// </summary>
    /// <returns>True if the enumerator was successfully advanced to the next Entity; false if the enumerator has passed the end of the collection.</returns>
    public bool MoveNext()
    {
      // For an empty list, Count - 1 is -1, so MoveNext fails at once.
      if (_position < _depEntities.Count - 1)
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
  #endregion

  #region DependencyEntityCollection
  /// <summary>
  /// Stronge typed Collection Class for DependencyEntities.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal class DependencyEntityCollection : IEnumerable
  {
    /// <summary>
    /// Unlike the other collections, this one is not an EntityCollection. It has no sorting, no
    /// duplicate check and no serialization.
    /// </summary>
    System.Collections.ArrayList oElements;

    /// <summary>
    /// Constructor
    /// </summary>
    public DependencyEntityCollection()
    {
      oElements = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Regular Search for a DependencyEntity instance in the elements of this collection
    /// </summary>
    /// <param name="searchEntity">DependencyEntity instance with search values</param>
    /// <returns>If found, the actual DependencyEntity instance, otherwise null</returns>
    private object RegularSearch(DependencyEntity searchEntity)
    {
      object result = null;

      // A null search value returns null, so Contains(null) is false even if a null was added.
      if (searchEntity == null)
      {
        return null;
      }

      if (this.oElements == null)
      {
        return null;
      }

      foreach (DependencyEntity entity in this.oElements)
      {
        // Equals on the DependencyEntity decides a match. The first match wins when there are
        // duplicates.
        if (entity.Equals(searchEntity))
        {
          result = entity;
          break;
        }
      }

      return result;
    }


    /// <summary>
    /// Strongly typed Indexer
    /// </summary>
    /// <param name="idx">Index Position</param>
    /// <value>Entitiy instance, or null if the passed in idx is out of bounds.</value>
    internal DependencyEntity this[int idx]
    {
      get
      {
        // Only the upper bound is checked. A negative index throws.
        if (idx >= this.oElements.Count)
        {
          return null;
        }
        return (DependencyEntity)this.oElements[idx];
      }
    }

    /// <summary>
    /// Checks if a DependencyEntity with values eaqual to the passed in DependencyEntity instance is in the collection.
    /// </summary>
    /// <param name="depEntity">DependencyEntity with search values</param>
    /// <returns>True if found, false otherwise</returns>
    internal bool Contains(DependencyEntity depEntity)
    {
      return !(RegularSearch(depEntity) == null);
    }

    /// <summary>
    /// Adds a DependencyEntity to the DependencyEntityCollection.
    /// </summary>
    /// <param name="depEntity">DependencyEntity to add</param>
    /// <returns>Position in the collection where the DependencyEntity was added.</returns>
    internal int Add(DependencyEntity depEntity)
    {
      // Duplicates are allowed. The return value is the ArrayList index, which is never -1.
      return oElements.Add(depEntity);
    }

    /// <summary>
    /// Removes a DependencyEntity from the DependencyEntityCollection.
    /// </summary>
    /// <param name="depEntity">DependencyEntity to remove</param>
    internal void Remove(DependencyEntity depEntity)
    {
      this.oElements.Remove(depEntity);
    }

    /// <summary>
    /// Returns an enumerator for the DependencyEntityCollection instance
    /// </summary>
    /// <returns>DependencyEntityEnumerator instance</returns>
    internal DependencyEntityEnumerator GetEnumerator()
    {
      return new DependencyEntityEnumerator(this);
    }

    /// <summary>
    /// Clears this collection from all contained elements
    /// </summary>
    internal void Clear()
    {
      if (this.oElements != null)
      {
        this.oElements.Clear();
      }
    }

    internal int Count
    {
      get
      {
        return oElements.Count;
      }
    }

    #region IEnumerable Members

    /// <summary>
    /// The explicit implementation gives the raw ArrayList enumerator. A foreach through
    /// IEnumerable therefore does not use DependencyEntityEnumerator.
    /// </summary>
    System.Collections.IEnumerator IEnumerable.GetEnumerator()
    {
      if(this.oElements != null)
      {
        return this.oElements.GetEnumerator();
      }

      // Only reached if the list is null. The constructor always creates it, so in practice this
      // is not hit.
      return null;
    }

    #endregion
  }
  #endregion
}
