using System;
using System.Collections;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
  #region DefaultBoundColumnEnumerator
  /// <summary>
  /// Enumerator Class for DefaultBoundColumnCollection
  /// </summary>
  public class DefaultBoundColumnEnumerator : IEnumerator
  {
    private int _position;
    private DefaultBoundColumnCollection _defaultBoundColumns;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="defaultBoundColumns">DefaultBoundColumnCollection to enumerate</param>
    public DefaultBoundColumnEnumerator(DefaultBoundColumnCollection defaultBoundColumns)
    {
      _defaultBoundColumns = defaultBoundColumns;
      _position = -1;
    }

    /// <summary>Resets the enumerator to its initial position.</summary>
    public void Reset()
    {
      _position = -1;
    }

    /// <summary>
    /// Returns null after the end, because the indexer maps too-high indexes to null.
    /// </summary>
    object System.Collections.IEnumerator.Current
    {
      get
      {
        return _defaultBoundColumns[_position];
      }
    }

    /// <summary>The current Entity.</summary>
    /// <value>The Entity at the current position.</value>
    public DefaultBoundColumn Current
    {
      get
      {
        return _defaultBoundColumns[_position];
      }
    }

    /// <summary>
    /// Advances the enumerator to the next Entity.
    /// </summary>
    /// <returns>True if the enumerator was successfully advanced to the next Entity; false if the enumerator has passed the end of the collection.</returns>
    public bool MoveNext()
    {
      // For an empty collection the first call returns false.
      if (_position < _defaultBoundColumns.Count - 1)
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

  #region DefaultBoundColumnCollection
  /// <summary>
  /// Stronge typed Collection Class for DefaultBoundColumns. This class extends EntityCollection.
  /// </summary>
  public class DefaultBoundColumnCollection : EntityCollection
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public DefaultBoundColumnCollection()
      : base()
    { }

    /// <summary>
    /// Constructor where you can specify whether the collection should sort itself on adding or not.
    /// </summary>
    /// <param name="sortCollection">Flag, which specifies, whether the collection sorts itself on add of entities or not</param>
    public DefaultBoundColumnCollection(bool sortCollection)
      : base(sortCollection)
    { }

    /// <summary>
    /// Strongly typed Indexer
    /// </summary>
    /// <param name="idx">Index Position</param>
    /// <value>Entitiy instance, or null if the passed in idx is out of bounds.</value>
    public DefaultBoundColumn this[int idx]
    {
      get
      {
        // Only the upper bound is checked. A negative idx throws from ArrayList.
        if (idx >= this.elements.Count)
        {
          return null;
        }
        return (DefaultBoundColumn)this.elements[idx];
      }
    }

    /// <summary>
    /// Adds a DefaultBoundColumn to the DefaultBoundColumnCollection.
    /// </summary>
    /// <param name="defaultBoundColumn">DefaultBoundColumn to add</param>
    /// <returns>Position in the collection where the defaultBoundColumn was added, or -1 if it hasn't been added.</returns>
    public int Add(DefaultBoundColumn defaultBoundColumn)
    {
      // The return is -1 when the base rejects the item, so callers should check it before using
      // it as an index.
      return base.Add(defaultBoundColumn);
    }

    /// <summary>
    /// Returns an enumerator for the DefaultBoundColumnCollection instance
    /// </summary>
    /// <returns>DefaultBoundColumnEnumerator instance</returns>
    public DefaultBoundColumnEnumerator GetEnumerator()
    {
      return new DefaultBoundColumnEnumerator(this);
    }

    #region (De)Serializer
    /// <summary>
    /// Serializes a DefaultBoundColumnCollection instance into a BinaryWriter instance.
    /// </summary>
    /// <param name="oWriter">BinaryWriter instance</param>
    /// <param name="iOptions">mibeDexSchema options</param>
    /// <param name="oLog">Log instance</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
    {
      try
      {
        // The base writes the flags and the count before the items. The constructor below reads
        // the same sequence.
        base.SerializeEntity(oWriter, iOptions, oLog);

        // Serialize every Entity in this collection.
        foreach (DefaultBoundColumn defaultBoundColumn in this.elements)
        {
          defaultBoundColumn.SerializeEntity(oWriter, iOptions, oLog);
        }
      }
      catch (SchemaDataException ex)
      {
        // Already a SchemaDataException, so it is rethrown without being wrapped again.
        throw ex;
      }
      catch (Exception ex)
      {
        SchemaDataException myEx = new SchemaDataException("errSerializeSaveObjects", ex);
        throw myEx;
      }
    }

    /// <summary>
    /// Deserializes a DefaultBoundColumnCollection from a BinaryReader Instance.
    /// </summary>
    /// <param name="oReader">BinaryReader Instance</param>
    /// <param name="comparer">Compare Object for EntityCollection</param>
    /// <param name="iOptions">mibeDexSchema options</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DefaultBoundColumnCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions)
    {
      // Unlike FileGroupCollection, there is no try/catch here. Read errors escape as their
      // original exception types rather than as SchemaDataException.
      this.comparer = comparer;

      // read base class infos
      this.isSorted = oReader.ReadBoolean();
      // Must be set before the Add loop, since Add uses it to decide whether duplicates are
      // rejected.
      this.allowDoubleEntries = oReader.ReadBoolean();

      // Get amount of savedObjects
      int iObjectCount = oReader.ReadInt32();

      this.elements = new ArrayList();

      // Loop to load objects and add them to the collection.
      for (int i = 0; i < iObjectCount; i++)
      {
        // Each item reads its own fields from the shared stream. Any mismatch with the item's
        // write order corrupts all the items that follow.
        this.Add(new DefaultBoundColumn(oReader, iOptions));
      }
    }
    #endregion
  }
  #endregion
}
