/*
 * Holds the database-level triggers of one database and lets callers find them by name, add,
 * remove, enumerate and serialize them. Lookups build a throwaway DatabaseTrigger carrying only
 * the name and pass it to the base class GetElement. Saving writes the base collection header and
 * then each trigger in list order. The reader constructor reads back the sort flag, duplicate flag
 * and count, then rebuilds that many triggers, so both sides must stay in step.
 */
using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema {
    /// <summary>
    /// An index-based cursor that starts at -1. MoveNext advances until the last index, and Current
    /// reads through the collection's indexer.
    /// </summary>
    public class DatabaseTriggerEnumerator : System.Collections.IEnumerator {
        private int _position = -1;
        private DatabaseTriggerCollection _databaseTriggers;

        public DatabaseTriggerEnumerator(DatabaseTriggerCollection databaseTriggers) {
            _databaseTriggers = databaseTriggers;
            this._position = -1;
        }

        public void Reset() {
            this._position = -1;
        }

        object System.Collections.IEnumerator.Current {
            get {
                return _databaseTriggers[_position];
            }
        }

        public DatabaseTrigger Current {
            get {
                return _databaseTriggers[_position];
            }
        }

        public bool MoveNext() {
            if (this._position < (this._databaseTriggers.Count - 1)) {
                this._position++;
                return true;
            } else
                return false;
        }
    }

    public class DatabaseTriggerCollection : EntityCollection {
        public DatabaseTriggerCollection() { }

        public DatabaseTriggerCollection(bool sortCollection)
            : base(sortCollection) { }

        /// <summary>
        /// An index at or past Count yields null instead of throwing.
        /// </summary>
        public new DatabaseTrigger this[Int32 idx] {
            get {
                if (idx >= this.elements.Count) {
                    return null;
                } else {
                    return (DatabaseTrigger)this.elements[idx];
                }
            }
        }

        public Boolean Contains(DatabaseTrigger databaseTrigger) {
            return !(GetElement(databaseTrigger) == null);
        }

        /// <summary>
        /// Builds a probe trigger from the name alone, so whether it matches depends on how
        /// GetElement compares entities.
        /// </summary>
        public Boolean Contains(String name) {
            DatabaseTrigger temp = new DatabaseTrigger(name);
            return !(GetElement(temp) == null);
        }

        public new DatabaseTrigger GetItem(String name) {
            DatabaseTrigger temp = new DatabaseTrigger(name);
            return (DatabaseTrigger)GetElement(temp);
        }

        public new Int32 Add(DatabaseTrigger databaseTrigger) {
            return base.Add(databaseTrigger);
        }

        /// <summary>
        /// Removes the first element the list considers equal to the argument; a trigger that is
        /// not in the list leaves it unchanged.
        /// </summary>
        public void Remove(DatabaseTrigger databaseTrigger) {
            this.elements.Remove(databaseTrigger);
        }

        public new DatabaseTriggerEnumerator GetEnumerator() {
            return new DatabaseTriggerEnumerator(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, Byte iOptions, mibeDexLogUtil oLog) {
            try {
                base.SerializeEntity(oWriter, iOptions, oLog);

                foreach (DatabaseTrigger oTrigger in elements) {
                    oTrigger.SerializeEntity(oWriter, iOptions, oLog);
                }
            } catch (SchemaDataException exSch) {
                throw exSch;
            } catch (Exception ex) {
                SchemaDataException exSchData = new SchemaDataException("errSerializeSaveObjects", ex);
                throw exSchData;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public DatabaseTriggerCollection(mibeDexBinaryReader oReader, System.Collections.IComparer comparer, byte iOptions, Database oParent, String sVersion) {
            try {
                // The comparer and flags are assigned before the list is filled, because every
                // trigger goes in through Add rather than being appended directly.
                this.comparer = comparer;
                this.isSorted = oReader.ReadBoolean();
                this.allowDoubleEntries = oReader.ReadBoolean();
                // Holds how many triggers follow in the stream.
                Int32 tableCount = oReader.ReadInt32();

                this.elements = new System.Collections.ArrayList();
                for (Int32 i = 0; i < tableCount; i++) {
                    this.Add(new DatabaseTrigger(oReader, iOptions, oParent, sVersion));
                }
            } catch (SchemaDataException exSch) {
                throw exSch;
            } catch (Exception ex) {
                SchemaDataException exSchData = new SchemaDataException("errSerializeLoadObjects", ex);
                throw exSchData;
            }
        }
    }
}
