/*
 * Button function identified by Functions.ShowCalculator, with no property panel and no settings
 * beyond the inherited ActionFlag. In project files it writes 2000 and then ActionFlag as a bool.
 * In the compiled stream it writes ActionFlag as an Int32 and then 1000, after the base data.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component ;
using Vallera.DalmeRio.Service ;
using Vallera.DalmeRio.Project ;
using Vallera.DalmeRio.Project.F7000;


namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunShowCalculator : AbstractFunction
	{
		#region Public Method
		public FunShowCalculator(SF_FunctionButton source) : base(source)
		{			
		}
		#endregion

		#region AbstractFunction 成員

		public override Functions FunctionCode
		{
			get	{return Functions.ShowCalculator;}					
		}
		#endregion


		#region IFunction Member
		public override Control GetPropertyPanel()
		{
			return null;
		}		

		public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// OnLoadFromStream reads this leading 2000 and discards it before reading the flag.
			writer.Write(2000);

			writer.Write(ActionFlag);
		}

		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32();

			ActionFlag = reader.ReadBoolean();
		}

		public override bool DataChecked(IProject project)
		{
			// There is no data of its own to check, so the check always passes.
			return true;
		}

		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler(c, resData, stream);
			BinaryWriter writer = new BinaryWriter(stream);

			// The flag is stored as an Int32 0 or 1, and the trailing 1000 follows it. Uncompiler
			// reads both back in that order.
			writer.Write((int)Convert.ToInt32(base.ActionFlag));

			//---------------------------------
			// 版本號碼
			//---------------------------------	
			writer.Write(1000);


		}

		public override void Uncompiler(int version, BaseComponent c, DataSet resData, Stream stream)
		{
			base.Uncompiler (version, c, resData, stream);
			BinaryReader reader = new BinaryReader(stream);

			base.ActionFlag = Convert.ToBoolean(reader.ReadInt32());
			
			// The trailing 1000 written by Compiler is read and discarded here.
			reader.ReadInt32();
		}
		#endregion
	}
}
