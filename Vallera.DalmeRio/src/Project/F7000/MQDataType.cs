/*
 * Pairs a display name with an integer type code, and keeps one fixed table of nine such pairs
 * behind a private singleton. Lookups scan the table linearly by code or by exact name. A miss
 * returns "", 0 or null depending on the method.
 */
using System;

namespace Vallera.DalmeRio.Project.F7000
{
    public class MQDataType
    {
        #region Instance
        private string _name;
        private int _value;
        public MQDataType(string name, int value)
        {
            _name = name;
            _value = value;
        }

        public string Name { get { return _name; } }
        public int Value { get { return _value; } }

        #endregion

        public override String ToString()
        {
            return _name;
        }
    }

    public class MQDataTypeList
    {
        #region Instance
        /// <summary>
        /// The table's order is the order GetTypeList hands out. Codes are unique here, so each
        /// lookup by value can match at most one entry.
        /// </summary>
        private MQDataType[] TypeTable = new MQDataType[]
        {
            new MQDataType("BOOL (1bit)",1),
            new MQDataType("BYTE (+8bit)",2),
            new MQDataType("CHAR (+/-8bit)",130),
            new MQDataType("WORD (+16bit)",3),
            new MQDataType("INT (+/-16bit)",131),
            new MQDataType("DWORD (+32bit)",4),
            new MQDataType("LONG (+/-32bit)",132),
            new MQDataType("FLOAT (+/-32Bit IEEE Float)",133),
            new MQDataType("STRING",15)
        };

        /// <summary>
        /// The only instance, created when the type initializes; the private constructor stops any
        /// others.
        /// </summary>
        private static MQDataTypeList _typeList = new MQDataTypeList();

        private MQDataTypeList()
        {
        }
        #endregion

        /// <summary>
        /// Returns the table array itself, so a caller that replaces an element changes it for
        /// every later lookup.
        /// </summary>
        public static MQDataType[] GetTypeList()
        {
            return _typeList.TypeTable;
        }
        /// <summary>
        /// For example, 131 gives "INT (+/-16bit)", and an unknown code such as 5 gives "".
        /// </summary>
        public static String GetTypeString(int value)
        {
            foreach (MQDataType x in _typeList.TypeTable)
            {
                if (value == x.Value)
                {
                    return x.Name;
                }
            }
            return "";
        }

        /// <summary>
        /// The match is exact and includes the suffix: "WORD (+16bit)" gives 3, but "WORD" gives 0.
        /// </summary>
        public static int GetTypeValue(String name)
        {
            foreach (MQDataType x in _typeList.TypeTable)
            {
                if (name == x.Name)
                {
                    return x.Value;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the shared table entry rather than a copy, or null when no code matches.
        /// </summary>
        public static MQDataType GetDataType(int value)
        {
            foreach (MQDataType x in _typeList.TypeTable)
            {
                if (value == x.Value)
                {
                    return x;
                }
            }
            return null;
        }
    }
}
