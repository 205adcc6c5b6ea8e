/*
 * A builder that returns a new bar graph component, compiler, uncompiler or checker, whatever
 * classID it is given. CreateImage loads the toolbox bitmap from an embedded resource.
 */
using System.IO;
using System.Drawing;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Summary description for SF_BarGraphBuilder.
	/// </summary>
	public class SF_BarGraphBuilder : ComponentBuilder
	{
		public SF_BarGraphBuilder()
		{
		}

		public override Vallera.DalmeRio.Component.BaseComponent CreateComponent(string classID)
		{
			return new SF_BarGraph();
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentCompiler CreateCompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_BarGraphCompiler();
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_BarGraphUncompiler();
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentChecked CreateCheck(string classID) 
		{
			return new Vallera.DalmeRio.Compiler.SF_BarGraphChecked();
		}


		/// <summary>
		/// The resource stream is not closed, as Image.FromStream needs the stream open for the
		/// image's lifetime. A wrong resource name yields a null stream, and FromStream then
		/// throws.
		/// </summary>
		public override Image CreateImage(string classID)
		{
			Stream s=this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_BarGraph.BarGraph.bmp");
			return Image.FromStream(s);
		}
	}
}
