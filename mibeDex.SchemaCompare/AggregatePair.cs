using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
    #region AggregatePair
    /// <summary>
    /// Summary description for AggregatePair.
    /// </summary>
    public class AggregatePair : EntityPairBase, System.IComparable, IExtendedPropertyPair
    {
        #region Private member fields
        private UserDefinedAggregate _leftEntity;
        private UserDefinedAggregate _rightEntity;
        private EntityPairCollection _permissionPairs;
        private EntityPairCollection _extendedPropertyPairs;
        #endregion
        #region Constructors
        public AggregatePair(UserDefinedAggregate leftAggregate, UserDefinedAggregate rightAggregate)
            : base(ObjectType.Aggregate)
        {
            _leftEntity = leftAggregate;
            _rightEntity = rightAggregate;

            _permissionPairs = new EntityPairCollection();
            _extendedPropertyPairs = new EntityPairCollection();
        }
        #endregion

        #region Properties

        public UserDefinedAggregate LeftEntity
        {
            get { return _leftEntity; }
            set { _leftEntity = value; }
        }

        public UserDefinedAggregate RightEntity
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
            // Pairs whose sides are equal produce an empty script, with no description, header or
            // footer.
            if (this.ObjectRelation == ObjectRelation.Equal)
            {
                return string.Empty;
            }

            if (schemaParent != null)
            {
                sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, (Entity)_leftEntity, (Entity)_rightEntity, 1));

                // Bit 67108864 (0x4000000, bit 26) of SchemaOptions switches on the SET options,
                // script header and matching footer; the same test repeats after the body, so
                // header and footer always come as a pair.
                if ((schemaParent.SchemaOptions & 67108864L) != 0L)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 1));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 1));
                }
            }

            // The side argument 1 marks the left-as-right direction; the drop and add scripts come
            // before the extended property and permission pairs are scripted by the helper.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb,
                LeftAsRightDrop,
                LeftAsRightAdd,
                _extendedPropertyPairs, _permissionPairs, 1);

            // The footer is appended only under the same condition that added the header, keeping
            // the script balanced; with no schemaParent neither is written.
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

            // The side argument 2 marks the right-as-left direction and must match the 2 passed to
            // the description, options and header calls above.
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
            // Any failure in the typed comparison, including a cast from a foreign type, is
            // reported as 1, so a mismatched object never compares equal.
            try
            {
                return CompareTo((AggregatePair)obj);
            }
            catch (Exception)
            {
                return 1;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(AggregatePair cPair)
        {
            if (cPair == null)
                return 1;

            // Ordering and equality come only from the left and right entities; the permission and
            // extended property pairs take no part.
            return EntityPairComparer<UserDefinedAggregate>.Compare(_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
        }
        #endregion
        public override string ToString()
        {
            return GetName(_leftEntity, _rightEntity);
        }
    }
    #endregion
}
