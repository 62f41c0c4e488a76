/*
 * Keeps database objects in an ordered list and looks them up by owner, name and object type. Add
 * inserts each new object ahead of the first element that compares greater, so the list stays
 * ascending. While the collection is flagged sorted, lookups can therefore use binary search;
 * otherwise they fall back to a linear Equals scan. DBObjectEnumerator walks the collection by
 * index.
 */
using System;
using System.ComponentModel;
using System.Collections;
using mibeDex.telneLio;


namespace mibeDex.ObjectSchema {
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed partial class DependencyEntityComparer : IComparer {
        public DependencyEntityComparer() { }
    }

    /// <summary>
    /// The position starts before the first element, so Current is only meaningful after MoveNext
    /// has returned true. Count is read on each MoveNext, so it reflects the collection at that
    /// moment.
    /// </summary>
    public class DBObjectEnumerator : IEnumerator {
        private int _position = -1;
        private DBObjectCollection _dbObjects;

        public DBObjectEnumerator(DBObjectCollection dbObjects) {
            _dbObjects = dbObjects;
            this._position = -1;
        }

        public void Reset() {
            this._position = -1;
        }

        object IEnumerator.Current {
            get {
                return _dbObjects[_position];
            }
        }

        public DBObject Current {
            get {
                return _dbObjects[_position];
            }
        }

        public Boolean MoveNext() {
            if (this._position < (this._dbObjects.Count - 1)) {
                this._position++;
                return true;
            } else
                return false;
        }
    }

    public class DBObjectCollection : BaseCollection {
        private Boolean bIsSorted;

        /// <summary>
        /// Relies on the list being in ascending CompareTo order. A non-negative BinarySearch index
        /// is a hit; any negative result means not found and is returned as null.
        /// </summary>
        private DBObject PerformBinarySearch(DBObject obj) {
            if (obj == null)
                return null;

            int idx = _elements.BinarySearch(obj);

            if (idx >= 0)
                return (DBObject)_elements[idx];
            else
                return null;
        }

        /// <summary>
        /// Linear scan used when the collection is not sorted; it returns the first element that
        /// Equals considers a match.
        /// </summary>
        private DBObject PerformRegularSearch(DBObject obj) {
            DBObject objFound = null;

            if (obj == null)
                return null;

            if (_elements == null)
                return null;

            foreach (DBObject objCurrent in _elements) {
                if (objCurrent.Equals(obj)) {
                    objFound = objCurrent;
                    break;
                }
            }
            return objFound;
        }

        public DBObjectCollection() {
            // Starts flagged as sorted, so Contains and GetItem use binary search.
            bIsSorted = true;
        }

        public new DBObject this[Int32 idx] {
            get {
                return (DBObject)_elements[idx];
            }
        }

        public Boolean Contains(DBObject obj) {
            if (bIsSorted)
                return !(PerformBinarySearch(obj) == null);
            else
                return _elements.Contains(obj);
        }

        public Boolean Contains(String owner, String name, ObjectType SqlObjectType) {
            DBObject obj = new DBObject(owner, name, SqlObjectType);
            return this.Contains(obj);
        }

        public DBObject GetItem(String owner, String name, ObjectType SqlObjectType) {
            DBObject obj = new DBObject(owner, name, SqlObjectType);
            if (bIsSorted)
                return PerformBinarySearch(obj);
            else
                return PerformRegularSearch(obj);
        }

        /// <summary>
        /// The probe carries an empty owner, so whether an owned object matches depends on how
        /// DBObject compares owners.
        /// </summary>
        public DBObject GetItem(String name, ObjectType SqlObjectType) {
            DBObject obj = new DBObject("", name, SqlObjectType);
            if (bIsSorted)
                return PerformBinarySearch(obj);
            else
                return PerformRegularSearch(obj);
        }

        /// <summary>
        /// Returns -1 for an object already present, otherwise the index it was inserted at.
        /// Example: with A and C stored, adding B passes A (not greater) and stops at C, so B goes
        /// in at index 1 and 1 is returned. Finding the insertion point is linear in the list
        /// length.
        /// </summary>
        public new Int32 Add(DBObject obj) {
            Int32 idx = 0;

            if (Contains(obj))
                return -1;

            foreach (DBObject objCurrent in _elements) {
                if (objCurrent.CompareTo(obj) > 0)
                    break;

                idx++;
            }

            this._elements.Insert(idx, obj);
            return idx;
        }

        public new DBObjectEnumerator GetEnumerator() {
            return new DBObjectEnumerator(this);
        }
    }
}
