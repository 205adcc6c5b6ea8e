/*
 * Rebuilds a component of a project from a DataSet, a stream and an integer ID. InitialCorelation
 * is a separate call that takes the project and a component.
 */
using System.IO;
using System.Data;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
    public interface IComponentUncompiler
    {
        BaseComponent Uncompiler(IProject project, DataSet ds, Stream stream, int id);

        void InitialCorelation(IProject project, BaseComponent component);
    }
}
