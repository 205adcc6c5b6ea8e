/*
 * Restores the MQTT settings from the compiled file into the MQTT manager, which is cleared first.
 * The file has three counted sections: broker connections, then subscribed topics, then published
 * topics. Brokers come first because each topic names its broker by the index written in that
 * broker's record. The brokers table maps that index to the new connection's Guid. Booleans here
 * are single bytes, because this is a plain BinaryReader and not CompileReader.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Reads Project\MQSetting.dat (the layout MqttCompiler writes) back into the MQTT manager.
	/// Topics are linked to their broker by its index in the file, and get new IDs.
	/// </summary>
	internal class MqttUnCompiler
	{
		private MqttUnCompiler()
		{
		}

		/// <summary>
		/// An Int32 byte length comes first, then that many bytes, decoded with Encoding.Default.
		/// </summary>
		private static string ReadANSIString(BinaryReader reader)
		{
			return Encoding.Default.GetString(reader.ReadBytes(reader.ReadInt32()));
		}

		public static void Uncompiler(DataSet dataset, Project.IProject project, string sourceDataPath)
		{
			string path = sourceDataPath + @"Project\MQSetting.dat";
			if (!File.Exists(path))
				return;
			Stream s = new FileStream(path, FileMode.Open, FileAccess.Read);
			BinaryReader reader = new BinaryReader(s);
			MqttManager mm = (MqttManager)project.GetManager("MqttManager");
			mm.Clear();
			Hashtable brokers = new Hashtable();

			reader.ReadInt32();		// version
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				MQConnection conn = new MQConnection();
				int index = reader.ReadInt32();
				conn.BrokerIP = ReadANSIString(reader);
				conn.BrokerPort = reader.ReadInt32();
				conn.WillEnable = reader.ReadBoolean();
				conn.WillTopic = ReadANSIString(reader);
				conn.WillPayload = ReadANSIString(reader);
				conn.WillQoS = reader.ReadInt32();
				conn.WillRetain = reader.ReadBoolean();
				// This stored string is not kept by the connection; it is read only to keep the
				// stream aligned.
				StringProcess.ReadString(reader);
				conn.ConnectionID = ReadANSIString(reader);
				// Keyed by the file's broker index; a repeated index keeps the later broker's
				// Guid.
				brokers[index] = conn.Guid;
				mm.AddMQConnection(conn);
			}

			count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				MQSubTopic topic = new MQSubTopic();
				topic.Topic = ReadANSIString(reader);
				topic.TopicQoS = reader.ReadInt32();
				// The compiled variable index is mapped back to the variable's Guid through
				// VarTable.
				topic.TopicVariableID = UncompilerHelper.GetTagGuid(reader.ReadInt32(), dataset);
				// An index with no broker read above gives Guid.Empty, so the topic is left
				// unlinked.
				object broker = brokers[reader.ReadInt32()];
				topic.ConnectionGuid = broker == null ? Guid.Empty : (Guid)broker;
				StringProcess.ReadString(reader);
				StringProcess.ReadString(reader);
				topic.TopicID = StringProcess.ReadString(reader);
				topic.MQTopicAction = (MQTopicAction)reader.ReadInt32();
				mm.AddMQSubTopic(topic);
			}

			count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				MQPubTopic topic = new MQPubTopic();
				topic.Topic = ReadANSIString(reader);
				topic.TopicQoS = reader.ReadInt32();
				topic.MQTopicPubMode = (MQTopicPubMode)reader.ReadInt32();
				topic.PubCycle = reader.ReadUInt32();
				topic.TopicRetain = reader.ReadBoolean();
				topic.TopicVariableID = UncompilerHelper.GetTagGuid(reader.ReadInt32(), dataset);
				object broker = brokers[reader.ReadInt32()];
				topic.ConnectionGuid = broker == null ? Guid.Empty : (Guid)broker;
				StringProcess.ReadString(reader);
				StringProcess.ReadString(reader);
				topic.TopicID = StringProcess.ReadString(reader);
				topic.MQTopicAction = (MQTopicAction)reader.ReadInt32();
				mm.AddMQPubTopic(topic);
			}
			s.Close();
		}
	}
}
