/*
 * Project-level counterpart of ICompiler, reporting the outcome as a bool.
 */
using Vallera.DalmeRio.Project;
namespace Vallera.DalmeRio.Compiler
{
    public interface IUncompiler
    {
        bool UncompilerProject(IProject project);
    }
}
