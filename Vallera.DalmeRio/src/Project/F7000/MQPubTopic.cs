/*
 * Holds the settings of one MQTT publish topic and writes or reads them as one binary record,
 * using BinaryWriter and BinaryReader with Unicode strings. SaveToStream and LoadFromStream must
 * keep the same field order, since the record has no field tags. Guids travel as their string
 * form, enums as ints. Clone copies every field, including the identity Guid.
 */
using System;
using System.Text;
using System.IO;

namespace Vallera.DalmeRio.Project.F7000
{
    public class MQPubTopic
    {
        /// <summary>
        /// Each new instance gets a fresh Guid, which LoadFromStream and Clone overwrite with the
        /// stored or source value.
        /// </summary>
        private Guid _guid = Guid.NewGuid();

        private string _topicID = "";
        private string _topic = "";

        /// <summary>
        /// Guid.Empty until a connection is assigned or a record is loaded.
        /// </summary>
        private Guid _connectionGuid = Guid.Empty;
        private int _topicQoS = 0;
        private bool _topicRetain = false; 
        private MQTopicMode _mqTopicMode = MQTopicMode.Pub;
        private MQTopicAction _mqTopicAction =  MQTopicAction.PublishTag;
        /// <summary>
        /// Has no initializer, so it starts at the enum value 0.
        /// </summary>
        private MQTopicPubMode _mqTopicPubMode;
        private Guid _topicVariableID =Guid.Empty;
        private Guid _detectedVariableID = Guid.Empty;
        /// <summary>
        /// Unsigned, so a negative cycle cannot be stored; new topics start at 3000.
        /// </summary>
        private uint _pubCycle = 3000;


        public Guid Guid
        {
            get { return _guid; }
        }

        public string TopicID
        {
            get
            {
                return _topicID;
            }
            set
            {
                _topicID = value;
            }
        }
        public string Topic
        {
            get
            {
                return _topic;
            }
            set
            {
                _topic = value;
            }
        }

        public Guid ConnectionGuid
        {
            get
            {
                return _connectionGuid;
            }
            set
            {
                _connectionGuid = value;
            }
        }

        public int TopicQoS
        {
            get
            {
                return _topicQoS;
            }
            set
            {
                _topicQoS = value;
            }
        }

        public MQTopicMode MQTopicMode
        {
            get
            {
                return _mqTopicMode;
            }
            set
            {
                _mqTopicMode = value;
            }
        }
        public MQTopicAction MQTopicAction
        {
            get
            {
                return _mqTopicAction;
            }
            set
            {
                _mqTopicAction = value;
            }
        }
        public MQTopicPubMode MQTopicPubMode
        {
            get
            {
                return _mqTopicPubMode;
            }
            set
            {
                _mqTopicPubMode = value;
            }
        }
        public Guid TopicVariableID
        {
            get
            {
                return _topicVariableID;
            }
            set
            {
                _topicVariableID = value;
            }
        }
        public Guid DetectedVariableID
        {
            get
            {
                return _detectedVariableID;
            }
            set
            {
                _detectedVariableID = value;
            }
        }
        public uint PubCycle
        {
            get
            {
                return _pubCycle;
            }
            set
            {
                _pubCycle = value;
            }
        }
        public Boolean TopicRetain
        {
            get
            {
                return _topicRetain;
            }
            set
            {
                _topicRetain = value;
            }
        }
       public MQPubTopic()
		{
        
		}

        public void SaveToStream(System.IO.Stream s)
        {
            // Version 1000 heads the record; LoadFromStream reads it but does not branch on it.
            int version = 1000;

            // The writer is not disposed, so s stays open and positioned after this record.
            // Strings are length-prefixed in the Unicode encoding, which the reader must match.
            System.IO.BinaryWriter fileStream = new System.IO.BinaryWriter(s, System.Text.Encoding.Unicode);
            fileStream.Write(version);
            // Each Guid is written with ToString and parsed back with new Guid(string).
            fileStream.Write(_guid.ToString());

            fileStream.Write(_topicID);
            fileStream.Write(_topic);

            fileStream.Write(_connectionGuid.ToString());

            fileStream.Write(_topicQoS);
            fileStream.Write(_topicRetain);
            fileStream.Write((int)_mqTopicMode);

            fileStream.Write((int)_mqTopicAction);
            fileStream.Write((int)_mqTopicPubMode);
            // Written as uint and read back with ReadUInt32, four bytes either way.
            fileStream.Write(_pubCycle);
            fileStream.Write(_topicVariableID.ToString());
            fileStream.Write(_detectedVariableID.ToString());
        }

        public void LoadFromStream(System.IO.Stream s)
        {
            System.IO.BinaryReader fileStream = new System.IO.BinaryReader(s, System.Text.Encoding.Unicode);
            // The version is consumed only to move past it; every later field is read
            // unconditionally, so the record must have exactly the layout SaveToStream writes.
            fileStream.ReadInt32();

            // new Guid throws FormatException if the stored text is not a valid Guid.
            _guid = new Guid(fileStream.ReadString());

            _topicID = fileStream.ReadString();
            _topic = fileStream.ReadString();

            _connectionGuid = new Guid(fileStream.ReadString());

            _topicQoS = fileStream.ReadInt32();
            _topicRetain = fileStream.ReadBoolean();
            _mqTopicMode = (MQTopicMode)fileStream.ReadInt32();
          
            _mqTopicAction = (MQTopicAction)fileStream.ReadInt32();

            _mqTopicPubMode = (MQTopicPubMode)fileStream.ReadInt32();
            
            _pubCycle = fileStream.ReadUInt32();
            
            _topicVariableID = new Guid(fileStream.ReadString());
            _detectedVariableID = new Guid(fileStream.ReadString());
        }
        public MQPubTopic Clone()
        {
            MQPubTopic mQTopic = new MQPubTopic();

            // The clone keeps the source's Guid rather than the fresh one its constructor made, so
            // both compare equal by Guid.
            mQTopic._guid = _guid;
            mQTopic._topicID= _topicID;
            mQTopic._topic= _topic;
            mQTopic._connectionGuid = _connectionGuid;
            mQTopic._topicQoS = _topicQoS;
            mQTopic._topicRetain = _topicRetain;
            mQTopic._mqTopicMode = _mqTopicMode;
            mQTopic._mqTopicAction = _mqTopicAction;
            mQTopic._mqTopicPubMode = _mqTopicPubMode;
            mQTopic._pubCycle = _pubCycle;
            mQTopic._topicVariableID= _topicVariableID;
            mQTopic._detectedVariableID = _detectedVariableID;

            return mQTopic;
        }





    }
}
