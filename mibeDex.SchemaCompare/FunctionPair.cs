/*
 * Represents one user-defined function compared across a left and a right side. It holds each
 * side's function plus child pair collections for schema-bound objects, permissions and extended
 * properties. InitComparableObjects fills the schema-bound pairs from both functions'
 * SchemaBoundObjects. The two script methods build synchronization text in either direction and
 * return an empty string when the pair is Equal. Equals and ordering both come from CompareTo,
 * which delegates to EntityPairComparer over the left and right functions, so equality and sort
 * order agree.
 */
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using System;
using System.ComponentModel;
using mibeDex.Licensing;

namespace mibeDex.SchemaCompare
{
    public class FunctionPair : EntityPairBase, System.IComparable, IExtendedPropertyPair
    {
        UserDefinedFunction _leftEntity;
        UserDefinedFunction _rightEntity;
        EntityPairCollection _schemaBoundPairs;
        EntityPairCollection _permissionPairs;
        EntityPairCollection _extendedPropertyPairs;

        public FunctionPair (UserDefinedFunction leftFunction, UserDefinedFunction rightFunction)
            : base (ObjectType.Function)
        {
            _leftEntity = leftFunction;
            _rightEntity = rightFunction;
            // The three child collections start empty and are never replaced in this class, so
            // their properties never return null.
            _schemaBoundPairs = new EntityPairCollection ();
            _permissionPairs = new EntityPairCollection ();
            _extendedPropertyPairs = new EntityPairCollection ();
        }

        public UserDefinedFunction LeftEntity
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

        public UserDefinedFunction RightEntity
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

        [EditorBrowsable (EditorBrowsableState.Never)]
        internal EntityPairCollection SchemaBoundPairs
        {
            get
            {
                return _schemaBoundPairs;
            }
        }

        [EditorBrowsable (EditorBrowsableState.Never)]
        internal EntityPairCollection PermissionPairs
        {
            get
            {
                return _permissionPairs;
            }
        }

        /// <summary>
        /// Builds the LeftAsRight script and passes 1 as the last argument to every helper call.
        /// </summary>
        public override string GetLeftAsRightScript ()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder ();

            // An Equal pair returns an empty string before any description or header is written.
            if (ObjectRelation == ObjectRelation.Equal)
            {
                return string.Empty;
            }

            if (schemaParent != null)
            {
                sb.Append (mibeDexSyncSetting.SyncObjectScriptDescription (schemaParent, _leftEntity, _rightEntity, 1));
                // Set-option and header text are written only when this SchemaOptions bit is set.
                // The same test at the end adds the matching footer, so the two tests must stay in
                // step.
                if ((schemaParent.SchemaOptions & 67108864L) != 0)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 1));
                    sb.Append (mibeDexSyncSetting.SyncScriptHeader (schemaParent, 1));
                }
            }

            // Hands sb by reference to the helper together with this direction's drop and add text
            // and the extended-property and permission pairs.
            mibeDexCollectionHelper.GetObjectSyncScript (ref sb, LeftAsRightDrop, LeftAsRightAdd, _extendedPropertyPairs, _permissionPairs, 1);

            if (schemaParent != null  && (schemaParent.SchemaOptions & 67108864L) != 0)
            {
                sb.Append (mibeDexSyncSetting.SyncScriptFooter (schemaParent, 1) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }

            return sb.ToString ();
        }

        /// <summary>
        /// Mirrors GetLeftAsRightScript for the other direction: it uses the RightAsLeft drop and
        /// add text and passes 2 to every helper call.
        /// </summary>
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
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 2));
                    sb.Append (mibeDexSyncSetting.SyncScriptHeader (schemaParent, 2));
                }
            }

            mibeDexCollectionHelper.GetObjectSyncScript (ref sb, RightAsLeftDrop, RightAsLeftAdd, _extendedPropertyPairs, _permissionPairs, 2);

            if (schemaParent != null && (schemaParent.SchemaOptions & 67108864L) != 0)
            {
                sb.Append (mibeDexSyncSetting.SyncScriptFooter(schemaParent, 2) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }

            return sb.ToString ();
        }

        [EditorBrowsable (EditorBrowsableState.Never)]
        internal void InitComparableObjects (long CompareObjects, long CompareOptions)
        {
            EntityPair p;
            SchemaBound leftSBObj, rightSBObj;
            DBObject obj;
            DBObjectCollection SchemaBoundObjects_Left = null;
            DBObjectCollection SchemaBoundObjects_Right = null;

            if (_leftEntity != null)
            {
                SchemaBoundObjects_Left = _leftEntity.SchemaBoundObjects;
            }

            if (_rightEntity != null)
            {
                SchemaBoundObjects_Right = _rightEntity.SchemaBoundObjects;
            }

            try
            {
                if (SchemaBoundObjects_Left == null && SchemaBoundObjects_Right == null)
                {
                    return;
                }

                if (SchemaBoundObjects_Left != null)
                {
                    foreach (DBObject obj_left in SchemaBoundObjects_Left)
                    {
                        leftSBObj = new SchemaBound (obj_left);
                        rightSBObj = null;
                        if (SchemaBoundObjects_Right == null)
                        {
                            p = new EntityPair(leftSBObj, rightSBObj);
                        }
                        else
                        {
                            obj = SchemaBoundObjects_Right.GetItem (obj_left.Owner, obj_left.Name, obj_left.SqlObjectType);
                            if (obj != null)
                            {
                                rightSBObj = new SchemaBound (obj);
                            }
                            p = new EntityPair (leftSBObj, rightSBObj);
                        }
                        p.SchemaParent = SchemaParent;
                        _schemaBoundPairs.Add (p);
                    }
                }

                if (SchemaBoundObjects_Right != null)
                {
                    foreach (DBObject obj_right in SchemaBoundObjects_Right)
                    {
                        rightSBObj = new SchemaBound (obj_right);
                        if (SchemaBoundObjects_Left == null)
                        {
                            p = new EntityPair (null, rightSBObj);
                            p.SchemaParent = SchemaParent;
                            _schemaBoundPairs.Add (p);
                        }
                        else if (!SchemaBoundObjects_Left.Contains (obj_right.Owner, obj_right.Name, obj_right.SqlObjectType))
                        {
                            p = new EntityPair (null, rightSBObj);
                            p.SchemaParent = SchemaParent;
                            _schemaBoundPairs.Add (p);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while pairing is rethrown as a SchemaDataException with this error
                // key, and the original exception is passed along.
                SchemaDataException nex = new SchemaDataException ("errSCUDFPairInit", ex);
                throw nex;
            }
        }

        [EditorBrowsable (EditorBrowsableState.Never)]
        public override bool Equals (object obj)
        {
            // Equality is defined as CompareTo returning 0, so it matches the ordering used by
            // sorted collections.
            return CompareTo (obj) == 0;
        }

        [EditorBrowsable (EditorBrowsableState.Never)]
        public int CompareTo (object obj)
        {
            try
            {
                // A failed cast for a non-FunctionPair argument, or any other exception from the
                // comparison, makes the result 1. A null argument casts to null and also gives 1.
                return CompareTo ((FunctionPair)obj);
            }
            catch (Exception)
            {
                return 1;
            }
        }

        [EditorBrowsable (EditorBrowsableState.Never)]
        public int CompareTo (FunctionPair cPair)
        {
            if (cPair == null)
            {
                return 1;
            }
            else
            {
                // Order and equality depend on EntityPairComparer applied to this pair's left and
                // right functions against the other pair's.
                return EntityPairComparer<UserDefinedFunction>.Compare (_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
            }
        }

        public override string ToString ()
        {
            return GetName (_leftEntity, _rightEntity);
        }
    }
}
