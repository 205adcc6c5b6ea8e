/*
 * Compiles a whole project and reports the outcome as a bool.
 */
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
    public interface ICompiler
    {
        bool CompilerProject(IProject project);
    }
}
