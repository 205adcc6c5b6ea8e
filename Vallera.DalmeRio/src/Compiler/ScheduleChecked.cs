/*
 * Runs a data check over every scheduler that the project's schedule manager holds, lets each one
 * write its findings to the workbench output pad, and returns true only if every scheduler passed.
 */
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Compiler
{
    public class ScheduleChecked
    {
        public ScheduleChecked()
        {
        }
        public bool Checked(IProject project)
        {
            bool isOK = true;

            ScheduleManager manager = (ScheduleManager)project.GetManager("ScheduleManager");
            //获取文本输出面板出口
            WorkbenchService srv = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IOutputPad outputPad = (IOutputPad)srv.PadViewManager.FindViewByID("OutputPad");
            //运行检查并输出结果
            System.Collections.IDictionaryEnumerator v = manager.GetSchedulerAllData().GetEnumerator();
            // The loop does not stop at the first failure, so every scheduler still reports its
            // messages; isOK can only go from true to false.
            while (v.MoveNext())
            {
                IScheduler scheduler = (IScheduler)v.Value;
                if (scheduler.DataChecked(project, outputPad) == false)
                {
                    isOK = false;
                }

            }

            return isOK;
        }
    }
}
