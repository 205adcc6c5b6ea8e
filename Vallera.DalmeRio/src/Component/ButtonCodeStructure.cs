namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// One row of the code grid of InsideGridManager: a state and the button state shown for it.
	/// </summary>
	public class ButtonCodeStructure
	{
		public int State;
		public string ButtonState = "";
	}
}
