/*
 * Describes a spatial index as a schema object. On top of the inherited index settings it keeps
 * the index type, a bounding box, cells per object, four grid levels and a file group. The reader
 * constructor and SerializeEntity move these values through a binary snapshot in one fixed order,
 * so the two must change together. Scripting goes to mibeDexScriptObject2005, using the owning
 * database's batch delimiter when there is one.
 */
using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
  /// <summary>
  /// Represents a spatial index
  /// </summary>
  public class SpatialIndex : IndexBase
  {
    /// <summary>
    /// Written to the snapshot as a single byte, as are the four grid levels, so only enum values
    /// from 0 to 255 survive a save and load.
    /// </summary>
    private SpatialIndexType  indexType;
    private double boundingBoxXMin;
    private double boundingBoxYMin;
    private double boundingBoxXMax;
    private double boundingBoxYMax;
    private int cellsPerObject;
    private SpatialIndexLevelType level1Grid;
    private SpatialIndexLevelType level2Grid;
    private SpatialIndexLevelType level3Grid;
    private SpatialIndexLevelType level4Grid;
    private string fileGroup;

    /// <summary>
    /// Sets the spatial defaults after base.Init has set the inherited ones: geometry type, an
    /// all-zero bounding box, zero cells per object, no level on any grid and an empty file group.
    /// </summary>
    protected override void Init() 
    {	
      base.Init();

      indexType = SpatialIndexType.Geometry;
      boundingBoxXMin = 0;
      boundingBoxXMax = 0;
      boundingBoxYMin = 0;
      boundingBoxYMax = 0;
      cellsPerObject = 0;
      level1Grid = SpatialIndexLevelType.None;
      level2Grid = SpatialIndexLevelType.None;
      level3Grid = SpatialIndexLevelType.None;
      level4Grid = SpatialIndexLevelType.None;
      fileGroup = string.Empty;
    }

    public SpatialIndex() 
    {
    }

    public SpatialIndex(string name) : base(name) 
    {
    }

    /// <summary>
    /// Rebuilds the index from a snapshot by assigning fields directly, with no base constructor
    /// taking the data. Each read must match the write at the same position in SerializeEntity.
    /// Options and version are only handed on to the nested collections.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public SpatialIndex(mibeDexBinaryReader reader, byte options, string version) 
    {
      try 
      {
        objectType = ObjectType.SpatialIndex;
        owner = reader.ReadString();
        name = reader.ReadString();
        // This is the object's int version, not the version string parameter, which goes to the
        // extended properties.
        this.version = reader.ReadInt32();
        fileGroup = reader.ReadString();
        fillFactor = reader.ReadInt32();
        noStatsRecompute = reader.ReadBoolean();
        padded = reader.ReadBoolean();
        allowPageLock = reader.ReadBoolean();
        allowRowLock = reader.ReadBoolean();
        disabled = reader.ReadBoolean();
        indexType = (SpatialIndexType)reader.ReadByte();
        boundingBoxXMin = reader.ReadDouble();
        boundingBoxYMin = reader.ReadDouble();
        boundingBoxXMax = reader.ReadDouble();
        boundingBoxYMax = reader.ReadDouble();
        cellsPerObject = reader.ReadInt32();
        level1Grid = (SpatialIndexLevelType)reader.ReadByte();
        level2Grid = (SpatialIndexLevelType)reader.ReadByte();
        level3Grid = (SpatialIndexLevelType)reader.ReadByte();
        level4Grid = (SpatialIndexLevelType)reader.ReadByte();
        // index columns
        this.indexColumns = new KeyColumnCollection();
        // A null marker means there were no columns, and the empty collection above is kept, so
        // indexColumns is never null after loading. Any other string means a serialized
        // KeyColumnCollection follows.
        if (reader.ReadString() != null) 
        {		
          indexColumns = new KeyColumnCollection(reader, null, options);
        }

        this.extendedProperties = new ExtendedPropertyCollection(reader, null, options, this, version);
      } 
      catch (Exception ex) 
      {
        // Any read or cast failure, including an early end of stream, surfaces as a
        // SchemaDataException keyed errSerializeLoadObject, with the original exception inside.
        throw new SchemaDataException("errSerializeLoadObject", ex);
      }
    }

    public SpatialIndexType IndexType 
    { 
      get { return indexType; }
      set { indexType = value; }
    }

    public double BoundingBoxXMin 
    { 
      get { return boundingBoxXMin; }
      set { boundingBoxXMin = value; }
    }

    public double BoundingBoxYMin 
    { 
      get { return boundingBoxYMin; }
      set { boundingBoxYMin = value; }
    }

    public double BoundingBoxXMax 
    { 
      get { return boundingBoxXMax; }
      set { boundingBoxXMax = value; }
    }

    public double BoundingBoxYMax 
    { 
      get { return boundingBoxYMax; }
      set { boundingBoxYMax = value; }
    }

    public SpatialIndexLevelType Level1Grid 
    { 
      get { return level1Grid; }
      set { level1Grid = value; }
    }

    public SpatialIndexLevelType Level2Grid 
    { 
      get { return level2Grid; }
      set { level2Grid = value; }
    }

    public SpatialIndexLevelType Level3Grid 
    { 
      get { return level3Grid; }
      set { level3Grid = value; }
    }

    public SpatialIndexLevelType Level4Grid 
    { 
      get { return level4Grid; }
      set { level4Grid = value; }
    }

    public int CellsPerObject 
    { 
      get { return cellsPerObject; }
      set { cellsPerObject = value; }
    }

    public string FileGroup 
    { 
      get { return fileGroup; }
      set { fileGroup = value; }
    }

    /// <summary>
    /// Starts from the delimiter GO and, when the index has a grandparent, takes that object's
    /// BatchDelimiter; the grandparent must then be a Database, or the cast throws. Returns an
    /// empty string when the generator gives back no chunk.
    /// </summary>
    public override string ScriptObject(long scriptType)
    {
      mibeDexScriptChunk oScript;
      string batchDelimiter = "GO";

      if (Parent != null && Parent.Parent != null) 
      {
        batchDelimiter = ((Database)Parent.Parent).BatchDelimiter;
      }
      oScript = mibeDexScriptObject2005.Script(this, scriptType, batchDelimiter,"");
      if (oScript != null)
      {
        return oScript.Script;
      }
      return "";
    }

    /// <summary>
    /// Passes the caller's separator and an empty string to the generator and returns its chunk as
    /// is, which may be null.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
    {
      return mibeDexScriptObject2005.Script(this, scriptType, batchSeparator, String.Empty);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
    {
      try
      {
        if (log != null)
          log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty","spatial index " + this.FullName));
        
        // owner
        writer.Write(owner);
        // name
        writer.Write(name);
        // version
        writer.Write(version);
        // file group
        writer.Write(fileGroup);
        // fill factor
        writer.Write(fillFactor);
        // no recompute statistics
        writer.Write(noStatsRecompute);
        // padded 
        writer.Write(padded);
        // allow page lock
        writer.Write(allowPageLock);
        // allow row lock
        writer.Write(allowRowLock);
        // disabled
        writer.Write(disabled);
        // spatial index type
        writer.Write((byte)indexType);
        // bounding box x min
        writer.Write(boundingBoxXMin);
        // bounding box y min
        writer.Write(boundingBoxYMin);
        // bounding box x max
        writer.Write(boundingBoxXMax);
        // bounding box y max
        writer.Write(boundingBoxYMax);
        // cells per object
        writer.Write(cellsPerObject);
        // level 1 grid
        writer.Write((byte)level1Grid);
        // level 2 grid
        writer.Write((byte)level2Grid);
        // level 3 grid
        writer.Write((byte)level3Grid);
        // level 4 grid
        writer.Write((byte)level4Grid);
        // index columns
        if (indexColumns.Count == 0)
        {
          // The reader constructor takes a null marker as an empty column list; the empty string
          // in the other branch tells it that the columns follow.
          writer.Write((string)null);
        }
        else 
        {
          if (log != null)
            log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty","spatial index columns"));
          
          writer.Write("");
          indexColumns.SerializeEntity(writer, options, log);
        }

        // Extended properties are always written last, matching the final read in the reader
        // constructor.
        extendedProperties.SerializeEntity(writer, options, log);
      }
      catch (Exception ex)
      {
        throw new SchemaDataException("errSerializeSaveObject", ex);
      }
    }
  }
}
