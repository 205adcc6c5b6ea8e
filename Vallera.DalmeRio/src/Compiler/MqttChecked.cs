/*
 * Checks that every MQTT subscription and publication topic points at an existing variable and an
 * existing connection. Checked looks up each topic's variable through the variable manager and its
 * connection by GUID through the MQTT manager. It writes one error to the output pad for each
 * missing reference, using a message chosen by topic direction and by what is missing. Both
 * lookups run for each topic, so one topic can report two errors, and checking never stops early.
 * The return value is false if any error was written.
 */
namespace Vallera.DalmeRio.Compiler {
	using System.Text;
	using System.Data;
	using System.CodeDom;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using Microsoft.VisualBasic;
	
	using Vallera.DalmeRio.Project;
	using Vallera.DalmeRio.Project.F7000;
	using Vallera.DalmeRio.Service;
    using Vallera.DalmeRio.UI;

	public class MqttChecked {
        
        /// <summary>
        /// Reassigned on every call to Checked, so it holds the resource set for the UI language of
        /// the latest check.
        /// </summary>
        private System.Resources.ResourceManager rm;

        public MqttChecked()
		{

		}

        public bool Checked( IProject project )
        {
            bool result = true;
            
            string lang = Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;

            MqttManager MqManager = (MqttManager)project.GetManager("MqttManager");
            VariableManager VarManager = (VariableManager)project.GetManager("VariableManager");
            
            WorkbenchService wbservice = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IOutputPad outputPad = (IOutputPad)wbservice.PadViewManager.FindViewByID("OutputPad");

            rm = new System.Resources.ResourceManager("Vallera.DalmeRio.Project.DataCheck.MqttChecked.Mqtt_" + lang,
                                                               GetType().Assembly);
            MQSubTopic[] subTopics = MqManager.MQSubTopics;
            foreach ( MQSubTopic topic in subTopics )
            {
                Variable var = VarManager.GetVariable(topic.TopicVariableID);
                MQConnection con = MqManager.GetMQConnection(topic.ConnectionGuid);
                if( var == null )
                {
                    // Msg1 and Msg2 cover subscriptions with a missing variable or connection, and
                    // Msg3 and Msg4 cover the same two cases for publications; each takes only the
                    // topic ID.
                    string msg = string.Format(rm.GetString("Msg1"), topic.TopicID);
                    outputPad.Message(new ErrorMessage(msg));
                    result = false;
                }
                if (con == null)
                {
                    string msg = string.Format(rm.GetString("Msg2"), topic.TopicID);
                    outputPad.Message(new ErrorMessage(msg));
                    result = false;
                }
            }


            MQPubTopic[] pubTopics = MqManager.MQPubTopics;
            foreach( MQPubTopic topic in pubTopics )
            {
                Variable var = VarManager.GetVariable(topic.TopicVariableID);
                MQConnection con = MqManager.GetMQConnection(topic.ConnectionGuid);
                if (var == null)
                {
                    string msg = string.Format(rm.GetString("Msg3"), topic.TopicID);
                    outputPad.Message(new ErrorMessage(msg));
                    result = false;
                }
                if (con == null)
                {
                    string msg = string.Format(rm.GetString("Msg4"), topic.TopicID);
                    outputPad.Message(new ErrorMessage(msg));
                    result = false;
                }
            }

            return result;
        }
	}
}
