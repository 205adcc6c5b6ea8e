using System.Drawing;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// One row of the image grid of InsideGridManager: a state and its image settings.
	/// </summary>
	public class ButtonImageStructure
	{
		public int State;
		public Image Image;
		public bool AutoSize;
		public bool Transparent;
		public Color TransparentColor = Color.Black;
	}
}
