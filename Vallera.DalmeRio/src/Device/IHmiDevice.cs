/*
 * Read-only description of a panel device: name, ID, dimensions, depth and color type, with any
 * other property looked up by key.
 */
namespace Vallera.DalmeRio.Device
{
    public interface IHmiDevice
    {
        string Name { get;}
        int ID { get;}
        int Height { get;}
        int Width { get;}
        int Depth { get;}
        HmiColorType ColorType { get;}

        object GetProperty(string key);
    }
}
