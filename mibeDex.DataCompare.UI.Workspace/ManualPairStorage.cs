/*
 * Holds a pair of left and right objects, each given by a schema and a name, with a boolean saved
 * as Table_YN. It copies the pair to and from the session dataset's ManualPairs table. New pairs
 * draw an id from IdentityRegister, while loaded pairs keep Pair_ID and report it through
 * AdjustManualPairId. Save takes the whole dataset and writes only to its ManualPairs table.
 */
using System;

using mibeDex.DataCompare.UI.Workspace.DataSets;

namespace mibeDex.DataCompare.UI.Workspace {
    public sealed class ManualPairStorage : EntityStorageBase {
        private string leftSchema;
        private string leftName;
        private string rightSchema;
        private string rightName;
        private bool tableEntity;
        
        protected override void Init() {
            base.Init();

            id = IdentityRegister.Instance.GetManualPairId();
        }

        /// <summary>
        /// Each of the four name columns may be null in the row, and null loads as an empty string,
        /// so after a reload the getters return empty strings rather than null. Example: a row with
        /// Left_Schema null and Left_Name "Orders" gives LeftSchema "" and LeftName "Orders".
        /// </summary>
        private void Init(SessionDataSet.ManualPairsRow dataRow) {
            id = dataRow.Pair_ID;
            leftSchema = (dataRow.IsLeft_SchemaNull()) ? String.Empty : dataRow.Left_Schema;
            leftName = (dataRow.IsLeft_NameNull()) ? String.Empty : dataRow.Left_Name;
            rightSchema = (dataRow.IsRight_SchemaNull()) ? String.Empty : dataRow.Right_Schema;
            rightName = (dataRow.IsRight_NameNull()) ? String.Empty : dataRow.Right_Name;
            tableEntity = dataRow.Table_YN;

            IdentityRegister.Instance.AdjustManualPairId(dataRow.Pair_ID);
        }

        /// <summary>
        /// Writes all four names and the flag under the current id, so a pair that is saved and
        /// reloaded keeps the same Pair_ID.
        /// </summary>
        private void InsertInternal(SessionDataSet.ManualPairsDataTable dataTable) {
            SessionDataSet.ManualPairsRow dataRow = dataTable.NewManualPairsRow();
            dataRow.Pair_ID = id;
            dataRow.Left_Schema = leftSchema;
            dataRow.Left_Name = leftName;
            dataRow.Right_Schema = rightSchema;
            dataRow.Right_Name = rightName;
            dataRow.Table_YN = tableEntity;

            dataTable.AddManualPairsRow(dataRow);
        }

        public ManualPairStorage(string leftSchema, string leftName, string rightSchema, string rightName, bool tableEntity) {
            this.leftSchema = leftSchema;
            this.leftName = leftName;
            this.rightSchema = rightSchema;
            this.rightName = rightName;
            this.tableEntity = tableEntity;
        }

        public ManualPairStorage(SessionDataSet.ManualPairsRow dataRow) {
            Init(dataRow);
        }

        public string LeftSchema {
            get {
                return this.leftSchema;
            }
            set {
                this.leftSchema = value;
            }
        }

        public string LeftName {
            get {
                return this.leftName;
            }
            set {
                this.leftName = value;
            }
        }

        public string RightSchema {
            get {
                return this.rightSchema;
            }
            set {
                this.rightSchema = value;
            }
        }

        public string RightName {
            get {
                return this.rightName;
            }
            set {
                this.rightName = value;
            }
        }

        public bool TableEntity {
            get {
                return this.tableEntity;
            }
            set {
                this.tableEntity = value;
            }
        }

        public void Save(SessionDataSet dataSet) {
            InsertInternal(dataSet.ManualPairs);
        }
    }
}
