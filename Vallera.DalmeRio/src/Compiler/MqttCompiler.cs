/*
 * Serializes the project's MQTT settings from the MqttManager in two forms: a binary image written
 * to a caller's stream by Output, and an indented XML file written by OutputXmlFile. Output writes
 * a header int, then the connections, subscribe topics and publish topics, with each group
 * preceded by its count. Topics refer to their broker by the connection's position, which the
 * connection pass records in a Guid-to-index table. OutputXmlFile also uses the VariableManager to
 * turn each topic's variable into a type string and a tag name. It writes the broker, topic,
 * subscribe and publish lists in that order.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

using System.Windows.Forms;

using Microsoft.VisualBasic;
using Vallera.DalmeRio;



namespace Vallera.DalmeRio.Compiler
{
    class MqttCompiler
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated; all its members are
        /// static.
        /// </summary>
        private MqttCompiler()
        {
        }

        /// <summary>
        /// The BinaryWriter is not closed here, so the stream stays open and remains the caller's.
        /// </summary>
        public static void Output(DataSet dataset, IProject project, Stream stream)
        {
            MqttManager mm;
            // Uses a direct cast with no null check, unlike OutputXmlFile, so a project without an
            // MqttManager makes the property reads below throw.
            mm = (MqttManager)project.GetManager("MqttManager");

            BinaryWriter writer = new BinaryWriter(stream);
            MQConnection[] mq_conn = mm.MQConnections;
            MQSubTopic[] mq_sub = mm.MQSubTopics;
            MQPubTopic[] mq_pub = mm.MQPubTopics;
            Hashtable ht_conn = new Hashtable();
            // A fixed value written first as a 32-bit int, ahead of all counts and records.
            int header = 1100;
            int index = 0;


            writer.Write(header);

            // connection
            writer.Write(mq_conn.Length);

            // Each connection record holds its 0-based index, the broker IP and port, the will
            // settings, the Guid text and the ConnectionID, in this fixed order. Strings go
            // through WriteANSIString, except the Guid, which uses StringProcess.WriteString.
            foreach (MQConnection conn in mq_conn)
            {
                writer.Write(index);
                WriteANSIString(writer, conn.BrokerIP);
                writer.Write(conn.BrokerPort);
                writer.Write(conn.WillEnable);
                WriteANSIString(writer, conn.WillTopic);
                WriteANSIString(writer, conn.WillPayload);
                writer.Write(conn.WillQoS);
                writer.Write(conn.WillRetain);
                StringProcess.WriteString(writer, conn.Guid.ToString());
                WriteANSIString(writer, conn.ConnectionID);

                // Records each connection's index so that topics can write that index instead of
                // the Guid. For example, with connections A then B, A maps to 0 and B to 1. A
                // duplicate Guid makes Hashtable.Add throw ArgumentException.
                ht_conn.Add(conn.Guid, index);
                index++;
            }            

            // Sub Topic
            writer.Write(mq_sub.Length);
            // Each subscribe record holds the topic, its QoS, the variable number from
            // DataConvert.VarGuidToInt, the connection index, the topic Guid, connection Guid and
            // TopicID as strings, and finally the action as an int.
            foreach (MQSubTopic topic in mq_sub)
            {
                WriteANSIString(writer, topic.Topic);
                writer.Write(topic.TopicQoS);
                writer.Write(DataConvert.VarGuidToInt(topic.TopicVariableID, dataset));
                // Each topic's ConnectionGuid must belong to a connection written above; otherwise
                // the Hashtable returns null and the unboxing cast to int throws.
                writer.Write((int)ht_conn[topic.ConnectionGuid]);
                StringProcess.WriteString(writer, topic.Guid.ToString());
                StringProcess.WriteString(writer, topic.ConnectionGuid.ToString());
                StringProcess.WriteString(writer, topic.TopicID);
                writer.Write((int)topic.MQTopicAction);
            }
            // Pub Topic
            writer.Write(mq_pub.Length);
            // A publish record adds the publish mode, PubCycle and the retain flag after the QoS;
            // the rest follows the subscribe layout.
            foreach (MQPubTopic topic in mq_pub)
            {
                WriteANSIString(writer, topic.Topic);
                writer.Write(topic.TopicQoS);
                writer.Write((int)topic.MQTopicPubMode);
                writer.Write(topic.PubCycle);
                writer.Write(topic.TopicRetain);
                writer.Write(DataConvert.VarGuidToInt(topic.TopicVariableID, dataset));
                writer.Write((int)ht_conn[topic.ConnectionGuid]);
                StringProcess.WriteString(writer, topic.Guid.ToString());
                StringProcess.WriteString(writer, topic.ConnectionGuid.ToString());
                StringProcess.WriteString(writer, topic.TopicID);
                writer.Write((int)topic.MQTopicAction);
            }           
        }

        /// <summary>
        /// Writes a length-prefixed string: the byte count as a 32-bit int, then the bytes encoded
        /// with Encoding.Default. For example, "abc" gives 3 followed by three bytes. A null text
        /// makes GetBytes throw.
        /// </summary>
        private static void WriteANSIString(BinaryWriter writer, string text)
        {
            byte[] bytes = Encoding.Default.GetBytes(text);

            writer.Write(bytes.Length);
            writer.Write(bytes);
        }

        /// <summary>
        /// 產生 MQTT XML
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="project"></param>
        public static void OutputXmlFile(string filename, IProject project)
        {
            // Both managers are fetched with as, so if either one is missing the method returns
            // before the file is created.
            MqttManager mm = (MqttManager)project.GetManager("MqttManager") as MqttManager;
            VariableManager vm = (VariableManager)project.GetManager("VariableManager") as VariableManager;
            if (mm == null || vm == null) return;

            MQConnection[] mq_conn = mm.MQConnections;
            MQSubTopic[] mq_sub = mm.MQSubTopics;
            MQPubTopic[] mq_pub = mm.MQPubTopics;

            // The file is created or overwritten. XmlTextWriter adds no indentation by default, so
            // the WriteWhitespace calls throughout lay out the tabs and CRLF line breaks by hand;
            // removing them changes only the layout.
            XmlTextWriter writer = new XmlTextWriter(filename, Encoding.UTF8);
            writer.WriteStartDocument();
            writer.WriteWhitespace("\r\n");

            writer.WriteStartElement("MQTT");
            writer.WriteWhitespace("\r\n\r\n");

            // Broker List
            writer.WriteWhitespace("\t");
            writer.WriteStartElement("broker_list");
            writer.WriteWhitespace("\r\n");

            // Writes one empty broker element per connection, with id, ip and port attributes.
            foreach (MQConnection conn in mq_conn)
            {
                writer.WriteWhitespace("\t\t");
                writer.WriteStartElement("broker");
                writer.WriteAttributeString("id", conn.ConnectionID);
                writer.WriteAttributeString("ip", conn.BrokerIP);
                writer.WriteAttributeString("port", conn.BrokerPort.ToString());
                writer.WriteEndElement();
                writer.WriteWhitespace("\r\n");
            }

            writer.WriteWhitespace("\t");
            writer.WriteEndElement();
            writer.WriteWhitespace("\r\n\r\n");

            // Topic List
            writer.WriteWhitespace("\t");
            writer.WriteStartElement("topic_list");
            writer.WriteWhitespace("\r\n");

            // Subscribe topics come first and publish topics follow in the same topic_list. Each
            // topic carries its broker's ConnectionID and its variable's type string.
            foreach (MQSubTopic topic in mq_sub)
            {
                MQConnection conn = mm.GetMQConnection(topic.ConnectionGuid);
                Variable variable = vm.GetVariable(topic.TopicVariableID);
                            
                writer.WriteWhitespace("\t\t");
                writer.WriteStartElement("topic");
                writer.WriteAttributeString("id", topic.TopicID);
                writer.WriteAttributeString("name", topic.Topic);
                writer.WriteAttributeString("broker_id", conn.ConnectionID);
                writer.WriteAttributeString("type", GetDataTypeString(variable.Type));
                writer.WriteEndElement();
                writer.WriteWhitespace("\r\n");
            }

            foreach (MQPubTopic topic in mq_pub)
            {
                MQConnection conn = mm.GetMQConnection(topic.ConnectionGuid);
                Variable variable = vm.GetVariable(topic.TopicVariableID);

                writer.WriteWhitespace("\t\t");
                writer.WriteStartElement("topic");
                writer.WriteAttributeString("id", topic.TopicID);
                writer.WriteAttributeString("name", topic.Topic);
                writer.WriteAttributeString("broker_id", conn.ConnectionID);
                writer.WriteAttributeString("type", GetDataTypeString(variable.Type));
                writer.WriteEndElement();
                writer.WriteWhitespace("\r\n");
            }
            
            writer.WriteWhitespace("\t");
            writer.WriteEndElement();
            writer.WriteWhitespace("\r\n\r\n");

            // Subscribe List
            writer.WriteWhitespace("\t");
            writer.WriteStartElement("subscribe_list");
            writer.WriteWhitespace("\r\n");

            // Each subscribe element holds one onreceive child. Its extra attribute depends on the
            // action: the variable name as tag for SaveToTag, class for SMS, and none for
            // PublishTag.
            foreach (MQSubTopic topic in mq_sub)
            {
                writer.WriteWhitespace("\t\t");
                writer.WriteStartElement("subscribe");
                writer.WriteAttributeString("id", topic.TopicID);
                writer.WriteWhitespace("\r\n");

                writer.WriteWhitespace("\t\t\t");
                writer.WriteStartElement("onreceive");
                writer.WriteAttributeString("action", GetActionString(topic.MQTopicAction));

                if (topic.MQTopicAction == MQTopicAction.SaveToTag)
                {
                    writer.WriteAttributeString("tag", vm.GetVariable(topic.TopicVariableID).Name);
                }
                else if (topic.MQTopicAction == MQTopicAction.SMS)
                {
                    writer.WriteAttributeString("class", topic.Class.ToString());
                }

                writer.WriteEndElement();
                writer.WriteWhitespace("\r\n");

                writer.WriteWhitespace("\t\t");
                writer.WriteEndElement();
                writer.WriteWhitespace("\r\n");
            }

            writer.WriteWhitespace("\t");
            writer.WriteEndElement();
            writer.WriteWhitespace("\r\n\r\n");

            // Publish List
            writer.WriteWhitespace("\t");
            writer.WriteStartElement("publish_list");
            writer.WriteWhitespace("\r\n");

            // Publish elements have no children. The interval attribute is added only in cycle
            // mode, while tag always carries the variable name.
            foreach (MQPubTopic topic in mq_pub)
            {
                writer.WriteWhitespace("\t\t");
                writer.WriteStartElement("publish");
                writer.WriteAttributeString("id", topic.TopicID);
                writer.WriteAttributeString("action", GetActionString(topic.MQTopicAction));
                writer.WriteAttributeString("mode", GetPubModeString(topic.MQTopicPubMode));

                if (topic.MQTopicPubMode == MQTopicPubMode.PubByCycle)
                {
                    // PubCycle is divided by 1000 before writing, so a PubCycle of 5000 gives
                    // interval="5".
                    writer.WriteAttributeString("interval", (topic.PubCycle / 1000).ToString());
                }

                writer.WriteAttributeString("tag", vm.GetVariable(topic.TopicVariableID).Name);
                writer.WriteEndElement();
                writer.WriteWhitespace("\r\n");
            }

            writer.WriteWhitespace("\t");
            writer.WriteEndElement();
            writer.WriteWhitespace("\r\n\r\n");

            // Closes the MQTT root element; Close then flushes and closes the file.
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
        }

        /// <summary>
        /// 將XML文件的變數類型轉成字串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string GetDataTypeString(int value)
        {
            // Maps the variable's integer type to the name used in the XML type attribute. A value
            // that matches no listed DataTypes member gives an empty string.
            switch (value)
            {
                case (int)DataTypes.Bit: 
                    return "BOOLEAN";
                case (int)DataTypes.Byte:
                    return "BYTE";
                case (int)DataTypes.Char: 
                    return "CHAR";
                case (int)DataTypes.Word: 
                    return "WORD";
                case (int)DataTypes.Int:
                    return "INT";
                case (int)DataTypes.DWord:
                    return "DWORD";
                case (int)DataTypes.Long:
                    return "LONG";
                case (int)DataTypes.Float:
                    return "FLOAT";
                case (int)DataTypes.String:
                    return "STRING";
                default:
                    return "";                    
            }
        }

        /// <summary>
        /// Returns the action names exactly as they appear in the XML, letter case included. Any
        /// unlisted value gives an empty string.
        /// </summary>
        private static string GetActionString(MQTopicAction action)
        {
            switch (action)
            {
                case MQTopicAction.SaveToTag:
                    return "StoreToTag";
                case MQTopicAction.SMS:
                    return "SMS";
                case MQTopicAction.PublishTag:
                    return "publishtag";
                default:
                    return "";
            }
        }

        /// <summary>
        /// PubWhenOtherValueChanged has no case, so, like any unlisted value, it yields an empty
        /// mode attribute.
        /// </summary>
        private static string GetPubModeString(MQTopicPubMode mode)
        {
            switch (mode)
            {
                case MQTopicPubMode.PubByCycle:
                    return "cycle";
                case MQTopicPubMode.PubWhenValueChanged:
                    return "changed";
                default:
                    return "";
            }
        }

        
    }
}
