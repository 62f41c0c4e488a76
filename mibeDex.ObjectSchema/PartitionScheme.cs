/*
 * Describes a partition scheme: the partition function it maps, the filegroups its partitions go
 * to, the next-used filegroup and its extended properties. ScriptObject hands the scheme to
 * mibeDexScriptObject2005, using the parent database's batch delimiter when a parent is set.
 * SerializeEntity and the reader constructor must agree on a layout in which a string marker tells
 * whether a filegroup list follows. This lets a null list and an empty list survive a round trip
 * as different values.
 */
using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema {
    public class PartitionScheme : Entity, IExtendedProperty {
        /// <summary>
        /// Null until set. FileGroups hands out this same array, so a caller that changes its
        /// elements changes the scheme.
        /// </summary>
        private String[] fileGroups;
        private String sNextUsedFileGroup;
        private String sPartitionFunction;
        // properties
        private ExtendedPropertyCollection extendedProperties = null;


        public PartitionScheme() {
            this.fileGroups = null;
            this.sNextUsedFileGroup = String.Empty;
            this.sPartitionFunction = String.Empty;

            this.extendedProperties = new ExtendedPropertyCollection();
        }

        public PartitionScheme(String name) : base("", name, ObjectType.PartitionScheme) {
            this.fileGroups = null;
            this.sNextUsedFileGroup = String.Empty;
            this.sPartitionFunction = String.Empty;

            this.extendedProperties = new ExtendedPropertyCollection();
        }

        public String[] FileGroups {
            get {
                return this.fileGroups;
            }
            set {
                this.fileGroups = value;
            }
        }

        public String NextUsedFileGroup {
            get {
                return this.sNextUsedFileGroup;
            }
            set {
                this.sNextUsedFileGroup = value;
            }
        }

        public String PartitionFunction {
            get {
                return this.sPartitionFunction;
            }
            set {
                this.sPartitionFunction = value;
            }
        }

        public ExtendedPropertyCollection ExtendedProperties {
            get {
                return this.extendedProperties;
            }
        }

        public override string ScriptObject(long scriptType) {
            // Defaults to GO. When a parent is present it is cast to Database, so a scheme is
            // expected to hang directly off a database. A null chunk gives an empty string.
            String batchSeparator = "GO";

            if (this.Parent != null)
                batchSeparator = ((Database)this.Parent).BatchDelimiter;

            mibeDexScriptChunk chunk = mibeDexScriptObject2005.Script(this, scriptType, batchSeparator, mibeDexScriptType.Object, String.Empty);
            if (chunk != null)
                return chunk.Script;
            else
                return "";
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, Byte iOptions, mibeDexLogUtil oLog) {
            try {
                if (oLog != null)
                    oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "partition scheme " + this.FullName));

                oWriter.Write(this.owner);
                oWriter.Write(this.name);
                oWriter.Write(this.sNextUsedFileGroup);
                oWriter.Write(this.sPartitionFunction);

                // A null string marks a missing list; an empty string marks a present one and is
                // followed by its length and each name. Example: {"a", "b"} is written as "", 2,
                // "a", "b", while an empty array is written as "", 0.
                if (this.fileGroups == null)
                    oWriter.Write((String)null);
                else {
                    oWriter.Write("");
                    oWriter.Write(this.fileGroups.Length);
                    for (Int32 i = 0; i < this.fileGroups.Length; i++) {
                        oWriter.Write(this.fileGroups[i]);
                    }
                }

                // properties
                this.extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
            } catch (Exception ex) {
                SchemaDataException exSchData = new SchemaDataException("errSerializeSavePScheme", ex);
                throw exSchData;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PartitionScheme(mibeDexBinaryReader oReader, Byte iOptions, Database oParent, String sVersion) {
            try {
                this.objectType = ObjectType.PartitionScheme;
                this.parent = oParent;
                this.version = oParent.SqlServerVersion;
                this.owner = oReader.ReadString();
                this.name = oReader.ReadString();
                this.sNextUsedFileGroup = oReader.ReadString();
                this.sPartitionFunction = oReader.ReadString();

                // The marker's value is not kept; only whether it is null decides if a count and
                // names follow. A count of 0 yields an empty array, not null.
                if (oReader.ReadString() == null)
                    this.fileGroups = null;
                else {
                    int iGroups = oReader.ReadInt32();
                    this.fileGroups = new String[iGroups];

                    for (Int32 i = 0; i < iGroups; i++) {
                        this.fileGroups[i] = oReader.ReadString();
                    }
                }

                // properties
                this.extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
            } catch (Exception ex) {
                SchemaDataException exSchData = new SchemaDataException("errSerializeLoadPScheme", ex);
                throw exSchData;
            }
        }



    }
}
