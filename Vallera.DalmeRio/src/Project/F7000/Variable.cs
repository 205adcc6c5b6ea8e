/*
 * A serializable record describing one variable: its identity, the connection and cycle group it
 * belongs to, register addressing, and MQTT publishing options. Most values are plain get/set
 * properties, but ID and Name are read-only from outside. Renames go through SetName, which tells
 * a VariableManager before storing the new name. MQTT topic and mode changes are passed to the
 * manager by SetVariableMqttSettings. Clone produces a copy that keeps the same ID.
 */
using System;

namespace Vallera.DalmeRio.Project.F7000 
{
    [Serializable]
	public class Variable
	{
        private Guid _id;
        /// <summary>
        /// Guid.Empty here means the variable has no connection, which is what IsInternal reports.
        /// </summary>
        private Guid _connectID;
        private Guid _cycleID; //周期读写组合ID，当变量不属于周期读写集合时，它为Guid.Empty
		private string _name;
        private int _type;
		private int _register;
		private int _address;
        private int _subAddress;
		private int _length;
		private string _comment;
        /// <summary>
        /// Kept alongside _register with no syncing between the two in this class.
        /// </summary>
        private string _registerString;
        private bool _isGlobal; // 是不是全局变量
        private string _mqttTopic; // MQTT协议发布或者订阅的 Topic
        private int _mqttMode; // MQTT变量的开关
        
        /// <summary>
        /// Defaults to 3000 in the constructor.
        /// </summary>
        private uint _mqttPubCycle; // MQTT协议发布的周期
        private uint _mqttPubMode; // MQTT发布模式： 定时/变化发布

        private uint _mqttQoS;     //MQTT协议 QoS
        private bool _mqttRetain;  //MQTT协议 Retain

        #region attributes
        public Guid ID
        {
            get { return _id; }
        }
        public Guid ConnectID
        {
            get { return _connectID; }
            set { _connectID = value; }
        }
        public Guid CycleID
        {
            get { return _cycleID; }
            set { _cycleID = value; }
        }
        public string Name
        {
            get { return _name; }
        }
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public int Register
        {
            get { return _register; }
            set { _register = value; }
        }
        public int Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public int SubAddress
        {
            get { return _subAddress; }
            set { _subAddress = value; }
        }
        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        public string MqttTopic
        {
            get { return _mqttTopic; }
            set { _mqttTopic = value; }
        }

        public int MqttMode
        {
            get { return _mqttMode; }
            set { _mqttMode = value; }
        }
        public string RegisterString
        {
            get { return _registerString; }
            set { _registerString = value; }
        }
        /// <summary>
        /// Derived, not stored: a newly constructed Variable reports true until ConnectID is
        /// assigned a non-empty Guid.
        /// </summary>
        public bool IsInternal
        {
            get { return ConnectID == Guid.Empty; }
        }

        public bool IsGlobal
        {
            get { return _isGlobal; }
            set { _isGlobal = value; }
        }

        public uint MqttPubCycle
        {
            get { return _mqttPubCycle; }
            set { _mqttPubCycle = value;}
        }

        public uint MqttQoS
        {
            get { return _mqttQoS; }
            set { _mqttQoS = value;}
        }

        public bool MqttRetain
        {
            get { return _mqttRetain; }
            set { _mqttRetain = value; }
        }

        public uint MqttPubMode
        {
            get { return _mqttPubMode; }
            set { _mqttPubMode = value;}
        }
        #endregion attributes

        /// <summary>
        /// Each instance gets a fresh Guid. _mqttQoS, _mqttRetain and _mqttPubMode are not set
        /// here, so they stay at 0, false and 0.
        /// </summary>
        public Variable()
		{
            _id = Guid.NewGuid();
            _connectID = Guid.Empty;
            _cycleID = Guid.Empty;
			_name = "";
			_type = 0;
			_register = 0;
			_address = 0;
            _subAddress = 0;
			_length = 1;
            _comment = "";
            _registerString = "";
            _isGlobal = false;
            _mqttTopic = "";
            _mqttMode = 0;
            _mqttPubCycle = 3000;
		}
        /// <summary>
        /// This method stores nothing itself: topic and mode reach the variable only through the
        /// manager, so a null manager makes the call do nothing.
        /// </summary>
        public void SetVariableMqttSettings(VariableManager manager, string topic, int mode)
        {
            if (manager != null)
                manager.SetVariableMqttSettings(this, topic, mode);
        }
        /// <summary>
        /// The manager is called before _name changes, so during that call Name still returns the
        /// old name while value holds the new one. Assigning the current name skips the manager
        /// entirely. With a null manager the name is still updated locally.
        /// </summary>
        public void SetName(VariableManager manager, string value)
        {
            if (_name != value)
            {
                if (manager != null)
                    manager.SetVariableName(this, value);
                _name = value;
            }
        }
        #region Clone

        /// <summary>
        /// The constructor's new Guid is replaced by _id, so the clone and the original share one
        /// ID and compare alike by identity.
        /// </summary>
        public Variable Clone()
        {
            Variable v = new Variable();
            v._id = _id;
            v._name = _name;
            v._connectID = _connectID;
            v._cycleID = _cycleID;
            v._register = _register;
            v._address = _address;
            v._subAddress = _subAddress;
            v._type = _type;
            v._length = _length;
            v._registerString = _registerString;
            v._comment = _comment;
            // Setters are used for these few fields, which has the same effect because those
            // setters only assign.
            v.MqttTopic = MqttTopic;
            v.MqttMode = MqttMode;
            v.IsGlobal = _isGlobal;
            v._mqttPubCycle = _mqttPubCycle;
            v._mqttQoS = _mqttQoS;
            v._mqttRetain = _mqttRetain;
            v._mqttPubMode = _mqttPubMode;
            return v;
        }

        #endregion Clone      

        /// <summary>
        /// Returns the empty string for a variable that was never named.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// Replaces the ID with no check for Guid.Empty or for an ID already held by another
        /// variable.
        /// </summary>
        public void SetID(Guid id)
        {
            _id = id;
            return;
        }
	}
}
