/*
 * Restores the alarm settings from the compiled alarm file and hands them to the alarm manager.
 * The file holds a header with the scan cycle, the record counts and the enable flags, then one
 * record per digital alarm and one per analog alarm. Fields carry no tags, so every read must
 * follow the writer's order, including the Int32 fields that are read and dropped. When the file
 * is missing, the manager is left untouched.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Reads Project\AlarmConfig.dat (the layout AlarmCompiler writes) back into the alarm
	/// manager. Variables must be uncompiled first, because tags are stored by index.
	/// </summary>
	internal class AlarmUncompiler
	{
		private AlarmUncompiler()
		{
		}

		private static string[] ReadStringArray(CompileReader reader)
		{
			// An Int32 count comes first, then that many strings; a count of 0 gives an empty
			// array.
			string[] list = new string[reader.ReadInt32()];
			for (int i = 0; i < list.Length; i++)
				list[i] = reader.ReadString();
			return list;
		}

		public static void Uncompiler(DataSet dataset, Project.IProject project, string sourceDataPath)
		{
			string path = sourceDataPath + @"Project\AlarmConfig.dat";
			if (!File.Exists(path))
				return;
			Stream s = new FileStream(path, FileMode.Open, FileAccess.Read);
			CompileReader reader = new CompileReader(s);
			AlarmManager mgr = (AlarmManager)project.GetManager("AlarmManager");

			reader.ReadInt32();		// mark
			mgr.AlarmParameterDefine.ScanCycle = reader.ReadInt32();
			// These two header fields have no place in the parameter define and are read only to
			// keep the later fields aligned.
			reader.ReadInt32();
			reader.ReadInt32();
			int digitalCount = reader.ReadInt32();
			int analogCount = reader.ReadInt32();
			mgr.AlarmParameterDefine.DigitalAlarmEnable = reader.ReadBoolean();
			mgr.AlarmParameterDefine.AnalogyAlarmEnable = reader.ReadBoolean();
			// The lists are cleared only after the file is open and its header is read, so a
			// missing file keeps the current alarms.
			mgr.ClearDigitals();
			mgr.ClearAnalogys();

			for (int i = 0; i < digitalCount; i++)
			{
				DigitalAlarmDefine dn = new DigitalAlarmDefine();
				dn.Tag = reader.ReadVarID(dataset);
				dn.Detonate = reader.ReadInt32();
				dn.Page = reader.ReadInt32();
				dn.Grade = reader.ReadInt32();
				dn.IsRecord = reader.ReadBoolean();
				// Both alarm kinds end with the same tail: the record flag, two dropped Int32
				// fields, the notify flag and tag, the filter constant, then the caption and
				// explain arrays.
				reader.ReadInt32();
				reader.ReadInt32();
				dn.UseDetonateNotify = reader.ReadBoolean();
				dn.DetonateNotifyTag = reader.ReadVarID(dataset);
				dn.FilterConstant = reader.ReadUInt32();
				dn.Caption = ReadStringArray(reader);
				dn.Explain = ReadStringArray(reader);
				mgr.DigitalAdd(dn);
			}

			for (int i = 0; i < analogCount; i++)
			{
				AnalogyAlarmDefine an = new AnalogyAlarmDefine();
				string name = "";
				DataTypes type = DataTypes.None;
				// This overload also gives the tag's type, which ReadConstant needs to read the
				// comparison constant; when VarTable has no row, the type stays None.
				an.Tag = reader.ReadVarID(dataset, ref name, ref type);
				an.Reckon = reader.ReadInt32();
				an.Compare.Format = reader.ReadInt32();
				an.Compare.Constant = reader.ReadConstant(type);
				an.Compare.Variable = reader.ReadVarID(dataset);
				an.Page = reader.ReadInt32();
				an.Grade = reader.ReadInt32();
				an.IsRecord = reader.ReadBoolean();
				reader.ReadInt32();
				reader.ReadInt32();
				an.UseDetonateNotify = reader.ReadBoolean();
				an.DetonateNotifyTag = reader.ReadVarID(dataset);
				an.FilterConstant = reader.ReadUInt32();
				an.Caption = ReadStringArray(reader);
				an.Explain = ReadStringArray(reader);
				mgr.AnalogyAdd(an);
			}
			s.Close();
		}
	}
}
