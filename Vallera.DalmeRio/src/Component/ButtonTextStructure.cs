using System.Drawing;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// One row of the text grid of InsideGridManager: a state and how its text is shown.
	/// </summary>
	public class ButtonTextStructure
	{
		public int State;
		public string Text = "";
		public Color ForeColor = Color.Black;
		public Color BackColor = Color.White;
		public bool Transparent;
	}
}
