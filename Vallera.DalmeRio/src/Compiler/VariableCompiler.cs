using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Numbers the project's variables (VarTable) and writes them to Variable.dat in the 1600
	/// layout that VariableUncompiler reads.
	/// </summary>
	class VariableCompiler
	{
		private VariableCompiler()
		{
		}

		/// <summary>
		/// One VarTable row per variable, VarID from 1 (0 means "no variable"). Connection, port
		/// and controller come from the ConnectTable that ConnectCompiler filled; internal
		/// variables keep connection and port 0 and the panel's own controller.
		/// </summary>
		public static void Compiler(DataSet dataset, Project.IProject project)
		{
			DataTable vt = dataset.Tables["VarTable"];
			DataTable ct = dataset.Tables["ConnectTable"];
			VariableManager vm = (VariableManager)project.GetManager("VariableManager");
			int id = 1;
			foreach (Variable var in vm.GetVariables())
			{
				DataRow row = vt.NewRow();
				int connectID = 0, portID = 0, plc = project.HmiDevice.ID;
				if (!var.IsInternal)
				{
					DataRow[] rows = ct.Select("ConnectGUID='" + var.ConnectID.ToString() + "'");
					if (rows.Length > 0)
					{
						connectID = (int)rows[0]["ConnectID"];
						portID = (int)rows[0]["PortID"];
						plc = (int)rows[0]["Protocol"];
					}
				}
				CycleData cycle = vm.GetCycleData(var.CycleID);
				row["VarID"] = id++;
				row["Guid"] = var.ID.ToString();
				row["ConnectID"] = connectID;
				row["PortID"] = portID;
				row["PlcModel"] = plc;
				row["RegNo"] = var.Register;
				row["Address"] = var.Address;
				row["SubAddress"] = var.SubAddress;
				row["DataType"] = var.Type;
				row["ArrayLength"] = var.Length;
				row["MemOffset"] = 0;
				row["Name"] = var.Name;
				row["Comment"] = var.Comment == null ? "" : var.Comment;
				row["UpdateTime"] = cycle == null ? Guid.Empty.ToString() : cycle.Id.ToString();
				row["UpdateTimeValue"] = cycle == null ? 0 : (int)cycle.CycleTime;
				row["TaskIndexList"] = "";
				row["RegString"] = var.RegisterString == null ? "" : var.RegisterString;
				row["MqttTopic"] = var.MqttTopic == null ? "" : var.MqttTopic;
				row["MqttMode"] = var.MqttMode;
				row["MqttQoS"] = var.MqttQoS;
				row["MqttPubCycle"] = var.MqttPubCycle;
				row["MqttRetain"] = var.MqttRetain;
				row["MqttPubMode"] = var.MqttPubMode;
				row["IsGlobal"] = var.IsGlobal;
				vt.Rows.Add(row);
			}
		}

		/// <summary>
		/// Layout 1600 per variable: VarID, GUID bytes, port, connection, register, address,
		/// sub-address, type, length, memory offset, name, comment, update time (ms), cycle GUID
		/// bytes, controller ID, address text, MQTT mode, MQTT publish cycle (float), MQTT QoS,
		/// global flag (Int32).
		/// </summary>
		public static void Output(DataSet dataset, Project.IProject project, Stream stream)
		{
			DataTable vt = dataset.Tables["VarTable"];
			BinaryWriter w = new BinaryWriter(stream);
			w.Write(1600);
			w.Write(vt.Rows.Count);
			foreach (DataRow row in vt.Rows)
			{
				w.Write((int)row["VarID"]);
				w.Write(new Guid((string)row["Guid"]).ToByteArray());
				w.Write((int)row["PortID"]);
				w.Write((int)row["ConnectID"]);
				w.Write((int)row["RegNo"]);
				w.Write((int)row["Address"]);
				w.Write((int)row["SubAddress"]);
				w.Write((int)row["DataType"]);
				w.Write((int)row["ArrayLength"]);
				w.Write((int)row["MemOffset"]);
				StringProcess.WriteString(w, (string)row["Name"]);
				StringProcess.WriteString(w, (string)row["Comment"]);
				w.Write((int)row["UpdateTimeValue"]);
				w.Write(new Guid((string)row["UpdateTime"]).ToByteArray());
				w.Write((int)row["PlcModel"]);
				StringProcess.WriteString(w, (string)row["RegString"]);
				w.Write((int)row["MqttMode"]);
				w.Write((float)(uint)row["MqttPubCycle"]);
				w.Write((int)(uint)row["MqttQoS"]);
				w.Write(Convert.ToInt32((bool)row["IsGlobal"]));
			}
		}
	}
}
