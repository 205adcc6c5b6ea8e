/*
 * Gives typed access to one table and two row types of the CompilerDataset DataSet. The table
 * class passes row deletions on as typed change events, removes rows, and describes itself as an
 * XML Schema complex type. The two row classes expose each column as a property. Each row casts
 * its owning table to the typed table class once, in its constructor, and keeps it so every
 * property can reach that table's column objects. Getters unbox the stored object to the column's
 * CLR type and rethrow any InvalidCastException, such as the one DBNull causes, as a
 * StrongTypingException. Paired IsXNull and SetXNull methods test for DBNull and store it. The
 * schema method adds the dataset's schema to the caller's XmlSchemaSet unless its byte comparison
 * finds one already there, then returns a type that refers to it.
 */
namespace Vallera.DalmeRio.Project.Compiler {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CompilerDataset : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class MQPubTopicTableDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// DataTable calls this before a row is deleted. It runs the standard handling first
            /// and then passes the same change on as a typed MQPubTopicTableRowChangeEvent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                // The base call raises the ordinary RowDeleting event, so untyped subscribers are
                // notified before the typed call below. Leaving it out would silence them.
                base.OnRowDeleting(e);
                // dg is only invoked when it is non-null, so deleting a row when dg is unset
                // reaches no call here.
                if ((this.dg != null)) {
                    // The cast requires e.Row to be an MQPubTopicTableRow. e.Action is passed
                    // through unchanged, so the receiver sees the same kind of change, which is
                    // DataRowAction.Delete for a deletion.
                    this.dg(this, new MQPubTopicTableRowChangeEvent(((MQPubTopicTableRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// DataRowCollection.Remove takes the row out of the collection instead of leaving it
            /// in place with RowState Deleted, so no pending deletion is kept for it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveMQPubTopicTableRow(MQPubTopicTableRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds the complex type that stands for this table when it is written as a typed
            /// DataTable, and makes sure xs holds the dataset's schema. The type is a sequence of
            /// two wildcards plus two fixed attributes. xs is changed only when no schema for the
            /// same target namespace passes the byte comparison below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A new CompilerDataset is created only to read its Namespace and its serializable
                // schema. No data from any existing dataset instance is involved.
                CompilerDataset ds = new CompilerDataset();
                // The first wildcard matches any number of elements in the XML Schema namespace,
                // including none.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                // decimal.MaxValue is the value XmlSchemaParticle uses for maxOccurs="unbounded",
                // so no upper limit is placed on the count.
                any1.MaxOccurs = decimal.MaxValue;
                // Lax processing validates wildcard content only where a declaration for it is
                // known and otherwise accepts it as it is.
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // The second wildcard requires an element from the diffgram namespace. MaxOccurs
                // is left at its default of 1, so exactly one such element is expected after the
                // first wildcard's elements.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Both attributes carry fixed values: "namespace" is pinned to the dataset's
                // Namespace and "tableTypeName" to this class's name. Together they tie the
                // element to this dataset namespace and table type.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "MQPubTopicTableDataTable";
                type.Attributes.Add(attribute2);
                // The sequence becomes the content model only after both wildcards are added. The
                // order of Items is the order in which the elements must appear.
                type.Particle = sequence;
                // dsSchema is whatever GetSchemaSerializable returns for the fresh dataset. Its
                // TargetNamespace keys the duplicate check below.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // When xs already holds schemas for that namespace, each one is compared with
                // dsSchema by its serialized bytes before anything is added. When it holds none,
                // control goes straight to the Add below.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    // Two memory streams hold the serialized forms: s1 for dsSchema, written once,
                    // and s2, reused for every candidate.
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // dsSchema is serialized a single time, outside the loop, because it does
                        // not change from one candidate to the next.
                        dsSchema.Write(s1);
                        // Only schemas whose target namespace equals dsSchema's are enumerated,
                        // and each is cast to XmlSchema.
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // Truncating s2 to zero bytes clears the previous candidate's output,
                            // so a shorter schema written next is not followed by leftover bytes
                            // from a longer one.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Streams of different length cannot match byte for byte, so the byte
                            // loop runs only when the lengths agree.
                            if ((s1.Length == s2.Length)) {
                                // Both streams are rewound because writing left their positions at
                                // the end, where ReadByte would return -1 at once.
                                s1.Position = 0;
                                s2.Position = 0;
                                // Each pass reads one byte from both streams and advances both
                                // positions; the condition does all the work, so the body is
                                // empty. Example: two 10-byte streams first differ at index 3. The
                                // reads at indices 0 through 3 happen and the loop stops with
                                // s1.Position at 4, so the test below fails and the next candidate
                                // is tried.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Reaching the end of s1 counts as a match. The type is returned
                                // at once and dsSchema is not added to xs.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The finally block closes both streams whether the loop returns early,
                        // runs out of candidates, or throws while writing a schema.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when xs had no schema for the namespace or no candidate passed the
                // comparison. dsSchema is added to xs before the type is returned.
                xs.Add(dsSchema);
                // The same type object is returned whether or not a schema was added.
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class VarTableRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning table, cast once to VarTableDataTable in the constructor. Every property
            /// and null helper reaches its column objects through this field rather than casting
            /// Table on each call.
            /// </summary>
            private VarTableDataTable tableVarTable;
            
            /// <summary>
            /// The constructor takes a DataRowBuilder and is internal, so code outside this
            /// assembly cannot build rows directly. The cast of Table to VarTableDataTable requires
            /// the row to belong to a table of that type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal VarTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableVarTable = ((VarTableDataTable)(this.Table));
            }
            
            /// <summary>
            /// Reads VarID as an int. Unboxing needs the stored object to be a boxed int;
            /// DBNull.Value fails that cast and surfaces as a StrongTypingException. Call
            /// IsVarIDNull first when the column may be empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int VarID {
                get {
                    try {
                        // The DataRow indexer with a DataColumn returns the current value. On a
                        // row whose state is Deleted, that read throws before the cast is reached.
                        return ((int)(this[this.tableVarTable.VarIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VarID\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    // The setter boxes the int and stores it through the DataRow indexer, which
                    // runs the table's column-change handling. It cannot store DBNull;
                    // SetVarIDNull does that.
                    this[this.tableVarTable.VarIDColumn] = value;
                }
            }
            
            /// <summary>
            /// ConnectID follows the same read pattern. The exception message names column
            /// ConnectID and table VarTable, which tells which of the many int columns held DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ConnectID {
                get {
                    try {
                        return ((int)(this[this.tableVarTable.ConnectIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConnectID\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.ConnectIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PortID {
                get {
                    try {
                        return ((int)(this[this.tableVarTable.PortIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PortID\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.PortIDColumn] = value;
                }
            }
            
            /// <summary>
            /// StationNo and RegNo are separate int columns. Writing one leaves the other
            /// untouched, and each has its own null test and null setter further down.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int StationNo {
                get {
                    try {
                        return ((int)(this[this.tableVarTable.StationNoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StationNo\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.StationNoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RegNo {
                get {
                    try {
                        return ((int)(this[this.tableVarTable.RegNoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RegNo\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.RegNoColumn] = value;
                }
            }
            
            /// <summary>
            /// Address is read from its own column; SubAddress below is another, and neither
            /// accessor reads or changes the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Address {
                get {
                    try {
                        return ((int)(this[this.tableVarTable.AddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Address\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.AddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SubAddress {
                get {
                    try {
                        return ((int)(this[this.tableVarTable.SubAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SubAddress\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.SubAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DataType {
                get {
                    try {
                        return ((int)(this[this.tableVarTable.DataTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataType\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.DataTypeColumn] = value;
                }
            }
            
            /// <summary>
            /// ArrayLength is returned exactly as stored. No range check is made here, so a zero or
            /// negative value in the cell comes back unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ArrayLength {
                get {
                    try {
                        return ((int)(this[this.tableVarTable.ArrayLengthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ArrayLength\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.ArrayLengthColumn] = value;
                }
            }
            
            /// <summary>
            /// MemOffset is likewise returned as stored, with no bounds check against ArrayLength
            /// or any other column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MemOffset {
                get {
                    try {
                        return ((int)(this[this.tableVarTable.MemOffsetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MemOffset\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.MemOffsetColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PlcModel {
                get {
                    try {
                        return ((int)(this[this.tableVarTable.PlcModelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlcModel\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.PlcModelColumn] = value;
                }
            }
            
            /// <summary>
            /// Guid is a string column, not a System.Guid. The getter returns the stored text with
            /// no parsing or format check, and a DBNull cell throws instead of returning null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Guid {
                get {
                    try {
                        return ((string)(this[this.tableVarTable.GuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Guid\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.GuidColumn] = value;
                }
            }
            
            /// <summary>
            /// An empty string is a valid stored value and is returned as it is; only DBNull
            /// throws. IsNameNull and a test for an empty string are therefore different checks.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableVarTable.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Comment {
                get {
                    try {
                        return ((string)(this[this.tableVarTable.CommentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comment\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.CommentColumn] = value;
                }
            }
            
            /// <summary>
            /// UpdateTime is held as a string, while UpdateTimeValue further down is a separate int
            /// column. Neither accessor converts or updates the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UpdateTime {
                get {
                    try {
                        return ((string)(this[this.tableVarTable.UpdateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UpdateTime\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.UpdateTimeColumn] = value;
                }
            }
            
            /// <summary>
            /// TaskIndexList is returned as the raw stored string. Any structure inside it is left
            /// to callers to interpret.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TaskIndexList {
                get {
                    try {
                        return ((string)(this[this.tableVarTable.TaskIndexListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TaskIndexList\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.TaskIndexListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UpdateTimeValue {
                get {
                    try {
                        return ((int)(this[this.tableVarTable.UpdateTimeValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UpdateTimeValue\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.UpdateTimeValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RegString {
                get {
                    try {
                        return ((string)(this[this.tableVarTable.RegStringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RegString\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.RegStringColumn] = value;
                }
            }
            
            /// <summary>
            /// MqttTopic is a plain string column. No topic syntax is checked when it is read or
            /// written here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MqttTopic {
                get {
                    try {
                        return ((string)(this[this.tableVarTable.MqttTopicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MqttTopic\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.MqttTopicColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MqttMode {
                get {
                    try {
                        return ((int)(this[this.tableVarTable.MqttModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MqttMode\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.MqttModeColumn] = value;
                }
            }
            
            /// <summary>
            /// The getter unboxes to uint, which succeeds only if the cell holds a boxed uint. Any
            /// InvalidCastException from this unboxing, whatever its cause, is rethrown as a
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public uint MqttQoS {
                get {
                    try {
                        return ((uint)(this[this.tableVarTable.MqttQoSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MqttQoS\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.MqttQoSColumn] = value;
                }
            }
            
            /// <summary>
            /// MqttPubCycle is also read as uint, so a negative number can never come back from it.
            /// The unit of the value is not set by this code.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public uint MqttPubCycle {
                get {
                    try {
                        return ((uint)(this[this.tableVarTable.MqttPubCycleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MqttPubCycle\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.MqttPubCycleColumn] = value;
                }
            }
            
            /// <summary>
            /// A DBNull cell cannot unbox to bool, so this getter throws rather than returning
            /// false. Test IsIsGlobalNull first to treat a missing value as a default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGlobal {
                get {
                    try {
                        return ((bool)(this[this.tableVarTable.IsGlobalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsGlobal\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.IsGlobalColumn] = value;
                }
            }
            
            /// <summary>
            /// MqttRetain behaves like IsGlobal: it is a bool read that throws on DBNull instead of
            /// falling back to false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MqttRetain {
                get {
                    try {
                        return ((bool)(this[this.tableVarTable.MqttRetainColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MqttRetain\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.MqttRetainColumn] = value;
                }
            }
            
            /// <summary>
            /// MqttPubMode is a uint column, while MqttMode above is an int column. Each unboxes to
            /// its own type, so the two are not interchangeable in the cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public uint MqttPubMode {
                get {
                    try {
                        return ((uint)(this[this.tableVarTable.MqttPubModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MqttPubMode\' in table \'VarTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVarTable.MqttPubModeColumn] = value;
                }
            }
            
            /// <summary>
            /// DataRow.IsNull is true when the cell holds DBNull. Checking it first avoids the
            /// StrongTypingException the VarID getter throws in that case.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVarIDNull() {
                return this.IsNull(this.tableVarTable.VarIDColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is DBNull.Value. After this call IsVarIDNull returns true and reading
            /// VarID throws until a value is set again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVarIDNull() {
                this[this.tableVarTable.VarIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConnectIDNull() {
                return this.IsNull(this.tableVarTable.ConnectIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConnectIDNull() {
                this[this.tableVarTable.ConnectIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPortIDNull() {
                return this.IsNull(this.tableVarTable.PortIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPortIDNull() {
                this[this.tableVarTable.PortIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStationNoNull() {
                return this.IsNull(this.tableVarTable.StationNoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStationNoNull() {
                this[this.tableVarTable.StationNoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegNoNull() {
                return this.IsNull(this.tableVarTable.RegNoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRegNoNull() {
                this[this.tableVarTable.RegNoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddressNull() {
                return this.IsNull(this.tableVarTable.AddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddressNull() {
                this[this.tableVarTable.AddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubAddressNull() {
                return this.IsNull(this.tableVarTable.SubAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubAddressNull() {
                this[this.tableVarTable.SubAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataTypeNull() {
                return this.IsNull(this.tableVarTable.DataTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataTypeNull() {
                this[this.tableVarTable.DataTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsArrayLengthNull() {
                return this.IsNull(this.tableVarTable.ArrayLengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetArrayLengthNull() {
                this[this.tableVarTable.ArrayLengthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMemOffsetNull() {
                return this.IsNull(this.tableVarTable.MemOffsetColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMemOffsetNull() {
                this[this.tableVarTable.MemOffsetColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPlcModelNull() {
                return this.IsNull(this.tableVarTable.PlcModelColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPlcModelNull() {
                this[this.tableVarTable.PlcModelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGuidNull() {
                return this.IsNull(this.tableVarTable.GuidColumn);
            }
            
            /// <summary>
            /// This stores DBNull, not an empty string, so IsGuidNull becomes true and a later Guid
            /// read throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGuidNull() {
                this[this.tableVarTable.GuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableVarTable.NameColumn);
            }
            
            /// <summary>
            /// After SetNameNull, Name throws on read; assign an empty string instead if callers
            /// expect a value to be readable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableVarTable.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommentNull() {
                return this.IsNull(this.tableVarTable.CommentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommentNull() {
                this[this.tableVarTable.CommentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUpdateTimeNull() {
                return this.IsNull(this.tableVarTable.UpdateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUpdateTimeNull() {
                this[this.tableVarTable.UpdateTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTaskIndexListNull() {
                return this.IsNull(this.tableVarTable.TaskIndexListColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTaskIndexListNull() {
                this[this.tableVarTable.TaskIndexListColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUpdateTimeValueNull() {
                return this.IsNull(this.tableVarTable.UpdateTimeValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUpdateTimeValueNull() {
                this[this.tableVarTable.UpdateTimeValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegStringNull() {
                return this.IsNull(this.tableVarTable.RegStringColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRegStringNull() {
                this[this.tableVarTable.RegStringColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMqttTopicNull() {
                return this.IsNull(this.tableVarTable.MqttTopicColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMqttTopicNull() {
                this[this.tableVarTable.MqttTopicColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMqttModeNull() {
                return this.IsNull(this.tableVarTable.MqttModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMqttModeNull() {
                this[this.tableVarTable.MqttModeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMqttQoSNull() {
                return this.IsNull(this.tableVarTable.MqttQoSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMqttQoSNull() {
                this[this.tableVarTable.MqttQoSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMqttPubCycleNull() {
                return this.IsNull(this.tableVarTable.MqttPubCycleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMqttPubCycleNull() {
                this[this.tableVarTable.MqttPubCycleColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// This tests the IsGlobal column for DBNull and is the check to make before reading
            /// IsGlobal.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsGlobalNull() {
                return this.IsNull(this.tableVarTable.IsGlobalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsGlobalNull() {
                this[this.tableVarTable.IsGlobalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMqttRetainNull() {
                return this.IsNull(this.tableVarTable.MqttRetainColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMqttRetainNull() {
                this[this.tableVarTable.MqttRetainColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMqttPubModeNull() {
                return this.IsNull(this.tableVarTable.MqttPubModeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMqttPubModeNull() {
                this[this.tableVarTable.MqttPubModeColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CommTaskTableRow : global::System.Data.DataRow {
            /// <summary>
            /// The owning table, cast once to CommTaskTableDataTable when the row is built, and
            /// used by every property below to reach its columns.
            /// </summary>
            private CommTaskTableDataTable tableCommTaskTable;

            /// <summary>
            /// Built the same way as VarTableRow. The owning table is cast and kept, which requires
            /// the row's table to be a CommTaskTableDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CommTaskTableRow(global::System.Data.DataRowBuilder rb) :
                base(rb) {
                this.tableCommTaskTable = ((CommTaskTableDataTable)(this.Table));
            }

            /// <summary>
            /// PortID through MemOffset share names with VarTableRow columns but read this row's
            /// own CommTaskTable columns. This code does not link them to any VarTable row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PortID {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.PortIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message names table CommTaskTable, which separates it from the
                        // same-named VarTable column when both appear in one stack trace.
                        throw new global::System.Data.StrongTypingException("The value for column 'PortID' in table 'CommTaskTable' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.PortIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ConnectID {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.ConnectIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column 'ConnectID' in table 'CommTaskTable' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.ConnectIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RegNo {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.RegNoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column 'RegNo' in table 'CommTaskTable' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.RegNoColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Address {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.AddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column 'Address' in table 'CommTaskTable' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.AddressColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SubAddress {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.SubAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column 'SubAddress' in table 'CommTaskTable' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.SubAddressColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DataType {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.DataTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column 'DataType' in table 'CommTaskTable' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.DataTypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ArrayLength {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.ArrayLengthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column 'ArrayLength' in table 'CommTaskTable' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.ArrayLengthColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MemOffset {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.MemOffsetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column 'MemOffset' in table 'CommTaskTable' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.MemOffsetColumn] = value;
                }
            }
            
            /// <summary>
            /// Priority is returned as stored; this accessor does not order or compare rows by it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.PriorityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority\' in table \'CommTaskTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.PriorityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Access {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.AccessColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Access\' in table \'CommTaskTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.AccessColumn] = value;
                }
            }
            
            /// <summary>
            /// Index is an ordinary stored int column. This accessor does not derive it from the
            /// row's position in the Rows collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Index {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.IndexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Index\' in table \'CommTaskTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.IndexColumn] = value;
                }
            }
            
            /// <summary>
            /// The only 64-bit column in this row, unboxed as long. Any InvalidCastException here,
            /// including one from a cell holding another numeric type, becomes a
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long VirtualAddress {
                get {
                    try {
                        return ((long)(this[this.tableCommTaskTable.VirtualAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VirtualAddress\' in table \'CommTaskTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.VirtualAddressColumn] = value;
                }
            }
            
            /// <summary>
            /// LengthOfByte is read as stored. It is not computed here from DataType or
            /// ArrayLength, so keeping those columns consistent is up to the code that writes them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LengthOfByte {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.LengthOfByteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LengthOfByte\' in table \'CommTaskTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.LengthOfByteColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
