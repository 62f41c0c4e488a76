/*
 * Holds one permission entry (the granted object, the grantee, protect and action types, grantor,
 * securable class and an application-role flag) and turns it into a script or a binary record.
 * SerializeEntity writes the fields in a fixed order, and the reading constructor consumes them in
 * that same order, rebuilding the granted object and grantee from their owner, name, object type
 * and column. Equals compares permissions by content rather than by name, since every instance,
 * whether built or loaded, carries its own GUID name. Scripting goes through mibeDexScriptObject,
 * with the batch separator supplied by the caller or taken from the parent database.
 */
using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema {
    /// <summary>
    /// One GRANT, DENY or REVOKE entry; it has no real name, so each instance gets a random GUID as
    /// its name.
    /// </summary>
    public class Permission : Entity {
        private PermissionObject _permissionObject;
        private PermissionGrantee _permissionGrantee;
        private PermissionProtectType iProtectType;
        private PermissionActionType iActionType;
        private String sGrantor;
        private PermissionSecurableClass permClass;
        private Boolean isApplRole;

        /// <summary>
        /// Each call draws a new GUID, so two default-built permissions never share a name even
        /// when every other field matches.
        /// </summary>
        public Permission()
            : base("", Guid.NewGuid().ToString(), ObjectType.Permission) {
            this._permissionObject = new PermissionObject();
            this._permissionGrantee = new PermissionGrantee();
            this.iProtectType = PermissionProtectType.Unknown;
            this.iActionType = PermissionActionType.Unknown;
            this.permClass = PermissionSecurableClass.Unknown;
            this.sGrantor = "";
            this.isApplRole = false;
        }

        public PermissionObject GrantedObject {
            get {
                return _permissionObject;
            }
            set {
                this._permissionObject = value;
            }
        }

        public PermissionGrantee Grantee {
            get {
                return _permissionGrantee;
            }
            set {
                this._permissionGrantee = value;
            }
        }

        public PermissionProtectType ProtectType {
            get {
                return iProtectType;
            }
            set {
                iProtectType = value;
            }
        }

        public PermissionActionType ActionType {
            get {
                return iActionType;
            }
            set {
                iActionType = value;
            }
        }

        public String Grantor {
            get {
                return this.sGrantor;
            }
            set {
                this.sGrantor = value;
            }
        }

        /// <summary>
        /// A granted object name of "." or blank (after trimming) marks a statement-level
        /// permission instead of an object permission.
        /// </summary>
        public Boolean IsStatementPermission {
            get {
                // Throws if GrantedObject or its Name is null.
                if (this.GrantedObject.Name.Trim() == "." || this.GrantedObject.Name.Trim() == "")
                    return true;
                else return false;
            }
        }

        public PermissionSecurableClass SecurableClass {
            get {
                return this.permClass;
            }
            set {
                this.permClass = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Boolean IsApplicationRolePermission {
            get {
                return this.isApplRole;
            }
            set {
                this.isApplRole = value;
            }
        }

        /// <summary>
        /// SecurableClass, IsApplicationRolePermission, owner and version play no part in the
        /// comparison, so two entries differing only there are equal.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj) {
            try {
                String name1;
                String name2;

                // Any failure returns false through the catch. A non-Permission obj makes the cast
                // throw, and Equals(null) casts fine but then throws on oPerm.GrantedObject.
                Permission oPerm = (Permission)obj;
                // The column is taken into account unless both sides have none; if both are
                // empty only the full names are compared, so a column grant never equals a grant on
                // the whole object.
                if (this._permissionObject.Column == String.Empty && oPerm.GrantedObject.Column == String.Empty) {
                    name1 = this._permissionObject.FullName;
                    name2 = oPerm.GrantedObject.FullName;
                } else {
                    // Both sides get "." plus their column. For example, FullName F with column C
                    // gives "F.C", while the other side with no column gives "F." and the two
                    // differ.
                    name1 = this._permissionObject.FullName + "." + this._permissionObject.Column;
                    name2 = oPerm.GrantedObject.FullName + "." + oPerm.GrantedObject.Column;
                }

                // Each string test is mibeDexFormat.StrCmpCultureIns returning 0. The enums are
                // compared as plain values.
                Boolean isEqual = (mibeDexFormat.StrCmpCultureIns(name1, name2) == 0 &&
                    mibeDexFormat.StrCmpCultureIns(this._permissionGrantee.Name, oPerm.Grantee.Name) == 0 &&
                    mibeDexFormat.StrCmpCultureIns(this.sGrantor, oPerm.Grantor) == 0 &&
                    this.iActionType == oPerm.ActionType &&
                    this.iProtectType == oPerm.ProtectType);

                return isEqual;
            } catch (Exception) {
                return false;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override mibeDexScriptChunk ScriptObject(Int64 scriptType, string batchSeparator, SqlServerCompatibility compatibility) {
            return mibeDexScriptObject.Script(this, scriptType, batchSeparator, compatibility);
        }

        public override String ScriptObject(Int64 scriptType) {
            String batchSeparator = "GO";

            // Falls back to "GO" when there is no parent; a parent that is not a Database makes
            // the cast throw.
            if (this.Parent != null)
                batchSeparator = ((Database)this.Parent).BatchDelimiter;

            // A null chunk from the scripter yields an empty string rather than null.
            mibeDexScriptChunk iscript = mibeDexScriptObject.Script(this, scriptType, batchSeparator);
            if (iscript != null)
                return iscript.Script;
            else
                return "";
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, Byte iOptions, mibeDexLogUtil oLog) {
            try {
                // GrantedObject.FullName is read only when a log is given.
                if (oLog != null)
                    oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject",
                        "permission " + this.iProtectType.ToString() + " " + this.iActionType.ToString() + " on " + this.GrantedObject.FullName));

                // Field order here must match the loading constructor exactly, as the stream
                // carries no field tags.
                oWriter.Write(this.version);
                oWriter.Write(this.owner);
                oWriter.Write(this.GrantedObject.Owner);
                oWriter.Write(this.GrantedObject.Name);
                // Object types are written as long and the enums as int, and the loader uses
                // ReadInt64 and ReadInt32 to match; changing one width shifts every field read
                // after it.
                oWriter.Write((long)this.GrantedObject.SqlObjectType);
                oWriter.Write(this.GrantedObject.Column);
                oWriter.Write(this.Grantee.Owner);
                oWriter.Write(this.Grantee.Name);
                oWriter.Write((long)this.Grantee.SqlObjectType);
                oWriter.Write((int)this.iProtectType);
                oWriter.Write((int)this.iActionType);
                oWriter.Write(this.sGrantor);
                oWriter.Write((int)this.permClass);
                // Nothing follows the flag. This record, unlike the partition scheme record, has
                // no extended property block after it.
                oWriter.Write(this.isApplRole);
            } catch (Exception ex) {
                SchemaDataException exSchData = new SchemaDataException("errSerializeSaveObject", ex);
                throw exSchData;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Permission(mibeDexBinaryReader oReader, Byte iOptions, Database oParent, String sVersion) {
            try {
                this._permissionObject = new PermissionObject();
                this._permissionGrantee = new PermissionGrantee();
                // Unlike the partition scheme loader, the version comes from the stream as an
                // Int32, not from oParent. Whatever SerializeEntity writes for version must
                // therefore be four bytes.
                this.version = oReader.ReadInt32();
                this.owner = oReader.ReadString();
                // The name is not stored, so a loaded permission gets a fresh GUID and its name
                // differs from the saved instance.
                this.name = Guid.NewGuid().ToString();
                this.objectType = ObjectType.Permission;
                this.Parent = oParent;

                this.GrantedObject.Owner = oReader.ReadString();
                this.GrantedObject.Name = oReader.ReadString();
                // These casts are unchecked. A number with no matching member becomes an enum
                // value without a name rather than an error.
                this.GrantedObject.SqlObjectType = (ObjectType)oReader.ReadInt64();
                this.GrantedObject.Column = oReader.ReadString();
                this.Grantee.Owner = oReader.ReadString();
                this.Grantee.Name = oReader.ReadString();
                this.Grantee.SqlObjectType = (ObjectType)oReader.ReadInt64();
                this.iProtectType = (PermissionProtectType)oReader.ReadInt32();
                this.iActionType = (PermissionActionType)oReader.ReadInt32();
                this.sGrantor = oReader.ReadString();
                this.permClass = (PermissionSecurableClass)oReader.ReadInt32();
                // The reads must stay in step with the writes in SerializeEntity; one extra or
                // missing read misaligns every record read after this one.
                this.isApplRole = oReader.ReadBoolean();
            } catch (Exception ex) {
                // Any read failure, including running out of stream, is wrapped with the key
                // errSerializeLoadObject. Because the constructor throws, the partly filled object
                // is never returned.
                SchemaDataException exSchData = new SchemaDataException("errSerializeLoadObject", ex);
                throw exSchData;
            }
        }
    }
}
