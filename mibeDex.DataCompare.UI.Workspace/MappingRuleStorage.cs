/*
 * Holds one mapping rule: three byte codes for schema, name and data type mapping, a table flag, a
 * list of schema mapping items and an optional name mapping item. Save writes the rule to the
 * session dataset's MappingRules table, then the name mapping to NameMappings if one is set, then
 * each schema item to SchemaMappings. Loading from a row restores only the id and the scalar
 * fields, and the id is reported to IdentityRegister.
 */
using mibeDex.DataCompare.UI.Workspace.DataSets;

namespace mibeDex.DataCompare.UI.Workspace {
    public sealed class MappingRuleStorage : EntityStorageBase {
        private byte schemaMappingType;
        private byte nameMappingType;
        private byte dataTypeMappingType;
        private bool tableMapping;
        private MappingItemStorageCollection schemaMappings;
        private MappingItemStorage nameMapping;

        /// <summary>
        /// Defaults for a new rule: all three codes 0, table mapping on, an empty schema list and
        /// no name mapping.
        /// </summary>
        protected override void Init() {
            base.Init();

            this.id = IdentityRegister.Instance.GetMappingId();
            this.schemaMappingType = 0;
            this.nameMappingType = 0;
            this.dataTypeMappingType = 0;
            this.tableMapping = true;
            this.schemaMappings = new MappingItemStorageCollection();
            this.nameMapping = null;
        }

        private void Init(SessionDataSet.MappingRulesRow dataRow) {
            this.id = dataRow.MappingRule_ID;
            this.schemaMappingType = dataRow.SchemaMappingType;
            this.nameMappingType = dataRow.NameMappingType;
            // The row column is named DataMappingType while the property is DataTypeMappingType;
            // both hold the same byte.
            this.dataTypeMappingType = dataRow.DataMappingType;
            this.tableMapping = dataRow.TableMapping_YN;

            IdentityRegister.Instance.AdjustMappingId(dataRow.MappingRule_ID);
        }

        private void InsertInternal(SessionDataSet.MappingRulesDataTable dataTable) {
            SessionDataSet.MappingRulesRow dataRow = dataTable.NewMappingRulesRow();
            dataRow.MappingRule_ID = this.id;
            dataRow.SchemaMappingType = this.schemaMappingType;
            dataRow.NameMappingType = this.nameMappingType;
            dataRow.DataMappingType = this.dataTypeMappingType;
            dataRow.TableMapping_YN = this.tableMapping;

            dataTable.AddMappingRulesRow(dataRow);
        }

        public MappingRuleStorage() {
        }

        public MappingRuleStorage(SessionDataSet.MappingRulesRow dataRow) {
            Init(dataRow);
        }

        public byte SchemaMappingType {
            get {
                return this.schemaMappingType;
            }
            set {
                this.schemaMappingType = value;
            }
        }

        public byte NameMappingType {
            get {
                return this.nameMappingType;
            }
            set {
                this.nameMappingType = value;
            }
        }

        public byte DataTypeMappingType {
            get {
                return this.dataTypeMappingType;
            }
            set {
                this.dataTypeMappingType = value;
            }
        }

        public bool TableMapping {
            get {
                return this.tableMapping;
            }
            set {
                this.tableMapping = value;
            }
        }

        public MappingItemStorageCollection SchemaMappings {
            get {
                return this.schemaMappings;
            }
        }

        public MappingItemStorage NameMapping {
            get {
                return this.nameMapping;
            }
            set {
                this.nameMapping = value;
            }
        }

        public void Save(SessionDataSet dataSet) {
            InsertInternal(dataSet.MappingRules);

            // The name mapping is optional, so a rule without one writes no NameMappings row.
            if (this.nameMapping != null)
                this.nameMapping.SaveToNamingRule(dataSet.NameMappings);

            // One SchemaMappings row is written per item, in the order the collection yields them.
            foreach (MappingItemStorage item in this.schemaMappings) {
                item.SaveToSchemaRule(dataSet.SchemaMappings);
            }
        }
    }
}
