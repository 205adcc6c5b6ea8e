/*
 * A schedule action that stores one destination tag. The tag is saved as GUID text ahead of the
 * base class data and compiled as action code 1000 plus the tag's variable number. ActionChecked
 * reports the schedule when its tag is not available, and SearchTag adds a result that opens the
 * schedule when the searched ID matches.
 */
using System;
using System.Data;
using System.IO;
using System.Resources;
using System.Text;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Schedule action that copies the panel clock (year to minute) into a tag.
	/// </summary>
	public class RTCCopySAction : ScheduleActionBase
	{
		private Guid fDestinationTag = Guid.Empty;

		public RTCCopySAction(IScheduler parent) : base(parent, ScheduleActionType.RTC_Transmission)
		{
		}

		public Guid DestinationTag
		{
			get { return fDestinationTag; }
			set { fDestinationTag = value; }
		}

		public override void SaveToStream(Stream s)
		{
			BinaryWriter writer = new BinaryWriter(s, Encoding.Unicode);
			writer.Write(fDestinationTag.ToString());
			// The tag comes before the base data, and LoadFromStream reads them in the same order.
			base.SaveToStream(s);
		}

		public override void LoadFromStream(Stream s)
		{
			BinaryReader reader = new BinaryReader(s, Encoding.Unicode);
			fDestinationTag = new Guid(reader.ReadString());
			base.LoadFromStream(s);
		}

		public override ISchedulerAction CloneMe(ISchedulerAction ischa, IScheduler parent)
		{
			RTCCopySAction action = new RTCCopySAction(parent);
			// Only the tag is copied; the new action belongs to the parent passed in.
			action.fDestinationTag = this.fDestinationTag;
			return action;
		}

		public override uint GetActionType()
		{
			return ActiveCode.RTC;
		}

		public override bool ActionChecked(IProject project, IOutputPad outputPad)
		{
			if (ScheduleUtility.AvailableTag(fDestinationTag, project))
				return true;
			// The message names the owning schedule.
			outputPad.Message(new ErrorMsg("ERMSG_AVAILABLE_TAG", this.Parent.Name));
			return false;
		}

		/// <summary>
		/// Action code 1000, then the destination variable ID (0 when unknown).
		/// </summary>
		public override void ActionCompiler(Stream s, DataSet CompileData)
		{
			BinaryWriter writer = new BinaryWriter(s);
			writer.Write((uint)1000);
			writer.Write((uint)DataConvert.VarGuidToInt(fDestinationTag, CompileData));
		}

		public override void ActionUnCompiler(Stream s, DataSet CompileData)
		{
			BinaryReader reader = new BinaryReader(s);
			// Skips the action code written by ActionCompiler.
			reader.ReadUInt32();
			// Turns the compiled variable number back into a tag GUID through the compile data.
			fDestinationTag = UncompilerHelper.GetTagGuid((int)reader.ReadUInt32(), CompileData);
		}

		public override void SearchTag(IProject project, string tag_id, System.Collections.ArrayList outputList)
		{
			// tag_id is compared with the GUID's text form.
			if (fDestinationTag.ToString() != tag_id) return;
			IResourceService ress = (IResourceService)ServiceManager.GetService("ResourceService");
			ResourceManager mgr = ress.CreateResourceManager("Search.Scheduler");
			SearchResultItem item = new SearchResultItem(this.Parent.ScheduleDataGuid, this.Parent.Name,
				mgr.GetString("DES_TAG1"), this.Parent.Comment);
			// Selecting the result opens the schedule that owns this action.
			item.Action = new CmdOpenSchedule(project, this.Parent.ScheduleDataGuid);
			outputList.Add(item);
		}
	}
}
