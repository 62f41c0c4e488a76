using System;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Class for a full text index column
  /// </summary>
  public sealed class FullTextIndexColumn : Entity
	{
		private string language;
		private int lcid;
    private string typeColumnName;

		private void Init()
		{
			// Empty strings rather than null, so SerializeEntity can write them without a null
			// value.
			language = string.Empty;
			lcid = 0;
      typeColumnName = string.Empty;
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public FullTextIndexColumn()
		{
			Init();

      objectType = ObjectType.Columns;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="column">Name of column</param>
		/// <param name="language">Language</param>
    /// <param name="typeColumnName">Type column name</param>
    public FullTextIndexColumn(string column, string language, string typeColumnName)
			: base(string.Empty, column, ObjectType.Columns)
		{
			// lcid is not set here and keeps its default of 0 until the Lcid setter is used.
			this.language = language;
			this.typeColumnName = typeColumnName;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="column">Name of column</param>
		public FullTextIndexColumn(string column)
			: this(column, string.Empty, string.Empty)
		{}

    /// <summary>
    /// Constructor for deserializing
    /// </summary>
    /// <param name="reader">BinaryReader instance</param>
    /// <param name="options">mibeDexSchema options</param>
    internal FullTextIndexColumn(mibeDexBinaryReader reader, byte options, string version)
		{
      // This constructor does not call Init, so every field must be read here or it stays at its
      // default.
      objectType = ObjectType.Columns;

      // Reads in the same order SerializeEntity writes. The version parameter string is not used;
      // the int version comes from the stream.
      name = reader.ReadString();
      this.version = reader.ReadInt32();
			language = reader.ReadString();
			lcid = reader.ReadInt32();
      typeColumnName = reader.ReadString();
		}

		/// <summary>
		/// Language
		/// </summary>
		public string Language
		{
			get
			{
				return language;
			}
			set
			{
				language = value;
			}
		}

		/// <summary>
		/// LCID
		/// </summary>
		public int Lcid
		{
			get
			{
				return lcid;
			}
			set
			{
				lcid = value;
			}
		}

    /// <summary>
    /// Type column name
    /// </summary>
    public string TypeColumnName
    {
      get
      {
        return typeColumnName;
      }
      set
      {
        typeColumnName = value;
      }
    }

    /// <summary>
    /// Serializes a FullTextIndexColumn
    /// </summary>
    /// <param name="writer">BinaryWriter</param>
    /// <param name="options">mibeDexSchema options</param>
    /// <param name="log">Log instance</param>
    public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
		{
      // Field order here must match the deserializing constructor exactly: name, version,
      // language, lcid, typeColumnName. Reordering or adding a field on one side only shifts every
      // later read.
      writer.Write(name);
      writer.Write(version);
      writer.Write(language);
			writer.Write(lcid);
      writer.Write(typeColumnName);
		}

	}
}
