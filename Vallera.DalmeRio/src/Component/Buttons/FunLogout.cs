/*
 * Logout button function whose only data is ActionFlag. Compiler and Uncompiler move the flag as
 * an Int32 (0 or 1) after the base record. The project save and load methods store it as a boolean
 * after a leading Int32.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Data;
using System.IO;

using Vallera.DalmeRio;

using DevExpress.XtraEditors;
using DevExpress.Utils;


namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunLogout : AbstractFunction
	{		
		public override Functions FunctionCode
		{
			get
			{
				return Functions.Logout;
			}
		}

		public FunLogout(SF_FunctionButton source) : base(source)
		{
		}

		public override void Compiler(Component.BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler(c, resData, stream);
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(Convert.ToInt32(this.ActionFlag)); 
		}

		public override void Uncompiler(int version, Component.BaseComponent c, DataSet ds,  Stream stream)
		{
			base.Uncompiler(version, c, ds, stream);
			BinaryReader reader = new BinaryReader(stream);
			this.ActionFlag = Convert.ToBoolean(reader.ReadInt32());
	  }		

		public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(this.ActionFlag);
		}

		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			// The leading Int32, written as 2000 on save, is read and discarded here without being
			// checked.
			reader.ReadInt32();
			this.ActionFlag = reader.ReadBoolean();
		}
	}
}
