using System.IO;
using System.Resources;
using System.Windows.Forms;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunEmpty : AbstractFunction
	{
		public override Functions FunctionCode
		{
			get { return Functions.Empty; }
		}

		public FunEmpty(SF_FunctionButton source) : base(source)
		{
		}

		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);
		}
		public  override void  OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			base.OnSaveToStream(writer, args);
		}

		//编译接口
		public  override void  Compiler(BaseComponent c, System.Data.DataSet resData, Stream stream)
		{
		}

		//检查
		public override bool DataChecked(Vallera.DalmeRio.Project.IProject project)
		{
			// Nothing is configurable here, so there is nothing to reject.
			return true;
		}

		//解编译
		public override void Uncompiler(int version, BaseComponent c, System.Data.DataSet resData, Stream stream)
		{
			base.Uncompiler(version, c, resData, stream);
		}
	}
}
