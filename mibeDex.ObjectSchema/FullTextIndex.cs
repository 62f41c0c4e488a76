/*
 * Keeps the settings of a full-text index that belongs to a table, and saves and loads them as a
 * binary record. The public constructor fills in defaults. The reader constructor reads the fields
 * in the same order that SerializeEntity writes them. It then reads a column count and that many
 * column records, and each column reads itself from the same reader. ScriptObject uses the
 * script-type bit flags to choose between create and alter scripting and passes the work to
 * mibeDexScriptObject. Any failure while reading or writing is raised as a SchemaDataException
 * that keeps the original exception as its inner error.
 */
namespace mibeDex.ObjectSchema
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using mibeDex;
    using mibeDex.telneLio;

    public class FullTextIndex : Entity
    {
        private string catalogName;
        private string ftUniqueIndex;
        private ChangeTrackingEnum changeTracking;
        private bool isEnabled;
        private string fileGroup;
        private string stopListName;
        private StopListType stopListType;
        private List<FullTextIndexColumn> columns;

        /// <summary>
        /// The base entity gets an empty owner and name. The defaults are automatic change
        /// tracking, enabled, a system stoplist, empty catalog, filegroup and stoplist names, and
        /// no columns.
        /// </summary>
        public FullTextIndex(Table parent) : base(string.Empty, string.Empty, ObjectType.FullTextIndex)
        {
            this.parent = parent;
            this.catalogName = string.Empty;
            this.ftUniqueIndex = string.Empty;
            this.changeTracking = ChangeTrackingEnum.Auto;
            this.isEnabled = true;
            this.fileGroup = string.Empty;
            this.stopListType = StopListType.System;
            this.stopListName = string.Empty;
            this.columns = new List<FullTextIndexColumn>();
        }

        /// <summary>
        /// The read order here must match the write order in SerializeEntity field for field. If
        /// one changes without the other, every later field is misread. The version string is
        /// passed to each column and is separate from the integer read into this.version.
        /// </summary>
        internal FullTextIndex(mibeDexBinaryReader reader, Table parent, byte options, string version)
        {
            try
            {
                this.parent = parent;
                this.objectType = ObjectType.FullTextIndex;
                this.version = reader.ReadInt32();
                this.catalogName = reader.ReadString();
                this.ftUniqueIndex = reader.ReadString();
                // Change tracking and stoplist type are stored as single bytes, so their enum
                // values must fit in 0 to 255 to survive a save and load.
                this.changeTracking = (ChangeTrackingEnum) reader.ReadByte();
                this.isEnabled = reader.ReadBoolean();
                this.fileGroup = reader.ReadString();
                this.stopListType = (StopListType) reader.ReadByte();
                this.stopListName = reader.ReadString();
                this.columns = new List<FullTextIndexColumn>();
                // The column count comes before the column records. A count of zero leaves the
                // list empty.
                int num = reader.ReadInt32();
                for (int i = 0; i < num; i++)
                {
                    FullTextIndexColumn item = new FullTextIndexColumn(reader, options, version);
                    this.columns.Add(item);
                }
            }
            catch (Exception exception)
            {
                // Any read failure, including running off the end of the stream, is raised as this
                // one exception type with the cause kept inside.
                SchemaDataException e = new SchemaDataException("errSerializeLoadObject", exception);
                throw e;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
        {
            try
            {
                if (log != null)
                {
                    // The log message names the parent table's full name, not the index.
                    log.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "full-text index " + this.parent.FullName));
                }
                writer.Write(this.version);
                writer.Write(this.catalogName);
                writer.Write(this.ftUniqueIndex);
                writer.Write((byte) this.changeTracking);
                writer.Write(this.isEnabled);
                writer.Write(this.fileGroup);
                writer.Write((byte) this.stopListType);
                writer.Write(this.stopListName);
                // The count is written first so that the reader knows how many column records
                // follow.
                writer.Write(this.columns.Count);
                foreach (FullTextIndexColumn column in this.columns)
                {
                    column.SerializeEntity(writer, options, log);
                }
            }
            catch (Exception exception)
            {
                SchemaDataException e = new SchemaDataException("errSerializeSaveSchema", exception);
                throw e;
            }
        }

        public override string ScriptObject(long scriptType)
        {
            mibeDexScriptChunk chunk = null;
            string terminator = "GO";
            // Bit 2 (create) is tested before bit 1 (alter). With both set, as in scriptType 3,
            // only create scripting runs. With neither set, chunk stays null and the method
            // returns an empty string.
            if ((scriptType & 2L) != 0L)
            {
                chunk = mibeDexScriptObject.Script(this, scriptType, terminator, FullTextScriptingOptions.CreateOnly);
            }
            else if ((scriptType & 1L) != 0L)
            {
                chunk = mibeDexScriptObject.Script(this, scriptType, terminator, FullTextScriptingOptions.AlterOnly);
            }
            if (chunk == null)
            {
                return "";
            }
            return chunk.Script;
        }

        public string CatalogName
        {
            get
            {
                return this.catalogName;
            }
            set
            {
                this.catalogName = value;
            }
        }

        public string UniqueIndex
        {
            get
            {
                return this.ftUniqueIndex;
            }
            set
            {
                this.ftUniqueIndex = value;
            }
        }

        public ChangeTrackingEnum ChangeTracking
        {
            get
            {
                return this.changeTracking;
            }
            set
            {
                this.changeTracking = value;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                this.isEnabled = value;
            }
        }

        public string FileGroup
        {
            get
            {
                return this.fileGroup;
            }
            set
            {
                this.fileGroup = value;
            }
        }

        public StopListType StopListType
        {
            get
            {
                return this.stopListType;
            }
            set
            {
                this.stopListType = value;
            }
        }

        public string CustomStopListName
        {
            get
            {
                return this.stopListName;
            }
            set
            {
                this.stopListName = value;
            }
        }

        /// <summary>
        /// The getter returns the live list, so callers add or remove columns on it directly.
        /// Whatever it holds is what SerializeEntity writes.
        /// </summary>
        public List<FullTextIndexColumn> IndexColumns
        {
            get
            {
                return this.columns;
            }
        }
    }
}
