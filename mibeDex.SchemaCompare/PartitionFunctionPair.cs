/*
 * Represents one partition function compared across a left and a right side, with an
 * extended-property pair collection created empty in the constructor. The two script methods build
 * synchronization text in either direction. They return an empty string for an Equal pair and
 * otherwise wrap the helper's drop, add and extended-property output in an optional description,
 * header and footer. Equals and ordering both come from CompareTo, which delegates to
 * EntityPairComparer over the left and right partition functions.
 */
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using System;
using System.ComponentModel;
using mibeDex.Licensing;

namespace mibeDex.SchemaCompare
{
    public class PartitionFunctionPair : EntityPairBase, System.IComparable, IExtendedPropertyPair
    {
        PartitionFunction _leftEntity;
        PartitionFunction _rightEntity;
        EntityPairCollection _extendedPropertyPairs;

        public PartitionFunctionPair (PartitionFunction leftFunction, PartitionFunction rightFunction)
            : base (ObjectType.PartitionFunction)
        {
            _leftEntity = leftFunction;
            _rightEntity = rightFunction;
            _extendedPropertyPairs = new EntityPairCollection ();
        }

        public PartitionFunction LeftEntity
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

        public PartitionFunction RightEntity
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

        public EntityPairCollection ExtendedPropertyPairs
        {
            get
            {
                return _extendedPropertyPairs;
            }
        }

        /// <summary>
        /// Passes 1 as the last argument to every helper. GetRightAsLeftScript repeats the same
        /// steps with 2 and the RightAsLeft drop and add text.
        /// </summary>
        public override string GetLeftAsRightScript ()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder ();

            if (ObjectRelation == ObjectRelation.Equal)
            {
                return string.Empty;
            }

            if (schemaParent != null)
            {
                sb.Append (mibeDexSyncSetting.SyncObjectScriptDescription (schemaParent, _leftEntity, _rightEntity, 1));
                // Set-option and header text are written only when this SchemaOptions bit is set.
                // The closing test on the same bit adds the footer, so the two tests must stay
                // matched.
                if ((schemaParent.SchemaOptions & 67108864L) != 0)
                {
                    sb.Append (mibeDexSyncSetting.SyncSetOptions (schemaParent, 1));
                    sb.Append (mibeDexSyncSetting.SyncScriptHeader (schemaParent, 1));
                }
            }

            // Only the drop and add text and the extended-property pairs go to the helper; no
            // permission pairs are passed for this type.
            mibeDexCollectionHelper.GetObjectSyncScript (ref sb, LeftAsRightDrop, LeftAsRightAdd, _extendedPropertyPairs, 1);

            // The footer test also checks schemaParent, since the bit is read from it.
            if (schemaParent != null && (schemaParent.SchemaOptions & 67108864L) != 0)
            {
                sb.Append (mibeDexSyncSetting.SyncScriptFooter (schemaParent, 1) + mibeDexSyncSetting.SyncScriptVeryEnd ());
            }

            return sb.ToString ();
        }

        public override string GetRightAsLeftScript ()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder ();
            if (ObjectRelation == ObjectRelation.Equal)
            {
                return string.Empty;
            }

            if (schemaParent != null)
            {
                sb.Append (mibeDexSyncSetting.SyncObjectScriptDescription (schemaParent, _leftEntity, _rightEntity, 2));
                if ((schemaParent.SchemaOptions & 67108864L) != 0)
                {
                    sb.Append (mibeDexSyncSetting.SyncSetOptions (schemaParent, 2));
                    sb.Append (mibeDexSyncSetting.SyncScriptHeader (schemaParent, 2));
                }
            }

            mibeDexCollectionHelper.GetObjectSyncScript (ref sb, RightAsLeftDrop, RightAsLeftAdd, _extendedPropertyPairs, 2);

            if (schemaParent != null && (schemaParent.SchemaOptions & 67108864L) != 0)
            {
                sb.Append (mibeDexSyncSetting.SyncScriptFooter (schemaParent, 2) + mibeDexSyncSetting.SyncScriptVeryEnd ());
            }

            return sb.ToString ();
        }

        [EditorBrowsable (EditorBrowsableState.Never)]
        public override bool Equals (object obj)
        {
            return CompareTo (obj) == 0;
        }

        [EditorBrowsable (EditorBrowsableState.Never)]
        public int CompareTo (object obj)
        {
            try
            {
                // A non-PartitionFunctionPair argument fails the cast and gives 1, as does any
                // exception in the comparison. A null argument casts through and also gives 1.
                return CompareTo ((PartitionFunctionPair)obj);
            }
            catch (Exception)
            {
                return 1;
            }
        }

        [EditorBrowsable (EditorBrowsableState.Never)]
        public int CompareTo (PartitionFunctionPair cPair)
        {
            if (cPair == null)
            {
                return 1;
            }
            else
            {
                // Order and equality follow EntityPairComparer applied to both sides of each pair.
                return EntityPairComparer<PartitionFunction>.Compare (_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
            }
        }

        public override string ToString ()
        {
            return GetName (_leftEntity, _rightEntity);
        }
    }
}
