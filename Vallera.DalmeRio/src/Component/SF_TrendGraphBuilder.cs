/*
 * Factory for the trend graph type. It ignores classID and returns new instances of the component,
 * its checker, its compiler and its uncompiler. The toolbox image is loaded from an embedded
 * bitmap.
 */
using System.Drawing;

using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
	public class SF_TrendGraphBuilder : ComponentBuilder
	{
		public SF_TrendGraphBuilder()
		{
		}

		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_TrendGraph();
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new SF_TrendGraphChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_TrendGraphCompiler();
		}

		public override Image CreateImage(string classID)
		{
			// The name has to match the embedded resource's full manifest name exactly. Otherwise
			// GetManifestResourceStream returns null and there is no stream for Image.FromStream.
			System.IO.Stream s = 
                this.GetType().Assembly.GetManifestResourceStream(
                "Vallera.DalmeRio.Component.SF_TrendGraph.Trend.bmp");

			return Image.FromStream(s);
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_TrendGraphUncompiler();
		}
	}
}
