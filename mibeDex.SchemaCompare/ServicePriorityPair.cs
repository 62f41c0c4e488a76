using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using SchemaOptions = mibeDex.SchemaCompare.mibeDexSchemaOptions;

namespace mibeDex.SchemaCompare
{
    public class ServicePriorityPair : EntityPairBase, IComparable
    {
        private ServicePriority _leftEntity;
        private ServicePriority _rightEntity;

        public ServicePriorityPair(ServicePriority leftPriority, ServicePriority rightPriority) : base(ObjectType.ServicePriority)
        {
            _leftEntity = leftPriority;
            _rightEntity = rightPriority;
        }

        public ServicePriority LeftEntity
        {
            get { return _leftEntity; }
            set { _leftEntity = value; }
        }

        public ServicePriority RightEntity
        {
            get { return _rightEntity; }
            set { _rightEntity = value; }
        }

        public override string GetLeftAsRightScript()
        {
            StringBuilder sb = new StringBuilder();
            if (this.ObjectRelation == ObjectRelation.Equal)
            {
                return string.Empty;
            }
            if (schemaParent != null)
            {
                sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, SyncDirection.LeftToRight));
                if ((schemaParent.SchemaOptions & (long)SchemaOptions.ScriptForCommitControl) != 0L)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, SyncDirection.LeftToRight));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, SyncDirection.LeftToRight));
                }
            }
            // Service priorities have no extended properties, so this passes nulls for both child
            // collections.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb, LeftAsRightDrop, LeftAsRightAdd, (EntityPairCollection)null, (EntityPairCollection)null, SyncDirection.LeftToRight);
            if (schemaParent != null && (schemaParent.SchemaOptions & (long)SchemaOptions.ScriptForCommitControl) != 0L)
            {
                sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, SyncDirection.LeftToRight) + mibeDexSyncSetting.SyncScriptVeryEnd());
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
                sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, SyncDirection.RightToLeft));
                if ((schemaParent.SchemaOptions & (long)SchemaOptions.ScriptForCommitControl) != 0L)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, SyncDirection.RightToLeft));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, SyncDirection.RightToLeft));
                }
            }
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb, RightAsLeftDrop, RightAsLeftAdd, (EntityPairCollection)null, (EntityPairCollection)null, SyncDirection.RightToLeft);
            if (schemaParent != null && (schemaParent.SchemaOptions & (long)SchemaOptions.ScriptForCommitControl) != 0L)
            {
                sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, SyncDirection.RightToLeft) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }
            return sb.ToString();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(object obj)
        {
            // Same rule as UserPair: an argument of the wrong type makes the comparison return 1,
            // so Equals returns false.
            try
            {
                return CompareTo((ServicePriorityPair)obj);
            }
            catch (Exception)
            {
                return 1;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(ServicePriorityPair cPair)
        {
            if (cPair == null)
            {
                return 1;
            }
            // A left side set here but null on the other pair, or else (left presence matching) a
            // right side set here but null there, sorts this pair after it, so
            // one-sided pairs order before two-sided pairs with the same entities.
            if (((object)_leftEntity != null && (object)cPair.LeftEntity == null) || ((((object)_leftEntity == null) == ((object)cPair.LeftEntity == null)) && ((object)_rightEntity != null && (object)cPair.RightEntity == null)))
            {
                return 1;
            }
            // Mirror of the check above: a side that is null here but set on the other pair sorts
            // this pair first. Both checks run before any entity comparison, so CompareTo is never
            // called with a null argument.
            if (((object)_leftEntity == null && (object)cPair.LeftEntity != null) || ((((object)_leftEntity == null) == ((object)cPair.LeftEntity == null)) && ((object)_rightEntity == null && (object)cPair.RightEntity != null)))
            {
                return -1;
            }
            int result;
            if ((object)_leftEntity == null)
            {
                result = 0;
            }
            else
            {
                result = _leftEntity.CompareTo((object)cPair.LeftEntity);
            }
            // The right entity is only compared when the left sides tie. When both pairs have only
            // a right side, the left result starts at 0, so the right side alone decides.
            if (result == 0 && (object)_rightEntity != null)
            {
                result = _rightEntity.CompareTo((object)cPair.RightEntity);
            }
            return result;
        }
    }
}
