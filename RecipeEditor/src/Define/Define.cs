/*
 * Declares shared definitions: a six-field communication settings struct and two enums, one for
 * data-type codes and one for connection mode.
 */
namespace Vallera.AnalyseRPFile.Define
{
    public struct tagCommStruct
    {
        public int CommType;
        public int BR;
        public int HMIType;
        public uint RunTimeVer;
        public int ManageVer;
        public int iIsForceUpdate;
    }

    public enum     DataTypes       : int
    {
        None            = 0x00,
        Bit             = 0x01,
        Byte            = 0x02,
        /// <summary>
        /// Each signed code is its unsigned counterpart with bit 0x80 set, so Char 0x82 is Byte
        /// 0x02 | 0x80.
        /// </summary>
        Char            = 0x82,
        Word            = 0x03,
        Int             = 0x83,
        DWord           = 0x04,
        Long            = 0x84,
        Float           = 0x85
    }

    public enum     ConnectMode     : int
    {
        Port                     = 0x00         ,
        /// <summary>
        /// Takes the implicit value 1.
        /// </summary>
        USB                                     
    }
}
