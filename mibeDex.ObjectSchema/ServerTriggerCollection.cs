/*
 * Holds the server-level triggers of one server, found by name through the base class GetElement.
 * Its indexer returns null past the end, and Remove goes through the list's own equality.
 * Serialization writes the base header followed by each trigger. The reader constructor reads the
 * sort flag, duplicate flag and count, then loads that many triggers under the given server; no
 * format version is passed to them.
 */
using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema {
    public class ServerTriggerCollection : EntityCollection {
        public ServerTriggerCollection() { }

        public ServerTriggerCollection(bool sortCollection)
            : base(sortCollection) { }

        /// <summary>
        /// Indexes at or beyond Count return null rather than throwing.
        /// </summary>
        public new ServerTrigger this[Int32 idx] {
            get {
                if (idx >= this.elements.Count) {
                    return null;
                } else {
                    return (ServerTrigger)this.elements[idx];
                }
            }
        }

        public Boolean Contains(ServerTrigger serverTrigger) {
            return !(GetElement(serverTrigger) == null);
        }

        public Boolean Contains(String name) {
            // The probe trigger carries only the name, so matching rests on how GetElement
            // compares entities.
            ServerTrigger temp = new ServerTrigger(name);
            return !(GetElement(temp) == null);
        }

        public new ServerTrigger GetItem(String name) {
            ServerTrigger temp = new ServerTrigger(name);
            return (ServerTrigger)GetElement(temp);
        }

        public new Int32 Add(ServerTrigger serverTrigger) {
            return base.Add(serverTrigger);
        }

        public void Remove(ServerTrigger serverTrigger) {
            this.elements.Remove(serverTrigger);
        }

        public new ServerTriggerEnumerator GetEnumerator() {
            return new ServerTriggerEnumerator(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SerializeEntity(mibeDexBinaryWriter oWriter, Byte iOptions, mibeDexLogUtil oLog) {
            try {
                base.SerializeEntity(oWriter, iOptions, oLog);

                foreach (ServerTrigger oTrigger in elements) {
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
        public ServerTriggerCollection(mibeDexBinaryReader oReader, System.Collections.IComparer comparer, Byte iOptions, SQLServer oParent) {
            try {
                // The comparer and flags are in place before any trigger is added through Add.
                this.comparer = comparer;
                this.isSorted = oReader.ReadBoolean();
                this.allowDoubleEntries = oReader.ReadBoolean();
                Int32 tableCount = oReader.ReadInt32();

                this.elements = new System.Collections.ArrayList();
                for (Int32 i = 0; i < tableCount; i++) {
                    this.Add(new ServerTrigger(oReader, iOptions, oParent));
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
