/*
 * A schedule action that names a source tag and a destination tag by Guid. In project files the
 * Guids are stored as strings ahead of the base class data. ActionCompiler turns them into numeric
 * variable IDs through the compile DataSet, and ActionUnCompiler maps them back. ActionChecked and
 * SearchTag let project checks and tag searches reach the action through its parent schedule.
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
	/// Schedule action that copies the value of one tag into another.
	/// </summary>
	public class DataCopySAction : ScheduleActionBase
	{
		private Guid fSourceTag = Guid.Empty;
		private Guid fDestinationTag = Guid.Empty;

		public DataCopySAction(IScheduler parent) : base(parent, ScheduleActionType.DataCopy)
		{
		}

		public Guid SourceTag
		{
			get { return fSourceTag; }
			set { fSourceTag = value; }
		}

		public Guid DestinationTag
		{
			get { return fDestinationTag; }
			set { fDestinationTag = value; }
		}

		public override void SaveToStream(Stream s)
		{
			BinaryWriter writer = new BinaryWriter(s, Encoding.Unicode);
			writer.Write(fSourceTag.ToString());
			writer.Write(fDestinationTag.ToString());
			// The base data follows this class's fields, so LoadFromStream has to read the two
			// Guids first.
			base.SaveToStream(s);
		}

		public override void LoadFromStream(Stream s)
		{
			BinaryReader reader = new BinaryReader(s, Encoding.Unicode);
			// new Guid throws a FormatException if a stored string does not parse as a Guid.
			fSourceTag = new Guid(reader.ReadString());
			fDestinationTag = new Guid(reader.ReadString());
			base.LoadFromStream(s);
		}

		public override ISchedulerAction CloneMe(ISchedulerAction ischa, IScheduler parent)
		{
			// The clone carries only the two tags and belongs to the given parent.
			DataCopySAction action = new DataCopySAction(parent);
			action.fSourceTag = this.fSourceTag;
			action.fDestinationTag = this.fDestinationTag;
			return action;
		}

		public override uint GetActionType()
		{
			return ActiveCode.DataCopy;
		}

		public override bool ActionChecked(IProject project, IOutputPad outputPad)
		{
			// Both tags must still exist in the project. Otherwise a single error naming the
			// parent schedule goes to the output pad.
			if (ScheduleUtility.AvailableTag(fSourceTag, project) && ScheduleUtility.AvailableTag(fDestinationTag, project))
				return true;
			outputPad.Message(new ErrorMsg("ERMSG_AVAILABLE_TAG", this.Parent.Name));
			return false;
		}

		/// <summary>
		/// Action code 1000, then the source and destination variable IDs (0 when unknown).
		/// </summary>
		public override void ActionCompiler(Stream s, DataSet CompileData)
		{
			BinaryWriter writer = new BinaryWriter(s);
			writer.Write((uint)1000);
			writer.Write((uint)DataConvert.VarGuidToInt(fSourceTag, CompileData));
			writer.Write((uint)DataConvert.VarGuidToInt(fDestinationTag, CompileData));
		}

		public override void ActionUnCompiler(Stream s, DataSet CompileData)
		{
			BinaryReader reader = new BinaryReader(s);
			// Reads and discards the action code that ActionCompiler writes first.
			reader.ReadUInt32();
			fSourceTag = UncompilerHelper.GetTagGuid((int)reader.ReadUInt32(), CompileData);
			fDestinationTag = UncompilerHelper.GetTagGuid((int)reader.ReadUInt32(), CompileData);
		}

		public override void SearchTag(IProject project, string tag_id, System.Collections.ArrayList outputList)
		{
			// The check compares Guid strings, so tag_id must be in Guid.ToString's default format
			// to match.
			if (fSourceTag.ToString() != tag_id && fDestinationTag.ToString() != tag_id) return;
			IResourceService ress = (IResourceService)ServiceManager.GetService("ResourceService");
			ResourceManager mgr = ress.CreateResourceManager("Search.Scheduler");
			SearchResultItem item = new SearchResultItem(this.Parent.ScheduleDataGuid, this.Parent.Name,
				mgr.GetString(fSourceTag.ToString() == tag_id ? "SRC_TAG" : "DES_TAG1"), this.Parent.Comment);
			item.Action = new CmdOpenSchedule(project, this.Parent.ScheduleDataGuid);
			outputList.Add(item);
		}
	}
}
