/*
 * Implements the Login button function, whose only data of its own is the boolean ActionFlag. In
 * the compiled binary form the flag follows the base class data as a 32-bit integer (1 or 0). In
 * the persistent form the save writes the integer 2000 before the flag, and the load reads the
 * same two values back in that order.
 */
using System;
using System.IO;
using System.Data;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component.Buttons;

namespace Vallera.DalmeRio.Component.Buttons
{
	[ Serializable ]
	public class FunLogin : AbstractFunction
	{
		public override Functions  FunctionCode
		{
			get{	return Functions.Login;	}
		}

		public FunLogin(SF_FunctionButton source) : base(source)
		{
		}

		public override void Compiler(BaseComponent  c, DataSet resData, Stream stream)
		{
			base.Compiler(c, resData, stream);
			BinaryWriter bw = new BinaryWriter(stream);
			bw.Write(Convert.ToInt32(this.ActionFlag));
		}
		public override void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
		{
			base.Uncompiler(version, c, ds, stream);
			BinaryReader br = new BinaryReader(stream);
			this.ActionFlag = Convert.ToBoolean( br.ReadInt32() );
		}

		public override void OnSaveToStream(Vallera.DalmeRio.PersistentWriter writer, Vallera.DalmeRio.PersistentArgs args)
		{
			writer.Write(2000);
				writer.Write(this.ActionFlag);
		}
		public override void OnLoadFromStream(Vallera.DalmeRio.PersistentReader reader, Vallera.DalmeRio.PersistentArgs args)
		{
			// The leading integer is read and dropped, but it must still be consumed so that the
			// boolean read lines up with what OnSaveToStream wrote.
			int value = reader.ReadInt32();
			this.ActionFlag = reader.ReadBoolean();
		}
	}
}
