/*
 * Writes a time-display component into the compiled binary stream. The base compiler writes the
 * common component data first. This class then appends a version number, colors, transparency,
 * time format, alignment, shadow settings and font details, and registers the font in the resource
 * data set. The order of the writes is the record layout, so adding or reordering a field changes
 * what is in the stream.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
    [Reg(true, "", "")] 
    public class SF_DisplayTimeCompiler:SF_ComponentCompiler
    {
        private const int _Version = 1000;
        /// <summary>
        /// Every component passed to GetObjectID gets this same object type identifier, whatever
        /// its properties.
        /// </summary>
        private const int _ID = 40;

        public SF_DisplayTimeCompiler()
        {
        }

        public override int GetObjectID(BaseComponent c)
        {
            return _ID;
        }

        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            SF_DisplayTime Cmp = (SF_DisplayTime)c;
            // The base data goes first, so the custom fields always follow it in the stream.
            base.Compiler(c, resData, stream);
            // The writer is not disposed, so the caller's stream stays open for later writes.
            BinaryWriter bw = new BinaryWriter(stream);
            //自定义属性
            bw.Write(_Version);
            bw.Write(DataConvert.ColorToInt(Cmp.PropStaticText.ForeColor));
            bw.Write(DataConvert.ColorToInt(Cmp.PropStaticText.BackColor));
            // Booleans are written as 32-bit integers: 1 for true and 0 for false.
            bw.Write(Convert.ToInt32(Cmp.PropStaticText.BackTransparent));
            bw.Write(Cmp.PropTimeFormat);
            bw.Write(DataConvert.AlignToInt(Cmp.PropFont.Align));
            bw.Write(Convert.ToInt32(Cmp.PropShadow.IsUse));
            bw.Write(DataConvert.ColorToInt(Cmp.PropShadow.ShadowColor));
            bw.Write(Cmp.PropShadow.Offset_X);
            bw.Write(Cmp.PropShadow.Offset_Y);
            StringProcess.WriteString(bw, Cmp.PropFont.Font.Name);
            bw.Write(Cmp.PropFont.Font.Size);
            bw.Write(DataConvert.FontStyleToInt(Cmp.PropFont.Font.Style));
            // The font used by the component is added to the resource data so it can be found
            // alongside the compiled output.
            CompilerHelper.RegisterFont(resData, Cmp.PropFont.Font);   
            
        }
    }
}
