// Written for this project: the data-set body and the typed DataTable classes that the CompilerDataset
// fragments beside this file (row classes) refer to but no file held. Columns and types are the ones the
// row classes and the compilers read; MQPubTopicTable has the columns of its MQSubTopicTable sibling.
#pragma warning disable 1591

namespace Vallera.DalmeRio.Project.Compiler {
    using System;
    using System.Data;

    public partial class CompilerDataset {
        /// <summary>
        /// One field per table. Each is assigned in the constructor at the moment its table is
        /// added, so every field refers to the same instance that the data set's Tables collection
        /// holds.
        /// </summary>
        private SystemSettingDataTable tableSystemSetting;
        private ConnectConfigDataTable tableConnectConfig;
        private ConnectTableDataTable tableConnectTable;
        private VarTableDataTable tableVarTable;
        private CommTaskTableDataTable tableCommTaskTable;
        private ScreenCommTaskTabeDataTable tableScreenCommTaskTabe;
        private LanguageTableDataTable tableLanguageTable;
        private PictureTableDataTable tablePictureTable;
        private FontTableDataTable tableFontTable;
        private MacroSourceTableDataTable tableMacroSourceTable;
        private SamplingTableDataTable tableSamplingTable;
        private GlobalComponentDataTable tableGlobalComponent;
        private MQConnectionTableDataTable tableMQConnectionTable;
        private MQPubTopicTableDataTable tableMQPubTopicTable;
        private MQSubTopicTableDataTable tableMQSubTopicTable;

        /// <summary>
        /// Creates the data set with all its tables and their columns.
        /// </summary>
        public CompilerDataset() {
            // BeginInit and EndInit bracket the setup, following the ISupportInitialize pattern
            // that DataSet implements. All fifteen tables are added in between, in the order
            // below, which is also their index order in Tables.
            this.BeginInit();
            // The data set name becomes the root element name when the data set is written as XML.
            this.DataSetName = "CompilerDataset";
            // Each table's name comes from its own constructor. Tables.Add throws if two added
            // tables share a name; the fifteen names used here all differ.
            this.Tables.Add(this.tableSystemSetting = new SystemSettingDataTable());
            this.Tables.Add(this.tableConnectConfig = new ConnectConfigDataTable());
            this.Tables.Add(this.tableConnectTable = new ConnectTableDataTable());
            this.Tables.Add(this.tableVarTable = new VarTableDataTable());
            this.Tables.Add(this.tableCommTaskTable = new CommTaskTableDataTable());
            this.Tables.Add(this.tableScreenCommTaskTabe = new ScreenCommTaskTabeDataTable());
            this.Tables.Add(this.tableLanguageTable = new LanguageTableDataTable());
            this.Tables.Add(this.tablePictureTable = new PictureTableDataTable());
            this.Tables.Add(this.tableFontTable = new FontTableDataTable());
            this.Tables.Add(this.tableMacroSourceTable = new MacroSourceTableDataTable());
            this.Tables.Add(this.tableSamplingTable = new SamplingTableDataTable());
            this.Tables.Add(this.tableGlobalComponent = new GlobalComponentDataTable());
            this.Tables.Add(this.tableMQConnectionTable = new MQConnectionTableDataTable());
            this.Tables.Add(this.tableMQPubTopicTable = new MQPubTopicTableDataTable());
            this.Tables.Add(this.tableMQSubTopicTable = new MQSubTopicTableDataTable());
            this.EndInit();
        }

        /// <summary>
        /// Returns a complex type whose content is a sequence holding one xs:any element limited to
        /// the data set's namespace. It also puts the data set's full schema into xs so that this
        /// any can be resolved.
        /// </summary>
        public static System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(System.Xml.Schema.XmlSchemaSet xs) {
            // A fresh instance is built only to read its namespace and schema; no rows are
            // involved.
            CompilerDataset ds = new CompilerDataset();
            System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
            System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
            System.Xml.Schema.XmlSchemaAny any = new System.Xml.Schema.XmlSchemaAny();
            // Nothing in the constructor sets Namespace, so this is whatever value a DataSet
            // starts with.
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            // Calling this twice with the same schema set adds the schema only once, because
            // Contains checks by target namespace before Add.
            if (!xs.Contains(dsSchema.TargetNamespace)) {
                xs.Add(dsSchema);
            }
            return type;
        }

        /// <summary>
        /// Handler type for MQPubTopicTableRowDeleting; its event arguments carry the affected row
        /// and the DataRowAction.
        /// </summary>
        public delegate void MQPubTopicTableRowChangeEventHandler(object sender, MQPubTopicTableRowChangeEvent e);

        /// <summary>
        /// Typed table named SystemSetting with four int columns. As in every table below, the
        /// constructor passes the table name to DataTable and then InitClass creates the columns,
        /// so a table is usable as soon as it is constructed.
        /// </summary>
        public class SystemSettingDataTable : DataTable {
            private DataColumn columnGeneratorVersion;
            private DataColumn columnHmiModel;
            private DataColumn columnInitialScreen;
            private DataColumn columnDefaultLanguageIndex;

            public SystemSettingDataTable() : base("SystemSetting") {
                this.InitClass();
            }

            /// <summary>
            /// These accessors hand out the DataColumn objects made in InitClass. Row code can
            /// index a row with them instead of by column name, which avoids a lookup by string.
            /// </summary>
            public DataColumn GeneratorVersionColumn { get { return this.columnGeneratorVersion; } }
            public DataColumn HmiModelColumn { get { return this.columnHmiModel; } }
            public DataColumn InitialScreenColumn { get { return this.columnInitialScreen; } }
            public DataColumn DefaultLanguageIndexColumn { get { return this.columnDefaultLanguageIndex; } }

            /// <summary>
            /// Overriding CreateInstance makes DataTable.Clone and Copy produce a
            /// SystemSettingDataTable rather than a plain DataTable.
            /// </summary>
            protected override DataTable CreateInstance() { return new SystemSettingDataTable(); }
            /// <summary>
            /// NewRow goes through NewRowFromBuilder, so every row of this table is a
            /// SystemSettingRow and can be cast to it. GetRowType below names the same class so the
            /// DataTable base agrees with it.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SystemSettingRow(builder); }
            protected override Type GetRowType() { return typeof(SystemSettingRow); }

            private void InitClass() {
                // The order of these Add calls fixes each column's ordinal and the order of values
                // in a row's ItemArray. AllowDBNull is left at its default of true, so any cell
                // may hold DBNull.
                this.Columns.Add(this.columnGeneratorVersion = new DataColumn("GeneratorVersion", typeof(int)));
                this.Columns.Add(this.columnHmiModel = new DataColumn("HmiModel", typeof(int)));
                this.Columns.Add(this.columnInitialScreen = new DataColumn("InitialScreen", typeof(int)));
                this.Columns.Add(this.columnDefaultLanguageIndex = new DataColumn("DefaultLanguageIndex", typeof(int)));
            }
        }

        /// <summary>
        /// Typed table named ConnectConfig with sixteen columns; the ones prefixed SER_ and ETH_
        /// form two groups, and the rest are shared settings.
        /// </summary>
        public class ConnectConfigDataTable : DataTable {
            private DataColumn columnPortType;
            private DataColumn columnPortID;
            private DataColumn columnProtocol;
            private DataColumn columnDriverFile;
            private DataColumn columnPortName;
            private DataColumn columnTimeout;
            private DataColumn columnRetryCount;
            private DataColumn columnDelayTime;
            private DataColumn columnAutoOffline;
            private DataColumn columnSER_Interface;
            private DataColumn columnSER_BaudRate;
            private DataColumn columnSER_Bytes;
            private DataColumn columnSER_Parity;
            private DataColumn columnSER_StopBits;
            private DataColumn columnETH_IP;
            private DataColumn columnETH_Port;

            public ConnectConfigDataTable() : base("ConnectConfig") {
                this.InitClass();
            }

            public DataColumn PortTypeColumn { get { return this.columnPortType; } }
            public DataColumn PortIDColumn { get { return this.columnPortID; } }
            public DataColumn ProtocolColumn { get { return this.columnProtocol; } }
            public DataColumn DriverFileColumn { get { return this.columnDriverFile; } }
            public DataColumn PortNameColumn { get { return this.columnPortName; } }
            public DataColumn TimeoutColumn { get { return this.columnTimeout; } }
            public DataColumn RetryCountColumn { get { return this.columnRetryCount; } }
            public DataColumn DelayTimeColumn { get { return this.columnDelayTime; } }
            public DataColumn AutoOfflineColumn { get { return this.columnAutoOffline; } }
            public DataColumn SER_InterfaceColumn { get { return this.columnSER_Interface; } }
            public DataColumn SER_BaudRateColumn { get { return this.columnSER_BaudRate; } }
            public DataColumn SER_BytesColumn { get { return this.columnSER_Bytes; } }
            public DataColumn SER_ParityColumn { get { return this.columnSER_Parity; } }
            public DataColumn SER_StopBitsColumn { get { return this.columnSER_StopBits; } }
            public DataColumn ETH_IPColumn { get { return this.columnETH_IP; } }
            public DataColumn ETH_PortColumn { get { return this.columnETH_Port; } }

            /// <summary>
            /// The same three overrides as in SystemSettingDataTable: clones stay
            /// ConnectConfigDataTable and new rows are ConnectConfigRow.
            /// </summary>
            protected override DataTable CreateInstance() { return new ConnectConfigDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ConnectConfigRow(builder); }
            protected override Type GetRowType() { return typeof(ConnectConfigRow); }

            private void InitClass() {
                // Column types are mixed: int for most, string for DriverFile, PortName and
                // SER_Interface, and bool for AutoOffline. A stored value is converted to the
                // column type where possible; for example, the string "9600" put into SER_BaudRate
                // is kept as the int 9600.
                this.Columns.Add(this.columnPortType = new DataColumn("PortType", typeof(int)));
                this.Columns.Add(this.columnPortID = new DataColumn("PortID", typeof(int)));
                this.Columns.Add(this.columnProtocol = new DataColumn("Protocol", typeof(int)));
                this.Columns.Add(this.columnDriverFile = new DataColumn("DriverFile", typeof(string)));
                this.Columns.Add(this.columnPortName = new DataColumn("PortName", typeof(string)));
                this.Columns.Add(this.columnTimeout = new DataColumn("Timeout", typeof(int)));
                this.Columns.Add(this.columnRetryCount = new DataColumn("RetryCount", typeof(int)));
                this.Columns.Add(this.columnDelayTime = new DataColumn("DelayTime", typeof(int)));
                this.Columns.Add(this.columnAutoOffline = new DataColumn("AutoOffline", typeof(bool)));
                this.Columns.Add(this.columnSER_Interface = new DataColumn("SER_Interface", typeof(string)));
                this.Columns.Add(this.columnSER_BaudRate = new DataColumn("SER_BaudRate", typeof(int)));
                this.Columns.Add(this.columnSER_Bytes = new DataColumn("SER_Bytes", typeof(int)));
                this.Columns.Add(this.columnSER_Parity = new DataColumn("SER_Parity", typeof(int)));
                this.Columns.Add(this.columnSER_StopBits = new DataColumn("SER_StopBits", typeof(int)));
                // ETH_IP is the only uint column in this table, so it takes values from 0 to
                // 4294967295 and cannot hold a negative number. Reading it back needs an unboxing
                // cast to uint, not int.
                this.Columns.Add(this.columnETH_IP = new DataColumn("ETH_IP", typeof(uint)));
                this.Columns.Add(this.columnETH_Port = new DataColumn("ETH_Port", typeof(int)));
            }
        }

        /// <summary>
        /// ConnectTable has nine columns. Neither this nor any other table here declares a primary
        /// key or unique constraint, so two rows with the same ConnectID are both accepted.
        /// </summary>
        public class ConnectTableDataTable : DataTable {
            private DataColumn columnConnectID;
            private DataColumn columnConnectGUID;
            private DataColumn columnName;
            private DataColumn columnComment;
            private DataColumn columnPortID;
            private DataColumn columnProtocol;
            private DataColumn columnConnectStatus;
            private DataColumn columnSettingDataLength;
            private DataColumn columnSettingData;

            public ConnectTableDataTable() : base("ConnectTable") {
                this.InitClass();
            }

            public DataColumn ConnectIDColumn { get { return this.columnConnectID; } }
            public DataColumn ConnectGUIDColumn { get { return this.columnConnectGUID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn CommentColumn { get { return this.columnComment; } }
            public DataColumn PortIDColumn { get { return this.columnPortID; } }
            public DataColumn ProtocolColumn { get { return this.columnProtocol; } }
            public DataColumn ConnectStatusColumn { get { return this.columnConnectStatus; } }
            public DataColumn SettingDataLengthColumn { get { return this.columnSettingDataLength; } }
            public DataColumn SettingDataColumn { get { return this.columnSettingData; } }

            protected override DataTable CreateInstance() { return new ConnectTableDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ConnectTableRow(builder); }
            protected override Type GetRowType() { return typeof(ConnectTableRow); }

            private void InitClass() {
                this.Columns.Add(this.columnConnectID = new DataColumn("ConnectID", typeof(int)));
                // ConnectGUID is a string column, unlike ConnectionGuid in MQConnectionTable,
                // which is typed System.Guid.
                this.Columns.Add(this.columnConnectGUID = new DataColumn("ConnectGUID", typeof(string)));
                this.Columns.Add(this.columnName = new DataColumn("Name", typeof(string)));
                this.Columns.Add(this.columnComment = new DataColumn("Comment", typeof(string)));
                this.Columns.Add(this.columnPortID = new DataColumn("PortID", typeof(int)));
                this.Columns.Add(this.columnProtocol = new DataColumn("Protocol", typeof(int)));
                this.Columns.Add(this.columnConnectStatus = new DataColumn("ConnectStatus", typeof(bool)));
                // The byte count and the byte[] payload sit in separate columns. The table neither
                // computes SettingDataLength from SettingData nor checks that they match;
                // GlobalComponent uses the same Length and Data pairing.
                this.Columns.Add(this.columnSettingDataLength = new DataColumn("SettingDataLength", typeof(int)));
                this.Columns.Add(this.columnSettingData = new DataColumn("SettingData", typeof(byte[])));
            }
        }

        /// <summary>
        /// VarTable has twenty-five columns: int columns such as ConnectID, PortID, StationNo,
        /// RegNo, Address and SubAddress, text columns for Guid, Name and Comment, six columns
        /// prefixed Mqtt, and the IsGlobal flag.
        /// </summary>
        public class VarTableDataTable : DataTable {
            private DataColumn columnVarID;
            private DataColumn columnConnectID;
            private DataColumn columnPortID;
            private DataColumn columnStationNo;
            private DataColumn columnRegNo;
            private DataColumn columnAddress;
            private DataColumn columnSubAddress;
            private DataColumn columnDataType;
            private DataColumn columnArrayLength;
            private DataColumn columnMemOffset;
            private DataColumn columnPlcModel;
            private DataColumn columnGuid;
            private DataColumn columnName;
            private DataColumn columnComment;
            private DataColumn columnUpdateTime;
            private DataColumn columnTaskIndexList;
            private DataColumn columnUpdateTimeValue;
            private DataColumn columnRegString;
            private DataColumn columnMqttTopic;
            private DataColumn columnMqttMode;
            private DataColumn columnMqttQoS;
            private DataColumn columnMqttPubCycle;
            private DataColumn columnIsGlobal;
            private DataColumn columnMqttRetain;
            private DataColumn columnMqttPubMode;

            public VarTableDataTable() : base("VarTable") {
                this.InitClass();
            }

            public DataColumn VarIDColumn { get { return this.columnVarID; } }
            public DataColumn ConnectIDColumn { get { return this.columnConnectID; } }
            public DataColumn PortIDColumn { get { return this.columnPortID; } }
            public DataColumn StationNoColumn { get { return this.columnStationNo; } }
            public DataColumn RegNoColumn { get { return this.columnRegNo; } }
            public DataColumn AddressColumn { get { return this.columnAddress; } }
            public DataColumn SubAddressColumn { get { return this.columnSubAddress; } }
            public DataColumn DataTypeColumn { get { return this.columnDataType; } }
            public DataColumn ArrayLengthColumn { get { return this.columnArrayLength; } }
            public DataColumn MemOffsetColumn { get { return this.columnMemOffset; } }
            public DataColumn PlcModelColumn { get { return this.columnPlcModel; } }
            public DataColumn GuidColumn { get { return this.columnGuid; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn CommentColumn { get { return this.columnComment; } }
            public DataColumn UpdateTimeColumn { get { return this.columnUpdateTime; } }
            public DataColumn TaskIndexListColumn { get { return this.columnTaskIndexList; } }
            public DataColumn UpdateTimeValueColumn { get { return this.columnUpdateTimeValue; } }
            public DataColumn RegStringColumn { get { return this.columnRegString; } }
            public DataColumn MqttTopicColumn { get { return this.columnMqttTopic; } }
            public DataColumn MqttModeColumn { get { return this.columnMqttMode; } }
            public DataColumn MqttQoSColumn { get { return this.columnMqttQoS; } }
            public DataColumn MqttPubCycleColumn { get { return this.columnMqttPubCycle; } }
            public DataColumn IsGlobalColumn { get { return this.columnIsGlobal; } }
            public DataColumn MqttRetainColumn { get { return this.columnMqttRetain; } }
            public DataColumn MqttPubModeColumn { get { return this.columnMqttPubMode; } }

            protected override DataTable CreateInstance() { return new VarTableDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VarTableRow(builder); }
            protected override Type GetRowType() { return typeof(VarTableRow); }

            private void InitClass() {
                this.Columns.Add(this.columnVarID = new DataColumn("VarID", typeof(int)));
                this.Columns.Add(this.columnConnectID = new DataColumn("ConnectID", typeof(int)));
                this.Columns.Add(this.columnPortID = new DataColumn("PortID", typeof(int)));
                this.Columns.Add(this.columnStationNo = new DataColumn("StationNo", typeof(int)));
                this.Columns.Add(this.columnRegNo = new DataColumn("RegNo", typeof(int)));
                this.Columns.Add(this.columnAddress = new DataColumn("Address", typeof(int)));
                this.Columns.Add(this.columnSubAddress = new DataColumn("SubAddress", typeof(int)));
                this.Columns.Add(this.columnDataType = new DataColumn("DataType", typeof(int)));
                this.Columns.Add(this.columnArrayLength = new DataColumn("ArrayLength", typeof(int)));
                this.Columns.Add(this.columnMemOffset = new DataColumn("MemOffset", typeof(int)));
                this.Columns.Add(this.columnPlcModel = new DataColumn("PlcModel", typeof(int)));
                this.Columns.Add(this.columnGuid = new DataColumn("Guid", typeof(string)));
                this.Columns.Add(this.columnName = new DataColumn("Name", typeof(string)));
                this.Columns.Add(this.columnComment = new DataColumn("Comment", typeof(string)));
                // UpdateTime is stored as text and UpdateTimeValue as an int. The table does not
                // derive one from the other.
                this.Columns.Add(this.columnUpdateTime = new DataColumn("UpdateTime", typeof(string)));
                this.Columns.Add(this.columnTaskIndexList = new DataColumn("TaskIndexList", typeof(string)));
                this.Columns.Add(this.columnUpdateTimeValue = new DataColumn("UpdateTimeValue", typeof(int)));
                this.Columns.Add(this.columnRegString = new DataColumn("RegString", typeof(string)));
                this.Columns.Add(this.columnMqttTopic = new DataColumn("MqttTopic", typeof(string)));
                this.Columns.Add(this.columnMqttMode = new DataColumn("MqttMode", typeof(int)));
                // MqttQoS, MqttPubCycle and MqttPubMode are uint while MqttMode is int. Reading
                // them needs the matching cast, for example (uint)row["MqttQoS"]; unboxing that
                // cell as int throws InvalidCastException.
                this.Columns.Add(this.columnMqttQoS = new DataColumn("MqttQoS", typeof(uint)));
                this.Columns.Add(this.columnMqttPubCycle = new DataColumn("MqttPubCycle", typeof(uint)));
                this.Columns.Add(this.columnIsGlobal = new DataColumn("IsGlobal", typeof(bool)));
                this.Columns.Add(this.columnMqttRetain = new DataColumn("MqttRetain", typeof(bool)));
                this.Columns.Add(this.columnMqttPubMode = new DataColumn("MqttPubMode", typeof(uint)));
            }
        }

        /// <summary>
        /// CommTaskTable has fifteen columns. Ten of them share name and type with VarTable:
        /// PortID, ConnectID, RegNo, Address, SubAddress, DataType, ArrayLength, MemOffset,
        /// UpdateTimeValue and RegString. It adds Priority, Access, Index, VirtualAddress and
        /// LengthOfByte.
        /// </summary>
        public class CommTaskTableDataTable : DataTable {
            private DataColumn columnPortID;
            private DataColumn columnConnectID;
            private DataColumn columnRegNo;
            private DataColumn columnAddress;
            private DataColumn columnSubAddress;
            private DataColumn columnDataType;
            private DataColumn columnArrayLength;
            private DataColumn columnMemOffset;
            private DataColumn columnPriority;
            private DataColumn columnAccess;
            private DataColumn columnIndex;
            private DataColumn columnVirtualAddress;
            private DataColumn columnLengthOfByte;
            private DataColumn columnUpdateTimeValue;
            private DataColumn columnRegString;

            public CommTaskTableDataTable() : base("CommTaskTable") {
                this.InitClass();
            }

            public DataColumn PortIDColumn { get { return this.columnPortID; } }
            public DataColumn ConnectIDColumn { get { return this.columnConnectID; } }
            public DataColumn RegNoColumn { get { return this.columnRegNo; } }
            public DataColumn AddressColumn { get { return this.columnAddress; } }
            public DataColumn SubAddressColumn { get { return this.columnSubAddress; } }
            public DataColumn DataTypeColumn { get { return this.columnDataType; } }
            public DataColumn ArrayLengthColumn { get { return this.columnArrayLength; } }
            public DataColumn MemOffsetColumn { get { return this.columnMemOffset; } }
            public DataColumn PriorityColumn { get { return this.columnPriority; } }
            public DataColumn AccessColumn { get { return this.columnAccess; } }
            public DataColumn IndexColumn { get { return this.columnIndex; } }
            public DataColumn VirtualAddressColumn { get { return this.columnVirtualAddress; } }
            public DataColumn LengthOfByteColumn { get { return this.columnLengthOfByte; } }
            public DataColumn UpdateTimeValueColumn { get { return this.columnUpdateTimeValue; } }
            public DataColumn RegStringColumn { get { return this.columnRegString; } }

            protected override DataTable CreateInstance() { return new CommTaskTableDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CommTaskTableRow(builder); }
            protected override Type GetRowType() { return typeof(CommTaskTableRow); }

            private void InitClass() {
                this.Columns.Add(this.columnPortID = new DataColumn("PortID", typeof(int)));
                this.Columns.Add(this.columnConnectID = new DataColumn("ConnectID", typeof(int)));
                this.Columns.Add(this.columnRegNo = new DataColumn("RegNo", typeof(int)));
                this.Columns.Add(this.columnAddress = new DataColumn("Address", typeof(int)));
                this.Columns.Add(this.columnSubAddress = new DataColumn("SubAddress", typeof(int)));
                this.Columns.Add(this.columnDataType = new DataColumn("DataType", typeof(int)));
                this.Columns.Add(this.columnArrayLength = new DataColumn("ArrayLength", typeof(int)));
                this.Columns.Add(this.columnMemOffset = new DataColumn("MemOffset", typeof(int)));
                this.Columns.Add(this.columnPriority = new DataColumn("Priority", typeof(int)));
                this.Columns.Add(this.columnAccess = new DataColumn("Access", typeof(int)));
                this.Columns.Add(this.columnIndex = new DataColumn("Index", typeof(int)));
                // VirtualAddress is the only long column here, so unboxing it needs a cast to
                // long. An int stored into it is widened to long as it goes in.
                this.Columns.Add(this.columnVirtualAddress = new DataColumn("VirtualAddress", typeof(long)));
                this.Columns.Add(this.columnLengthOfByte = new DataColumn("LengthOfByte", typeof(int)));
                this.Columns.Add(this.columnUpdateTimeValue = new DataColumn("UpdateTimeValue", typeof(int)));
                this.Columns.Add(this.columnRegString = new DataColumn("RegString", typeof(string)));
            }
        }

        /// <summary>
        /// The table name passed to DataTable is ScreenCommTaskTabe, the same as the class prefix.
        /// Lookups by name in the data set's Tables must use that exact string.
        /// </summary>
        public class ScreenCommTaskTabeDataTable : DataTable {
            private DataColumn columnPage;
            private DataColumn columnCount;
            private DataColumn columnIndex;

            public ScreenCommTaskTabeDataTable() : base("ScreenCommTaskTabe") {
                this.InitClass();
            }

            public DataColumn PageColumn { get { return this.columnPage; } }
            public DataColumn CountColumn { get { return this.columnCount; } }
            public DataColumn IndexColumn { get { return this.columnIndex; } }

            protected override DataTable CreateInstance() { return new ScreenCommTaskTabeDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ScreenCommTaskTabeRow(builder); }
            protected override Type GetRowType() { return typeof(ScreenCommTaskTabeRow); }

            private void InitClass() {
                this.Columns.Add(this.columnPage = new DataColumn("Page", typeof(int)));
                this.Columns.Add(this.columnCount = new DataColumn("Count", typeof(int)));
                // Index here is a string while Count is an int. The table does not tie Count to
                // the content of Index.
                this.Columns.Add(this.columnIndex = new DataColumn("Index", typeof(string)));
            }
        }

        /// <summary>
        /// LanguageTable has three int columns: Index, LangCode and OriginalIndex. No uniqueness
        /// rule applies, so two rows may share an Index.
        /// </summary>
        public class LanguageTableDataTable : DataTable {
            private DataColumn columnIndex;
            private DataColumn columnLangCode;
            private DataColumn columnOriginalIndex;

            public LanguageTableDataTable() : base("LanguageTable") {
                this.InitClass();
            }

            public DataColumn IndexColumn { get { return this.columnIndex; } }
            public DataColumn LangCodeColumn { get { return this.columnLangCode; } }
            public DataColumn OriginalIndexColumn { get { return this.columnOriginalIndex; } }

            protected override DataTable CreateInstance() { return new LanguageTableDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LanguageTableRow(builder); }
            protected override Type GetRowType() { return typeof(LanguageTableRow); }

            private void InitClass() {
                this.Columns.Add(this.columnIndex = new DataColumn("Index", typeof(int)));
                this.Columns.Add(this.columnLangCode = new DataColumn("LangCode", typeof(int)));
                this.Columns.Add(this.columnOriginalIndex = new DataColumn("OriginalIndex", typeof(int)));
            }
        }

        /// <summary>
        /// PictureTable holds an int ID, the Image value, its MD5 text, a Name and the IsMetafile
        /// flag for each picture row.
        /// </summary>
        public class PictureTableDataTable : DataTable {
            private DataColumn columnID;
            private DataColumn columnImage;
            private DataColumn columnMD5;
            private DataColumn columnName;
            private DataColumn columnIsMetafile;

            public PictureTableDataTable() : base("PictureTable") {
                this.InitClass();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ImageColumn { get { return this.columnImage; } }
            public DataColumn MD5Column { get { return this.columnMD5; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn IsMetafileColumn { get { return this.columnIsMetafile; } }

            protected override DataTable CreateInstance() { return new PictureTableDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PictureTableRow(builder); }
            protected override Type GetRowType() { return typeof(PictureTableRow); }

            private void InitClass() {
                this.Columns.Add(this.columnID = new DataColumn("ID", typeof(int)));
                // Image is typed object, so any value is accepted as is, with no conversion. Code
                // reading it must cast it back to whatever type was stored.
                this.Columns.Add(this.columnImage = new DataColumn("Image", typeof(object)));
                this.Columns.Add(this.columnMD5 = new DataColumn("MD5", typeof(string)));
                this.Columns.Add(this.columnName = new DataColumn("Name", typeof(string)));
                this.Columns.Add(this.columnIsMetafile = new DataColumn("IsMetafile", typeof(bool)));
            }
        }

        /// <summary>
        /// FontTable has string Name and Filename columns and a Size column that is the table's
        /// only long, so Size must be unboxed as long.
        /// </summary>
        public class FontTableDataTable : DataTable {
            private DataColumn columnName;
            private DataColumn columnFilename;
            private DataColumn columnSize;

            public FontTableDataTable() : base("FontTable") {
                this.InitClass();
            }

            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn FilenameColumn { get { return this.columnFilename; } }
            public DataColumn SizeColumn { get { return this.columnSize; } }

            protected override DataTable CreateInstance() { return new FontTableDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FontTableRow(builder); }
            protected override Type GetRowType() { return typeof(FontTableRow); }

            private void InitClass() {
                this.Columns.Add(this.columnName = new DataColumn("Name", typeof(string)));
                this.Columns.Add(this.columnFilename = new DataColumn("Filename", typeof(string)));
                this.Columns.Add(this.columnSize = new DataColumn("Size", typeof(long)));
            }
        }

        /// <summary>
        /// MacroSourceTable pairs an int ID with the macro text in a string column. ID is not
        /// unique, so one ID may appear on several rows.
        /// </summary>
        public class MacroSourceTableDataTable : DataTable {
            private DataColumn columnID;
            private DataColumn columnMacro;

            public MacroSourceTableDataTable() : base("MacroSourceTable") {
                this.InitClass();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn MacroColumn { get { return this.columnMacro; } }

            protected override DataTable CreateInstance() { return new MacroSourceTableDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MacroSourceTableRow(builder); }
            protected override Type GetRowType() { return typeof(MacroSourceTableRow); }

            private void InitClass() {
                this.Columns.Add(this.columnID = new DataColumn("ID", typeof(int)));
                this.Columns.Add(this.columnMacro = new DataColumn("Macro", typeof(string)));
            }
        }

        /// <summary>
        /// SamplingTable stores an int Index and a Guid kept as text, the same string typing that
        /// VarTable uses for its Guid column.
        /// </summary>
        public class SamplingTableDataTable : DataTable {
            private DataColumn columnIndex;
            private DataColumn columnGuid;

            public SamplingTableDataTable() : base("SamplingTable") {
                this.InitClass();
            }

            public DataColumn IndexColumn { get { return this.columnIndex; } }
            public DataColumn GuidColumn { get { return this.columnGuid; } }

            protected override DataTable CreateInstance() { return new SamplingTableDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SamplingTableRow(builder); }
            protected override Type GetRowType() { return typeof(SamplingTableRow); }

            private void InitClass() {
                this.Columns.Add(this.columnIndex = new DataColumn("Index", typeof(int)));
                this.Columns.Add(this.columnGuid = new DataColumn("Guid", typeof(string)));
            }
        }

        /// <summary>
        /// GlobalComponent stores an int ID, an int Length and a byte[] Data. As with
        /// ConnectTable's setting data, Length is a separate cell that is not computed from Data.
        /// </summary>
        public class GlobalComponentDataTable : DataTable {
            private DataColumn columnID;
            private DataColumn columnLength;
            private DataColumn columnData;

            public GlobalComponentDataTable() : base("GlobalComponent") {
                this.InitClass();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn LengthColumn { get { return this.columnLength; } }
            /// <summary>
            /// The property named DataColumn shares its name with its own type. C# resolves new
            /// DataColumn(...) in InitClass to the type, so the constructor call still builds a
            /// column.
            /// </summary>
            public DataColumn DataColumn { get { return this.columnData; } }

            protected override DataTable CreateInstance() { return new GlobalComponentDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GlobalComponentRow(builder); }
            protected override Type GetRowType() { return typeof(GlobalComponentRow); }

            private void InitClass() {
                this.Columns.Add(this.columnID = new DataColumn("ID", typeof(int)));
                this.Columns.Add(this.columnLength = new DataColumn("Length", typeof(int)));
                this.Columns.Add(this.columnData = new DataColumn("Data", typeof(byte[])));
            }
        }

        /// <summary>
        /// MQConnectionTable has ten columns: broker address and port, five Will columns, and three
        /// connection identifiers of different types.
        /// </summary>
        public class MQConnectionTableDataTable : DataTable {
            private DataColumn columnBrokerIp;
            private DataColumn columnBrokerPort;
            private DataColumn columnWillEnable;
            private DataColumn columnWillTopic;
            private DataColumn columnWillPayload;
            private DataColumn columnWillQoS;
            private DataColumn columnWillRetain;
            private DataColumn columnConnectionID;
            private DataColumn columnConnectionGuid;
            private DataColumn columniConnectionID;

            public MQConnectionTableDataTable() : base("MQConnectionTable") {
                this.InitClass();
            }

            public DataColumn BrokerIpColumn { get { return this.columnBrokerIp; } }
            public DataColumn BrokerPortColumn { get { return this.columnBrokerPort; } }
            public DataColumn WillEnableColumn { get { return this.columnWillEnable; } }
            public DataColumn WillTopicColumn { get { return this.columnWillTopic; } }
            public DataColumn WillPayloadColumn { get { return this.columnWillPayload; } }
            public DataColumn WillQoSColumn { get { return this.columnWillQoS; } }
            public DataColumn WillRetainColumn { get { return this.columnWillRetain; } }
            public DataColumn ConnectionIDColumn { get { return this.columnConnectionID; } }
            public DataColumn ConnectionGuidColumn { get { return this.columnConnectionGuid; } }
            public DataColumn iConnectionIDColumn { get { return this.columniConnectionID; } }

            protected override DataTable CreateInstance() { return new MQConnectionTableDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MQConnectionTableRow(builder); }
            protected override Type GetRowType() { return typeof(MQConnectionTableRow); }

            private void InitClass() {
                this.Columns.Add(this.columnBrokerIp = new DataColumn("BrokerIp", typeof(string)));
                this.Columns.Add(this.columnBrokerPort = new DataColumn("BrokerPort", typeof(int)));
                this.Columns.Add(this.columnWillEnable = new DataColumn("WillEnable", typeof(bool)));
                this.Columns.Add(this.columnWillTopic = new DataColumn("WillTopic", typeof(string)));
                this.Columns.Add(this.columnWillPayload = new DataColumn("WillPayload", typeof(string)));
                this.Columns.Add(this.columnWillQoS = new DataColumn("WillQoS", typeof(int)));
                this.Columns.Add(this.columnWillRetain = new DataColumn("WillRetain", typeof(bool)));
                // ConnectionID is a string and iConnectionID an int. They are separate cells, and
                // no link between them is enforced.
                this.Columns.Add(this.columnConnectionID = new DataColumn("ConnectionID", typeof(string)));
                // ConnectionGuid is the only column in the whole data set typed System.Guid. The
                // other Guid-named columns (ConnectGUID, and Guid in VarTable and SamplingTable)
                // are strings.
                this.Columns.Add(this.columnConnectionGuid = new DataColumn("ConnectionGuid", typeof(System.Guid)));
                this.Columns.Add(this.columniConnectionID = new DataColumn("iConnectionID", typeof(int)));
            }
        }

        public partial class MQPubTopicTableDataTable : DataTable, System.Collections.IEnumerable {
            /// <summary>
            /// VarID here is an int, the same type as VarID in VarTable.
            /// </summary>
            private DataColumn columnTopic;
            private DataColumn columnTopicQoS;
            private DataColumn columnVarID;
            /// <summary>
            /// Holds the handlers attached through MQPubTopicTableRowDeleting, whose accessors
            /// combine delegates on this field and remove them from it. Adding the same handler
            /// twice stores it twice, and removing one that was never added leaves the field as it
            /// was.
            /// </summary>
            private MQPubTopicTableRowChangeEventHandler dg;

            /// <summary>Raised before a row is deleted.</summary>
            public event MQPubTopicTableRowChangeEventHandler MQPubTopicTableRowDeleting {
                add { this.dg += value; }
                remove { this.dg -= value; }
            }

            public MQPubTopicTableDataTable() : base("MQPubTopicTable") {
                this.InitClass();
            }

            public DataColumn TopicColumn { get { return this.columnTopic; } }
            public DataColumn TopicQoSColumn { get { return this.columnTopicQoS; } }
            public DataColumn VarIDColumn { get { return this.columnVarID; } }

            /// <summary>
            /// The table itself can be walked with foreach, which goes through Rows in row order
            /// and yields each row as object (an MQPubTopicTableRow, as NewRowFromBuilder ensures).
            /// Rows marked Deleted but not yet accepted are still yielded, and reading their cells
            /// throws.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance() { return new MQPubTopicTableDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MQPubTopicTableRow(builder); }
            protected override Type GetRowType() { return typeof(MQPubTopicTableRow); }

            /// <summary>
            /// These columns are added in the same order and with the same types as in
            /// MQSubTopicTable, so a row's ItemArray can be copied from one table into the other.
            /// </summary>
            private void InitClass() {
                this.Columns.Add(this.columnTopic = new DataColumn("Topic", typeof(string)));
                this.Columns.Add(this.columnTopicQoS = new DataColumn("TopicQoS", typeof(int)));
                this.Columns.Add(this.columnVarID = new DataColumn("VarID", typeof(int)));
            }
        }

        /// <summary>
        /// Unlike MQPubTopicTableDataTable, this class adds neither enumeration nor a row event, so
        /// a foreach over its rows must go through Rows.
        /// </summary>
        public class MQSubTopicTableDataTable : DataTable {
            private DataColumn columnTopic;
            private DataColumn columnTopicQoS;
            private DataColumn columnVarID;

            public MQSubTopicTableDataTable() : base("MQSubTopicTable") {
                this.InitClass();
            }

            public DataColumn TopicColumn { get { return this.columnTopic; } }
            public DataColumn TopicQoSColumn { get { return this.columnTopicQoS; } }
            public DataColumn VarIDColumn { get { return this.columnVarID; } }

            protected override DataTable CreateInstance() { return new MQSubTopicTableDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MQSubTopicTableRow(builder); }
            protected override Type GetRowType() { return typeof(MQSubTopicTableRow); }

            private void InitClass() {
                this.Columns.Add(this.columnTopic = new DataColumn("Topic", typeof(string)));
                this.Columns.Add(this.columnTopicQoS = new DataColumn("TopicQoS", typeof(int)));
                this.Columns.Add(this.columnVarID = new DataColumn("VarID", typeof(int)));
            }
        }

        /// <summary>
        /// Typed row for MQPubTopicTable. Each property reads or writes its cell through the column
        /// object the table keeps, and reports a DBNull cell as StrongTypingException instead of a
        /// bare cast error.
        /// </summary>
        public class MQPubTopicTableRow : DataRow {
            private MQPubTopicTableDataTable tableMQPubTopicTable;

            /// <summary>
            /// The constructor is internal, so only code in this assembly creates rows. The table's
            /// NewRowFromBuilder passes a builder for an MQPubTopicTableDataTable, which is why the
            /// cast of Table succeeds. Caching the typed table spares a cast on every property
            /// access.
            /// </summary>
            internal MQPubTopicTableRow(DataRowBuilder rb) : base(rb) {
                this.tableMQPubTopicTable = ((MQPubTopicTableDataTable)(this.Table));
            }

            public string Topic {
                get {
                    try {
                        // A cell that was never set holds DBNull, and casting DBNull to string
                        // throws InvalidCastException. That is rethrown as StrongTypingException
                        // with the original as inner exception. For example, reading Topic on a
                        // row just made by NewRow and not yet filled throws.
                        return ((string)(this[this.tableMQPubTopicTable.TopicColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'Topic' in table 'MQPubTopicTable' is DBNull.", e);
                    }
                }
                // To check for an empty cell before reading Topic, test row.IsNull with the
                // table's TopicColumn; the getter itself never returns null for DBNull.
                set { this[this.tableMQPubTopicTable.TopicColumn] = value; }
            }

            public int TopicQoS {
                get {
                    try {
                        // For an int cell the cast unboxes the stored value. A row whose TopicQoS
                        // was never assigned throws StrongTypingException here rather than
                        // returning 0.
                        return ((int)(this[this.tableMQPubTopicTable.TopicQoSColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'TopicQoS' in table 'MQPubTopicTable' is DBNull.", e);
                    }
                }
                set { this[this.tableMQPubTopicTable.TopicQoSColumn] = value; }
            }

            public int VarID {
                get {
                    try {
                        // Same pattern as TopicQoS: an unset VarID throws StrongTypingException
                        // instead of returning a default number.
                        return ((int)(this[this.tableMQPubTopicTable.VarIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column 'VarID' in table 'MQPubTopicTable' is DBNull.", e);
                    }
                }
                set { this[this.tableMQPubTopicTable.VarIDColumn] = value; }
            }
        }

        /// <summary>
        /// Read-only pair of the affected row and the DataRowAction, such as Delete, handed to
        /// MQPubTopicTableRowChangeEventHandler. Both are set once in the constructor and exposed
        /// only through getters.
        /// </summary>
        public class MQPubTopicTableRowChangeEvent : EventArgs {
            private MQPubTopicTableRow eventRow;
            private DataRowAction eventAction;

            /// <summary>
            /// Both arguments are stored without checks, so a null row is kept and Row later
            /// returns null.
            /// </summary>
            public MQPubTopicTableRowChangeEvent(MQPubTopicTableRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public MQPubTopicTableRow Row {
                get { return this.eventRow; }
            }

            public DataRowAction Action {
                get { return this.eventAction; }
            }
        }
    }
}
