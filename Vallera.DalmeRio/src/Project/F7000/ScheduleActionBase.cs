/*
 * Supplies default behaviour for schedule actions. It stores the owning scheduler and the action
 * type, and each virtual hook either does nothing or returns a neutral value for subclasses to
 * override.
 */
using System.IO;
using System.Data;
using Vallera.DalmeRio;
using System.Collections;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Summary description for ScheduleActionBase.
	/// </summary>
	public class ScheduleActionBase  : ISchedulerAction
	{
		public IScheduler	fParent = null;
		private ScheduleActionType fActionType;
		

		

		public ScheduleActionBase(IScheduler parent ,ScheduleActionType sat)
		{
			fActionType			= sat;
			fParent				= parent;
		}

		public IScheduler Parent
		{
			get
			{
				return fParent;
			}
		}

		public ScheduleActionType ActionType
		{
			get
			{
				return fActionType;
			}
		}


		public virtual void SaveToStream(Stream s)
		{
		}

		public virtual void LoadFromStream(Stream s)
		{
		}

		/// <summary>
		/// Returns null here, so a schedule copied through ScheduleDataBase.CloneMe gets a null
		/// action unless a subclass overrides this.
		/// </summary>
		public virtual ISchedulerAction CloneMe(ISchedulerAction ischa, IScheduler parent)
		{
			return null;
		}	

		public virtual uint GetActionType()
		{
			//一次性、引發式才將此函數Override
			return 0;
		}

		/// <summary>
		/// Treats the action as complete by default, so DataChecked then fails only on its own tag
		/// check.
		/// </summary>
		public virtual bool ActionChecked(IProject project, IOutputPad outputPad)
		{
			return true;
		}
		public virtual void ActionCompiler(Stream s, DataSet CompileData)
		{
		}

		public virtual void ActionUnCompiler(Stream s, DataSet CompileData)
		{
		}

		public virtual void SearchTag(IProject project, string tag_id, ArrayList outputList)
		{
		}
	}
}
