/*
 * Static helpers that turn designer values into integers and back. Variable GUIDs map to IDs and
 * data types through the VarTable of a resource DataSet. Font styles map to a bit mask, content
 * alignment to a row and column code, and colours to packed 24-bit RGB with an optional reduction
 * to 16 gray levels. The font-style, alignment and plain colour pairs undo each other, except that
 * colour alpha always comes back as 255.
 */
using System;
using System.Drawing;
using System.Data;

using Vallera.DalmeRio;

namespace Vallera.DalmeRio
{
    class DataConvert
    {
        /// <summary>
        /// Sets Guid as the primary key on every call so Rows.Find can search by it, then looks up
        /// the guid's string form. An unknown GUID returns 0. Duplicate Guid values make the key
        /// assignment throw.
        /// </summary>
        public static int VarGuidToInt(Guid guid, DataSet resData)
        {
            DataTable dataTable = resData.Tables["VarTable"];
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["Guid"] };
            DataRow dataRow = dataTable.Rows.Find(guid.ToString());
            if (dataRow == null)
                return 0;
            return (int)dataRow["VarID"];
        }
        /// <summary>
        /// Uses the same lookup as VarGuidToInt but returns DataType, and DataTypes.None when the
        /// GUID is unknown.
        /// </summary>
        public static DataTypes GetVarDataType(Guid guid, DataSet resData)
        {
            DataTable dataTable = resData.Tables["VarTable"];
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["Guid"] };
            DataRow dataRow = dataTable.Rows.Find(guid.ToString());
            if (dataRow == null)
                return DataTypes.None;
            return (DataTypes)dataRow["DataType"];
        }
        /// <summary>
        /// Bit 0 is bold, bit 1 italic, bit 2 underline and bit 3 strikeout. For example, Bold plus
        /// Underline gives 1 | 4 = 5.
        /// </summary>
        public static int FontStyleToInt(FontStyle fs)
        {
            int style = 0;
            if ((fs & FontStyle.Bold) == FontStyle.Bold)
                style = style | 0x1;
            if ((fs & FontStyle.Italic) == FontStyle.Italic)
                style = style | 0x2;
            if ((fs & FontStyle.Underline) == FontStyle.Underline)
                style = style | 0x4; ;
            if ((fs & FontStyle.Strikeout) == FontStyle.Strikeout)
                style = style | 0x8;
            return style;
        }
        /// <summary>
        /// Bits above the lowest four are ignored. For example, 5 gives Bold plus Underline, and 0
        /// gives Regular.
        /// </summary>
        public static FontStyle IntToFontStyle(int value)
        {
            FontStyle fs = FontStyle.Regular;
            if ((value & 0x1) != 0)
                fs |= FontStyle.Bold;
            if ((value & 0x2) != 0)
                fs |= FontStyle.Italic;
            if ((value & 0x4) != 0)
                fs |= FontStyle.Underline;
            if ((value & 0x8) != 0)
                fs |= FontStyle.Strikeout;
            return fs;
        }
        /// <summary>
        /// The code is row times 16 plus column, with rows top, middle and bottom and columns left,
        /// center and right. For example, MiddleRight is 16 + 2 = 18. Any value outside the nine
        /// cases gives 0, the same as TopLeft.
        /// </summary>
        public static int AlignToInt(ContentAlignment align)
        {
            int styleAlign = 0;
            switch (align)
            {
                case ContentAlignment.TopLeft:
                    styleAlign = 0;
                    break;
                case ContentAlignment.TopCenter:
                    styleAlign = 1;
                    break;
                case ContentAlignment.TopRight:
                    styleAlign = 2;
                    break;
                case ContentAlignment.MiddleLeft:
                    styleAlign = 16;
                    break;
                case ContentAlignment.MiddleCenter:
                    styleAlign = 17;
                    break;
                case ContentAlignment.MiddleRight:
                    styleAlign = 18;
                    break;
                case ContentAlignment.BottomLeft:
                    styleAlign = 32;
                    break;
                case ContentAlignment.BottomCenter:
                    styleAlign = 33;
                    break;
                case ContentAlignment.BottomRight:
                    styleAlign = 34;
                    break;
            }
            return styleAlign;
        }
        public static ContentAlignment IntToAlign(int value)
        {
            // A value matching none of the cases returns 0, which is none of the nine named
            // alignments.
            ContentAlignment align = (ContentAlignment)0;
            switch (value)
            {
                case 0:
                    align = ContentAlignment.TopLeft;
                    break;
                case 1:
                    align = ContentAlignment.TopCenter;
                    break;
                case 2:
                    align = ContentAlignment.TopRight;
                    break;
                case 16:
                    align = ContentAlignment.MiddleLeft;
                    break;
                case 17:
                    align = ContentAlignment.MiddleCenter;
                    break;
                case 18:
                    align = ContentAlignment.MiddleRight;
                    break;
                case 32:
                    align = ContentAlignment.BottomLeft;
                    break;
                case 33:
                    align = ContentAlignment.BottomCenter;
                    break;
                case 34:
                    align = ContentAlignment.BottomRight;
                    break;
            }
            return align;
        }
        /// <summary>
        /// Red goes in the low byte, green in the next and blue in the third, and alpha is dropped.
        /// For example, R=1, G=2, B=3 gives 0x030201.
        /// </summary>
        public static int ColorToInt(Color color)
        {
            return color.R | (color.G << 8) | (color.B << 16);
        }
        /// <summary>
        /// Only Gray_4 changes the colour before packing. Every other depth packs it unchanged.
        /// </summary>
        public static int ColorToInt(Color color, ColorDepth type)
        {
            if (type == ColorDepth.Gray_4)
            {
                // Weighted luminance with weights summing to 256, so white gives 255 and
                // then 255 / 16 = 15, picking GrayTable[15] = 255. The index therefore stays
                // within 0..15 of the 16 entries.
                int Average = (color.R * 77 + color.G * 151 + color.B * 28) / 256;

                // For example, mid gray (128,128,128) averages to 128, and 128 / 16 = 8, which
                // selects GrayTable[8] = 136.
                Average /= 16;
                color = Color.FromArgb(GrayTable[Average], GrayTable[Average], GrayTable[Average]);
            }

            return ColorToInt(color);
        }
        public static Color IntToColor(int color)
        {
            // Alpha is always 255, and bits above the third byte are ignored.
            return Color.FromArgb(255, color & 0xff, (color >> 8) & 0xff, (color >> 16) & 0xff);
        }


        static int[] RColor = new int[] { 0, 63, 95, 127, 159, 190, 223, 255 };
        static int[] GColor = new int[] { 0, 63, 95, 127, 159, 190, 223, 255 };
        static int[] BColor = new int[] { 0, 111, 174, 255 };
        /// <summary>
        /// Sixteen gray levels spaced 17 apart, from 0 to 255, indexed by the Gray_4 reduction.
        /// </summary>
        static int[] GrayTable = new int[] { 0, 17, 34, 51, 68, 85, 102, 119, 136, 153, 170, 187, 204, 221, 238, 255 };
    }
}
