using System;
using System.Collections;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
  #region FileGroupEnumerator
  /// <summary>
  /// Enumerator Class for FileGroupCollection
  /// </summary>
  public class FileGroupEnumerator : IEnumerator
  {
    private int _position;
    private FileGroupCollection _fileGroups;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="fileGroups">FileGroupCollection to enumerate</param>
    public FileGroupEnumerator(FileGroupCollection fileGroups)
    {
      _fileGroups = fileGroups;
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
        // Before the first MoveNext, position is -1, so this throws rather than returning null.
        return _fileGroups[_position];
      }
    }

    /// <summary>The current Entity.</summary>
    /// <value>The Entity at the current position.</value>
    public FileGroup Current
    {
      get
      {
        return _fileGroups[_position];
      }
    }

    /// <summary>
    /// Advances the enumerator to the next Entity.
    /// </summary>
    /// <returns>True if the enumerator was successfully advanced to the next Entity; false if the enumerator has passed the end of the collection.</returns>
    public bool MoveNext()
    {
      // For an empty collection, Count - 1 is -1, so the first call returns false. The enumerator
      // does not notice changes made to the collection while it runs.
      if (_position < _fileGroups.Count - 1)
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

  #region FileGroupCollection
  /// <summary>
  /// Stronge typed Collection Class for FileGroups. This class extends EntityCollection.
  /// </summary>
  public class FileGroupCollection : EntityCollection
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public FileGroupCollection()
      : base()
    {}

    /// <summary>
    /// Constructor where you can specify whether the collection should sort itself on adding or not.
    /// </summary>
    /// <param name="sortCollection">Flag, which specifies, whether the collection sorts itself on add of entities or not</param>
    public FileGroupCollection(bool sortCollection)
      : base(sortCollection)
    {}

    /// <summary>
    /// Strongly typed Indexer
    /// </summary>
    /// <param name="idx">Index Position</param>
    /// <value>Entitiy instance, or null if the passed in idx is out of bounds.</value>
    public FileGroup this[int idx]
    {
      get
      {
        // Only the upper bound is checked. A negative idx reaches ArrayList and throws
        // ArgumentOutOfRangeException instead of returning null.
        if (idx >= this.elements.Count)
        {
          return null;
        }
        return (FileGroup)this.elements[idx];
      }
    }

    /// <summary>
    /// Checks if a FileGroup with values eaqual to the passed in FileGroup instance is in the collection.
    /// </summary>
    /// <param name="fileGroup">FileGroup with search values</param>
    /// <returns>True if found, false otherwise</returns>
    public bool Contains(FileGroup fileGroup)
    {
      return !(GetElement(fileGroup) == null);
    }

    /// <summary>
    /// Checks if a FileGroup with a name equal to the passed in name is in the collection.
    /// </summary>
    /// <param name="name">FileGroupName to search for</param>
    /// <returns>True if found, false otherwise</returns>
    public bool Contains(string name)
    {
      Entity searchEntity = new Entity("", name, ObjectType.FileGroups);
      return !(GetElement(searchEntity) == null);
    }

    /// <summary>
    /// Retrieves a FileGroup with a name equal to the passed in name.
    /// </summary>
    /// <param name="name">FileGroup Name to search for</param>
    /// <returns>FileGroup with equal name or null</returns>
    public FileGroup GetItem(string name)
    {
      Entity searchEntity = new Entity("", name, ObjectType.FileGroups);
      return (FileGroup)GetElement(searchEntity);
    }

    /// <summary>
    /// Adds a FileGroup to the FileGroupCollection.
    /// </summary>
    /// <param name="fileGroup">FileGroup to add</param>
    /// <returns>Position in the collection where the fileGroup was added, or -1 if it hasn't been added.</returns>
    public int Add(FileGroup fileGroup)
    {
      return base.Add(fileGroup);
    }

    /// <summary>
    /// Removes a FileGroup from the FileGroupCollection.
    /// </summary>
    /// <param name="fileGroup">FileGroup to remove</param>
    public void Remove(FileGroup fileGroup)
    {
      // Remove goes straight to the list, so it removes by Equals on the instance and never fails
      // when the item is absent.
      this.elements.Remove(fileGroup);
    }

    /// <summary>
    /// Returns an enumerator for the FileGroupCollection instance
    /// </summary>
    /// <returns>FileGroupEnumerator instance</returns>
    public FileGroupEnumerator GetEnumerator()
    {
      return new FileGroupEnumerator(this);
    }

    #region (De)Serializer
    /// <summary>
    /// Serializes a FileGroupCollection instance into a BinaryWriter instance.
    /// </summary>
    /// <param name="oWriter">BinaryWriter instance</param>
    /// <param name="iOptions">mibeDexSchema options</param>
    /// <param name="oLog">Log instance</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
    {
      try
      {
        // The base writes the sorted flag, the duplicate flag and the count first. The loop then
        // writes each item, and the deserializing constructor reads them back in that same order.
        base.SerializeEntity(oWriter, iOptions, oLog);

        // Serialize every Entity in this collection.
        foreach (FileGroup fileGroup in this.elements)
        {
          fileGroup.SerializeEntity(oWriter, iOptions, oLog);
        }
      }
      catch (SchemaDataException ex)
      {
        // SchemaDataException is rethrown as is so it does not get wrapped twice. Note that "throw
        // ex" resets its stack trace.
        throw ex;
      }
      catch (Exception ex)
      {
        SchemaDataException myEx = new SchemaDataException("errSerializeSaveObjects", ex);
        throw myEx;
      }
    }

    /// <summary>
    /// Deserializes a FileGroupCollection from a BinaryReader Instance.
    /// </summary>
    /// <param name="oReader">BinaryReader Instance</param>
    /// <param name="comparer">Compare Object for EntityCollection</param>
    /// <param name="iOptions">mibeDexSchema options</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public FileGroupCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, string sVersion)
    {
      try
      {
        this.comparer = comparer;

        // read base class infos
        this.isSorted = oReader.ReadBoolean();
        // These two flags must be set before the Add loop, because Add uses them to decide sorting
        // and whether to reject duplicates.
        this.allowDoubleEntries = oReader.ReadBoolean();

        // Get amount of savedObjects
        int iObjectCount = oReader.ReadInt32();

        // Add may return -1 and skip an item, for example a duplicate when duplicates are not
        // allowed. The loaded count can then be lower than iObjectCount.
        this.elements = new ArrayList();

        // Loop to load objects and add them to the collection.
        for (int i = 0; i < iObjectCount; i++)
        {
          this.Add(new FileGroup(oReader, iOptions, oParent, sVersion));
        }
      }
      catch (SchemaDataException ex)
      {
        throw ex;
      }
      catch (Exception ex)
      {
        throw new SchemaDataException("errSerializeLoadObjects", ex);
      }
    }
    #endregion
  }
  #endregion
}
