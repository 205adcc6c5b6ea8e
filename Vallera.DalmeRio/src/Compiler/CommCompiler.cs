using System;
using System.Collections;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Builds the communication tasks (CommTaskTable) from the variables of each port and writes
	/// them to CommTask.dat.
	/// </summary>
	class CommCompiler
	{
		private CommCompiler()
		{
		}

		/// <summary>
		/// For every port that has PLC variables, the port's controller packs them into tasks
		/// (BuildBestCommunication), which also sets each variable's MemOffset and TaskIndexList.
		/// Internal variables need no task.
		/// </summary>
		public static void Compiler(DataSet dataset, Project.IProject project)
		{
			DataTable vt = dataset.Tables["VarTable"];
			DataTable tt = dataset.Tables["CommTaskTable"];
			ArrayList ports = new ArrayList();
			foreach (DataRow row in vt.Rows)
			{
				int port = (int)row["PortID"];
				if ((int)row["ConnectID"] != 0 && !ports.Contains(port)) ports.Add(port);
			}
			ports.Sort();
			foreach (int port in ports)
			{
				DataView view = new DataView(vt, "ConnectID <> 0 AND PortID = " + port, "ConnectID, UpdateTimeValue, RegNo, Address, SubAddress", DataViewRowState.CurrentRows);
				ArrayList list = new ArrayList();
				foreach (DataRowView r in view) list.Add(r);
				if (list.Count == 0) continue;
				ControllerProxy controller = ControllerManager.Controller[(int)((DataRowView)list[0])["PlcModel"]];
				if (controller == null)
					throw new Exception(string.Format("找不到控制器 {0}", ((DataRowView)list[0])["PlcModel"]));
				controller.BuildBestCommunication(list, tt);
			}
		}

		/// <summary>
		/// Layout 1000: count, then per task its index, port, connection, register, address,
		/// sub-address, type, count, memory offset, priority, access, byte length and update time.
		/// </summary>
		public static void Output(DataSet dataset, Project.IProject project, Stream stream)
		{
			DataTable tt = dataset.Tables["CommTaskTable"];
			BinaryWriter w = new BinaryWriter(stream);
			w.Write(1000);
			w.Write(tt.Rows.Count);
			foreach (DataRow row in tt.Rows)
			{
				w.Write(Convert.ToInt32(row["Index"]));
				w.Write(Convert.ToInt32(row["PortID"]));
				w.Write(Convert.ToInt32(row["ConnectID"]));
				w.Write(Convert.ToInt32(row["RegNo"]));
				w.Write(Convert.ToInt32(row["Address"]));
				w.Write(Convert.ToInt32(row["SubAddress"]));
				w.Write(Convert.ToInt32(row["DataType"]));
				w.Write(Convert.ToInt32(row["ArrayLength"]));
				w.Write(Convert.ToInt32(row["MemOffset"]));
				w.Write(Convert.ToInt32(row["Priority"]));
				w.Write(Convert.ToInt32(row["Access"]));
				w.Write(Convert.ToInt32(row["LengthOfByte"]));
				w.Write(Convert.ToInt32(row["UpdateTimeValue"]));
			}
		}
	}
}
