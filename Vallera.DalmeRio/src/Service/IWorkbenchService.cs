using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Service
{
	/// <summary>
	/// The workbench as seen by components and checkers: access to the docked pads.
	/// </summary>
	public interface IWorkbenchService
	{
		PadViewManager PadViewManager { get; }
	}
}
