/*
 * A window that exposes a design surface together with its project.
 */
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Design
{
    public interface IDesignWindow
    {
        IDesignSurface DesignSurface { get;}

        IProject Project { get; }

    }
}
