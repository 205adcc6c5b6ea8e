/*
 * Takes a bit-triggered data-copy schedule through the project's own paths. It opens the command
 * named by the Scheduler node, adds the schedule to the ScheduleManager, saves to a temporary file
 * and loads a fresh F7Project, then shows the entry in ScheduleList and compiles it into
 * Schedule.dat. The second test round-trips a timer schedule's comment through the manager's
 * stream save and load.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using DevExpress.XtraGrid;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Xunit;

namespace Vallera.Tests.Schedule
{
	/// <summary>The project tree's scheduler list: a schedule added there survives save and open and is compiled into Schedule.dat.</summary>
	public class ScheduleTests
	{
		[Fact]
		public void AddedScheduleSurvivesSaveOpenAndCompiles()
		{
			F7Project project = Designer.NewProject();
			XmlDocument tree = new XmlDocument();
			tree.Load(project.GetProjectTree());
			XmlElement module = (XmlElement)tree.SelectSingleNode("//Node[@Name='Scheduler']/Module");
			// The command type comes from the ClassType attribute of the Scheduler node's Module
			// element and is resolved in F7Project's assembly, so the test runs whatever command
			// the tree names.
			ICommand open = (ICommand)Activator.CreateInstance(typeof(F7Project).Assembly.GetType(module.GetAttribute("ClassType")));
			open.Run(project);	// the node's double-click: the list of a project without schedules

			Variable go = Designer.AddVariable(project, "Go", DataTypes.Bit, "LW3.2");
			Variable src = Designer.AddVariable(project, "Src", DataTypes.Word, "LW10");
			Variable dst = Designer.AddVariable(project, "Dst", DataTypes.Word, "LW11");
			// as the list's New does once its dialog is confirmed
			BitControlSData data = (BitControlSData)ScheduleUtility.CreateEmptySchedulerData(ScheduleDataType.Bit_Control);
			data.TriggerTag = go.ID;
			DataCopySAction copy = (DataCopySAction)ScheduleUtility.CreateEmptySchedulerAction(data, ScheduleActionType.DataCopy);
			copy.SourceTag = src.ID;
			copy.DestinationTag = dst.ID;
			data.SchedulerAction = copy;
			data.Name = "Schedule_1";
			data.ScheduleDataGuid = Guid.NewGuid();
			Assert.True(((ScheduleManager)project.GetManager("ScheduleManager")).AddScheduler(data));

			string file = Path.GetTempFileName();
			Assert.True(project.SaveToFile(file));
			F7Project opened = new F7Project();
			Assert.True(opened.LoadFromFile(file));
			File.Delete(file);
			// Looking the entry up by the same Guid shows the id was saved; the casts fail if the
			// trigger or action type changed on load.
			BitControlSData loaded = (BitControlSData)((ScheduleManager)opened.GetManager("ScheduleManager")).GetScheduler(data.ScheduleDataGuid);
			Assert.Equal("Schedule_1", loaded.Name);
			Assert.Equal(go.ID, loaded.TriggerTag);
			Assert.Equal(src.ID, ((DataCopySAction)loaded.SchedulerAction).SourceTag);
			Assert.Equal(dst.ID, ((DataCopySAction)loaded.SchedulerAction).DestinationTag);

			using (ScheduleList list = new ScheduleList(opened))	// the list shows the reopened schedule
			{
				GridControl gc = (GridControl)typeof(ScheduleList).GetField("gridControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
				// gridControl1 is private, so reflection reads it; Rows.Find matches the
				// ScheduleData table's primary key against the Guid's string form.
				DataRow row = ((DataSet)gc.DataSource).Tables["ScheduleData"].Rows.Find(data.ScheduleDataGuid.ToString());
				Assert.Equal("Schedule_1", row["NAME_gC"]);
				Assert.Equal("Copy data", row["ACTIONTYPE_gC"]);
			}

			Designer.Compile(opened);
			// Schedule.dat is read field by field in file order, so each skipped byte count must
			// match the layout, or every later assertion reads the wrong offset.
			BinaryReader r = Designer.Output("Schedule.dat");
			Assert.Equal(1001, r.ReadInt32());
			Assert.Equal(1, r.ReadInt32());
			Assert.Equal("Schedule_1", Designer.ReadText(r));
			Designer.ReadText(r);	// comment
			Assert.Equal(loaded.GetTriggerType(), r.ReadUInt32());
			r.ReadBytes(8 + 4);	// external enable flag and tag, then the trigger record's zero
			int trigger = r.ReadInt32();
			r.ReadBytes(12);
			Assert.Equal(ActiveCode.DataCopy, r.ReadUInt32());
			Assert.Equal(12, r.ReadInt32());
			Assert.Equal(1000, r.ReadInt32());
			int from = r.ReadInt32(), to = r.ReadInt32();
			// Only the relation between the compiled tag values is checked: all three are positive
			// and pairwise different, so trigger, source and destination did not end up as one
			// value.
			Assert.True(trigger > 0 && from > 0 && to > 0 && from != to && trigger != from && trigger != to);
		}

		[Fact]
		public void ScheduleCommentSurvivesSaveAndLoad()
		{
			F7Project project = Designer.NewProject();
			ScheduleManager manager = (ScheduleManager)project.GetManager("ScheduleManager");
			IScheduler data = ScheduleUtility.CreateEmptySchedulerData(ScheduleDataType.Timer);
			data.SchedulerAction = ScheduleUtility.CreateEmptySchedulerAction(data, ScheduleActionType.DataCopy);
			data.ScheduleDataGuid = Guid.NewGuid();
			data.Comment = "Copies the counter";
			Assert.True(manager.AddScheduler(data));

			MemoryStream ms = new MemoryStream();
			manager.SaveToStream(ms);
			// Position must go back to 0 after saving, or LoadFromStream would start reading at
			// the end of the written data.
			ms.Position = 0;
			manager.LoadFromStream(ms);
			Assert.Equal("Copies the counter", manager.GetScheduler(data.ScheduleDataGuid).Comment);
		}
	}
}
