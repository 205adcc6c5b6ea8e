/*
 * Writes a circle component to a binary stream after the base compiler's data. The record holds a
 * version, the outline pen (colours, style, width) and the fill brush (colours, style). It ends
 * with the horizontal and vertical size offsets, each written as an enabled flag followed by its
 * linked variable's integer index taken from resData.
 */
using System;
using System.Data;
using System.IO;

using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_CircleCompiler : SF_ComponentCompiler
    {
        const int _Version = 1001;
        const int _ID = 24; // SF_TYPEID_CIRCLE
        public SF_CircleCompiler()
        {
        }
        
        #region SF_ComponentCompiler Implement ==============================================

        public override int GetObjectID(BaseComponent c)
        {
            return _ID;
        }
        
        public override void Compiler(
            BaseComponent c,
            DataSet resData, 
            Stream stream)
        {
            base.Compiler(c, resData, stream);
            
            // The component is cast with as, and every property read below needs it to be an
            // SF_Circle.
            SF_Circle circle = c as SF_Circle;
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(_Version);
            writer.Write(DataConvert.ColorToInt(circle.PropPen.ForeColor));
            writer.Write(DataConvert.ColorToInt(circle.PropPen.BackColor));
            writer.Write((int)circle.PropPen.Style);
            writer.Write(circle.PropPen.Width);
            writer.Write(DataConvert.ColorToInt(circle.PropBrush.ForeColor));
            writer.Write(DataConvert.ColorToInt(circle.PropBrush.BackColor));
            writer.Write(circle.PropBrush.FillStyle);
            // Each enabled flag is written as 1 or 0, and its variable index is written whether or
            // not the flag is set.
            writer.Write(Convert.ToInt32(circle.PropSizeOffset.H_IsUse));
            writer.Write(DataConvert.VarGuidToInt(circle.PropSizeOffset.H_VarTag.ID, resData));
            writer.Write(Convert.ToInt32(circle.PropSizeOffset.V_IsUse));
            writer.Write(DataConvert.VarGuidToInt(circle.PropSizeOffset.V_VarTag.ID, resData));
        }
        #endregion
    }
}
