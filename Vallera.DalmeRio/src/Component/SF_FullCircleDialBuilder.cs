/*
 * Supplies the editor with the parts of a full-circle dial component: a new component, checker,
 * compiler and uncompiler on each call, plus its toolbox bitmap. Every factory method ignores
 * classID. Unlike the circle builder, it does not override InitialComponent.
 */
using System.Drawing;
using Vallera.DalmeRio;
using System.IO;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component
{
	public class SF_FullCircleDialBuilder:ComponentBuilder
	{
		public SF_FullCircleDialBuilder()
		{
		}
	
		#region ComponentBuilder 成员

		/// <summary>
		/// 建立控件
		/// </summary>
		/// <param name="classID"></param>
		/// <returns></returns>
		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_FullCircleDial();
		}

		//验证
		public override Vallera.DalmeRio.Compiler.BaseComponentChecked	CreateCheck(string classID)
		{
			return new SF_FullCircleDialChecked();
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentCompiler	CreateCompiler(string classID)
		{
			return new SF_FullCircleDialCompiler();
		}


		public override System.Drawing.Image CreateImage(string classID)
		{
			// Loads the bitmap from the assembly's embedded resources by its full manifest name,
			// which must match the embedded file exactly.
			System.IO.Stream s=this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_FullCircleDial.FullCircleDial.bmp");
			return Image.FromStream(s);
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_FullCircleDialUncompiler();
		}

		#endregion

	}
}
