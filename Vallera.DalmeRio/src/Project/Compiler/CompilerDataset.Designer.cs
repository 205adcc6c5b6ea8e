namespace Vallera.DalmeRio.Project.Compiler {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("CompilerDataset")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class CompilerDataset : global::System.Data.DataSet {
        public partial class CommTaskTableRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UpdateTimeValue {
                get {
                    try {
                        return ((int)(this[this.tableCommTaskTable.UpdateTimeValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UpdateTimeValue\' in table \'CommTaskTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.UpdateTimeValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RegString {
                get {
                    try {
                        return ((string)(this[this.tableCommTaskTable.RegStringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RegString\' in table \'CommTaskTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommTaskTable.RegStringColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPortIDNull() {
                return this.IsNull(this.tableCommTaskTable.PortIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPortIDNull() {
                this[this.tableCommTaskTable.PortIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConnectIDNull() {
                return this.IsNull(this.tableCommTaskTable.ConnectIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConnectIDNull() {
                this[this.tableCommTaskTable.ConnectIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegNoNull() {
                return this.IsNull(this.tableCommTaskTable.RegNoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRegNoNull() {
                this[this.tableCommTaskTable.RegNoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddressNull() {
                return this.IsNull(this.tableCommTaskTable.AddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddressNull() {
                this[this.tableCommTaskTable.AddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubAddressNull() {
                return this.IsNull(this.tableCommTaskTable.SubAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubAddressNull() {
                this[this.tableCommTaskTable.SubAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataTypeNull() {
                return this.IsNull(this.tableCommTaskTable.DataTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataTypeNull() {
                this[this.tableCommTaskTable.DataTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsArrayLengthNull() {
                return this.IsNull(this.tableCommTaskTable.ArrayLengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetArrayLengthNull() {
                this[this.tableCommTaskTable.ArrayLengthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMemOffsetNull() {
                return this.IsNull(this.tableCommTaskTable.MemOffsetColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMemOffsetNull() {
                this[this.tableCommTaskTable.MemOffsetColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriorityNull() {
                return this.IsNull(this.tableCommTaskTable.PriorityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriorityNull() {
                this[this.tableCommTaskTable.PriorityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccessNull() {
                return this.IsNull(this.tableCommTaskTable.AccessColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccessNull() {
                this[this.tableCommTaskTable.AccessColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIndexNull() {
                return this.IsNull(this.tableCommTaskTable.IndexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIndexNull() {
                this[this.tableCommTaskTable.IndexColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVirtualAddressNull() {
                return this.IsNull(this.tableCommTaskTable.VirtualAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVirtualAddressNull() {
                this[this.tableCommTaskTable.VirtualAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLengthOfByteNull() {
                return this.IsNull(this.tableCommTaskTable.LengthOfByteColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLengthOfByteNull() {
                this[this.tableCommTaskTable.LengthOfByteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUpdateTimeValueNull() {
                return this.IsNull(this.tableCommTaskTable.UpdateTimeValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUpdateTimeValueNull() {
                this[this.tableCommTaskTable.UpdateTimeValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegStringNull() {
                return this.IsNull(this.tableCommTaskTable.RegStringColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRegStringNull() {
                this[this.tableCommTaskTable.RegStringColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ConnectConfigRow : global::System.Data.DataRow {
            
            private ConnectConfigDataTable tableConnectConfig;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ConnectConfigRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableConnectConfig = ((ConnectConfigDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PortType {
                get {
                    try {
                        return ((int)(this[this.tableConnectConfig.PortTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PortType\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.PortTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PortID {
                get {
                    return ((int)(this[this.tableConnectConfig.PortIDColumn]));
                }
                set {
                    this[this.tableConnectConfig.PortIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Protocol {
                get {
                    try {
                        return ((int)(this[this.tableConnectConfig.ProtocolColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Protocol\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.ProtocolColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DriverFile {
                get {
                    try {
                        return ((string)(this[this.tableConnectConfig.DriverFileColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DriverFile\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.DriverFileColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PortName {
                get {
                    try {
                        return ((string)(this[this.tableConnectConfig.PortNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PortName\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.PortNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Timeout {
                get {
                    try {
                        return ((int)(this[this.tableConnectConfig.TimeoutColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Timeout\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.TimeoutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RetryCount {
                get {
                    try {
                        return ((int)(this[this.tableConnectConfig.RetryCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetryCount\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.RetryCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DelayTime {
                get {
                    try {
                        return ((int)(this[this.tableConnectConfig.DelayTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DelayTime\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.DelayTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AutoOffline {
                get {
                    try {
                        return ((bool)(this[this.tableConnectConfig.AutoOfflineColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AutoOffline\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.AutoOfflineColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SER_Interface {
                get {
                    try {
                        return ((string)(this[this.tableConnectConfig.SER_InterfaceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SER_Interface\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.SER_InterfaceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SER_BaudRate {
                get {
                    try {
                        return ((int)(this[this.tableConnectConfig.SER_BaudRateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SER_BaudRate\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.SER_BaudRateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SER_Bytes {
                get {
                    try {
                        return ((int)(this[this.tableConnectConfig.SER_BytesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SER_Bytes\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.SER_BytesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SER_Parity {
                get {
                    try {
                        return ((int)(this[this.tableConnectConfig.SER_ParityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SER_Parity\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.SER_ParityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SER_StopBits {
                get {
                    try {
                        return ((int)(this[this.tableConnectConfig.SER_StopBitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SER_StopBits\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.SER_StopBitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public uint ETH_IP {
                get {
                    try {
                        return ((uint)(this[this.tableConnectConfig.ETH_IPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ETH_IP\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.ETH_IPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ETH_Port {
                get {
                    try {
                        return ((int)(this[this.tableConnectConfig.ETH_PortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ETH_Port\' in table \'ConnectConfig\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableConnectConfig.ETH_PortColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPortTypeNull() {
                return this.IsNull(this.tableConnectConfig.PortTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPortTypeNull() {
                this[this.tableConnectConfig.PortTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProtocolNull() {
                return this.IsNull(this.tableConnectConfig.ProtocolColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProtocolNull() {
                this[this.tableConnectConfig.ProtocolColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDriverFileNull() {
                return this.IsNull(this.tableConnectConfig.DriverFileColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDriverFileNull() {
                this[this.tableConnectConfig.DriverFileColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPortNameNull() {
                return this.IsNull(this.tableConnectConfig.PortNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPortNameNull() {
                this[this.tableConnectConfig.PortNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTimeoutNull() {
                return this.IsNull(this.tableConnectConfig.TimeoutColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTimeoutNull() {
                this[this.tableConnectConfig.TimeoutColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetryCountNull() {
                return this.IsNull(this.tableConnectConfig.RetryCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetryCountNull() {
                this[this.tableConnectConfig.RetryCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDelayTimeNull() {
                return this.IsNull(this.tableConnectConfig.DelayTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDelayTimeNull() {
                this[this.tableConnectConfig.DelayTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAutoOfflineNull() {
                return this.IsNull(this.tableConnectConfig.AutoOfflineColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAutoOfflineNull() {
                this[this.tableConnectConfig.AutoOfflineColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSER_InterfaceNull() {
                return this.IsNull(this.tableConnectConfig.SER_InterfaceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSER_InterfaceNull() {
                this[this.tableConnectConfig.SER_InterfaceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSER_BaudRateNull() {
                return this.IsNull(this.tableConnectConfig.SER_BaudRateColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSER_BaudRateNull() {
                this[this.tableConnectConfig.SER_BaudRateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSER_BytesNull() {
                return this.IsNull(this.tableConnectConfig.SER_BytesColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSER_BytesNull() {
                this[this.tableConnectConfig.SER_BytesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSER_ParityNull() {
                return this.IsNull(this.tableConnectConfig.SER_ParityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSER_ParityNull() {
                this[this.tableConnectConfig.SER_ParityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSER_StopBitsNull() {
                return this.IsNull(this.tableConnectConfig.SER_StopBitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSER_StopBitsNull() {
                this[this.tableConnectConfig.SER_StopBitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsETH_IPNull() {
                return this.IsNull(this.tableConnectConfig.ETH_IPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetETH_IPNull() {
                this[this.tableConnectConfig.ETH_IPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsETH_PortNull() {
                return this.IsNull(this.tableConnectConfig.ETH_PortColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetETH_PortNull() {
                this[this.tableConnectConfig.ETH_PortColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SystemSettingRow : global::System.Data.DataRow {
            
            private SystemSettingDataTable tableSystemSetting;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SystemSettingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSystemSetting = ((SystemSettingDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GeneratorVersion {
                get {
                    try {
                        return ((int)(this[this.tableSystemSetting.GeneratorVersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GeneratorVersion\' in table \'SystemSetting\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableSystemSetting.GeneratorVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HmiModel {
                get {
                    try {
                        return ((int)(this[this.tableSystemSetting.HmiModelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HmiModel\' in table \'SystemSetting\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSystemSetting.HmiModelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InitialScreen {
                get {
                    try {
                        return ((int)(this[this.tableSystemSetting.InitialScreenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InitialScreen\' in table \'SystemSetting\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableSystemSetting.InitialScreenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DefaultLanguageIndex {
                get {
                    try {
                        return ((int)(this[this.tableSystemSetting.DefaultLanguageIndexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DefaultLanguageIndex\' in table \'SystemSetting\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableSystemSetting.DefaultLanguageIndexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGeneratorVersionNull() {
                return this.IsNull(this.tableSystemSetting.GeneratorVersionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGeneratorVersionNull() {
                this[this.tableSystemSetting.GeneratorVersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHmiModelNull() {
                return this.IsNull(this.tableSystemSetting.HmiModelColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHmiModelNull() {
                this[this.tableSystemSetting.HmiModelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInitialScreenNull() {
                return this.IsNull(this.tableSystemSetting.InitialScreenColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInitialScreenNull() {
                this[this.tableSystemSetting.InitialScreenColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefaultLanguageIndexNull() {
                return this.IsNull(this.tableSystemSetting.DefaultLanguageIndexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDefaultLanguageIndexNull() {
                this[this.tableSystemSetting.DefaultLanguageIndexColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LanguageTableRow : global::System.Data.DataRow {
            
            private LanguageTableDataTable tableLanguageTable;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LanguageTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLanguageTable = ((LanguageTableDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Index {
                get {
                    try {
                        return ((int)(this[this.tableLanguageTable.IndexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Index\' in table \'LanguageTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLanguageTable.IndexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LangCode {
                get {
                    try {
                        return ((int)(this[this.tableLanguageTable.LangCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LangCode\' in table \'LanguageTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLanguageTable.LangCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OriginalIndex {
                get {
                    try {
                        return ((int)(this[this.tableLanguageTable.OriginalIndexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OriginalIndex\' in table \'LanguageTable\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableLanguageTable.OriginalIndexColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIndexNull() {
                return this.IsNull(this.tableLanguageTable.IndexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIndexNull() {
                this[this.tableLanguageTable.IndexColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLangCodeNull() {
                return this.IsNull(this.tableLanguageTable.LangCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLangCodeNull() {
                this[this.tableLanguageTable.LangCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOriginalIndexNull() {
                return this.IsNull(this.tableLanguageTable.OriginalIndexColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOriginalIndexNull() {
                this[this.tableLanguageTable.OriginalIndexColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PictureTableRow : global::System.Data.DataRow {
            
            private PictureTableDataTable tablePictureTable;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PictureTableRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePictureTable = ((PictureTableDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ID {
                get {
                    try {
                        return ((int)(this[this.tablePictureTable.IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID\' in table \'PictureTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePictureTable.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public object Image {
                get {
                    try {
                        return ((object)(this[this.tablePictureTable.ImageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Image\' in table \'PictureTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePictureTable.ImageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MD5 {
                get {
                    try {
                        return ((string)(this[this.tablePictureTable.MD5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MD5\' in table \'PictureTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePictureTable.MD5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tablePictureTable.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'PictureTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePictureTable.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMetafile {
                get {
                    try {
                        return ((bool)(this[this.tablePictureTable.IsMetafileColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsMetafile\' in table \'PictureTable\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePictureTable.IsMetafileColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDNull() {
                return this.IsNull(this.tablePictureTable.IDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDNull() {
                this[this.tablePictureTable.IDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsImageNull() {
                return this.IsNull(this.tablePictureTable.ImageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetImageNull() {
                this[this.tablePictureTable.ImageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMD5Null() {
                return this.IsNull(this.tablePictureTable.MD5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMD5Null() {
                this[this.tablePictureTable.MD5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tablePictureTable.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tablePictureTable.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsMetafileNull() {
                return this.IsNull(this.tablePictureTable.IsMetafileColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsMetafileNull() {
                this[this.tablePictureTable.IsMetafileColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SamplingTableRow : global::System.Data.DataRow {
            
            private SamplingTableDataTable tableSamplingTable;
        }
    }
}
