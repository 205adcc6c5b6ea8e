/*
 * Declares two small int enums, ComplexType and State, with explicit values.
 */
namespace Vallera.DalmeRio.Functions
{
    public enum ComplexType : int
    {
        LSB = 9,
        Value = 10,
    }

    public enum State : int
    {
        Before = 1,
        Next = 2,
    }
}
