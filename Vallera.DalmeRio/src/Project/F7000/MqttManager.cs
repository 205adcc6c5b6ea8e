/*
 * Owns three lists, brokers, subscribe topics and publish topics, and stores them as one
 * length-prefixed block tagged "MqttTable". Add and Remove raise the matching changed event with
 * the item, while Clear and LoadFromStream change the lists without events. Saving writes a count
 * and then each item's own record for each list in turn; loading checks tag and version, reads the
 * same order and finally moves to the block end given by the length.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// Keeps the project's MQTT broker connections and its subscribe and publish topics.
    /// </summary>
    public class MqttManager : AbstractManager
    {
        private ArrayList _connections = new ArrayList();
        private ArrayList _subTopics = new ArrayList();
        private ArrayList _pubTopics = new ArrayList();

        public event EventMQConnection MQConnectionChanged;
        public event EventMQSubTopic MQSubTopicChanged;
        public event EventMQPubTopic MQPubTopicChanged;

        public MqttManager(IProject project) : base(project)
        {
        }

        public MQConnection[] MQConnections
        {
            // Each call returns a new array, so callers can keep or loop over it while the list
            // changes.
            get { return (MQConnection[])_connections.ToArray(typeof(MQConnection)); }
        }

        public MQSubTopic[] MQSubTopics
        {
            get { return (MQSubTopic[])_subTopics.ToArray(typeof(MQSubTopic)); }
        }

        public MQPubTopic[] MQPubTopics
        {
            get { return (MQPubTopic[])_pubTopics.ToArray(typeof(MQPubTopic)); }
        }

        /// <summary>
        /// Returns null when no connection has this Guid.
        /// </summary>
        public MQConnection GetMQConnection(Guid guid)
        {
            foreach (MQConnection c in _connections)
                if (c.Guid == guid) return c;
            return null;
        }

        public void AddMQConnection(MQConnection item)
        {
            _connections.Add(item);
            // Raised after the list changes, on add and remove alike, so handlers see the new
            // contents.
            if (MQConnectionChanged != null) MQConnectionChanged(this, item);
        }

        public void RemoveMQConnection(MQConnection item)
        {
            // Removing an item that is not in the list changes nothing but still raises the event.
            _connections.Remove(item);
            if (MQConnectionChanged != null) MQConnectionChanged(this, item);
        }

        public void AddMQSubTopic(MQSubTopic item)
        {
            _subTopics.Add(item);
            if (MQSubTopicChanged != null) MQSubTopicChanged(this, item);
        }

        public void RemoveMQSubTopic(MQSubTopic item)
        {
            _subTopics.Remove(item);
            if (MQSubTopicChanged != null) MQSubTopicChanged(this, item);
        }

        public void AddMQPubTopic(MQPubTopic item)
        {
            _pubTopics.Add(item);
            if (MQPubTopicChanged != null) MQPubTopicChanged(this, item);
        }

        public void RemoveMQPubTopic(MQPubTopic item)
        {
            _pubTopics.Remove(item);
            if (MQPubTopicChanged != null) MQPubTopicChanged(this, item);
        }

        public void Clear()
        {
            _connections.Clear();
            _subTopics.Clear();
            _pubTopics.Clear();
        }

        public override void SaveToStream(Stream s)
        {
            BinaryWriter w = new BinaryWriter(s, Encoding.Unicode);
            w.Write("MqttTable");
            int _version = 1000;
            // pos is where the 4-byte length placeholder goes; the stream must be seekable for the
            // patch below.
            long pos = w.Seek(0, SeekOrigin.Current);
            w.Write(0);
            w.Write(_version);
            w.Write(_connections.Count);
            foreach (MQConnection c in _connections) c.SaveToStream(s);
            w.Write(_subTopics.Count);
            foreach (MQSubTopic t in _subTopics) t.SaveToStream(s);
            w.Write(_pubTopics.Count);
            foreach (MQPubTopic t in _pubTopics) t.SaveToStream(s);
            // Patch the length placeholder with the size of everything after it.
            int _length = (int)(w.Seek(0, SeekOrigin.Current) - pos - 4);
            // Example: placeholder at 40 and 120 bytes after it end the block at 164; _length =
            // 164 - 40 - 4 = 120, seeking back 124 reaches 40, and after the write seeking forward
            // 120 returns to 164.
            w.Seek(-(_length + 4), SeekOrigin.Current);
            w.Write(_length);
            w.Seek(_length, SeekOrigin.Current);
        }

        public override void LoadFromStream(Stream s)
        {
            BinaryReader r = new BinaryReader(s, Encoding.Unicode);
            if (r.ReadString() != "MqttTable")
                throw new Exception("MQTT資料，字串識別碼不符!");
            int _length = r.ReadInt32();
            // p is the block end, just past the length field plus the stored length; reading
            // resumes there at the end, whatever the item readers consumed.
            long p = r.BaseStream.Position + _length;
            int _version = r.ReadInt32();
            if (_version != 1000)
                throw new Exception("MQTT資料版本不符!");
            // The lists are emptied only after the tag and version pass, so a stream rejected by
            // either check leaves the current contents as they were.
            Clear();
            int count = r.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                MQConnection c = new MQConnection();
                // Connections keep their stored Guid, so the topics' ConnectionGuid values still
                // match after loading.
                c.LoadFromStream(s);
                _connections.Add(c);
            }
            count = r.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                MQSubTopic t = new MQSubTopic();
                t.LoadFromStream(s);
                _subTopics.Add(t);
            }
            count = r.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                MQPubTopic t = new MQPubTopic();
                t.LoadFromStream(s);
                _pubTopics.Add(t);
            }
            r.BaseStream.Position = p;
        }
    }
}
