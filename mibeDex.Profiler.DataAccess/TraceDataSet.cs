/*
 * Gives typed access to the cells of one RawTraceData row inside the TraceDataSet cache of trace
 * data. Most typed properties read their cell by indexing the row with a column object from the
 * row's typed table and casting the boxed value, turning a cast failure on a DBNull cell into a
 * StrongTypingException. Their setters write the value straight back into the same cell. For many
 * columns, a paired Is...Null and Set...Null method tests for or stores DBNull, and callers are
 * expected to test before reading a typed property. The TracesRow property links each row to its
 * parent through the FK_RawTraceData_TRACES relation, so the row's table must carry that relation.
 */
namespace mibeDex.Profiler.DataAccess {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("TraceDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class TraceDataSet : global::System.Data.DataSet {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RawTraceDataRow : global::System.Data.DataRow {

            /// <summary>
            /// Reads and writes the TargetUserName cell as a string. The getter throws on DBNull
            /// instead of returning null, so a caller that may meet an empty cell should call
            /// IsTargetUserNameNull first and read this property only when that returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TargetUserName {
                // The getter indexes the row with the column object held by the typed table, then
                // casts the boxed cell value to string; it does no conversion, trimming or
                // defaulting.
                get {
                    // The try block covers only the cast, so the exception translated here is the
                    // InvalidCastException that DBNull.Value raises when cast to string.
                    try {
                        return ((string)(this[this.tableRawTraceData.TargetUserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The InvalidCastException is kept as the inner exception, so a handler
                        // catching StrongTypingException can still inspect the cast failure.
                        // Example: a row loaded with no TargetUserName value holds DBNull.Value,
                        // the cast throws, and the caller sees this message naming both the column
                        // and the RawTraceData table.
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetUserName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                // The setter writes through the DataRow indexer, so every write follows the usual
                // DataRow rules: conversion to the column's type, constraint checks, change events
                // and row-state tracking.
                set {
                    this[this.tableRawTraceData.TargetUserNameColumn] = value;
                }
            }

            /// <summary>
            /// Follows the same read pattern as TargetUserName for the DBUserName cell. A stored
            /// string is returned as is, and a DBNull cell surfaces as a StrongTypingException
            /// naming DBUserName, so reads should be guarded with IsDBUserNameNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DBUserName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.DBUserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DBUserName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.DBUserNameColumn] = value;
                }
            }

            /// <summary>
            /// Exposes the LoginSid cell as a byte array by casting the stored object to byte[]. A
            /// DBNull cell fails that cast and is reported as a StrongTypingException, so
            /// IsLoginSidNull is the check to make before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] LoginSid {
                get {
                    try {
                        return ((byte[])(this[this.tableRawTraceData.LoginSidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoginSid\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                // This setter is for real values; to mark the cell empty, SetLoginSidNull stores
                // DBNull in it instead.
                set {
                    this[this.tableRawTraceData.LoginSidColumn] = value;
                }
            }

            /// <summary>
            /// Reads the TargetLoginName cell as a string. An empty cell throws
            /// StrongTypingException rather than yielding null or an empty string;
            /// IsTargetLoginNameNull tells the two cases apart beforehand.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TargetLoginName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.TargetLoginNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetLoginName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.TargetLoginNameColumn] = value;
                }
            }

            /// <summary>
            /// Casts the TargetLoginSid cell to byte[] in the same way as LoginSid, with the same
            /// StrongTypingException on a DBNull cell and IsTargetLoginSidNull as the guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] TargetLoginSid {
                get {
                    try {
                        return ((byte[])(this[this.tableRawTraceData.TargetLoginSidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetLoginSid\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.TargetLoginSidColumn] = value;
                }
            }

            /// <summary>
            /// Returns the ColumnPermissions cell unboxed as an int. Unboxing needs the stored
            /// object to be a boxed int, and DBNull.Value is not, so an empty cell throws. Example:
            /// a cell holding 3 returns 3, while an empty cell throws instead of returning 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ColumnPermissions {
                get {
                    try {
                        // A value-type property cannot return null, so the empty case has to be an
                        // exception here, and IsColumnPermissionsNull is the only way shown to
                        // tell an empty cell from a stored zero.
                        return ((int)(this[this.tableRawTraceData.ColumnPermissionsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ColumnPermissions\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ColumnPermissionsColumn] = value;
                }
            }

            /// <summary>
            /// Reads the LinkedServerName cell as a string, throwing StrongTypingException naming
            /// LinkedServerName when the cell holds DBNull; guard with IsLinkedServerNameNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LinkedServerName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.LinkedServerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinkedServerName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.LinkedServerNameColumn] = value;
                }
            }

            /// <summary>
            /// Reads the ProviderName cell as a string, with the same
            /// DBNull-to-StrongTypingException rule; IsProviderNameNull is the matching test.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProviderName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.ProviderNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProviderName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ProviderNameColumn] = value;
                }
            }

            /// <summary>
            /// Reads the MethodName cell as a string. An empty cell throws rather than returning
            /// null, so display code that lists method names should check IsMethodNameNull per row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MethodName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.MethodNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MethodName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.MethodNameColumn] = value;
                }
            }

            /// <summary>
            /// Unboxes the RowCounts cell as a long. An empty cell throws rather than giving 0, so
            /// code that sums RowCounts over many rows should skip rows where IsRowCountsNull is
            /// true, or one empty row aborts the whole loop.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long RowCounts {
                get {
                    try {
                        return ((long)(this[this.tableRawTraceData.RowCountsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RowCounts\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.RowCountsColumn] = value;
                }
            }

            /// <summary>
            /// Unboxes the RequestID cell as an int; DBNull becomes StrongTypingException naming
            /// RequestID, and IsRequestIDNull is the guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RequestID {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.RequestIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RequestID\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.RequestIDColumn] = value;
                }
            }

            /// <summary>
            /// Unboxes the XactSequence cell as a long. As with every value-type property here, the
            /// getter never substitutes a default for an empty cell; it throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long XactSequence {
                get {
                    try {
                        return ((long)(this[this.tableRawTraceData.XactSequenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'XactSequence\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.XactSequenceColumn] = value;
                }
            }

            /// <summary>
            /// Unboxes the EventSequence cell as an int; an empty cell throws StrongTypingException
            /// naming EventSequence.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EventSequence {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.EventSequenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EventSequence\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.EventSequenceColumn] = value;
                }
            }

            /// <summary>
            /// Unboxes the BigintData1 cell as a long. A stored value is returned unchanged, and an
            /// empty cell throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long BigintData1 {
                get {
                    try {
                        return ((long)(this[this.tableRawTraceData.BigintData1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BigintData1\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.BigintData1Column] = value;
                }
            }

            /// <summary>
            /// Unboxes the BigintData2 cell as a long, using the same rule as BigintData1.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long BigintData2 {
                get {
                    try {
                        return ((long)(this[this.tableRawTraceData.BigintData2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BigintData2\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.BigintData2Column] = value;
                }
            }

            /// <summary>
            /// Unboxes the GUID cell as System.Guid. DBNull cannot unbox to Guid, so an empty cell
            /// becomes a StrongTypingException; the getter never yields Guid.Empty for a missing
            /// value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid GUID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableRawTraceData.GUIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GUID\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.GUIDColumn] = value;
                }
            }

            /// <summary>
            /// Unboxes the IntegerData2 cell as an int; an empty cell throws StrongTypingException
            /// naming IntegerData2.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IntegerData2 {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.IntegerData2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegerData2\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.IntegerData2Column] = value;
                }
            }

            /// <summary>
            /// Unboxes the ObjectID2 cell as a long. Its type differs from the int properties, so a
            /// caller that assigns the result to an int must narrow it explicitly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ObjectID2 {
                get {
                    try {
                        return ((long)(this[this.tableRawTraceData.ObjectID2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ObjectID2\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ObjectID2Column] = value;
                }
            }

            /// <summary>
            /// Unboxes the Type cell as an int and returns the stored number as is; an empty cell
            /// throws StrongTypingException naming Type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Type {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.TypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Type\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.TypeColumn] = value;
                }
            }

            /// <summary>
            /// Unboxes the OwnerID cell as an int; an empty cell throws StrongTypingException
            /// naming OwnerID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OwnerID {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.OwnerIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OwnerID\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.OwnerIDColumn] = value;
                }
            }

            /// <summary>
            /// Reads the ParentName cell as a string; a DBNull cell throws StrongTypingException
            /// naming ParentName.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ParentName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.ParentNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.ParentNameColumn] = value;
                }
            }

            /// <summary>
            /// IsSystem is an int property, not a bool and not one of the Is...Null test methods;
            /// it returns the stored number as is and throws StrongTypingException on an empty
            /// cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IsSystem {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.IsSystemColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsSystem\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.IsSystemColumn] = value;
                }
            }

            /// <summary>
            /// Unboxes the Offset cell as an int; an empty cell throws rather than reading as 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Offset {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.OffsetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Offset\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.OffsetColumn] = value;
                }
            }

            /// <summary>
            /// Unboxes the SourceDatabaseID cell as an int; an empty cell throws
            /// StrongTypingException naming SourceDatabaseID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SourceDatabaseID {
                get {
                    try {
                        return ((int)(this[this.tableRawTraceData.SourceDatabaseIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SourceDatabaseID\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.SourceDatabaseIDColumn] = value;
                }
            }

            /// <summary>
            /// Casts the SqlHandle cell to byte[]; a DBNull cell throws StrongTypingException
            /// naming SqlHandle.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] SqlHandle {
                get {
                    try {
                        return ((byte[])(this[this.tableRawTraceData.SqlHandleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SqlHandle\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.SqlHandleColumn] = value;
                }
            }

            /// <summary>
            /// Reads the SessionLoginName cell as a string; a DBNull cell throws
            /// StrongTypingException naming SessionLoginName.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SessionLoginName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.SessionLoginNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SessionLoginName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.SessionLoginNameColumn] = value;
                }
            }

            /// <summary>
            /// Casts the PlanHandle cell to byte[], using the same empty-cell rule as SqlHandle.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] PlanHandle {
                get {
                    try {
                        return ((byte[])(this[this.tableRawTraceData.PlanHandleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlanHandle\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.PlanHandleColumn] = value;
                }
            }

            /// <summary>
            /// Reads the EventName cell as a string; a DBNull cell throws StrongTypingException
            /// naming EventName.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EventName {
                get {
                    try {
                        return ((string)(this[this.tableRawTraceData.EventNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EventName\' in table \'RawTraceData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRawTraceData.EventNameColumn] = value;
                }
            }

            /// <summary>
            /// Unlike the other typed properties here, this getter has no try/catch. An empty
            /// ProfilerEventId cell therefore surfaces as the bare InvalidCastException from the
            /// Guid unbox, and handlers written only for StrongTypingException will not catch it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ProfilerEventId {
                get {
                    return ((global::System.Guid)(this[this.tableRawTraceData.ProfilerEventIdColumn]));
                }
                set {
                    this[this.tableRawTraceData.ProfilerEventIdColumn] = value;
                }
            }

            /// <summary>
            /// Navigates from this row to its parent through the relation named
            /// FK_RawTraceData_TRACES, looked up by name in the table's ParentRelations on each
            /// access. GetParentRow matches this row's foreign-key values against the parent
            /// table's key and returns null when no parent row matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TracesRow TracesRow {
                get {
                    // The cast to TracesRow relies on the parent table producing rows of that
                    // typed class; a null result from GetParentRow passes through the cast
                    // unchanged.
                    return ((TracesRow)(this.GetParentRow(this.Table.ParentRelations["FK_RawTraceData_TRACES"])));
                }
                // SetParentRow copies the given parent's key values into this row's foreign-key
                // columns, so the link lives in this row's own cells rather than as a held object
                // reference.
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FK_RawTraceData_TRACES"]);
                }
            }
			
			/// <summary>
			/// Returns true when the TextData cell holds DBNull, using DataRow.IsNull on the column
			/// object. This method and its paired setter work on the cell directly and never raise
			/// the StrongTypingException that typed reads throw.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsTextDataNull() {
				return this.IsNull(this.tableRawTraceData.TextDataColumn);
			}
			
			/// <summary>
			/// Stores Convert.DBNull, which is DBNull.Value, so afterwards IsTextDataNull returns
			/// true and any typed read of this cell throws.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetTextDataNull() {
				this[this.tableRawTraceData.TextDataColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the BinaryData cell for DBNull; it answers true or false for an empty or a
			/// filled cell alike and does not throw for either.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsBinaryDataNull() {
				return this.IsNull(this.tableRawTraceData.BinaryDataColumn);
			}
			
			/// <summary>
			/// Clears the BinaryData cell to DBNull through the normal indexer, so the write counts
			/// as a change to the row like any other assignment.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetBinaryDataNull() {
				this[this.tableRawTraceData.BinaryDataColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests whether DatabaseID is DBNull, which lets a caller tell an absent value from a
			/// stored zero.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDatabaseIDNull() {
				return this.IsNull(this.tableRawTraceData.DatabaseIDColumn);
			}
			
			/// <summary>
			/// Marks DatabaseID empty by storing DBNull.Value; a stored number is replaced, not
			/// kept.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDatabaseIDNull() {
				this[this.tableRawTraceData.DatabaseIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Returns true only while the TransactionID cell holds DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsTransactionIDNull() {
				return this.IsNull(this.tableRawTraceData.TransactionIDColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetTransactionIDNull() {
				this[this.tableRawTraceData.TransactionIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the LineNumber cell for DBNull before a caller relies on any line value from
			/// this row.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsLineNumberNull() {
				return this.IsNull(this.tableRawTraceData.LineNumberColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetLineNumberNull() {
				this[this.tableRawTraceData.LineNumberColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the NTUserName cell for DBNull; a stored empty string is a value, not DBNull,
			/// so this returns false for it.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsNTUserNameNull() {
				return this.IsNull(this.tableRawTraceData.NTUserNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetNTUserNameNull() {
				this[this.tableRawTraceData.NTUserNameColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsNTDomainNameNull() {
				return this.IsNull(this.tableRawTraceData.NTDomainNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetNTDomainNameNull() {
				this[this.tableRawTraceData.NTDomainNameColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the HostName cell for DBNull using the same IsNull check as every other test
			/// method in this class.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsHostNameNull() {
				return this.IsNull(this.tableRawTraceData.HostNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetHostNameNull() {
				this[this.tableRawTraceData.HostNameColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsClientProcessIDNull() {
				return this.IsNull(this.tableRawTraceData.ClientProcessIDColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetClientProcessIDNull() {
				this[this.tableRawTraceData.ClientProcessIDColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsApplicationNameNull() {
				return this.IsNull(this.tableRawTraceData.ApplicationNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetApplicationNameNull() {
				this[this.tableRawTraceData.ApplicationNameColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsLoginNameNull() {
				return this.IsNull(this.tableRawTraceData.LoginNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetLoginNameNull() {
				this[this.tableRawTraceData.LoginNameColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the SPID cell for DBNull, giving callers a way to skip rows that carry no
			/// value there.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsSPIDNull() {
				return this.IsNull(this.tableRawTraceData.SPIDColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetSPIDNull() {
				this[this.tableRawTraceData.SPIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the Duration cell for DBNull. A stored zero is a value, so this returns false
			/// for it.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDurationNull() {
				return this.IsNull(this.tableRawTraceData.DurationColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDurationNull() {
				this[this.tableRawTraceData.DurationColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the StartTime cell for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsStartTimeNull() {
				return this.IsNull(this.tableRawTraceData.StartTimeColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetStartTimeNull() {
				this[this.tableRawTraceData.StartTimeColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the EndTime cell for DBNull; it is independent of the StartTime check, so
			/// either cell can be empty while the other holds a value.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsEndTimeNull() {
				return this.IsNull(this.tableRawTraceData.EndTimeColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetEndTimeNull() {
				this[this.tableRawTraceData.EndTimeColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the Reads cell for DBNull; code that totals Reads should skip rows where this
			/// returns true.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsReadsNull() {
				return this.IsNull(this.tableRawTraceData.ReadsColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetReadsNull() {
				this[this.tableRawTraceData.ReadsColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsWritesNull() {
				return this.IsNull(this.tableRawTraceData.WritesColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetWritesNull() {
				this[this.tableRawTraceData.WritesColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the CPU cell for DBNull, distinguishing an empty cell from a stored zero.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsCPUNull() {
				return this.IsNull(this.tableRawTraceData.CPUColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetCPUNull() {
				this[this.tableRawTraceData.CPUColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsPermissionsNull() {
				return this.IsNull(this.tableRawTraceData.PermissionsColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetPermissionsNull() {
				this[this.tableRawTraceData.PermissionsColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsSeverityNull() {
				return this.IsNull(this.tableRawTraceData.SeverityColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetSeverityNull() {
				this[this.tableRawTraceData.SeverityColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the EventSubClass cell for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsEventSubClassNull() {
				return this.IsNull(this.tableRawTraceData.EventSubClassColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetEventSubClassNull() {
				this[this.tableRawTraceData.EventSubClassColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsObjectIDNull() {
				return this.IsNull(this.tableRawTraceData.ObjectIDColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetObjectIDNull() {
				this[this.tableRawTraceData.ObjectIDColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the Success cell for DBNull; it reports only emptiness and says nothing about
			/// the stored value itself.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsSuccessNull() {
				return this.IsNull(this.tableRawTraceData.SuccessColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetSuccessNull() {
				this[this.tableRawTraceData.SuccessColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsIndexIDNull() {
				return this.IsNull(this.tableRawTraceData.IndexIDColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetIndexIDNull() {
				this[this.tableRawTraceData.IndexIDColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsIntegerDataNull() {
				return this.IsNull(this.tableRawTraceData.IntegerDataColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetIntegerDataNull() {
				this[this.tableRawTraceData.IntegerDataColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsServerNameNull() {
				return this.IsNull(this.tableRawTraceData.ServerNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetServerNameNull() {
				this[this.tableRawTraceData.ServerNameColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the EventClass cell for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsEventClassNull() {
				return this.IsNull(this.tableRawTraceData.EventClassColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetEventClassNull() {
				this[this.tableRawTraceData.EventClassColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsObjectTypeNull() {
				return this.IsNull(this.tableRawTraceData.ObjectTypeColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetObjectTypeNull() {
				this[this.tableRawTraceData.ObjectTypeColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsNestLevelNull() {
				return this.IsNull(this.tableRawTraceData.NestLevelColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetNestLevelNull() {
				this[this.tableRawTraceData.NestLevelColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsStateNull() {
				return this.IsNull(this.tableRawTraceData.StateColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetStateNull() {
				this[this.tableRawTraceData.StateColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the Error cell for DBNull; a stored zero counts as present and gives false.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsErrorNull() {
				return this.IsNull(this.tableRawTraceData.ErrorColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetErrorNull() {
				this[this.tableRawTraceData.ErrorColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsModeNull() {
				return this.IsNull(this.tableRawTraceData.ModeColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetModeNull() {
				this[this.tableRawTraceData.ModeColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsHandleNull() {
				return this.IsNull(this.tableRawTraceData.HandleColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetHandleNull() {
				this[this.tableRawTraceData.HandleColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsObjectNameNull() {
				return this.IsNull(this.tableRawTraceData.ObjectNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetObjectNameNull() {
				this[this.tableRawTraceData.ObjectNameColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the DatabaseName cell for DBNull.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDatabaseNameNull() {
				return this.IsNull(this.tableRawTraceData.DatabaseNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDatabaseNameNull() {
				this[this.tableRawTraceData.DatabaseNameColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsFileNameNull() {
				return this.IsNull(this.tableRawTraceData.FileNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetFileNameNull() {
				this[this.tableRawTraceData.FileNameColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsOwnerNameNull() {
				return this.IsNull(this.tableRawTraceData.OwnerNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetOwnerNameNull() {
				this[this.tableRawTraceData.OwnerNameColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsRoleNameNull() {
				return this.IsNull(this.tableRawTraceData.RoleNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetRoleNameNull() {
				this[this.tableRawTraceData.RoleNameColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// This is the guard for the TargetUserName property: when it returns true, reading
			/// TargetUserName throws StrongTypingException, and when it returns false, the cast in
			/// that getter succeeds for a string cell.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsTargetUserNameNull() {
				return this.IsNull(this.tableRawTraceData.TargetUserNameColumn);
			}
			
			/// <summary>
			/// After this call, TargetUserName throws on read until a string is assigned through
			/// its setter again.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetTargetUserNameNull() {
				this[this.tableRawTraceData.TargetUserNameColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsDBUserNameNull() {
				return this.IsNull(this.tableRawTraceData.DBUserNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetDBUserNameNull() {
				this[this.tableRawTraceData.DBUserNameColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Guards the LoginSid byte[] property; the property read is only valid when this
			/// returns false.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsLoginSidNull() {
				return this.IsNull(this.tableRawTraceData.LoginSidColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetLoginSidNull() {
				this[this.tableRawTraceData.LoginSidColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsTargetLoginNameNull() {
				return this.IsNull(this.tableRawTraceData.TargetLoginNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetTargetLoginNameNull() {
				this[this.tableRawTraceData.TargetLoginNameColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsTargetLoginSidNull() {
				return this.IsNull(this.tableRawTraceData.TargetLoginSidColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetTargetLoginSidNull() {
				this[this.tableRawTraceData.TargetLoginSidColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Because ColumnPermissions is exposed as an int, this test is the only shown way to
			/// tell an empty cell from a stored 0 before reading it.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsColumnPermissionsNull() {
				return this.IsNull(this.tableRawTraceData.ColumnPermissionsColumn);
			}
			
			/// <summary>
			/// Stores DBNull in ColumnPermissions, after which reading that property throws instead
			/// of returning a number.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetColumnPermissionsNull() {
				this[this.tableRawTraceData.ColumnPermissionsColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsLinkedServerNameNull() {
				return this.IsNull(this.tableRawTraceData.LinkedServerNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetLinkedServerNameNull() {
				this[this.tableRawTraceData.LinkedServerNameColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsProviderNameNull() {
				return this.IsNull(this.tableRawTraceData.ProviderNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetProviderNameNull() {
				this[this.tableRawTraceData.ProviderNameColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsMethodNameNull() {
				return this.IsNull(this.tableRawTraceData.MethodNameColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetMethodNameNull() {
				this[this.tableRawTraceData.MethodNameColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Guards the RowCounts long property. Example: across three rows holding 10, DBNull
			/// and 5, summing only the rows where this is false gives 15 without an exception.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsRowCountsNull() {
				return this.IsNull(this.tableRawTraceData.RowCountsColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetRowCountsNull() {
				this[this.tableRawTraceData.RowCountsColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Tests the RequestID cell for DBNull; the RequestID property should be read only when
			/// this returns false.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool IsRequestIDNull() {
				return this.IsNull(this.tableRawTraceData.RequestIDColumn);
			}
			
			/// <summary>
			/// Clears RequestID to DBNull. The row keeps every other cell, and only this column
			/// becomes empty.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void SetRequestIDNull() {
				this[this.tableRawTraceData.RequestIDColumn] = global::System.Convert.DBNull;
			}
        }
    }
}
