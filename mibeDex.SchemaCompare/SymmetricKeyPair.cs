using System;
using System.Text;
using System.Runtime.InteropServices;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using System.ComponentModel;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Summary description for SymmetricKeyPair.
	/// </summary>
    public class SymmetricKeyPair : EntityPairBase, IComparable
	{
		#region Member Variables...
        /// <summary>
        /// Left and right symmetric keys; either may be null when the key exists on one side only.
        /// </summary>
        private SymmetricKey _leftEntity;
        private SymmetricKey _rightEntity;

        private EntityPairCollection _permissionPairs;
		#endregion

        #region Constructors...
        public SymmetricKeyPair(SymmetricKey leftSymmetricKey, SymmetricKey rightSymmetricKey) : base(ObjectType.SymmetricKey)
        {
            _leftEntity = leftSymmetricKey;
            _rightEntity = rightSymmetricKey;
            _permissionPairs = new EntityPairCollection();
        }
        #endregion

        #region Interface implementation...
        #region Public Properties...
        public SymmetricKey LeftEntity
        {
            get
            {
                return _leftEntity;
            }
            set
            {
                _leftEntity = value;
            }
        }

        public SymmetricKey RightEntity
        {
            get
            {
                return _rightEntity;
            }
            set
            {
                _rightEntity = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal EntityPairCollection PermissionPairs
        {
            get
            {
                return this._permissionPairs;
            }
        }
        #endregion

        #region Public Methods...
        /// <summary>
        /// Same layout as the schema pair script, but only permission pairs are passed to the
        /// helper, since this pair has no extended properties.
        /// </summary>
        public override string GetLeftAsRightScript()
        {
            // Stringbuilder for the result.
            StringBuilder sbLeftAsRightInsert = new StringBuilder();

            // In a Equal object the 2 options return a string.empty.
            if (this.ObjectRelation == ObjectRelation.Equal)
                return string.Empty;

            if (schemaParent != null)
            {
                // Insert the Object description into the Script Result Stringbuilder.
                sbLeftAsRightInsert.Append(mibeDexSyncSetting.SyncObjectScriptDescription(this.schemaParent, this._leftEntity, this._rightEntity, 1));

                // Check if we need to include Database Context Script
                if ((schemaParent.SchemaOptions & 67108864L) != 0L)	// Check this Option
                {
                    // Insert the Database Script Header. 
                    sbLeftAsRightInsert.Append(mibeDexSyncSetting.SyncSetOptions(this.schemaParent, 1));	// Put the STATE Changes if needed... etc...
                    sbLeftAsRightInsert.Append(mibeDexSyncSetting.SyncScriptHeader(this.schemaParent, 1));
                }
            }

            // Insert the Objects script into the result string.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sbLeftAsRightInsert, LeftAsRightDrop, LeftAsRightAdd, this._permissionPairs, 1);

            // The footer uses the same option bit as the header so the two always appear together.
            if (schemaParent != null)
            {
                if ((schemaParent.SchemaOptions & 67108864L) != 0L)	// Check this Option
                {
                    // Insert the Database Script Footer. 
                    sbLeftAsRightInsert.Append(mibeDexSyncSetting.SyncScriptFooter(this.schemaParent, 1) + mibeDexSyncSetting.SyncScriptVeryEnd());
                }
            }

            // Return the result.
            return sbLeftAsRightInsert.ToString();
        }

        /// <summary>
        /// Mirror of GetLeftAsRightScript with direction code 2; keep the two in step.
        /// </summary>
        public override string GetRightAsLeftScript()
        {
            // Stringbuilder for the result.
            StringBuilder sbRightAsLeftInsert = new StringBuilder();

            // In a Equal object the 2 options return a string.empty.
            if (this.ObjectRelation == ObjectRelation.Equal)
                return string.Empty;

            if (schemaParent != null)
            {
                // Insert the Object description into the Script Result Stringbuilder.
                sbRightAsLeftInsert.Append(mibeDexSyncSetting.SyncObjectScriptDescription(this.schemaParent, this._leftEntity, this._rightEntity, 2));

                // Check if we need to include Database Context Script
                if ((schemaParent.SchemaOptions & 67108864L) != 0L)	// Check this Option
                {
                    // Insert the Database Script Header. 
                    sbRightAsLeftInsert.Append(mibeDexSyncSetting.SyncSetOptions(this.schemaParent, 2));	// Put the STATE Changes if needed... etc...
                    sbRightAsLeftInsert.Append(mibeDexSyncSetting.SyncScriptHeader(this.schemaParent, 2));
                }
            }

            // Insert the Objects script into the result string.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sbRightAsLeftInsert, RightAsLeftDrop, RightAsLeftAdd, this._permissionPairs, 2);

            if (schemaParent != null)
            {
                if ((schemaParent.SchemaOptions & 67108864L) != 0L)	// Check this Option
                {
                    // Insert the Database Script Footer. 
                    sbRightAsLeftInsert.Append(mibeDexSyncSetting.SyncScriptFooter(this.schemaParent, 2) + mibeDexSyncSetting.SyncScriptVeryEnd());
                }
            }

            // Return the result.
            return sbRightAsLeftInsert.ToString();
        }
        #endregion				
        #endregion

        #region Interface Implementations
        #region IComparable Members
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            // Equality follows CompareTo over the left and right keys, not reference identity.
            return (this.CompareTo(obj) == 0);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(object obj)
        {
            // Any object that is not a SymmetricKeyPair becomes 1 through the catch, so it sorts
            // after this pair.
            try
            {
                return this.CompareTo((SymmetricKeyPair)obj);
            }
            catch (Exception)
            {
                return 1; // Could not convert message so returning that 1 (this) is GREATER.
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(SymmetricKeyPair cPair)
        {
            // A null pair sorts before this one.
            if (cPair == null)
                return 1;

            return EntityPairComparer<SymmetricKey>.Compare(this._leftEntity, this._rightEntity, cPair.LeftEntity, cPair.RightEntity);
        }
        #endregion
        #endregion

        /// <summary>
        /// Generates a string usable as a caption or name
        /// </summary>
        /// <returns>a decscription of the items compared in this maping</returns>
        public override string ToString()
        {
            return GetName(this._leftEntity, this._rightEntity);
        }
	}
}
