/*
 * Serial line standards RS232, RS422 and RS485, coded 0 to 2.
 */
namespace Vallera.DalmeRio
{
    public enum SerialPortInterface
    {
        RS232=0,
        RS422=1,
        RS485=2
    }

}
