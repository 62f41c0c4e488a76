using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
    #region SqlXmlSchemaPair
    /// <summary>
    /// Summary description for SqlXmlSchemaPair.
    /// </summary>
    public class SqlXmlSchemaPair : EntityPairBase, System.IComparable, IExtendedPropertyPair
    {
        #region Private member fields
        private SqlXmlSchema _leftEntity;
        private SqlXmlSchema _rightEntity;
        private EntityPairCollection _permissionPairs;
        private EntityPairCollection _extendedPropertyPairs;
        #endregion
        #region Constructors
        public SqlXmlSchemaPair(SqlXmlSchema leftXmlSchema, SqlXmlSchema rightXmlSchema)
            : base(ObjectType.XmlSchema)
        {
            _leftEntity = leftXmlSchema;
            _rightEntity = rightXmlSchema;

            _permissionPairs = new EntityPairCollection();
            _extendedPropertyPairs = new EntityPairCollection();
        }
        #endregion

        #region Properties

        public SqlXmlSchema LeftEntity
        {
            get { return _leftEntity; }
            set { _leftEntity = value; }
        }

        public SqlXmlSchema RightEntity
        {
            get { return _rightEntity; }
            set { _rightEntity = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal EntityPairCollection PermissionPairs
        {
            get { return _permissionPairs; }
        }

        public EntityPairCollection ExtendedPropertyPairs
        {
            get { return _extendedPropertyPairs; }
        }

        #endregion
        #region Methods
        public override string GetLeftAsRightScript()
        {
            StringBuilder sb = new StringBuilder();
            if (this.ObjectRelation == ObjectRelation.Equal)
            {
                return string.Empty;
            }

            if (schemaParent != null)
            {
                sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, (Entity)_leftEntity, (Entity)_rightEntity, 1));

                // Bit 67108864 of SchemaOptions controls the SET options, header and footer; the
                // footer check below repeats this test so the two always appear together.
                if ((schemaParent.SchemaOptions & 67108864L) != 0L)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 1));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 1));
                }
            }

            // Side 1 scripts the left-as-right direction; drop and add come before the extended
            // property and permission pairs.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb,
                LeftAsRightDrop,
                LeftAsRightAdd,
                _extendedPropertyPairs, _permissionPairs, 1);

            if (schemaParent != null && (schemaParent.SchemaOptions & 67108864L) != 0L)
            {
                sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, 1) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }

            return sb.ToString();
        }

        public override string GetRightAsLeftScript()
        {
            StringBuilder sb = new StringBuilder();
            if (this.ObjectRelation == ObjectRelation.Equal)
            {
                return string.Empty;
            }

            if (schemaParent != null)
            {
                sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, (Entity)_leftEntity, (Entity)_rightEntity, 2));

                if ((schemaParent.SchemaOptions & 67108864L) != 0L)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 2));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 2));
                }
            }

            // Side 2 scripts the right-as-left direction and must agree with the 2 used in the
            // description and header calls.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb,
                RightAsLeftDrop,
                RightAsLeftAdd,
                _extendedPropertyPairs, _permissionPairs, 2);

            if (schemaParent != null && (schemaParent.SchemaOptions & 67108864L) != 0L)
            {
                sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, 2) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }

            return sb.ToString();
        }

        #endregion

        #region IComparable Members
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            return (CompareTo(obj) == 0);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(object obj)
        {
            // A failed cast or comparison yields 1, so objects of other types never compare equal
            // to this pair.
            try
            {
                return CompareTo((SqlXmlSchemaPair)obj);
            }
            catch (Exception)
            {
                return 1;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(SqlXmlSchemaPair cPair)
        {
            if (cPair == null)
                return 1;

            // Only the two entities decide the order; child pair collections are ignored.
            return EntityPairComparer<SqlXmlSchema>.Compare(_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
        }
        #endregion
        public override string ToString()
        {
            return GetName(_leftEntity, _rightEntity);
        }
    }
    #endregion
}
