/*
 * Rebuilds a numeric array display component from a binary stream, after the base class has read
 * the common data. OnUncompiler reads, in a fixed order, the tag binding, display format, colours,
 * cell widths and heights, range limits, shadow, font and the Setting macro. The variable type
 * returned with the tag ID is kept and passed to ReadContent, which scales the range constants by
 * the decimal position. ReadIntArray reads the count-prefixed width and height lists. Keyboard
 * action and screen number are read only when the stream version is 1001 or higher.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// DalmeRio의 클래스 SF_NumericArrayUncompiler에 대한 요약 설명입니다.
    /// </summary>
    public class SF_NumericArrayUncompiler : SF_ComponentUncompiler
    {		
		public SF_NumericArrayUncompiler() 
			: base()
		{
			
		}

        /// <summary>
        /// Reads an Int32 count, then that many Int32 values, into an ArrayList of boxed ints; a
        /// count of zero or less gives an empty list.
        /// </summary>
        private ArrayList ReadIntArray(CompileReader reader)
        {
            ArrayList list = new ArrayList();

            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                list.Add(reader.ReadInt32());
            }
            return list;
        }

        /// <summary>
        /// Reads a constant of the tag's data type; for non-string types it divides by 10^DotSite
        /// to restore the decimal point. For example, 12345 with DotSite 2 gives 123.45, and
        /// DotSite 0 leaves the value unchanged.
        /// </summary>
        private decimal ReadContent(CompileReader reader, DataTypes type, int DotSite)
        {
            decimal value = reader.ReadConstant(type);
            if (type != DataTypes.String)
            {
                value = value / Convert.ToDecimal(Math.Pow(10, DotSite));
            }
            return value;
        }

        /// <summary>
        /// 여기를 오버라이드해서 new 로 변수를 생성해 주세요.
        /// </summary>
        protected override BaseComponent OnCreateComponent()
        {
            return new SF_NumericArray();
        }
		
		/// <summary>
		/// 여기를 오버라이드해서 unComplier process를 구현해 주세요.
		/// </summary>
		protected override void OnUncompiler(IProject project,  BaseComponent c, System.Data.DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler (project, c, ds, stream, id);

            // This is a direct cast, so a component of any other type throws InvalidCastException
            // here.
            SF_NumericArray numericArray = (SF_NumericArray)c;
            
            CompileReader reader = new CompileReader(stream);
            
            // Starts as None and is set through ReadVarID below; ReadContent later uses it to
            // decide whether to scale.
            DataTypes type = DataTypes.None;
            // Kept so that it can gate the version-1001 keyboard fields at the end.
            int version = reader.ReadInt32();
            numericArray.PropAuthority = reader.ReadInt32();

            // The tag name and data type come back through ref parameters; this call must come
            // before the range constants, which depend on the type.
            numericArray.PropNumericArray.PropTag.ID = reader.ReadVarID(ds, ref numericArray.PropNumericArray.PropTag.Name, ref type);

            numericArray.PropNumericArray.DataShowMode = reader.ReadInt32();
            numericArray.PropNumericArray.DisplayType = (NumericDisplayType)reader.ReadInt32();
            numericArray.PropNumericArray.FillZero = reader.ReadBoolean();
            numericArray.PropNumericArray.NumericLength = reader.ReadInt32();
            // DotSite is read here, before the range constants, because ReadContent scales by it.
            numericArray.PropNumericArray.DotSite = reader.ReadInt32();

            numericArray.PropText.ForeColor = reader.ReadColor();
            numericArray.PropText.BackColor = reader.ReadColor();
            numericArray.PropText.BackTransparent = reader.ReadBoolean();
            numericArray.PropFont.Align = reader.ReadAlignment();

            numericArray.PropNumericArray.IsReadOnly = reader.ReadBoolean();
            numericArray.PropNumericArray.LineColor = reader.ReadColor();

            // Widths first, then heights, each stored as a count-prefixed list.
            numericArray.PropWidth = ReadIntArray(reader);
            numericArray.PropHeight = ReadIntArray(reader);


            numericArray.PropNumericRange.IsUse = reader.ReadBoolean();
            numericArray.PropNumericRange.MaxType = reader.ReadInt32();
            // The maximum constant is decoded with the tag's type and decimal position. The
            // maximum variable reference follows it whatever MaxType holds.
            numericArray.PropNumericRange.Max_Constant = ReadContent(reader, type, numericArray.PropNumericArray.DotSite);
            numericArray.PropNumericRange.MaxVarID.ID = reader.ReadVarID(ds);
            numericArray.PropNumericRange.MaxColorSet.ForeColor = reader.ReadColor();
            numericArray.PropNumericRange.MaxColorSet.BackColor = reader.ReadColor();
            numericArray.PropNumericRange.MaxColorSet.BackTransparent = reader.ReadBoolean();

            numericArray.PropNumericRange.MinType = reader.ReadInt32();
            // Same layout as the maximum: constant, variable reference, then the colour set.
            numericArray.PropNumericRange.Min_Constant = ReadContent(reader, type, numericArray.PropNumericArray.DotSite);
            numericArray.PropNumericRange.MinVarID.ID = reader.ReadVarID(ds);
            numericArray.PropNumericRange.MinColoSet.ForeColor = reader.ReadColor();
            numericArray.PropNumericRange.MinColoSet.BackColor = reader.ReadColor();
            numericArray.PropNumericRange.MinColoSet.BackTransparent = reader.ReadBoolean();

            numericArray.PropShadow.IsUse = reader.ReadBoolean();
            numericArray.PropShadow.ShadowColor = reader.ReadColor();
            numericArray.PropShadow.Offset_X = reader.ReadInt32();
            numericArray.PropShadow.Offset_Y = reader.ReadInt32();

            // The font is stored as name, size and style, and is rebuilt with a new Font.
            string name = reader.ReadString();
            float size = reader.ReadSingle();
            FontStyle style = reader.ReadFontStyle();

            numericArray.PropFont.Font = new Font(name, size, style);

            numericArray.PropEventTable.GetEvent("Setting").MacroCode = reader.ReadMacro(ds);

            // Streams older than version 1001 end after the macro, and the keyboard properties are
            // left as they were.
            if (version >= 1001)
            {
                numericArray.PropKeyboard.Action = (KeyboardAction)reader.ReadInt32();
                numericArray.PropKeyboard.ScreenNo = reader.ReadInt32();
            }
		}
    }
}
