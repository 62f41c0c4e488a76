/*
 * Represents a key of an entity, with its name, type and columns, and writes it to the session
 * dataset's Keys and KeyColumns tables. New keys draw their id from IdentityRegister, while keys
 * loaded from a row keep the stored id and report it through AdjustKeyId. Save writes the key row
 * first. Then each column writes its own row, which links back through this key's Identity.
 */
using System;

using mibeDex.DataCompare.UI.Workspace.DataSets;

namespace mibeDex.DataCompare.UI.Workspace {
    public sealed class KeyStorage : EntityStorageBase {
        private string name;
        private KeyTypeEnum keyType;
        private KeyColumnStorageCollection keyColumns;
        private EntityStorage entity;

        protected override void Init() {
            base.Init();

            this.id = IdentityRegister.Instance.GetKeyId();
            this.keyColumns = new KeyColumnStorageCollection();
        }

        /// <summary>
        /// A null Name becomes an empty string and Type is cast from the stored byte. The row
        /// carries no entity link, so Entity has to be assigned after loading.
        /// </summary>
        private void Init(SessionDataSet.KeysRow dataRow) {
            this.id = dataRow.Key_ID;
            this.name = (dataRow.IsNameNull()) ? String.Empty : dataRow.Name;
            this.keyType = (KeyTypeEnum)dataRow.Type;

            IdentityRegister.Instance.AdjustKeyId(dataRow.Key_ID);
        }

        /// <summary>
        /// Type is stored as a byte, matching the cast used when loading.
        /// </summary>
        private void InsertInternal(SessionDataSet.KeysDataTable dataTable) {
            SessionDataSet.KeysRow dataRow = dataTable.NewKeysRow();
            dataRow.Key_ID = this.id;
            dataRow.Name = this.name;
            dataRow.Type = (byte)this.keyType;

            dataTable.AddKeysRow(dataRow);
        }

        public KeyStorage(string name, KeyTypeEnum keyType, EntityStorage entity) {
            this.name = name;
            this.keyType = keyType;
            this.entity = entity;
        }

        public KeyStorage(SessionDataSet.KeysRow dataRow) {
            Init(dataRow);
        }

        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }

        public KeyTypeEnum KeyType {
            get {
                return this.keyType;
            }
            set {
                this.keyType = value;
            }
        }

        public KeyColumnStorageCollection KeyColumns {
            get {
                return this.keyColumns;
            }
        }

        public EntityStorage Entity {
            get {
                return this.entity;
            }
            set {
                this.entity = value;
            }
        }

        public void Save(SessionDataSet.KeysDataTable dataTable, SessionDataSet.KeyColumnsDataTable keyColumnsDataTable) {
            this.InsertInternal(dataTable);

            foreach (KeyColumnStorage item in this.keyColumns) {
                item.Save(keyColumnsDataTable);
            }
        }
    }
}
