/*
 * Checks one component within its project and returns a bool verdict.
 */
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
    public interface IComponentChecked
    {
        bool Checked(IProject project, BaseComponent source);
    }
}
