/*
 * Holds the settings of one MQTT broker connection and writes and reads them as a versioned record
 * in a binary stream. Each new instance gets a fresh Guid, which LoadFromStream replaces with the
 * stored one; topics refer to their broker by this Guid.
 */
using System;
using System.IO;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// One MQTT broker connection: broker address and port and the last-will message.
    /// </summary>
    public class MQConnection
    {
        private Guid _guid = Guid.NewGuid();
        private string _connectionID = "";
        /// <summary>
        /// A new connection points at the local host on port 1883, the standard unencrypted MQTT
        /// port.
        /// </summary>
        private string _brokerIP = "127.0.0.1";
        private int _brokerPort = 1883;
        private bool _willEnable = false;
        private string _willTopic = "";
        private string _willPayload = "";
        private int _willQoS = 0;
        private bool _willRetain = false;

        public MQConnection()
        {
        }

        public Guid Guid
        {
            get { return _guid; }
        }

        public string ConnectionID
        {
            get { return _connectionID; }
            set { _connectionID = value; }
        }

        public string BrokerIP
        {
            get { return _brokerIP; }
            set { _brokerIP = value; }
        }

        public int BrokerPort
        {
            get { return _brokerPort; }
            set { _brokerPort = value; }
        }

        public bool WillEnable
        {
            get { return _willEnable; }
            set { _willEnable = value; }
        }

        public string WillTopic
        {
            get { return _willTopic; }
            set { _willTopic = value; }
        }

        public string WillPayload
        {
            get { return _willPayload; }
            set { _willPayload = value; }
        }

        public int WillQoS
        {
            get { return _willQoS; }
            set { _willQoS = value; }
        }

        public bool WillRetain
        {
            get { return _willRetain; }
            set { _willRetain = value; }
        }

        /// <summary>
        /// Writes format version 1000; LoadFromStream reads the fields back in this order.
        /// </summary>
        public void SaveToStream(Stream s)
        {
            // Strings are written in UTF-16 with a length prefix; the writer is not disposed, so
            // the caller's stream stays open for the records that follow.
            BinaryWriter w = new BinaryWriter(s, System.Text.Encoding.Unicode);
            w.Write(1000);
            // The Guid is stored in its text form and parsed back by new Guid(string) on load.
            w.Write(_guid.ToString());
            w.Write(_connectionID);
            w.Write(_brokerIP);
            w.Write(_brokerPort);
            w.Write(_willEnable);
            w.Write(_willTopic);
            w.Write(_willPayload);
            w.Write(_willQoS);
            w.Write(_willRetain);
        }

        public void LoadFromStream(Stream s)
        {
            BinaryReader r = new BinaryReader(s, System.Text.Encoding.Unicode);
            // The version is read to move past it; the fields after it are read in the order
            // SaveToStream writes them.
            int version = r.ReadInt32();
            _guid = new Guid(r.ReadString());
            _connectionID = r.ReadString();
            _brokerIP = r.ReadString();
            _brokerPort = r.ReadInt32();
            _willEnable = r.ReadBoolean();
            _willTopic = r.ReadString();
            _willPayload = r.ReadString();
            _willQoS = r.ReadInt32();
            _willRetain = r.ReadBoolean();
        }

        /// <summary>
        /// Field-by-field copy that keeps the same Guid.
        /// </summary>
        public MQConnection Clone()
        {
            // Every field is a value type or a string, so the copy shares nothing that can be
            // changed through the original.
            return (MQConnection)this.MemberwiseClone();
        }

        public override string ToString()
        {
            // The connection ID is what list and combo box entries show for this object.
            return _connectionID;
        }
    }
}
