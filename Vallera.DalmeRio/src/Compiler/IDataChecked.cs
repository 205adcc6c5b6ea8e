/*
 * Checks a project's data as a whole and returns a bool verdict.
 */
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
    public interface IDataChecked
    {
        bool DataChecked(IProject project);
    }
}
