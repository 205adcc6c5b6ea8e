/*
 * Writes a password-view component into the compiled binary stream. The base component data comes
 * first, then a version number, the row height, the text and selection colours, the fonts, a fixed
 * three-column header table and the keyboard settings. The field order here is the stored format,
 * so whatever reads object ID 56 must consume the same sequence.
 */
using System;
using System.Data;
using System.IO;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_PassWordViewCompiler : SF_ComponentCompiler
    {
        private const int _Version = 1002;
        private const int _ID = 56;

        public SF_PassWordViewCompiler()
        {
        }


        /// <summary>
        /// Returns the same constant for every component, whatever c is.
        /// </summary>
        public override int GetObjectID(BaseComponent c)
        {
            return _ID;
        }

        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            SF_PassWordView com = (SF_PassWordView)c;

            // The base fields are written before the writer is created, so the version integer
            // follows them directly in the stream.
            base.Compiler(c, resData, stream);

            BinaryWriter writer = new BinaryWriter(stream);

            // 寫出版本
            writer.Write(_Version);

            // 寫出自行屬性
            writer.Write(com.PropPassWordView.RowHeigth);
            // Colours are stored as integers in this order: text back, text fore, selection back,
            // selection fore.
            writer.Write(DataConvert.ColorToInt(com.PropPassWordView.TextColor.BackColor));
            writer.Write(DataConvert.ColorToInt(com.PropPassWordView.TextColor.ForeColor));
            writer.Write(DataConvert.ColorToInt(com.PropPassWordView.SelectColor.BackColor));
            writer.Write(DataConvert.ColorToInt(com.PropPassWordView.SelectColor.ForeColor));
            CompilerHelper.WriterMultiFont(writer, resData, com.PropFonts);

            //ColumnCnt 	
            const int columnCnt = 3;
            // The column count is fixed at three. Each column then contributes its width followed
            // by its header text.
            writer.Write(columnCnt);
            // One text object is reused for all three headers. Every language slot is overwritten
            // with the same literal before each write.
            Prop_Text TextTmp = new Prop_Text();

            //No._width
            for (int i = 0; i < TextTmp.Text.Length; i++)
                TextTmp.Text[i] = "No.";
            writer.Write(com.PropPassWordView.ColumnNumberWidth);
            CompilerHelper.WriterMultiText(writer, resData, TextTmp);

            //Password_width
            for (int i = 0; i < TextTmp.Text.Length; i++)
                TextTmp.Text[i] = "Password";
            writer.Write(com.PropPassWordView.ColumnPassWordWidth);
            CompilerHelper.WriterMultiText(writer, resData, TextTmp);

            //Power_width
            for (int i = 0; i < TextTmp.Text.Length; i++)
                TextTmp.Text[i] = "Power";
            writer.Write(com.PropPassWordView.ColumnPowerWidth);
            CompilerHelper.WriterMultiText(writer, resData, TextTmp);

            // Keyboard 屬性
            writer.Write((int)com.PropKeyboard.Action);
            // The target screen number follows the keyboard action, which is written just above as
            // its integer enum value.
            writer.Write(com.PropKeyboard.ScreenNo);
        }
    }
}
