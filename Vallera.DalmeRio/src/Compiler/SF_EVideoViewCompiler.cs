using System;
using System.IO;
using System.Data;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Writes a video view after the common component data: the version, then the properties
	/// string (the layout SF_EVideoViewUncompiler reads).
	/// </summary>
	public class SF_EVideoViewCompiler : SF_ComponentCompiler
	{
		private const int _Version = 1000;
		private const int _ID = 96;

		public SF_EVideoViewCompiler()
		{
		}

		public override int GetObjectID(BaseComponent c)
		{
			return _ID;
		}

		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			SF_EVideoView component = (SF_EVideoView)c;
			base.Compiler(c, resData, stream);
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(_Version);
			StringProcess.WriteString(writer, component.Properties);
		}
	}
}
