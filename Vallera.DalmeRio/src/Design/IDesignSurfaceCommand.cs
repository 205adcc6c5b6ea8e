/*
 * Contract for an operation that runs against a given design surface.
 */
namespace Vallera.DalmeRio.Design
{
    //operation 
    public interface IDesignSurfaceCommand
    {
        void Run(DesignSurface ds);
    }
}
