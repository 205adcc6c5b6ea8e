/*
 * Supplies attribute XML as a Stream for the caller to read.
 */
using System.IO;

namespace Vallera.DalmeRio.Component
{
    public interface IAttributeXml
    {
        Stream GetXml();
    }
}
