/*
 * Command object whose Run passes straight through to the given surface's Undo.
 */
namespace Vallera.DalmeRio.Design
{
    public class UndoCommand:IDesignSurfaceCommand
    {
        public UndoCommand( )
        {
        }

        public void Run(DesignSurface ds)
        {
            ds.Undo();
        }
    }
}
