/*
 * Opens the MQTT editor for the project passed as the command parameter. The workbench's open
 * forms are searched for an MqttEditor whose IProject is that same project instance, and a match
 * is brought forward with ShowDocument. Only when none is found is a new editor created and shown,
 * so repeated runs reuse one editor per project.
 */
using Vallera.DalmeRio.Service;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// 指定的指令
    /// </summary>
    public class ShowMqttEditorCommand : Vallera.DalmeRio.Command.ICommand
    {
        /// <summary>
        /// 顯示表格
        /// </summary> 
        public ShowMqttEditorCommand() { }

        /// <summary>
        /// 執行命令
        /// </summary>
        /// <param name="param"></param>
        public void Run(object param)
        {
            WorkbenchService service = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            Form[] forms = service.Forms;

            foreach (Form f in forms)
            {
                if (f is MqttEditor)
                {
                    MqttEditor editor = (MqttEditor)f;
                    if (editor.IProject == (IProject)param)
                    {
                        service.ShowDocument(f);
                        return;
                    }
                }
            }

            // param must be an IProject; any other object fails the cast here and in the
            // comparison above.
            MqttEditor x = new MqttEditor((IProject)param);
            service.ShowDocument(x);
        }
    }
}
