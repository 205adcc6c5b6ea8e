/*
 * Loads project variables from Project\Variable.dat into VariableManager and into the dataset's
 * VarTable. Uncompiler reads a version int and dispatches: 1000 and 1100 share one reader, and
 * each of 1200 through 1600 has its own, with later layouts appending fields to each record (a
 * cycle Guid, a register string, a global flag). Every reader first adds an index-0 row with the
 * empty Guid, then one row per variable holding its file index, Guid, name and type. From 1200 on,
 * a variable's connection is found through the ConnectTable rows written by ConnectUncompiler; if
 * no row matches, the HMI device's controller is used. Register text is always produced by the
 * owning controller's ConvertToString.
 */
using System.IO;
using System.Data;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	internal class VariableUncompiler
	{
		private VariableUncompiler()
		{
		}
		static void Uncompiler_1000v(int version, DataSet dataset, Project.IProject project, BinaryReader reader)
		{
			int count = reader.ReadInt32();
			DataTable dt = dataset.Tables["VarTable"];
			VariableManager varM = project.GetManager("VariableManager") as VariableManager;
			ConnectManager conM = project.GetManager("ConnectManager") as ConnectManager;
			// This row pairs index 0 with the empty Guid, an empty name and type 0 before any
			// record is read.
			dt.Rows.Add(0, System.Guid.Empty.ToString(), "", 0);
			for (int i = 0; i < count; i++)
			{
				int index = reader.ReadInt32();
				Variable var = new Variable();
				// The ID starts empty and the name starts as Tag plus the loop index (Tag4 for i =
				// 4); the real Guid is read later in the record, and for 1100 the stored name
				// replaces the generated one.
				var.SetID(System.Guid.Empty);
				var.SetName(null, "Tag" + i.ToString());
				var.ConnectID = new System.Guid(reader.ReadBytes(16));
				int controllerID;
				// An empty connection Guid means the variable belongs to the HMI device itself;
				// otherwise the controller id is the connection's PLC id.
				if (var.ConnectID != System.Guid.Empty)
				{
					Connection c = conM.GetConnection(var.ConnectID);
					controllerID = c.PLC_ID;
				}
				else
					controllerID = project.HmiDevice.ID;
				IController cont = ControllerManager.Controller[controllerID];
				// These two ints, and the one after Length, are read only to skip them.
				reader.ReadInt32();
				reader.ReadInt32();
				var.Register = reader.ReadInt32();
				var.Address = reader.ReadInt32();
				var.SubAddress = reader.ReadInt32();
				var.Type = reader.ReadInt32();
				var.Length = reader.ReadInt32();
				reader.ReadInt32();
				var.SetID(new System.Guid(reader.ReadBytes(16)));
				// Version 1100 appends a name, a comment and one skipped int after the Guid.
				if (version >= 1100)
				{
					var.SetName(null, StringProcess.ReadString(reader));
					var.Comment = StringProcess.ReadString(reader);
					reader.ReadInt32();
				}

				// The register text is derived from the five address fields by the chosen
				// controller, so a wrong controller id gives wrong text.
				var.RegisterString = cont.ConvertToString(new PlcAddress(var.Register, var.Address, var.SubAddress, var.Type, var.Length));

				varM.Add(var);
				// Maps the file index to the variable's Guid, name and type, so later readers can
				// look variables up by index.
				dt.Rows.Add(index, var.ID, var.Name, var.Type);
			}
		}
		static void Uncompiler_1200v(int version, DataSet dataset, Project.IProject project, BinaryReader reader)
		{
			int count = reader.ReadInt32();
			DataTable dt = dataset.Tables["VarTable"];
			DataTable dtCon = dataset.Tables["ConnectTable"];
			VariableManager varM = project.GetManager("VariableManager") as VariableManager;
			ConnectManager conM = project.GetManager("ConnectManager") as ConnectManager;
			dt.Rows.Add(0, System.Guid.Empty.ToString(), "", 0);
			for (int i = 0; i < count; i++)
			{
				int index = reader.ReadInt32();
				// In this layout the Guid comes before the address fields, whereas in 1000/1100 it
				// comes after them.
				System.Guid g = new System.Guid(reader.ReadBytes(16));
				Variable var = new Variable();
				var.SetID(g);
				var.SetName(null, "Tag" + i.ToString());

				reader.ReadInt32();
				// This is the connection's file index rather than a Guid; it is matched against
				// ConnectTable's Index column.
				int conIndex = reader.ReadInt32();
				var.Register = reader.ReadInt32();
				var.Address = reader.ReadInt32();
				var.SubAddress = reader.ReadInt32();
				var.Type = reader.ReadInt32();
				var.Length = reader.ReadInt32();
				var.RegisterString = "";

				reader.ReadInt32();
				var.SetName(null, StringProcess.ReadString(reader));
				var.Comment = StringProcess.ReadString(reader);
				reader.ReadInt32();
				// The filter quotes the number, so conIndex 2 gives Index='2'; with no match,
				// ConnectID is left unset and the HMI controller is used.
				DataRow[] rows = dtCon.Select("Index='" + conIndex.ToString() + "'");
				if (rows.Length > 0)
				{
					// The Guid column holds the string form written by ConnectUncompiler, which is
					// parsed back into a Guid here.
					var.ConnectID = new System.Guid(rows[0]["Guid"] as string);
					IController cont = ControllerManager.Controller[(int)rows[0]["PLC"]];
					var.RegisterString = cont.ConvertToString(new PlcAddress(var.Register, var.Address, var.SubAddress, var.Type, var.Length));


				}
				else
				{
					IController cont = ControllerManager.Controller[project.HmiDevice.ID];
					var.RegisterString = cont.ConvertToString(new PlcAddress(var.Register, var.Address, var.SubAddress, var.Type, var.Length));
				}

				varM.Add(var);
				dt.Rows.Add(index, var.ID, var.Name, var.Type);
			}
		}
		static void Uncompiler_1300v(int version, DataSet dataset, Project.IProject project, BinaryReader reader)
		{
			int count = reader.ReadInt32();
			DataTable dt = dataset.Tables["VarTable"];
			DataTable dtCon = dataset.Tables["ConnectTable"];
			VariableManager varM = project.GetManager("VariableManager") as VariableManager;
			ConnectManager conM = project.GetManager("ConnectManager") as ConnectManager;
			dt.Rows.Add(0, System.Guid.Empty.ToString(), "", 0);
			for (int i = 0; i < count; i++)
			{
				string sname = "Tag" + i;
				int index = reader.ReadInt32();
				System.Guid g = new System.Guid(reader.ReadBytes(16));
				Variable var = new Variable();
				var.SetID(g);
				var.SetName(null, sname);

				reader.ReadInt32();
				int conIndex = reader.ReadInt32();
				var.Register = reader.ReadInt32();
				var.Address = reader.ReadInt32();
				var.SubAddress = reader.ReadInt32();
				var.Type = reader.ReadInt32();
				var.Length = reader.ReadInt32();
				var.RegisterString = "";

				reader.ReadInt32();
				var.SetName(null, StringProcess.ReadString(reader));
				var.Comment = StringProcess.ReadString(reader);
				reader.ReadInt32();
				// Version 1300 adds a 16-byte cycle Guid and one skipped int after the 1200
				// fields.
				var.CycleID = new System.Guid(reader.ReadBytes(16));
				reader.ReadInt32();
				DataRow[] rows = dtCon.Select("Index='" + conIndex.ToString() + "'");
				if (rows.Length > 0)
				{
					var.ConnectID = new System.Guid(rows[0]["Guid"] as string);
					IController cont = ControllerManager.Controller[(int)rows[0]["PLC"]];
					var.RegisterString = cont.ConvertToString(new PlcAddress(var.Register, var.Address, var.SubAddress, var.Type, var.Length));
				}
				else
				{
					IController cont = ControllerManager.Controller[project.HmiDevice.ID];
					var.RegisterString = cont.ConvertToString(new PlcAddress(var.Register, var.Address, var.SubAddress, var.Type, var.Length));
				}

				varM.Add(var);
				dt.Rows.Add(index, var.ID, var.Name, var.Type);
			}
		}
		static void Uncompiler_1400v(int version, DataSet dataset, Project.IProject project, BinaryReader reader)
		{
			int count = reader.ReadInt32();
			DataTable dt = dataset.Tables["VarTable"];
			DataTable dtCon = dataset.Tables["ConnectTable"];
			VariableManager varM = project.GetManager("VariableManager") as VariableManager;
			ConnectManager conM = project.GetManager("ConnectManager") as ConnectManager;
			dt.Rows.Add(0, System.Guid.Empty.ToString(), "", 0);
			for (int i = 0; i < count; i++)
			{

				string sname = "Tag" + i.ToString();
				int index = reader.ReadInt32();
				System.Guid g = new System.Guid(reader.ReadBytes(16));
				Variable var = new Variable();
				var.SetID(g);
				var.SetName(null, sname);

				reader.ReadInt32();
				int conIndex = reader.ReadInt32();
				var.Register = reader.ReadInt32();
				var.Address = reader.ReadInt32();
				var.SubAddress = reader.ReadInt32();
				var.Type = reader.ReadInt32();
				var.Length = reader.ReadInt32();
				var.RegisterString = "";

				reader.ReadInt32();
				var.SetName(null, StringProcess.ReadString(reader));
				var.Comment = StringProcess.ReadString(reader);
				reader.ReadInt32();
				var.CycleID = new System.Guid(reader.ReadBytes(16));
				reader.ReadInt32();
				// Version 1400 appends a register string, an int, a float and an int; the string
				// is replaced below by the controller's conversion.
				var.RegisterString = StringProcess.ReadString(reader);
				reader.ReadInt32();
				reader.ReadSingle();
				reader.ReadInt32();
				DataRow[] rows = dtCon.Select("Index='" + conIndex.ToString() + "'");
				if (rows.Length > 0)
				{
					var.ConnectID = new System.Guid(rows[0]["Guid"] as string);
					IController cont = ControllerManager.Controller[(int)rows[0]["PLC"]];
					var.RegisterString = cont.ConvertToString(new PlcAddress(var.Register, var.Address, var.SubAddress, var.Type, var.Length));
				}
				else
				{
					IController cont = ControllerManager.Controller[project.HmiDevice.ID];
					var.RegisterString = cont.ConvertToString(new PlcAddress(var.Register, var.Address, var.SubAddress, var.Type, var.Length));
				}

				varM.Add(var);
				dt.Rows.Add(index, var.ID, var.Name, var.Type);
			}
		}
		static void Uncompiler_1500v(int version, DataSet dataset, Project.IProject project, BinaryReader reader)
		{
			int count = reader.ReadInt32();
			DataTable dt = dataset.Tables["VarTable"];
			DataTable dtCon = dataset.Tables["ConnectTable"];
			VariableManager varM = project.GetManager("VariableManager") as VariableManager;
			ConnectManager conM = project.GetManager("ConnectManager") as ConnectManager;
			dt.Rows.Add(0, System.Guid.Empty.ToString(), "", 0);
			for (int i = 0; i < count; i++)
			{

				string sname = "Tag" + i.ToString();
				int index = reader.ReadInt32();
				System.Guid g = new System.Guid(reader.ReadBytes(16));
				Variable var = new Variable();
				var.SetID(g);
				var.SetName(null, sname);

				reader.ReadInt32();
				int conIndex = reader.ReadInt32();
				var.Register = reader.ReadInt32();
				var.Address = reader.ReadInt32();
				var.SubAddress = reader.ReadInt32();
				var.Type = reader.ReadInt32();
				var.Length = reader.ReadInt32();
				var.RegisterString = "";

				reader.ReadInt32();
				var.SetName(null, StringProcess.ReadString(reader));
				var.Comment = StringProcess.ReadString(reader);
				reader.ReadInt32();
				var.CycleID = new System.Guid(reader.ReadBytes(16));
				reader.ReadInt32();
				var.RegisterString = StringProcess.ReadString(reader);
				reader.ReadInt32();
				reader.ReadSingle();
				reader.ReadInt32();
				// Version 1500 adds the global flag as a one-byte boolean.
				var.IsGlobal = reader.ReadBoolean();
				DataRow[] rows = dtCon.Select("Index='" + conIndex.ToString() + "'");
				if (rows.Length > 0)
				{
					var.ConnectID = new System.Guid(rows[0]["Guid"] as string);
					IController cont = ControllerManager.Controller[(int)rows[0]["PLC"]];
					var.RegisterString = cont.ConvertToString(new PlcAddress(var.Register, var.Address, var.SubAddress, var.Type, var.Length));
				}
				else
				{
					IController cont = ControllerManager.Controller[project.HmiDevice.ID];
					var.RegisterString = cont.ConvertToString(new PlcAddress(var.Register, var.Address, var.SubAddress, var.Type, var.Length));
				}

				varM.Add(var);
				dt.Rows.Add(index, var.ID, var.Name, var.Type);
			}
		}
		static void Uncompiler_1600v(int version, DataSet dataset, Project.IProject project, BinaryReader reader)
		{
			int count = reader.ReadInt32();
			DataTable dt = dataset.Tables["VarTable"];
			DataTable dtCon = dataset.Tables["ConnectTable"];
			VariableManager varM = project.GetManager("VariableManager") as VariableManager;
			ConnectManager conM = project.GetManager("ConnectManager") as ConnectManager;
			dt.Rows.Add(0, System.Guid.Empty.ToString(), "", 0);
			for (int i = 0; i < count; i++)
			{

				string sname = "Tag" + i.ToString();
				int index = reader.ReadInt32();
				System.Guid g = new System.Guid(reader.ReadBytes(16));
				Variable var = new Variable();
				var.SetID(g);
				var.SetName(null, sname);

				reader.ReadInt32();
				int conIndex = reader.ReadInt32();
				var.Register = reader.ReadInt32();
				var.Address = reader.ReadInt32();
				var.SubAddress = reader.ReadInt32();
				var.Type = reader.ReadInt32();
				var.Length = reader.ReadInt32();
				var.RegisterString = "";

				reader.ReadInt32();
				var.SetName(null, StringProcess.ReadString(reader));
				var.Comment = StringProcess.ReadString(reader);
				reader.ReadInt32();
				var.CycleID = new System.Guid(reader.ReadBytes(16));
				reader.ReadInt32();
				var.RegisterString = StringProcess.ReadString(reader);
				reader.ReadInt32();
				reader.ReadSingle();
				reader.ReadInt32();
				// Version 1600 stores the same flag as a four-byte int, with nonzero meaning true;
				// reading one byte, as 1500 does, would shift every following record by three
				// bytes.
				var.IsGlobal = System.Convert.ToBoolean(reader.ReadInt32());
				DataRow[] rows = dtCon.Select("Index='" + conIndex.ToString() + "'");
				if (rows.Length > 0)
				{
					var.ConnectID = new System.Guid(rows[0]["Guid"] as string);
					IController cont = ControllerManager.Controller[(int)rows[0]["PLC"]];
					var.RegisterString = cont.ConvertToString(new PlcAddress(var.Register, var.Address, var.SubAddress, var.Type, var.Length));
				}
				else
				{
					IController cont = ControllerManager.Controller[project.HmiDevice.ID];
					var.RegisterString = cont.ConvertToString(new PlcAddress(var.Register, var.Address, var.SubAddress, var.Type, var.Length));
				}

				varM.Add(var);
				dt.Rows.Add(index, var.ID, var.Name, var.Type);
			}
		}
		/// <summary>
		/// The version alone decides the record layout, and 1000 and 1100 share a reader that
		/// branches on the version internally.
		/// </summary>
		static public void Uncompiler(DataSet dataset, Project.IProject project, string sourceDataPath)
		{
			Stream s = new FileStream(sourceDataPath + @"Project\Variable.dat", FileMode.Open, FileAccess.Read);
			BinaryReader reader = new BinaryReader(s);
			int version = reader.ReadInt32();

			if (version == 1000 || version == 1100)
			{
				Uncompiler_1000v(version, dataset, project, reader);
			}
			else if (version == 1200)
			{
				Uncompiler_1200v(version, dataset, project, reader);
			}
			else if (version == 1300)
			{
				Uncompiler_1300v(version, dataset, project, reader);
			}
			else if (version == 1400)
			{
				Uncompiler_1400v(version, dataset, project, reader);
			}
			else if (version == 1500)
			{
				Uncompiler_1500v(version, dataset, project, reader);
			}
			else if (version == 1600)
			{
				Uncompiler_1600v(version, dataset, project, reader);
			}

			s.Close();
		}
	}
}
