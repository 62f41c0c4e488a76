/*
 * Holds SqlXmlSchemaPair objects, kept in CompareTo order when sorted and in arrival order
 * otherwise. Lookups go through GetElement, which uses a binary search on a sorted list and a
 * first-match Equals scan otherwise. GetItem tries both-sided, left-only and right-only probe
 * pairs in turn. FlagObjects marks pairs for synchronization either from a set of included
 * database objects or from a relation-type mask, optionally carrying the decision to each pair's
 * extended-property pairs. SqlXmlSchemaPairEnumerator reads the list by position through the
 * indexer.
 */
using System;
using System.Collections;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Starts before the first element at -1, and MoveNext returns false once the position reaches
    /// Count - 1.
    /// </summary>
    public class SqlXmlSchemaPairEnumerator : System.Collections.IEnumerator
    {
        private int _position;
        private SqlXmlSchemaPairCollection _sqlXmlSchemaPairs;

        public SqlXmlSchemaPairEnumerator (SqlXmlSchemaPairCollection sqlXmlSchemaPairs)
        {
            _sqlXmlSchemaPairs = sqlXmlSchemaPairs;
            _position = -1;
        }

        public void Reset ()
        {
            _position = -1;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return _sqlXmlSchemaPairs [_position];
            }
        }

        public SqlXmlSchemaPair Current
        {
            get
            {
                return _sqlXmlSchemaPairs [_position];
            }
        }

        public bool MoveNext ()
        {
            if (_position < _sqlXmlSchemaPairs.Count - 1)
            {
                _position++;
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class SqlXmlSchemaPairCollection : EntityPairBaseCollection
    {
        /// <summary>
        /// Binary search works here because sorted collections insert in CompareTo order. A
        /// negative result means the pair was not found.
        /// </summary>
        private object BinarySearch (SqlXmlSchemaPair searchEntity)
        {
            if (searchEntity == null)
            {
                return null;
            }

            if (oElements == null)
            {
                return null;
            }

            int nIndex = oElements.BinarySearch (searchEntity);
            if (nIndex >= 0)
            {
                return oElements [nIndex];
            }

            return null;
        }

        /// <summary>
        /// The first element whose Equals matches wins. A null probe or a null list gives null.
        /// </summary>
        private object RegularSearch (SqlXmlSchemaPair searchEntity)
        {
            object resultEntity = null;

            if (searchEntity == null)
            {
                return resultEntity;
            }

            if (oElements == null)
            {
                return resultEntity;
            }

            foreach (SqlXmlSchemaPair cEntity in oElements)
            {
                if (cEntity.Equals (searchEntity))
                {
                    resultEntity = cEntity;
                    break;
                }
            }
            return resultEntity;
        }

        private object GetElement (SqlXmlSchemaPair entityPair)
        {
            if (bSorted)
            {
                return BinarySearch (entityPair);
            }
            else
            {
                return RegularSearch (entityPair);
            }
        }

        /// <summary>
        /// Each pair is looked up in includedObjects by owner, name and SQL object type, from the
        /// left XML schema or from the right when the left is null. Found means included. A null
        /// includedObjects, or a pair with neither side set, is excluded.
        /// </summary>
        internal void FlagObjects (DBObjectCollection includedObjects, bool cascadeToChildren)
        {
            DBObject dbObj;

            foreach (SqlXmlSchemaPair entityPair in oElements)
            {
                if (includedObjects == null)
                {
                    entityPair.IncludeInSynchronization = false;
                }
                else
                {
                    dbObj = null;
                    if (entityPair.LeftEntity != null)
                    {
                        dbObj = includedObjects.GetItem (((Entity)entityPair.LeftEntity).Owner, ((Entity)entityPair.LeftEntity).Name, ((Entity)entityPair.LeftEntity).SqlObjectType);
                    }
                    else if (entityPair.RightEntity != null)
                    {
                        dbObj = includedObjects.GetItem (((Entity)entityPair.RightEntity).Owner, ((Entity)entityPair.RightEntity).Name, ((Entity)entityPair.RightEntity).SqlObjectType);
                    }

                    if (dbObj == null)
                    {
                        entityPair.IncludeInSynchronization = false;
                    }
                    else
                    {
                        entityPair.IncludeInSynchronization = true;
                    }
                }

                // The extended-property pairs are flagged after the parent and receive its final
                // IncludeInSynchronization value.
                if (cascadeToChildren)
                {
                    mibeDexCollectionHelper.FlagCollectionPairs(entityPair.ExtendedPropertyPairs, entityPair.IncludeInSynchronization);
                }
            }
        }

        /// <summary>
        /// A pair is included when ObjectRelation &amp; mask is non-zero. For example, a relation
        /// value of 4 against mask 5 gives 4 and is included, while against mask 3 it gives 0 and
        /// is excluded.
        /// </summary>
        internal void FlagObjects (int includeRelationTypes, bool cascadeToChildren)
        {
            foreach (SqlXmlSchemaPair entityPair in oElements)
            {
                if (((int)entityPair.ObjectRelation & includeRelationTypes) != 0)
                {
                    entityPair.IncludeInSynchronization = true;
                }
                else
                {
                    entityPair.IncludeInSynchronization = false;
                }

                // Here the mask, not the parent's flag, is passed down, and a null
                // extended-property collection is skipped.
                if (cascadeToChildren && entityPair.ExtendedPropertyPairs != null)
                {
                    entityPair.ExtendedPropertyPairs.FlagObjects(includeRelationTypes);
                }
            }
        }

        public SqlXmlSchemaPairCollection ()
            : base ()
        {
        }

        public SqlXmlSchemaPairCollection (bool sortCollection)
            : base (sortCollection)
        {
        }

        public SqlXmlSchemaPair this [Int32 idx]
        {
            get
            {
                // An out-of-range index at or above Count returns null.
                if (idx >= oElements.Count)
                {
                    return null;
                }
                else
                {
                    return (SqlXmlSchemaPair)oElements [idx];
                }
            }
        }

        public bool Contains (SqlXmlSchemaPair sqlXmlSchemaPair)
        {
            return GetElement (sqlXmlSchemaPair) != null;
        }

        public bool Contains (SqlXmlSchema xmlSchema)
        {
            return GetItem (xmlSchema) != null;
        }

        public SqlXmlSchemaPair GetItem (string owner, string name)
        {
            // A null or empty name short-circuits to null. Otherwise a SqlXmlSchema probe built
            // from owner and name is searched.
            if ((name == null || name == string.Empty))
            {
                return null;
            }

            return GetItem (new SqlXmlSchema (owner, name));
        }

        public SqlXmlSchemaPair GetItem (SqlXmlSchema xmlSchema)
        {
            SqlXmlSchemaPair resultPair = null;
            SqlXmlSchemaPair leftPair = new SqlXmlSchemaPair (xmlSchema, xmlSchema);
            SqlXmlSchemaPair suggestedLeftPair = new SqlXmlSchemaPair (xmlSchema, null);
            SqlXmlSchemaPair suggestedRitePair = new SqlXmlSchemaPair (null, xmlSchema);

            // Probe order matters: a pair with the schema on both sides is preferred over a
            // left-only one, which is preferred over a right-only one.
            resultPair = (SqlXmlSchemaPair)GetElement (leftPair);
            if (resultPair == null)
            {
                resultPair = (SqlXmlSchemaPair)GetElement (suggestedLeftPair);
            }
            if (resultPair == null)
            {
                resultPair = (SqlXmlSchemaPair)GetElement (suggestedRitePair);
            }

            return resultPair;
        }

        public int Add (SqlXmlSchemaPair sqlXmlSchemaPair)
        {
            // When the collection is unsorted, or sorted but in update mode, the pair is appended
            // and the list's own index is returned.
            if (!bSorted)
            {
                return oElements.Add (sqlXmlSchemaPair);
            }

            if (bUpdateMode)
            {
                return oElements.Add (sqlXmlSchemaPair);
            }

            int index = 0;

            int iResult;
            // Finds the first existing pair that compares greater, inserts the new pair in front
            // of it and returns that index. For example, in an empty list the loop never runs and
            // the pair goes at 0.
            foreach (SqlXmlSchemaPair sp in oElements)
            {
                iResult = sp.CompareTo(sqlXmlSchemaPair);
                if (iResult > 0)
                {
                    break;
                }
                index++;
            }

            oElements.Insert (index, sqlXmlSchemaPair);
            return index;
        }

        public void Remove (SqlXmlSchemaPair sqlXmlSchemaPair)
        {
            oElements.Remove (sqlXmlSchemaPair);
        }

        public SqlXmlSchemaPairEnumerator GetEnumerator ()
        {
            return new SqlXmlSchemaPairEnumerator (this);
        }
    }
}
