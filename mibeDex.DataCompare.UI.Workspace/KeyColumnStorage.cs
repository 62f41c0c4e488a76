/*
 * Stores one column of a key, with its name, sort order and owning KeyStorage, and moves it to and
 * from the session dataset's KeyColumns table. New columns take an id from IdentityRegister, while
 * loaded ones keep their stored id and report it through AdjustKeyColumnId. On load the owning key
 * is found by Key_ID in a KeyStorageCollection. On save the link is written back through the key's
 * Identity.
 */
using mibeDex.DataCompare.UI.Workspace.DataSets;

namespace mibeDex.DataCompare.UI.Workspace {
    public sealed class KeyColumnStorage : EntityStorageBase {
        private string columnName;
        private KeyColumnSortOrderEnum sortOrder;
        private KeyStorage key;

        protected override void Init() {
            base.Init();

            id = IdentityRegister.Instance.GetKeyColumnId();
        }

        private void Init(SessionDataSet.KeyColumnsRow dataRow, KeyStorageCollection keys) {
            id = dataRow.Column_ID;
            columnName = dataRow.Column_Name;
            // Sort_Order is kept as a byte in the row; this cast and the byte cast in
            // InsertInternal must stay in step with the enum's values.
            sortOrder = (KeyColumnSortOrderEnum)dataRow.Sort_Order;
            key = keys.GetItemById(dataRow.Key_ID);

            IdentityRegister.Instance.AdjustKeyColumnId(dataRow.Column_ID);
        }

        private void InsertInternal(SessionDataSet.KeyColumnsDataTable dataTable) {
            SessionDataSet.KeyColumnsRow dataRow = dataTable.NewKeyColumnsRow();
            dataRow.Column_ID = id;
            // The key is dereferenced here, so a column needs an owning key before it is saved.
            dataRow.Key_ID = key.Identity;
            dataRow.Column_Name = columnName;
            dataRow.Sort_Order = (byte)sortOrder;

            dataTable.AddKeyColumnsRow(dataRow);
        }

        public KeyColumnStorage(string columnName, KeyColumnSortOrderEnum sortOrder, KeyStorage key) {
            this.columnName = columnName;
            this.sortOrder = sortOrder;
            this.key = key;
        }

        public KeyColumnStorage(SessionDataSet.KeyColumnsRow dataRow, KeyStorageCollection keys) {
            Init(dataRow, keys);
        }

        public string ColumnName {
            get {
                return this.columnName;
            }
            set {
                this.columnName = value;
            }
        }

        public KeyColumnSortOrderEnum SortOrder {
            get {
                return this.sortOrder;
            }
            set {
                this.sortOrder = value;
            }
        }

        public KeyStorage Key {
            get {
                return this.key;
            }
            set {
                this.key = value;
            }
        }

        public void Save(SessionDataSet.KeyColumnsDataTable dataTable) {
            this.InsertInternal(dataTable);
        }
    }
}
