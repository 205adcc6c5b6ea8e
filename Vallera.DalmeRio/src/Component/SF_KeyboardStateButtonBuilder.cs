/*
 * Acts as the factory for the keyboard state button. It creates the component, its toolbox image,
 * and its checker, compiler and uncompiler, and it returns the same types whatever classID it is
 * given.
 */
using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// SF_KeyboardStateButtonBuilder 的摘要描述。
	/// </summary>
	public class SF_KeyboardStateButtonBuilder : ComponentBuilder
	{					
		public SF_KeyboardStateButtonBuilder()
		{
		}

		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_KeyboardStateButton();
		}

		public override System.Drawing.Image CreateImage(string classID)
		{
			// GetManifestResourceStream returns null when no resource has this exact name. The
			// stream is left open, because Image.FromStream needs it for as long as the image
			// exists.
			System.IO.Stream stream=this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Numeric.Numeric.bmp");
			return System.Drawing.Image.FromStream(stream);
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new Compiler.SF_KeyboardStateButtonChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new Compiler.SF_KeyboardStateButtonCompiler();
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new Compiler.SF_KeyboardStateButtonUncompiler();
		}
	}
}
