/*
 * Holds one schedule entry: its identity, name, comment, optional external enable tag and the
 * action it runs. SaveToStream writes the schedule fields, then the action's type name, then the
 * action's own data. LoadFromStream reads them back in the same order and uses the type name to
 * create an empty action before letting that action load the rest. DataChecked, CloneMe and
 * SearchTag likewise handle the schedule fields first and then call on the attached action.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.UI;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Summary description for ScheduleDataBase.
	/// </summary>
	///

	public class ScheduleDataBase : IScheduler
	{
		private ScheduleDataType fObjectType;	
		private Guid			fGuid;
		private bool			fEnabledOnExtern;
		private ISchedulerAction fSchedulerAction;
		private string			fName;
		private Guid			fEnabledOnTag;
		private string			fComment;

		/// <summary>
		/// Starts with empty Guids, no external enable and a placeholder name. The action stays
		/// null until it is assigned or loaded, and SaveToStream, DataChecked and CloneMe all
		/// dereference it.
		/// </summary>
		public ScheduleDataBase(ScheduleDataType obj_type)
		{
			fObjectType			= obj_type;
			fGuid				= Guid.Empty;
			fEnabledOnTag		= Guid.Empty;
			fEnabledOnExtern	= false;
			fName				= "<Null>";
			fComment			= "";
		}


		#region 實作ISchedular的Interface
		public ScheduleDataType ObjectType
		{
			get
			{
				return fObjectType;
			}	
		}

		public Guid ScheduleDataGuid
		{
			get
			{
				return fGuid;
			}
			set
			{
				fGuid = value;
			}
			
			
		}

		public bool EnabledOnExtern
		{
			get
			{
				return fEnabledOnExtern;
			}
			set
			{
				fEnabledOnExtern = value;
			}
		}

		public Guid ExternControlOnTag
		{
			get
			{
				return fEnabledOnTag;
			}
			set
			{
				fEnabledOnTag = value;
			}
		}

		public ISchedulerAction SchedulerAction
		{
			get
			{
				return fSchedulerAction;
			}
			set
			{
				fSchedulerAction = value;
			}
		}
		#endregion

		#region  公用函數.SaveToStream, LoadFromStream, CloneMe,  DataChecked ,DataComiler,UnCompiler

		public string Name
		{
			get
			{
				return fName;
			}
			set
			{
				fName = value;
			}
		}


		public string Comment
		{
			get
			{
				return fComment;
			}
			set
			{
				fComment = value;
			}	
		}

		public virtual void SaveToStream(Stream s)
		{
			BinaryWriter bw = new BinaryWriter(s, System.Text.Encoding.Unicode); 
			bw.Write(fGuid.ToString());
			bw.Write(fEnabledOnExtern);
			bw.Write(fName);
			bw.Write(fEnabledOnTag.ToString());
			// The enum name written here is what LoadFromStream matches to choose which action to
			// create.
			bw.Write(this.fSchedulerAction.ActionType.ToString());
			fSchedulerAction.SaveToStream(s);
		}

		public virtual void LoadFromStream(Stream s)
		{
			BinaryReader br = new BinaryReader(s, System.Text.Encoding.Unicode);

			string str;

			str	= br.ReadString();
			// The Guid constructor throws if the stored text is not a valid Guid string.
			fGuid =new Guid(str);
			fEnabledOnExtern = br.ReadBoolean();
			fName = br.ReadString();
			str	= br.ReadString();
			fEnabledOnTag = new Guid(str);
			str	= br.ReadString();
			// Each known name creates an empty action of that type bound to this schedule; any
			// unrecognized name aborts the load with an exception.
			if(str==ScheduleActionType.DataCopy.ToString())
			{
				fSchedulerAction = ScheduleUtility.CreateEmptySchedulerAction(this, ScheduleActionType.DataCopy);
			}
			else if(str==ScheduleActionType.RunMacro.ToString())
			{
				fSchedulerAction = ScheduleUtility.CreateEmptySchedulerAction(this, ScheduleActionType.RunMacro);
			}
			else if(str=="MacroRun")					//因為舊版有打錯字的情形所以還是要保留(!!!!)
			{
				fSchedulerAction = ScheduleUtility.CreateEmptySchedulerAction(this, ScheduleActionType.RunMacro);
			}
			else if(str==ScheduleActionType.RTC_Transmission.ToString())
			{
				fSchedulerAction = ScheduleUtility.CreateEmptySchedulerAction(this, ScheduleActionType.RTC_Transmission);
			}
			else if(str==ScheduleActionType.RTC_Transmission2.ToString())
			{
				fSchedulerAction = ScheduleUtility.CreateEmptySchedulerAction(this, ScheduleActionType.RTC_Transmission2);
			}
			else
			{
				throw(new Exception("檔案發生錯誤"));
			}
			// The action reads its own data from the same stream, starting right after the type
			// name.
			fSchedulerAction.LoadFromStream(s);
		}

		public virtual IScheduler CloneMe(IScheduler isch)
		{
			// Copies into the object the caller passes rather than creating one. It then clones
			// the action, passing the target's existing action and the target as the new parent.
			isch.Comment			= this.Comment;
			isch.EnabledOnExtern	= this.EnabledOnExtern;
			isch.ExternControlOnTag	= this.ExternControlOnTag;
			isch.Name				= this.Name;
			isch.ScheduleDataGuid	= this.ScheduleDataGuid;
			isch.SchedulerAction	= this.SchedulerAction.CloneMe(isch.SchedulerAction, isch);
			return isch;
		}

		public virtual uint GetTriggerType()
		{
			return 0;
		}

		/// <summary>
		/// 檢查此物件是否有建立完整
		/// </summary>
		/// <returns></returns>
		public virtual bool DataChecked(IProject project, IOutputPad outputPad)
		{
			bool result = true;
			// The tag is checked only when external enable is on; a missing tag reports an error
			// that names this schedule.
			if(fEnabledOnExtern)
			{
				if(!ScheduleUtility.AvailableTag(fEnabledOnTag, project))
				{

					outputPad.Message(new ErrorMsg("ERMSG_AVAILABLE_TAG", Name ));
					result = false;
				}
			}
			// Runs even after a tag failure, so every problem is reported in one pass.
			if(!fSchedulerAction.ActionChecked(project, outputPad))
			{
				result = false;
			}
			return result;
		}

		public virtual void DataCompiler(Stream s, DataSet CompileData)
		{
		}

		public virtual void UnCompiler(Stream s, DataSet CompileData)
		{
		}
		public virtual void SearchTag(IProject project, string tag_id, ArrayList outputList)
		{
			// Compares against Guid.ToString(), the lowercase hyphenated form, so tag_id must use
			// that format. A match adds a result whose action opens this schedule.
			if(fEnabledOnTag.ToString() == tag_id)
			{
				IResourceService rss = (IResourceService)ServiceManager.GetService("ResourceService");
				ResourceManager resource = rss.CreateResourceManager("Search.Scheduler");
				SearchResultItem item = new SearchResultItem(
					this.fGuid.ToString(),
					this.fName,
					resource.GetString ("TRIGGER"),
					this.fComment);

				item.Action = new CmdOpenSchedule(project, this.fGuid);
				outputList.Add(item);
			}
		}
	#endregion
	}

}
