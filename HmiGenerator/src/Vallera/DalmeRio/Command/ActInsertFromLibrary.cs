/*
 * Runs a command that looks up the workbench service and brings up the "LibraryPad" pad view so
 * objects can be taken from the library.
 */
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 由函式庫中取出物件的功能
	/// </summary>
	public class ActInsertFromLibrary : AbstractAction
	{
		public ActInsertFromLibrary(string actionID) : base(actionID)
		{
		}

		public override void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");

			object doc = ws.ActiveDocument;

			// The pad is identified only by this string key, so the key must match the name the
			// pad view manager registered it under.
			ws.PadViewManager.ShowPadView("LibraryPad");
		}
	}
}
