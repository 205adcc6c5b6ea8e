/*
 * Factory that supplies the picture component and its checker, compiler, uncompiler and toolbox
 * bitmap. Every method ignores classID and always returns the same type.
 */
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
	public class SF_PictureBuilder : ComponentBuilder
	{
		public SF_PictureBuilder()
		{
		}
		
		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_Picture();
		}

        public override BaseComponentChecked CreateCheck(string classID)
        {
            return new SF_PictureChecked();
        }

        public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_PictureCompiler();
		}

		public override System.Drawing.Image CreateImage(string classID)
		{
            // The manifest resource name must match the bitmap's embedded name exactly.
            System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Picture.Picture.bmp");
			return System.Drawing.Image.FromStream(stream);
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_PictureUncompiler();
		}
	}
}
