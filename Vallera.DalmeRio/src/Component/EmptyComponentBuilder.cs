using System.Drawing;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Base Component Factory 空物件工廠
	/// </summary>
	public class EmptyComponentBuilder: ComponentBuilder
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyComponentBuilder"/> class.
        /// </summary>
		public EmptyComponentBuilder()
		{

		}

        /// <summary>
        /// Creates the image.
        /// </summary>
        /// <param name="classID">The class ID.</param>
        /// <returns></returns>
		public override System.Drawing.Image CreateImage(string classID)
		{
			System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.EmptyComponent.Empty.bmp");
			return System.Drawing.Image.FromStream( stream );			
		}

        /// <summary>
        /// Creates the check.
        /// </summary>
        /// <param name="classID">The class ID.</param>
        /// <returns></returns>
		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new EmptyComponentChecked();
		}
	}
}
