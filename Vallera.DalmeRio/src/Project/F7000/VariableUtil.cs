using System;
using System.IO;
using System.Text;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Imports variables from a CSV text.
	/// </summary>
	public class VariableUtil
	{
		private VariableUtil()
		{
		}

		/// <summary>
		/// Reads lines "Name,Address,Type,Length,Comment" (a first line starting with "Name" is a
		/// header) as internal variables of the panel; the address is parsed by the panel's own
		/// controller and the type is the numeric type code. A name already in the project is
		/// updated when overwrite is set, otherwise skipped; lines whose address does not parse
		/// are skipped. Returns the number of variables added or updated.
		/// </summary>
		public static int ImportFromCSVFile(Stream stream, IProject project, bool overwrite)
		{
			VariableManager vm = (VariableManager)project.GetManager("VariableManager");
			IController cont = ControllerManager.Controller[project.HmiDevice.ID];
			StreamReader reader = new StreamReader(stream, Encoding.UTF8);
			int count = 0;
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				string[] f = line.Split(',');
				if (f.Length < 4 || f[0].Trim().Length == 0 || f[0].Trim() == "Name") continue;
				string name = f[0].Trim();
				int type = Convert.ToInt32(f[2].Trim());
				int length = Convert.ToInt32(f[3].Trim());
				PlcAddress address = PlcAddress.Empty;
				if (cont == null || !cont.ConvertToPlcAddress(f[1].Trim(), type, length, ref address)) continue;

				Variable var = vm.GetVariable(name);
				bool isNew = var == null;
				if (!isNew && !overwrite) continue;
				if (isNew)
				{
					var = new Variable();
					var.SetName(null, name);
				}
				var.ConnectID = Guid.Empty;
				var.Type = address.DataType;
				var.Register = address.DeviceID;
				var.Address = address.Address;
				var.SubAddress = address.SubAddress;
				var.Length = length;
				var.RegisterString = cont.ConvertToString(address);
				var.Comment = f.Length > 4 ? f[4].Trim() : "";
				if (isNew) vm.Add(var);
				else vm.Update(var);
				count++;
			}
			return count;
		}
	}
}
