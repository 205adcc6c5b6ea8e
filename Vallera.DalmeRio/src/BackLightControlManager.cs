using System;
using System.IO;
using System.Text;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Keeps the project's backlight control setting: whether it is used and the variable that
	/// sets the brightness.
	/// </summary>
	public class BackLightControlManager : AbstractManager
	{
		private BackLightStructure _data = new BackLightStructure();

		public BackLightControlManager(IProject project) : base(project)
		{
		}

		/// <summary>
		/// Returns a copy; Updata stores a changed one.
		/// </summary>
		public BackLightStructure GetData()
		{
			BackLightStructure data = new BackLightStructure();
			data.Use = _data.Use;
			data.Variable = _data.Variable;
			return data;
		}

		public void Updata(BackLightStructure data)
		{
			if (data == null) return;
			_data.Use = data.Use;
			_data.Variable = data.Variable;
		}

		public override void SaveToStream(Stream s)
		{
			BinaryWriter w = new BinaryWriter(s, Encoding.Unicode);
			w.Write("BackLightControl");
			w.Write(1000);
			w.Write(_data.Use);
			w.Write(_data.Variable.ToString());
		}

		public override void LoadFromStream(Stream s)
		{
			BinaryReader r = new BinaryReader(s, Encoding.Unicode);
			if (r.ReadString() != "BackLightControl")
				throw new Exception("背光控制資料，字串識別碼不符!");
			if (r.ReadInt32() != 1000)
				throw new Exception("背光控制資料版本不符!");
			_data.Use = r.ReadBoolean();
			_data.Variable = new Guid(r.ReadString());
		}
	}
}
