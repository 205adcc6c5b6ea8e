using System;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Creates empty schedule triggers and actions by their type or compiled code, and checks
	/// that a tag exists.
	/// </summary>
	public class ScheduleUtility
	{
		private ScheduleUtility()
		{
		}

		public static IScheduler CreateEmptySchedulerData(ScheduleDataType type)
		{
			switch (type)
			{
				case ScheduleDataType.DateAndTime:
					return new DateTimeSData();
				case ScheduleDataType.Bit_Control:
					return new BitControlSData();
				default:
					return new TimerCountSData();
			}
		}

		/// <summary>
		/// By the compiled trigger code (TriggerType).
		/// </summary>
		public static IScheduler CreateEmptySchedulerData(uint triggerType)
		{
			if (triggerType == TriggerType.DateTime)
				return new DateTimeSData();
			if (triggerType == TriggerType.Bit_1 || triggerType == TriggerType.Bit_2 || triggerType == TriggerType.Bit_3)
				return new BitControlSData(triggerType);
			return new TimerCountSData();
		}

		public static ISchedulerAction CreateEmptySchedulerAction(IScheduler parent, ScheduleActionType type)
		{
			switch (type)
			{
				case ScheduleActionType.DataCopy:
					return new DataCopySAction(parent);
				case ScheduleActionType.RTC_Transmission:
					return new RTCCopySAction(parent);
				case ScheduleActionType.RTC_Transmission2:
					return new RTCCopySAction2(parent);
				default:
					return new MacroRunSAction(parent);
			}
		}

		/// <summary>
		/// By the compiled action code (ActiveCode).
		/// </summary>
		public static ISchedulerAction CreateEmptySchedulerAction(IScheduler parent, uint actionCode)
		{
			if (actionCode == ActiveCode.DataCopy)
				return new DataCopySAction(parent);
			if (actionCode == ActiveCode.RTC)
				return new RTCCopySAction(parent);
			if (actionCode == ActiveCode.RTC2)
				return new RTCCopySAction2(parent);
			return new MacroRunSAction(parent);
		}

		/// <summary>
		/// True when the project holds a variable with this ID.
		/// </summary>
		public static bool AvailableTag(Guid tag, IProject project)
		{
			VariableManager vm = (VariableManager)project.GetManager("VariableManager");
			return tag != Guid.Empty && vm.GetVariable(tag) != null;
		}
	}
}
