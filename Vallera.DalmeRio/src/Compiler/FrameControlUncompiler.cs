/*
 * Loads the screen-control settings from Project\ScreenControl.dat into the FrameControlManager's
 * FrameStructure. Uncompiler opens the file and reads the leading version number, then picks one
 * of two layouts. The 1100 layout differs from 1000 only by an extra ClearFlag int between the
 * read tag and the notify flag.
 */
using System;
using System.IO;
using System.Data;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// FrameControlUncompiler 的摘要描述。
	/// </summary>
	public class FrameControlUncompiler
	{
		public FrameControlUncompiler()
		{
		}
		
		#region 解壓縮檔案
		/// <summary>
		/// 1000
		/// </summary>
		/// <param name="version"></param>
		/// <param name="ds"></param>
		/// <param name="project"></param>
		/// <param name="reader"></param>
		private static void Uncompiler_1000v(int version,DataSet ds,Vallera.DalmeRio.Project.IProject project,CompileReader reader)
		{
			// The manager is looked up by name, and its structure is reset before any field is
			// assigned.
			FrameControlManager manager = (FrameControlManager) project.GetManager("FrameControlManager");
			
			// InitialStructure must run first so the fields below are written into a fresh
			// FrameStructure.
			manager.InitialStructure();
			manager.FrameStructure.Enable_Monitor = reader.ReadBoolean();
			manager.FrameStructure.ReadTag = reader.ReadVarID(ds);
			manager.FrameStructure.Enable_Notify = reader.ReadBoolean();
			manager.FrameStructure.WriteTag = reader.ReadVarID(ds);
			
			reader.Close();
		}
		private static void Uncompiler_1100v(int version,DataSet ds,Vallera.DalmeRio.Project.IProject project,CompileReader reader)
		{
			FrameControlManager manager = (FrameControlManager) project.GetManager("FrameControlManager");
			
			manager.InitialStructure();
			manager.FrameStructure.Enable_Monitor = reader.ReadBoolean();
			manager.FrameStructure.ReadTag = reader.ReadVarID(ds);
			// Stored as an int, so any non-zero value gives true. It is the only field the 1000
			// layout lacks.
			manager.FrameStructure.ClearFlag = Convert.ToBoolean(reader.ReadInt32());
			manager.FrameStructure.Enable_Notify = reader.ReadBoolean();
			manager.FrameStructure.WriteTag = reader.ReadVarID(ds);
			
			reader.Close();
		}
		
		/// <summary>
		/// Loading目前數值
		/// </summary>
		/// <param name="dataset"></param>
		/// <param name="project"></param>
		/// <param name="sourceDataPath"></param>
		public static void Uncompiler(DataSet dataset,Vallera.DalmeRio.Project.IProject project,string sourceDataPath)
		{
			// A missing file leaves the manager untouched.
			if (!File.Exists(sourceDataPath + @"Project\ScreenControl.dat")) return ;
			
			Stream stream = new FileStream(sourceDataPath + @"Project\ScreenControl.dat",FileMode.Open,FileAccess.Read);
			CompileReader reader = new CompileReader(stream);
		
			int version = reader.ReadInt32();
			// Only exactly 1000 selects the old layout. Every other value, 1100 or not, is decoded
			// with the 1100 layout.
			if (version == 1000)
				Uncompiler_1000v(version,dataset,project,reader);
			else
				Uncompiler_1100v(version,dataset,project,reader);

			stream.Close();
		}
		
		#endregion
		
	}
}
