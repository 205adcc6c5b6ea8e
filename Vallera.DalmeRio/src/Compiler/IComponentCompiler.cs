/*
 * Writes one component into a stream alongside a resource DataSet, and maps a component to an
 * integer object ID.
 */
using System.IO;
using System.Data;

namespace Vallera.DalmeRio.Compiler
{
    public interface IComponentCompiler
    {
        int GetObjectID(Vallera.DalmeRio.Component.BaseComponent c);

        void Compiler(Vallera.DalmeRio.Component.BaseComponent c, DataSet resData, Stream stream);
    }
}
