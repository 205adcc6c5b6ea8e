/*
 * Read-only description of a connected controller: its ID, company and model, and its link
 * settings of interface, Speed, Station, Bytes, StopBits and Parity.
 */
namespace Vallera.DalmeRio.Device {
    public interface IControllers {
        int PlcID { get;}
        string Company { get;}
        string Model { get;}
        string ComInterface { get;}
        int Speed { get;}
        int Station { get;}
        int Bytes { get;}
        int StopBits { get;}
        int Parity { get;}
    }
}
