using System;
using System.Collections;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
  /// <summary>
  /// An enumerator for <see cref="mibeDex.ObjectSchema.ColumnCollection"/>.
  /// </summary>
  public class ColumnEnumerator : IEnumerator
  {
    private int _position;
    private ColumnCollection _columns;

    /// <summary>
    /// Constructor. Should never be used explicitely.
    /// </summary>
    public ColumnEnumerator(ColumnCollection columns)
    {
      _columns = columns;
      _position = -1;
    }

    /// <summary>
    /// Reset the enumerator. The next call to MoveNext()
    /// will return the first object in the collection.
    /// </summary>
    public void Reset()
    {
      _position = -1;
    }

    /// <summary>
    /// Reading Current before the first MoveNext gives index -1, which the indexer does not guard
    /// against.
    /// </summary>
    object IEnumerator.Current { get { return _columns[_position]; } }

    /// <summary>
    /// The current <see cref="mibeDex.ObjectSchema.Column"/>
    /// </summary>
    public Column Current { get { return _columns[_position]; } }


    /// <summary>
    /// Increment the enumurator to the next position, and return if there are more elements.
    /// </summary>
    public bool MoveNext()
    {
      if (_position < _columns.Count - 1)
      {
        _position++;
        return true;
      }
      else
        return false;
    }
  }

  /// <summary>
  /// Represents a collection of <see cref="mibeDex.ObjectSchema.Column"/> objects.
  /// </summary>
  public class ColumnCollection : EntityCollection
  {
    /// <summary>
    /// Default contructor. Creates a collection of type see <see cref="EntityCollection"/>
    /// </summary>
    public ColumnCollection() 
    {
    }

    /// <summary>
    /// Creates a collection of type see <see cref="EntityCollection"/>
    /// </summary>
    /// <param name="sortCollection">defines wether to ensure sorted order by setting this flag
    /// you also set the comparer to <see cref="mibeDexNameComparer"/></param>
    public ColumnCollection(bool sortCollection) : base(sortCollection) 
    {
    }

    /// <summary>
    /// Creates a collection of type see <see cref="EntityCollection"/>
    /// </summary>
    /// <param name="sortCollection">defines wether to ensure sorted order by setting this flag
    /// you also set the comparer to <see cref="mibeDexNameComparer"/></param>
    /// <param name="allowDoubleEntry">defines wether to allow adding double entries</param>
    public ColumnCollection(bool sortCollection, bool allowDoubleEntry) : base(sortCollection, allowDoubleEntry) 
    {
    }

    /// <summary>
    /// Creates a collection of type see <see cref="EntityCollection"/>
    /// </summary>
    /// <param name="sortCollection">defines wether to ensure sorted order by setting this flag
    /// you also set the comparer to <see cref="mibeDexNameComparer"/></param>
    /// <param name="allowDoubleEntry">defines wether to allow adding double entries</param>
    /// <param name="comparer">defines the comparer used to check double entry and sort collection</param>
    public ColumnCollection(bool sortCollection, bool allowDoubleEntry, IComparer comparer) 
      : base(sortCollection, allowDoubleEntry, comparer) 
    {
    }


    /// <summary>
    /// Returns the <see cref="Column"/> at position _idx_ in the collection.
    /// </summary>
    /// <param name="idx"></param>
    public Column this[int idx] 
    {
      get 
      {	
        if (idx >= elements.Count) return null;
        return (Column)(elements[idx]);
      }
    }

    public bool Contains(Column column) 
    {
      return (this.GetElement(column) != null);
    }

    public bool Contains(string name) 
    {
      // Column keys use an empty owner; only the name identifies a column.
      Entity tmp = new Entity("", name, ObjectType.Column);
      return (this.GetElement(tmp) != null);
    }

    public Column GetItem(string name) 
    {
      Entity tmp = new Entity("", name, ObjectType.Column);
      return (Column)this.GetElement(tmp);
    }

    public int IndexOf(string name) 
    {
      int ret = -1;

      // A null or empty name returns -1 without scanning.
      if (name == null | name == string.Empty) 
      {
        return ret;
      }

      foreach (Column col in elements) 
      {
        ret++;
        // Equality goes through Column.Equals against a name-only column, not the collection
        // comparer, so the match rule can differ from Contains.
        if (col.Equals(new Column(name))) 
        {
          return ret;
        }
      }
      return -1;
    }

    /// <summary>
    /// Add a new column object to the current collection.
    /// </summary>
    /// <param name="column">
    /// Instance of the column to be added.
    /// </param>
    public new int Add(Column column) 
    {
      return base.Add(column);
    }


    /// <summary>
    /// Remove a column from the current collection.
    /// </summary>
    /// <param name="column">
    /// The column to be removed.
    /// </param>
    public void Remove(Column column) 
    {
      this.elements.Remove(column);
    }

    /// <summary>
    /// Return an enumerator object for enumerating over column objects
    /// in the current collection.
    /// </summary>
    public new ColumnEnumerator GetEnumerator() 
    {
      return new ColumnEnumerator(this);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, CollationDictionary collationDictionary, mibeDexLogUtil oLog)
    {	
      try 
      {
        // The base header of flags and count must come before the columns; the reading constructor
        // reads them in that order.
        base.SerializeEntity(oWriter, iOptions, oLog);
        foreach (Column oColumn in elements) 
        {
          oColumn.SerializeEntity(oWriter, iOptions, collationDictionary, oLog);
        }
      }
      catch (SchemaDataException sdex) 
      {
        throw sdex;
      }
      catch (Exception ex) 
      {
        SchemaDataException sdex = new SchemaDataException("errSerializeSaveObjects", ex);
        throw sdex;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public ColumnCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, 
      Table oParent, string snapshotVersion, CollationDictionary collationDictionary) 
    {
      // Unlike the schema loader, read errors here are not wrapped and reach the caller as-is.
      this.comparer = comparer;
      this.isSorted = oReader.ReadBoolean();
      this.allowDoubleEntries = oReader.ReadBoolean();
      int iElementCount = oReader.ReadInt32();
      this.elements = new ArrayList();
        
      for (int i=0; i<iElementCount; i++)
      {
        Add(new Column(oReader, iOptions, oParent, snapshotVersion, collationDictionary));
      }
    }
  }
}
