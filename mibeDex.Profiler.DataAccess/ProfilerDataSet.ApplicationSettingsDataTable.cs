/*
 * Extends the typed application-settings table with three things: a typed event raised when a row
 * is being deleted, a typed way to remove a row, and the XML schema type used when the table is
 * serialized on its own. GetTypedTableSchema builds a complex type made of a lax wildcard sequence
 * and two fixed attributes. It then checks the caller's schema set for a byte-identical copy of
 * the dataset's schema and adds that schema only when no such copy is found.
 */
namespace mibeDex.Profiler.DataAccess {
    using System;
    using System.Data;
    using System.Xml.Schema;
    using System.Collections;
    
    
    public partial class ProfilerDataSet {
        
        public partial class ApplicationSettingsDataTable : DataTable, System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                // The base handler runs first, so DataTable's own deleting logic finishes before
                // subscribers see the event. The typed event is raised only when someone has
                // subscribed. It carries e.Row cast to ApplicationSettingsRow and the original
                // action.
                base.OnRowDeleting(e);
                if ((this.ApplicationSettingsRowDeleting != null)) {
                    this.ApplicationSettingsRowDeleting(this, new ApplicationSettingsRowChangeEvent(((ApplicationSettingsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveApplicationSettingsRow(ApplicationSettingsRow row) {
                // Rows.Remove takes the row out of the collection outright instead of marking it
                // Deleted, so the removal is not kept as a pending change.
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                // A throwaway dataset instance supplies the namespace and the serializable schema
                // that the returned type refers to.
                ProfilerDataSet ds = new ProfilerDataSet();
                // The first wildcard allows zero or more elements from the XML Schema namespace,
                // validated laxly.
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // The second wildcard requires at least one diffgram element. MaxOccurs keeps its
                // default of one.
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "ApplicationSettingsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                XmlSchema dsSchema = ds.GetSchemaSerializable();
                // The identical-copy check runs only if xs already holds a schema for the
                // dataset's target namespace. Otherwise control goes straight to the Add below.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    System.IO.MemoryStream s1 = new System.IO.MemoryStream();
                    System.IO.MemoryStream s2 = new System.IO.MemoryStream();
                    try {
                        XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((XmlSchema)(schemas.Current));
                            // s2 is truncated before each candidate is written, so bytes from an
                            // earlier, longer candidate cannot remain at its tail.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Bytes are compared only when the lengths match. For example, with
                            // two 900-byte streams, both are rewound and pairs are read until s1
                            // reaches its end or a pair differs. If s1's position ends at its
                            // length, the schema counts as already present and the type is
                            // returned without adding.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The finally block closes both streams on both the early return and the
                        // fall-through path.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // This is reached when no schema with the target namespace exists or no candidate
                // matched. The dataset schema is added before the type is returned.
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}
