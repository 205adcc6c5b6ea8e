/*
 * A panel function with ID 20 whose only setting is RemoveType. The setting is copied by Clone,
 * edited in its property panel, saved with version 3000 and compiled with version 1000. It refers
 * to no tags, so DataChecked accepts it unconditionally.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Vallera.DalmeRio.Functions;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Clears the alarm records kept on the panel; RemoveType (from 1) selects which records.
	/// </summary>
	public class RemoveAlarmDataFunction : FunctionBase
	{
		public int RemoveType = 1;

		public RemoveAlarmDataFunction()
		{
		}

		public override int ID { get { return 20; }}

		protected override void AssignTo(FunctionBase obj)
		{
			((RemoveAlarmDataFunction)obj).RemoveType = this.RemoveType;
			// The own field is copied first, then the base class copies its shared data.
			base.AssignTo(obj);
		}

		public override FunctionBase Clone()
		{
			RemoveAlarmDataFunction f = new RemoveAlarmDataFunction();
			AssignTo(f);
			return f;
		}

		public override Control GetPropertyPanel(IProject project)
		{
			RemoveAlarmDataPanel panel = new RemoveAlarmDataPanel();
			// Project and function are set before the panel draws and reads its content.
			panel.Project = project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}

		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// Version 3000 tells LoadFromStream not to skip the older boolean.
			writer.Write(3000);
			writer.Write(this.RemoveType);
		}

		/// <summary>
		/// Records older than 3000 carry one boolean after the version.
		/// </summary>
		public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			if (version < 3000)
				reader.ReadBoolean();
			this.RemoveType = reader.ReadInt32();
		}

		public override void Compiler(IProject project, DataSet resData, Stream stream)
		{
			CompileWriter writer = new CompileWriter(stream);
			writer.Write(1000);	// Version
			writer.Write(this.RemoveType);
		}

		public override void Uncompiler(int version, DataSet resData, Stream stream)
		{
			CompileReader reader = new CompileReader(stream);
			// The version stored by Compiler replaces the one passed in before RemoveType is read.
			version = reader.ReadInt32();
			this.RemoveType = reader.ReadInt32();
		}

		/// <summary>
		/// The function has no tag to check.
		/// </summary>
		public override bool DataChecked(IProject project, ArrayList outputMessage)
		{
			return true;
		}
	}
}
