/*
 * Holds the settings of one MQTT subscribe topic and writes or reads them as a versioned binary
 * record with Unicode strings. Guids are stored as strings and enums as ints, in a field order
 * different from MQPubTopic's. LoadFromStream reads Class only from records of version 1100 or
 * later. Clone copies every field, including the Guid.
 */
using System;
using System.Text;
using System.IO;

namespace Vallera.DalmeRio.Project.F7000
{
    public class MQSubTopic
    {
        private Guid _guid = Guid.NewGuid();

        private string _topicID = "";
        private string _topic = "";

        private Guid _connectionGuid = Guid.Empty;
        private int _topicQoS = 0;
        /// <summary>
        /// Has no initializer, so it starts at the enum value 0.
        /// </summary>
        private MQTopicAction _mqTopicAction;

        private Guid _topicVariableID =Guid.Empty;  
        /// <summary>
        /// Last field of the record, present only from version 1100.
        /// </summary>
        private int _class = 0;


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

        public int Class
        {
            get
            {
                return _class;
            }
            set
            {
                _class = value;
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

       public MQSubTopic()
		{
        
		}

        public void SaveToStream(System.IO.Stream s)
        {
            // 1100 is the first version whose records carry Class; a lower number here would make
            // LoadFromStream skip that field.
            int version = 1100;

            // The writer is not disposed, so s stays open after the record; the reader must use
            // the same Unicode encoding for the strings.
            System.IO.BinaryWriter fileStream = new System.IO.BinaryWriter(s, System.Text.Encoding.Unicode);
            fileStream.Write(version);
            fileStream.Write(_guid.ToString());
            fileStream.Write(_connectionGuid.ToString());

            fileStream.Write(_topicID);
            fileStream.Write(_topic);

            fileStream.Write(_topicQoS);
            fileStream.Write((int)_mqTopicAction);

            fileStream.Write(_topicVariableID.ToString());
            
            fileStream.Write(_class);
        }

        public void LoadFromStream(System.IO.Stream s)
        {
            int version;

            System.IO.BinaryReader fileStream = new System.IO.BinaryReader(s, System.Text.Encoding.Unicode);
            // The version decides the trailing fields: a record below 1100 ends after the topic
            // variable Guid.
            version = fileStream.ReadInt32();

            _guid = new Guid(fileStream.ReadString());
            _connectionGuid = new Guid(fileStream.ReadString());

            _topicID = fileStream.ReadString();
            _topic = fileStream.ReadString();

            _topicQoS = fileStream.ReadInt32();

            _mqTopicAction = (MQTopicAction)fileStream.ReadInt32();

            _topicVariableID = new Guid(fileStream.ReadString());

            // For older records _class keeps its current value, which is 0 on a fresh instance.
            if (version >= 1100)
            {
                _class = fileStream.ReadInt32();
            }


        }

        public MQSubTopic Clone()
        {
            MQSubTopic mQTopic = new MQSubTopic();

            // The clone keeps the source's Guid rather than the fresh one its constructor made.
            mQTopic._guid = _guid;
            mQTopic._connectionGuid = _connectionGuid;
            mQTopic._topicID= _topicID;
            mQTopic._topic= _topic;
            mQTopic._topicQoS = _topicQoS;
            mQTopic._mqTopicAction = _mqTopicAction;
            mQTopic._topicVariableID= _topicVariableID;
            mQTopic._class = _class;

            return mQTopic;
        }
    }
}
