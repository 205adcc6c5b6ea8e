/*
 * Rebuilds the variable manager's cycle-time records from the binary file Project\CycleTime.dat
 * under the source path. Uncompiler opens the file, reads a leading Int32 version and passes the
 * reader on only when it is 1000. Uncompiler_1000v then replaces the existing cycle data with one
 * CycleData per stored record. A missing file or any other version leaves the cycle data
 * unchanged.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// CycleUncompiler 的摘要說明。
	/// </summary>
	internal class CycleUncompiler
	{
		private CycleUncompiler()
		{
		}

		/// <summary>
		/// Each record is read in the same field order it was written: ID string, cycled flag,
		/// UInt32 cycle time, name, comment.
		/// </summary>
		private static void Uncompiler_1000v(int version,DataSet dataset,IProject project,BinaryReader reader)
		{
			Project.F7000.VariableManager variableManager = (Project.F7000.VariableManager)project.GetManager("VariableManager");

			// Clearing first makes the file replace the current list instead of merging with it.
			variableManager.fGetAllCycleData().Clear();

			int count = reader.ReadInt32();
			for(int i=0;i<count;i++)
			{
				string IDstr = reader.ReadString();
				bool cycled = reader.ReadBoolean();
				uint cycleTime = reader.ReadUInt32();
				string name = reader.ReadString();
				string comm = reader.ReadString();
				Project.F7000.CycleData cycleData = new Project.F7000.CycleData(cycled);
				// A malformed ID string makes the Guid constructor throw FormatException, which
				// stops the load.
				cycleData.Id = new Guid(IDstr);
				cycleData.CycleTime = cycleTime;
				cycleData.Name = name;
				cycleData.Commentaries = comm;

				variableManager.AddCycleData(cycleData);
			}

		}

		public static void Uncompiler(DataSet dataset,IProject project,string sourceDataPath)
		{
			// The path is concatenated directly, so sourceDataPath must end with a separator;
			// "C:\src\" gives "C:\src\Project\CycleTime.dat".
			if (!File.Exists(sourceDataPath + @"Project\CycleTime.dat"))
			{
				return;
			}
			Stream setStream = new FileStream(sourceDataPath + @"Project\CycleTime.dat",FileMode.Open,FileAccess.Read);
			BinaryReader reader = new BinaryReader(setStream);
			int version = reader.ReadInt32();
			if (version == 1000)
			{
				Uncompiler_1000v(version,dataset,project,reader);
			}
			setStream.Close();
		}
	}
}
