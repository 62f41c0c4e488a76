/*
 * Holds one check constraint of a table: its definition text, its enabled, checked and
 * not-for-replication flags, the column it is tied to, its kind, a dependency rank and its
 * extended properties. ScriptObject turns the constraint into SQL script through
 * mibeDexScriptObject. When the parent chain allows it, the batch delimiter comes from the
 * database two levels up. SerializeEntity and the reader constructor form a pair that must write
 * and read the same fields in the same order. For stream versions that lack the rank or checked
 * fields, the reader skips them and falls back to defaults.
 */
using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema {
    /// <summary>
    /// The parameterless and name-only constructors leave the three flags and DependOnOtherObject
    /// at false; only the reader constructor fills them from a stream.
    /// </summary>
    public class CheckConstraint : Entity, IExtendedProperty {
        private Boolean bIsNotForReplication;
        private Boolean bIsEnabled;
        private Boolean bIsChecked;
        private String sConstColumn;
        private Boolean bDependOnNonTbl;
        private CheckConstraintType iConsType;
        private String sObjText;
        private Int32 iDependencyRank;

        // properties
        private ExtendedPropertyCollection extendedProperties = null;


        /// <summary>
        /// This form sets the object type itself instead of passing it to the base constructor.
        /// Text and column start as empty strings rather than null, and the rank starts at the
        /// check default.
        /// </summary>
        public CheckConstraint() {
            this.objectType = ObjectType.CheckConstraint;
            this.iConsType = CheckConstraintType.Unknown;
            this.sConstColumn = "";
            this.sObjText = "";

            this.iDependencyRank = DependencyRankDefault.checkRank;

            this.extendedProperties = new ExtendedPropertyCollection();
        }

        public CheckConstraint(String name) : base("", name, ObjectType.CheckConstraint) {
            this.iConsType = CheckConstraintType.Unknown;
            this.sConstColumn = "";
            this.sObjText = "";

            this.iDependencyRank = DependencyRankDefault.checkRank;

            this.extendedProperties = new ExtendedPropertyCollection();
        }

        public String Text {
            get {
                return this.sObjText;
            }
            set {
                this.sObjText = value;
            }
        }

        public Boolean IsEnabled {
            get {
                return this.bIsEnabled;
            }

            set {
                this.bIsEnabled = value;
            }
        }

        public Boolean IsChecked {
            get {
                return this.bIsChecked;
            }

            set {
                this.bIsChecked = value;
            }
        }

        public Boolean IsNotForReplication {
            get {
                return this.bIsNotForReplication;
            }

            set {
                this.bIsNotForReplication = value;
            }
        }

        public Boolean DependOnOtherObject {
            get {
                return this.bDependOnNonTbl;
            }
            set {
                this.bDependOnNonTbl = value;
            }
        }

        public CheckConstraintType ConstraintType {
            get {
                return this.iConsType;
            }
            set {
                this.iConsType = value;
            }
        }

        public String ConstraintColumn {
            get {
                return this.sConstColumn;
            }
            set {
                this.sConstColumn = value;
            }
        }


        /// <summary>
        /// Orders this constraint among other objects by dependency. It starts at
        /// DependencyRankDefault.checkRank and is written to and read back from the serialized
        /// stream.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Int32 DependencyRank {
            get {
                return this.iDependencyRank;
            }
            set {
                this.iDependencyRank = value;
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public override mibeDexScriptChunk ScriptObject(Int64 scriptType, string batchSeparator, SqlServerCompatibility compatibility) {
            return mibeDexScriptObject.Script(this, scriptType, batchSeparator, compatibility, true);
        }

        public override string ScriptObject(long scriptType) {
            // Falls back to GO unless the constraint has both a parent and a grandparent. The
            // grandparent is cast to Database, so the chain is expected to run constraint, table,
            // database. A null chunk yields an empty string rather than null.
            String batchSeparator = "GO";

            if (this.Parent != null && this.Parent.Parent != null)
                batchSeparator = ((Database)this.Parent.Parent).BatchDelimiter;

            mibeDexScriptChunk iscript = mibeDexScriptObject.Script(this, scriptType, batchSeparator);
            if (iscript != null)
                return iscript.Script;
            else
                return "";
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, Byte iOptions, mibeDexLogUtil oLog) {
            try {
                if (oLog != null)
                    oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty", "check constraint " + this.FullName));

                oWriter.Write(this.owner);
                oWriter.Write(this.name);
                oWriter.Write(this.bIsNotForReplication);
                oWriter.Write(this.bIsEnabled);
                oWriter.Write(this.sConstColumn);
                oWriter.Write(this.bDependOnNonTbl);
                // The enum goes out as its Int32 value and is cast back to CheckConstraintType on
                // read.
                oWriter.Write((int)this.iConsType);
                oWriter.Write(this.sObjText);
                // Rank and checked flag are always written here, but the reader only consumes them
                // when the stream version says they are present.
                oWriter.Write(this.iDependencyRank);
                oWriter.Write(this.bIsChecked);

                // ExtendedProperties
                this.extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
            } catch (Exception ex) {
                SchemaDataException exSchData = new SchemaDataException("errSerializeSaveObject", ex);
                throw exSchData;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public CheckConstraint(mibeDexBinaryReader oReader, Byte iOptions, Table oParent, String sVersion) {
            try {
                this.owner = oReader.ReadString();
                this.name = oReader.ReadString();
                this.objectType = ObjectType.CheckConstraint;
                this.parent = oParent;
                this.version = oParent.SqlServerVersion;

                this.bIsNotForReplication = oReader.ReadBoolean();
                this.bIsEnabled = oReader.ReadBoolean();
                this.sConstColumn = oReader.ReadString();
                this.bDependOnNonTbl = oReader.ReadBoolean();
                this.iConsType = (CheckConstraintType)oReader.ReadInt32();
                this.sObjText = oReader.ReadString();

                // Without a stored rank the default applies; with one, the stored value replaces
                // it. For example, a version for which ContainsDepRankCheckDefault returns false
                // keeps checkRank and does not advance the reader.
                this.iDependencyRank = DependencyRankDefault.checkRank;
                if (mibeDexSerializationHelper.ContainsDepRankCheckDefault(sVersion))
                    this.iDependencyRank = oReader.ReadInt32();

                // Streams without the checked field load as checked, since true is the fallback
                // here.
                this.bIsChecked = true;
                if (mibeDexSerializationHelper.ContainsCheckedProperty(sVersion)) {
                    this.bIsChecked = oReader.ReadBoolean();
                }

                // properties
                this.extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
            } catch (Exception ex) {
                SchemaDataException exSchData = new SchemaDataException("errSerializeLoadObject", ex);
                throw exSchData;
            }
        }

        public ExtendedPropertyCollection ExtendedProperties {
            get {
                return this.extendedProperties;
            }
        }


    }
}
