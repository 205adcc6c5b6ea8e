/*
 * Declares four editor contracts, each with a Project property and a SetFocused method that takes
 * an item's Guid. The alarm editor also reports its AlarmEditorType.
 */
using System;

namespace Vallera.DalmeRio.Project.F7000
{
    public interface IAlarmEditor
    {
        AlarmEditorType AlarmEditorType { get; }
        IProject Project { get; }
        void SetFocused(Guid id);
    }

    public interface IDataSamplingEditor
    {
        IProject Project { get; }
        void SetFocused(Guid id);
    }

    public interface IScheduleEditor
    {
        IProject Project { get; }
        void SetFocused(Guid id);
    }

    public interface IVariableEditor
    {
        IProject Project { get; }
        void SetFocused(Guid id);
    }
}
