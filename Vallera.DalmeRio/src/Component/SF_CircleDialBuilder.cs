using System.Drawing;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// <para class="zh-cn">圆形罗盘建造器。</para> 
	/// </summary>
	public class SF_CircleDialBuilder : ComponentBuilder
	{
        /// <summary>
        /// <para class="zh-cn">构造函数。</para>
        /// </summary>
        public SF_CircleDialBuilder()
		{
		}

		#region 重写ComponentBuilder方法

		/// <summary>
        /// <para class="zh-cn">创建图元。</para>
		/// </summary>
		/// <param name="classID">图元GUID。</param>
		/// <returns>创建的图元引用。</returns>
		public override BaseComponent CreateComponent(string classID)
		{
			// The classID is ignored; this builder always creates a circle dial.
			return new SF_CircleDial();
		}

		/// <summary>
		/// <para class="zh-cn">创建图元检查器。</para>
		/// </summary>
		/// <param name="classID">图元GUID。</param>
		/// <returns>创建的图元检查器引用。</returns>
		public override Vallera.DalmeRio.Compiler.BaseComponentChecked CreateCheck(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_CircleDialChecked();
		}

		/// <summary>
		/// <para class="zh-cn">创建图元编译器。</para>
		/// </summary>
		/// <param name="classID">图元GUID。</param>
		/// <returns>创建的图元编译器引用。</returns>
		public override Vallera.DalmeRio.Compiler.BaseComponentCompiler CreateCompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_CircleDialCompiler();
		}

		/// <summary>
		/// <para class="zh-cn">创建图元工具栏顶级项目图像。</para>
		/// </summary>
		/// <param name="classID">图元GUID。</param>
		/// <returns>图元工具栏顶级项目的图像引用。</returns>
		public override System.Drawing.Image CreateImage(string classID)
		{
			// The bitmap is taken from a resource embedded in this assembly, so a renamed or moved
			// file changes the resource name and breaks this lookup.
			System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_CircleDial.CircleDial.bmp");
			return Image.FromStream(stream);
		}

		/// <summary>
		/// <para class="zh-cn">创建图元反编译器。</para>
		/// </summary>
		/// <param name="classID">图元GUID。</param>
		/// <returns>创建的图元反编译器引用。</returns>
		public override Vallera.DalmeRio.Compiler.BaseComponentUncompiler CreateUncompiler(string classID)
		{
			// Pairs with the dial compiler above, so compiled dial data can be read back into a
			// component.
			return new Vallera.DalmeRio.Compiler.SF_CircleDialUncompiler();
		}

		#endregion
	}

}
