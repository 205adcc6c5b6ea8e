/*
 * Holds a constant as text and converts it to a number according to a type code and a number base.
 */
using System;

namespace Vallera.DalmeRio.Property
{
    public class Prop_TagEx
    {
        public Prop_TagEx()
        {
        }
        int _formatBase;
        Guid _variable = Guid.Empty;
        TagType _tagType = TagType.Constant;
        string _constant = "0";
        int _constantType = 1;

        public int FormatBase
        {
            set { _formatBase = value; }
            get { return _formatBase; }
        }

        public string ConstantText
        {
            set { _constant = value; }
            get { return _constant; }
        }

        /// <summary>
        /// Type codes 130–132 parse the text as a signed int, 2–4 as an unsigned int and 133 as a
        /// float. Any other code, and any text that fails to parse, yields 0.
        /// </summary>
        public decimal GetValue()
        {
            switch (_constantType)
            {
                case 130:
                case 131:
                case 132:
                    return GetInt32();
                case 2:
                case 3:
                case 4:
                    return GetUInt32();
                case 133:
                    decimal rc;
                    try { rc = Convert.ToDecimal(GetFloat()); }
                    catch { rc = 0; }
                    return rc;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Convert.ToInt32 with a base accepts only bases 2, 8, 10 and 16; any other base,
        /// including the default 0, throws and gives 0. For example, "FF" in base 16 is 255, and
        /// "FFFFFFFF" is -1.
        /// </summary>
        public int GetInt32()
        {
            try
            {
                return Convert.ToInt32(_constant, _formatBase);
            }
            catch
            {
                return 0;
            }
        }

        public uint GetUInt32()
        {
            try
            {
                return Convert.ToUInt32(_constant, _formatBase);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Float parsing ignores FormatBase and uses the current culture's number format.
        /// </summary>
        public float GetFloat()
        {
            try
            {
                return Convert.ToSingle(_constant);
            }
            catch
            {
                return 0;
            }
        }
    }
}
