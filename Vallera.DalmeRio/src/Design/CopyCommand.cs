/*
 * Design-surface command that copies the current selection by calling DesignSurface.Command_Copy.
 */
namespace Vallera.DalmeRio.Design
{
	#region CopyCommand
	public class CopyCommand:IDesignSurfaceCommand
	{
		public CopyCommand()
		{
		}

		public void Run(DesignSurface ds)
		{
			ds.Command_Copy(); 
		}
	}
	#endregion

}
