/*
 * Serializes a function button into a binary stream as a fixed sequence of values. After the base
 * component data it writes a version stamp, the surface colors, the off and on text blocks, the
 * off and on picture blocks, fonts, shadow and authority. It then writes each attached function
 * and four macro slots. Text, fonts, images and macros go through CompilerHelper with resData,
 * which receives the resources they refer to. Each function writes its own payload to the same
 * stream, so the order of these writes is the record layout and a reader must consume it in
 * exactly this order.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;


namespace Vallera.DalmeRio.Compiler
{
    public class SF_FunctionButtonCompiler : SF_ComponentCompiler
    {
        /// <summary>
        /// Version stamp written straight after the base component data, ahead of the
        /// button-specific record.
        /// </summary>
        private const int _Version = 1010;
        private const int _ID = 52;

        public SF_FunctionButtonCompiler()
        {
        }

        /// <summary>
        /// Returns the same constant for any component; the argument is never inspected.
        /// </summary>
        public override int GetObjectID(BaseComponent c)
        {
            return _ID;
        }

        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            // The cast runs before anything is written, so a component of another type throws
            // without adding any bytes to the stream.
            SF_FunctionButton pb = (SF_FunctionButton)c;
            // Base data goes first; everything below follows it on the same stream.
            base.Compiler(c, resData, stream);

            // The writer wraps the same stream that the base class and each function's Compiler
            // write to, so their bytes follow one another in call order.
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(_Version);             //Version
            w.Write(pb.PropSurface.SurfaceType);
            // Count of three precedes three off colors and then three on colors; both loops read
            // indexes 0 to 2, so OffColor and OnColor need at least three entries.
            w.Write(3);
            for (int i = 0; i < 3; i++)
                w.Write(DataConvert.ColorToInt(pb.PropSurface.OffColor[i]));
            for (int i = 0; i < 3; i++)
                w.Write(DataConvert.ColorToInt(pb.PropSurface.OnColor[i]));
            // The font alignment is written here and again inside each text block below.
            w.Write(DataConvert.AlignToInt(pb.PropFonts.Align));        //align
            w.Write(0);
            w.Write(1);
            w.Write(2);
            w.Write(0);
            w.Write(0);

            //off text
            CompilerHelper.WriterMultiText(w, resData, pb.PropOffText);
            w.Write(DataConvert.ColorToInt(pb.PropOffText.ForeColor));      //Text Color
            w.Write(DataConvert.ColorToInt(pb.PropOffText.BackColor));      //Text BackColor
            // The boolean is written as a 32-bit 0 or 1, matching the other flag fields.
            w.Write(Convert.ToInt32(pb.PropOffText.BackTransparent));     //Text BackColor Transparent
            w.Write(0);
            w.Write(DataConvert.AlignToInt(pb.PropFonts.Align));       //align
            w.Write(1);

            //on text
            w.Write(1);
            CompilerHelper.WriterMultiText(w, resData, pb.PropOnText);
            w.Write(DataConvert.ColorToInt(pb.PropOnText.ForeColor));      //Text Color
            w.Write(DataConvert.ColorToInt(pb.PropOnText.BackColor));      //Text BackColor
            w.Write(Convert.ToInt32(pb.PropOnText.BackTransparent));     //Text BackColor Transparent
            w.Write(0);
            w.Write(DataConvert.AlignToInt(pb.PropFonts.Align));       //align
            w.Write(1);

            //off picture
            w.Write(2);
            w.Write(0);
            w.Write(0);
            w.Write(1);
            // AddImage receives resData and returns an int, which is written as the picture's
            // reference.
            w.Write(CompilerHelper.AddImage(pb, pb.PropOffPicture.ImageID, resData));
            w.Write((Int32)pb.PropOffPicture.SizeMode);
            w.Write(Convert.ToInt32(pb.PropOffPicture.UseTransparent));
            // The transparent color is converted to the button's color depth before writing, the
            // same conversion the designer uses when painting.
            Color transparentColor = ImageProcess.ColorConvert(pb.PropOffPicture.TransparentColor, pb.ColorType);
            w.Write(DataConvert.ColorToInt(transparentColor));
            w.Write(0);
            // Picture alignment is always middle-center, whatever the picture properties hold.
            w.Write(DataConvert.AlignToInt(ContentAlignment.MiddleCenter));  //Align Image

            //on picture
            w.Write(1);
            w.Write(1);
            w.Write(1);
            w.Write(CompilerHelper.AddImage(pb, pb.PropOnPicture.ImageID, resData));
            w.Write((Int32)pb.PropOnPicture.SizeMode);
            w.Write(Convert.ToInt32(pb.PropOnPicture.UseTransparent));
            transparentColor = ImageProcess.ColorConvert(pb.PropOnPicture.TransparentColor, pb.ColorType);
            w.Write(DataConvert.ColorToInt(transparentColor));
            w.Write(0);
            w.Write(DataConvert.AlignToInt(ContentAlignment.MiddleCenter));  //Align Image

            //font properties
            CompilerHelper.WriterMultiFont(w, resData, pb.PropFonts);

            //shadow properties
            w.Write(Convert.ToInt32(pb.PropShadow.IsUse));                  //shadow is use
            w.Write(DataConvert.ColorToInt(pb.PropShadow.ShadowColor));     //shadow color
            w.Write(pb.PropShadow.Offset_X);                                 //shadow x
            w.Write(pb.PropShadow.Offset_Y);                                 //shadow y
            w.Write(3);

            w.Write(pb.PropAuthority);
            // The count precedes the entries so a reader knows how many code-plus-payload records
            // follow.
            w.Write(pb.PropFunctions.Count);
            foreach (Prop_ButtonFunction function in pb.PropFunctions)
            {
                w.Write((Int32)function.FunctionCode);
                // The function writes its payload directly to the stream after its code;
                // FunSetOff, for example, writes base data, then its flag and tag index.
                function.Function.Compiler(pb, resData, stream);
            }

            // MouseDown and MouseUp macros come first, then two empty strings fill the remaining
            // slots, so four macro records are always written.
            CompilerHelper.WriterMacroData(pb.PropEventTable.GetEvent("MouseDown").MacroCode, w, resData);
            CompilerHelper.WriterMacroData(pb.PropEventTable.GetEvent("MouseUp").MacroCode, w, resData);
            CompilerHelper.WriterMacroData("", w, resData);
            CompilerHelper.WriterMacroData("", w, resData);
        }
    }
}
