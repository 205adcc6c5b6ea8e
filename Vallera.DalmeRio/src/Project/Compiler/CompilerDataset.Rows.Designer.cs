#pragma warning disable 1591

namespace Vallera.DalmeRio.Project.Compiler {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CompilerDataset : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SamplingTableRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SamplingTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSamplingTable = ((SamplingTableDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Index {
                get {
                    try {
                        return ((int)(this[this.tableSamplingTable.IndexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Index\' in table \'SamplingTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSamplingTable.IndexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Guid {
                get {
                    try {
                        return ((string)(this[this.tableSamplingTable.GuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Guid\' in table \'SamplingTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSamplingTable.GuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIndexNull() {
                return this.IsNull(this.tableSamplingTable.IndexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIndexNull() {
                this[this.tableSamplingTable.IndexColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGuidNull() {
                return this.IsNull(this.tableSamplingTable.GuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGuidNull() {
                this[this.tableSamplingTable.GuidColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ScreenCommTaskTabeRow : global::System.Data.DataRow {
            
            private ScreenCommTaskTabeDataTable tableScreenCommTaskTabe;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ScreenCommTaskTabeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableScreenCommTaskTabe = ((ScreenCommTaskTabeDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Page {
                get {
                    try {
                        return ((int)(this[this.tableScreenCommTaskTabe.PageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Page\' in table \'ScreenCommTaskTabe\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableScreenCommTaskTabe.PageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    try {
                        return ((int)(this[this.tableScreenCommTaskTabe.CountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Count\' in table \'ScreenCommTaskTabe\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableScreenCommTaskTabe.CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Index {
                get {
                    try {
                        return ((string)(this[this.tableScreenCommTaskTabe.IndexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Index\' in table \'ScreenCommTaskTabe\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableScreenCommTaskTabe.IndexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPageNull() {
                return this.IsNull(this.tableScreenCommTaskTabe.PageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPageNull() {
                this[this.tableScreenCommTaskTabe.PageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCountNull() {
                return this.IsNull(this.tableScreenCommTaskTabe.CountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCountNull() {
                this[this.tableScreenCommTaskTabe.CountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIndexNull() {
                return this.IsNull(this.tableScreenCommTaskTabe.IndexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIndexNull() {
                this[this.tableScreenCommTaskTabe.IndexColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ConnectTableRow : global::System.Data.DataRow {
            
            private ConnectTableDataTable tableConnectTable;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ConnectTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableConnectTable = ((ConnectTableDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ConnectID {
                get {
                    return ((int)(this[this.tableConnectTable.ConnectIDColumn]));
                }
                set {
                    this[this.tableConnectTable.ConnectIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConnectGUID {
                get {
                    try {
                        return ((string)(this[this.tableConnectTable.ConnectGUIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConnectGUID\' in table \'ConnectTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectTable.ConnectGUIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableConnectTable.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'ConnectTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectTable.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Comment {
                get {
                    try {
                        return ((string)(this[this.tableConnectTable.CommentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comment\' in table \'ConnectTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectTable.CommentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PortID {
                get {
                    try {
                        return ((int)(this[this.tableConnectTable.PortIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PortID\' in table \'ConnectTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectTable.PortIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Protocol {
                get {
                    try {
                        return ((int)(this[this.tableConnectTable.ProtocolColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Protocol\' in table \'ConnectTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectTable.ProtocolColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ConnectStatus {
                get {
                    try {
                        return ((bool)(this[this.tableConnectTable.ConnectStatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConnectStatus\' in table \'ConnectTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectTable.ConnectStatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SettingDataLength {
                get {
                    try {
                        return ((int)(this[this.tableConnectTable.SettingDataLengthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SettingDataLength\' in table \'ConnectTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectTable.SettingDataLengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] SettingData {
                get {
                    try {
                        return ((byte[])(this[this.tableConnectTable.SettingDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SettingData\' in table \'ConnectTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectTable.SettingDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConnectGUIDNull() {
                return this.IsNull(this.tableConnectTable.ConnectGUIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConnectGUIDNull() {
                this[this.tableConnectTable.ConnectGUIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableConnectTable.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableConnectTable.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommentNull() {
                return this.IsNull(this.tableConnectTable.CommentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommentNull() {
                this[this.tableConnectTable.CommentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPortIDNull() {
                return this.IsNull(this.tableConnectTable.PortIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPortIDNull() {
                this[this.tableConnectTable.PortIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProtocolNull() {
                return this.IsNull(this.tableConnectTable.ProtocolColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProtocolNull() {
                this[this.tableConnectTable.ProtocolColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConnectStatusNull() {
                return this.IsNull(this.tableConnectTable.ConnectStatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConnectStatusNull() {
                this[this.tableConnectTable.ConnectStatusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSettingDataLengthNull() {
                return this.IsNull(this.tableConnectTable.SettingDataLengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSettingDataLengthNull() {
                this[this.tableConnectTable.SettingDataLengthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSettingDataNull() {
                return this.IsNull(this.tableConnectTable.SettingDataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSettingDataNull() {
                this[this.tableConnectTable.SettingDataColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class GlobalComponentRow : global::System.Data.DataRow {
            
            private GlobalComponentDataTable tableGlobalComponent;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GlobalComponentRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableGlobalComponent = ((GlobalComponentDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ID {
                get {
                    try {
                        return ((int)(this[this.tableGlobalComponent.IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID\' in table \'GlobalComponent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobalComponent.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Length {
                get {
                    try {
                        return ((int)(this[this.tableGlobalComponent.LengthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Length\' in table \'GlobalComponent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobalComponent.LengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] Data {
                get {
                    try {
                        return ((byte[])(this[this.tableGlobalComponent.DataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Data\' in table \'GlobalComponent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGlobalComponent.DataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDNull() {
                return this.IsNull(this.tableGlobalComponent.IDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDNull() {
                this[this.tableGlobalComponent.IDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLengthNull() {
                return this.IsNull(this.tableGlobalComponent.LengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLengthNull() {
                this[this.tableGlobalComponent.LengthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataNull() {
                return this.IsNull(this.tableGlobalComponent.DataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataNull() {
                this[this.tableGlobalComponent.DataColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class MacroSourceTableRow : global::System.Data.DataRow {
            
            private MacroSourceTableDataTable tableMacroSourceTable;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MacroSourceTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableMacroSourceTable = ((MacroSourceTableDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ID {
                get {
                    try {
                        return ((int)(this[this.tableMacroSourceTable.IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID\' in table \'MacroSourceTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMacroSourceTable.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Macro {
                get {
                    try {
                        return ((string)(this[this.tableMacroSourceTable.MacroColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Macro\' in table \'MacroSourceTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMacroSourceTable.MacroColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDNull() {
                return this.IsNull(this.tableMacroSourceTable.IDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDNull() {
                this[this.tableMacroSourceTable.IDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMacroNull() {
                return this.IsNull(this.tableMacroSourceTable.MacroColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMacroNull() {
                this[this.tableMacroSourceTable.MacroColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class FontTableRow : global::System.Data.DataRow {
            
            private FontTableDataTable tableFontTable;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FontTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFontTable = ((FontTableDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableFontTable.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'FontTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFontTable.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Filename {
                get {
                    try {
                        return ((string)(this[this.tableFontTable.FilenameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Filename\' in table \'FontTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFontTable.FilenameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Size {
                get {
                    try {
                        return ((long)(this[this.tableFontTable.SizeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Size\' in table \'FontTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFontTable.SizeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableFontTable.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableFontTable.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFilenameNull() {
                return this.IsNull(this.tableFontTable.FilenameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFilenameNull() {
                this[this.tableFontTable.FilenameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSizeNull() {
                return this.IsNull(this.tableFontTable.SizeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSizeNull() {
                this[this.tableFontTable.SizeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class MQConnectionTableRow : global::System.Data.DataRow {
            
            private MQConnectionTableDataTable tableMQConnectionTable;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MQConnectionTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableMQConnectionTable = ((MQConnectionTableDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BrokerIp {
                get {
                    try {
                        return ((string)(this[this.tableMQConnectionTable.BrokerIpColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BrokerIp\' in table \'MQConnectionTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQConnectionTable.BrokerIpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int BrokerPort {
                get {
                    try {
                        return ((int)(this[this.tableMQConnectionTable.BrokerPortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BrokerPort\' in table \'MQConnectionTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQConnectionTable.BrokerPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool WillEnable {
                get {
                    try {
                        return ((bool)(this[this.tableMQConnectionTable.WillEnableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WillEnable\' in table \'MQConnectionTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQConnectionTable.WillEnableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WillTopic {
                get {
                    try {
                        return ((string)(this[this.tableMQConnectionTable.WillTopicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WillTopic\' in table \'MQConnectionTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQConnectionTable.WillTopicColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WillPayload {
                get {
                    try {
                        return ((string)(this[this.tableMQConnectionTable.WillPayloadColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WillPayload\' in table \'MQConnectionTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQConnectionTable.WillPayloadColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WillQoS {
                get {
                    try {
                        return ((int)(this[this.tableMQConnectionTable.WillQoSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WillQoS\' in table \'MQConnectionTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQConnectionTable.WillQoSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool WillRetain {
                get {
                    try {
                        return ((bool)(this[this.tableMQConnectionTable.WillRetainColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WillRetain\' in table \'MQConnectionTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQConnectionTable.WillRetainColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ConnectionID {
                get {
                    try {
                        return ((string)(this[this.tableMQConnectionTable.ConnectionIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConnectionID\' in table \'MQConnectionTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQConnectionTable.ConnectionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ConnectionGuid {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableMQConnectionTable.ConnectionGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ConnectionGuid\' in table \'MQConnectionTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQConnectionTable.ConnectionGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int iConnectionID {
                get {
                    try {
                        return ((int)(this[this.tableMQConnectionTable.iConnectionIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'iConnectionID\' in table \'MQConnectionTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQConnectionTable.iConnectionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBrokerIpNull() {
                return this.IsNull(this.tableMQConnectionTable.BrokerIpColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBrokerIpNull() {
                this[this.tableMQConnectionTable.BrokerIpColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBrokerPortNull() {
                return this.IsNull(this.tableMQConnectionTable.BrokerPortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBrokerPortNull() {
                this[this.tableMQConnectionTable.BrokerPortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWillEnableNull() {
                return this.IsNull(this.tableMQConnectionTable.WillEnableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWillEnableNull() {
                this[this.tableMQConnectionTable.WillEnableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWillTopicNull() {
                return this.IsNull(this.tableMQConnectionTable.WillTopicColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWillTopicNull() {
                this[this.tableMQConnectionTable.WillTopicColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWillPayloadNull() {
                return this.IsNull(this.tableMQConnectionTable.WillPayloadColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWillPayloadNull() {
                this[this.tableMQConnectionTable.WillPayloadColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWillQoSNull() {
                return this.IsNull(this.tableMQConnectionTable.WillQoSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWillQoSNull() {
                this[this.tableMQConnectionTable.WillQoSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWillRetainNull() {
                return this.IsNull(this.tableMQConnectionTable.WillRetainColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWillRetainNull() {
                this[this.tableMQConnectionTable.WillRetainColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConnectionIDNull() {
                return this.IsNull(this.tableMQConnectionTable.ConnectionIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConnectionIDNull() {
                this[this.tableMQConnectionTable.ConnectionIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConnectionGuidNull() {
                return this.IsNull(this.tableMQConnectionTable.ConnectionGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConnectionGuidNull() {
                this[this.tableMQConnectionTable.ConnectionGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsiConnectionIDNull() {
                return this.IsNull(this.tableMQConnectionTable.iConnectionIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetiConnectionIDNull() {
                this[this.tableMQConnectionTable.iConnectionIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class MQSubTopicTableRow : global::System.Data.DataRow {
            
            private MQSubTopicTableDataTable tableMQSubTopicTable;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MQSubTopicTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableMQSubTopicTable = ((MQSubTopicTableDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Topic {
                get {
                    try {
                        return ((string)(this[this.tableMQSubTopicTable.TopicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Topic\' in table \'MQSubTopicTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQSubTopicTable.TopicColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TopicQoS {
                get {
                    try {
                        return ((int)(this[this.tableMQSubTopicTable.TopicQoSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TopicQoS\' in table \'MQSubTopicTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQSubTopicTable.TopicQoSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int VarID {
                get {
                    try {
                        return ((int)(this[this.tableMQSubTopicTable.VarIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VarID\' in table \'MQSubTopicTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMQSubTopicTable.VarIDColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
