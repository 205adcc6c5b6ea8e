/*
 * Contracts for a schedule entry and its attached action. Each can save and load itself, clone,
 * validate against a project, compile into a binary stream and back, and search for uses of a tag.
 * A scheduler holds one action through SchedulerAction, and the action points back through Parent.
 * An action's CloneMe takes the new parent.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Project.F7000
{
    public interface IScheduler
    {
        ScheduleDataType ObjectType { get; }
        Guid ScheduleDataGuid { get; set; }
        bool EnabledOnExtern { get; set; }
        Guid ExternControlOnTag { get; set; }
        ISchedulerAction SchedulerAction { get; set; }
        string Name { get; set; }
        string Comment { get; set; }

        void SaveToStream(Stream s);
        void LoadFromStream(Stream s);
        IScheduler CloneMe(IScheduler isch);
        uint GetTriggerType();
        bool DataChecked(IProject project, IOutputPad outputPad);
        void DataCompiler(Stream s, DataSet CompileData);
        void UnCompiler(Stream s, DataSet CompileData);
        void SearchTag(IProject project, string tag_id, ArrayList outputList);
    }

    public interface ISchedulerAction
    {
        ScheduleActionType ActionType { get; }
        IScheduler Parent { get; }

        void SaveToStream(Stream s);
        void LoadFromStream(Stream s);
        ISchedulerAction CloneMe(ISchedulerAction ischa, IScheduler parent);
        uint GetActionType();
        bool ActionChecked(IProject project, IOutputPad outputPad);
        /// <summary>
        /// ScheduleCompiler gives this method a separate buffer and writes the buffer's length
        /// first, while DataCompiler writes directly into the output.
        /// </summary>
        void ActionCompiler(Stream s, DataSet CompileData);
        void ActionUnCompiler(Stream s, DataSet CompileData);
        void SearchTag(IProject project, string tag_id, ArrayList outputList);
    }
}
