/*
 * Pairs a database user from the left schema with the one on the right and generates
 * synchronization script text in either direction. Each script puts description text first. When
 * the ScriptForCommitControl option bit is set on the schema parent, it adds set-options and a
 * header before the helper's body and a footer after it. Only extended property pairs are passed
 * to the helper, since this pair holds no permission pairs. Comparison uses EntityPairComparer, so
 * only the first non-null user of each pair is compared.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using SchemaOptions = mibeDex.SchemaCompare.mibeDexSchemaOptions;

namespace mibeDex.SchemaCompare
{
    public class UserPair : EntityPairBase, IComparable, IExtendedPropertyPair
    {
        /// <summary>
        /// User on the left side; null when only the right schema has the user.
        /// </summary>
        private User _leftEntity;
        private User _rightEntity;
        /// <summary>
        /// Extended property child pairs are created empty and exposed read-only for other code to
        /// fill and flag.
        /// </summary>
        private EntityPairCollection _extendedPropertyPairs;

        public UserPair(User leftUser, User rightUser) : base(ObjectType.User)
        {
            _leftEntity = leftUser;
            _rightEntity = rightUser;
            _extendedPropertyPairs = new EntityPairCollection();
        }

        public User LeftEntity
        {
            get { return _leftEntity; }
            set { _leftEntity = value; }
        }

        public User RightEntity
        {
            get { return _rightEntity; }
            set { _rightEntity = value; }
        }

        public EntityPairCollection ExtendedPropertyPairs
        {
            get { return _extendedPropertyPairs; }
        }

        public override string GetLeftAsRightScript()
        {
            StringBuilder sb = new StringBuilder();
            // An equal pair yields an empty string before any text is added.
            if (this.ObjectRelation == ObjectRelation.Equal)
            {
                return string.Empty;
            }
            if (schemaParent != null)
            {
                sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, SyncDirection.LeftToRight));
                // The option value is cast to long and tested against 0L; the same test guards the
                // footer, so the header and footer come as a pair.
                if ((schemaParent.SchemaOptions & (long)SchemaOptions.ScriptForCommitControl) != 0L)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, SyncDirection.LeftToRight));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, SyncDirection.LeftToRight));
                }
            }
            // The builder is passed by ref, so the body appends between the header and the footer.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb, LeftAsRightDrop, LeftAsRightAdd, _extendedPropertyPairs, SyncDirection.LeftToRight);
            if (schemaParent != null && (schemaParent.SchemaOptions & (long)SchemaOptions.ScriptForCommitControl) != 0L)
            {
                sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, SyncDirection.LeftToRight) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }
            return sb.ToString();
        }

        public override string GetRightAsLeftScript()
        {
            StringBuilder sb = new StringBuilder();
            // Same steps as the left-as-right method, with the right-to-left drop and add text and
            // direction.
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
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb, RightAsLeftDrop, RightAsLeftAdd, _extendedPropertyPairs, SyncDirection.RightToLeft);
            if (schemaParent != null && (schemaParent.SchemaOptions & (long)SchemaOptions.ScriptForCommitControl) != 0L)
            {
                sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, SyncDirection.RightToLeft) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }
            return sb.ToString();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            // Equal exactly when CompareTo returns 0.
            return CompareTo(obj) == 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(object obj)
        {
            try
            {
                // Any exception, including a failed cast for a non-UserPair argument, is reported
                // as 1.
                return CompareTo((UserPair)obj);
            }
            catch (Exception)
            {
                return 1;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(UserPair cPair)
        {
            if (cPair == null)
            {
                return 1;
            }
            // Only the first present user of each side is compared: (U, null) and (null, U)
            // compare 0. At least one side of each pair must be set.
            return EntityPairComparer<User>.Compare(_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
        }

        public override string ToString()
        {
            // The display name comes from the base class's GetName over both users.
            return GetName(_leftEntity, _rightEntity);
        }
    }

}
