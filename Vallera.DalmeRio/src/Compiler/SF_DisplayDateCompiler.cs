/*
 * Serializes a display-date component into a binary stream. After the base compiler writes the
 * shared part, it appends a version number and then the colors, flags, data format, alignment,
 * shadow and font fields, in the order listed in the comment block above the class. Last, it
 * registers the component's font in the resource data set. Whatever reads this record has to
 * consume the fields in exactly this order and with the same widths.
 */
using System;
using System.Data;
using System.IO;

using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
    //v1000
    //ForeColor
    //BackColor
    //BackTransparent
    // DataFormat
    //AlignType
    //IsUseShadow
    //ShadowColor
    //ShadowOffsetX
    //ShadowOffsetY
    // FontName
    //FontSIze
    // FontStyle
    public class SF_DisplayDateCompiler:SF_ComponentCompiler
    {
        private const int _Version = 1000;
        private const int _ID = 39;
        public SF_DisplayDateCompiler()
		{
		}

        public override int GetObjectID(BaseComponent c)
        {
            return _ID;
        }

        /// <summary>
        /// Booleans go out as 4-byte integers, 1 for true and 0 for false, and the font size as a
        /// 4-byte float.
        /// </summary>
        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            SF_DisplayDate dsClass = (SF_DisplayDate)c;
            // The base part is written first, so the version below follows it directly in the
            // stream.
            base.Compiler(c, resData, stream);
            BinaryWriter w=new BinaryWriter(stream);
            //version
            w.Write(_Version);
            // ForeColor
            w.Write(Vallera.DalmeRio.DataConvert.ColorToInt(
                dsClass.PropStaticText.ForeColor));
            // BackColor
            w.Write(Vallera.DalmeRio.DataConvert.ColorToInt(
                dsClass.PropStaticText.BackColor));
            //BackTransparent
            w.Write(System.Convert.ToInt32(dsClass.PropStaticText.BackTransparent));
            // DataFormat
            w.Write(dsClass.PropDataFormat);
            //AlignType
            w.Write(DataConvert.AlignToInt(
                dsClass.PropFont.Align));
            //IsUseShadow
            w.Write(System.Convert.ToInt32(dsClass.PropShadow.IsUse));
            //ShadowColor
            w.Write(DataConvert.ColorToInt(dsClass.PropShadow.ShadowColor));
            //ShadowOffsetX
            w.Write(dsClass.PropShadow.Offset_X);
            //ShadowOffsetY
            w.Write(dsClass.PropShadow.Offset_Y);
            // FontName
            StringProcess.WriteString(w, dsClass.PropFont.Font.Name);
            //FontSIze
            w.Write(dsClass.PropFont.Font.Size);
            // FontStyle
            w.Write(DataConvert.FontStyleToInt(dsClass.PropFont.Font.Style));
            // Resource
            CompilerHelper.RegisterFont(resData, dsClass.PropFont.Font);
        }
    }
}
