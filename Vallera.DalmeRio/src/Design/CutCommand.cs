/*
 * Command object whose Run passes straight through to the given surface's Command_Cut.
 */
namespace Vallera.DalmeRio.Design
{
    public class CutCommand:IDesignSurfaceCommand 
    {
        public CutCommand( )
        {
        }

        public void Run(DesignSurface ds)
        {
            ds.Command_Cut();
        }
    }
}
