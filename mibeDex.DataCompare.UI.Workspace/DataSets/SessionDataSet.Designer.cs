namespace mibeDex.DataCompare.UI.Workspace.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class SessionDataSet : global::System.Data.DataSet {
        public partial class ManualPairsRowChangeEvent : global::System.EventArgs {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ManualPairsRowChangeEvent(ManualPairsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ManualPairsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ConnectionPropertiesDataTable.ConnectionPropertiesRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void ConnectionPropertiesRowChangeEventHandler(object sender, ConnectionPropertiesRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ConnectionsDataTable.ConnectionsRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void ConnectionsRowChangeEventHandler(object sender, ConnectionsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="DatabasesDataTable.DatabasesRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void DatabasesRowChangeEventHandler(object sender, DatabasesRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="EntitiesDataTable.EntitiesRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void EntitiesRowChangeEventHandler(object sender, EntitiesRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="KeyColumnsDataTable.KeyColumnsRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void KeyColumnsRowChangeEventHandler(object sender, KeyColumnsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="KeysDataTable.KeysRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void KeysRowChangeEventHandler(object sender, KeysRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ManualPairsDataTable.ManualPairsRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void ManualPairsRowChangeEventHandler(object sender, ManualPairsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="MappingRulesDataTable.MappingRulesRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void MappingRulesRowChangeEventHandler(object sender, MappingRulesRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="NameMappingsDataTable.NameMappingsRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void NameMappingsRowChangeEventHandler(object sender, NameMappingsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="PairedColumnsDataTable.PairedColumnsRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void PairedColumnsRowChangeEventHandler(object sender, PairedColumnsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="PairedEntitiesDataTable.PairedEntitiesRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void PairedEntitiesRowChangeEventHandler(object sender, PairedEntitiesRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="SchemaMappingsDataTable.SchemaMappingsRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void SchemaMappingsRowChangeEventHandler(object sender, SchemaMappingsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="ServersDataTable.ServersRowChanged"/> event.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void ServersRowChangeEventHandler(object sender, ServersRowChangeEvent e);
    }
}
