/*
 * Rebuilds an SF_Circle from stored data: the base uncompiler handles the shared part, then a
 * version number and a fixed sequence of little-endian Int32 values set the pen and brush, and
 * records of version 1001 or later also carry horizontal and vertical size-offset bindings. The
 * read order must match the writer exactly, since no field is tagged.
 */
using System;
using System.IO;
using System.Data;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_CircleUncompiler : SF_ComponentUncompiler
    {
        const int _Version = 1000;
        const int _ID = 24;

        public SF_CircleUncompiler() : base(){}

        /************************************************************************
         * 创建一个组件
         ************************************************************************/
        protected override BaseComponent OnCreateComponent()
        {
            // Supplies the concrete component that OnUncompiler later receives as c and casts back
            // to SF_Circle.
            return new SF_Circle();
        }

        /************************************************************************
         * 反编译处理
         ************************************************************************/
        protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            // The base handling runs first, so the circle's own fields are read from wherever the
            // stream is left after it.
            base.OnUncompiler(project, c, ds, stream, id);
            SF_Circle circle = c as SF_Circle;
            BinaryReader r = new BinaryReader(stream);
            //版本
            int v = r.ReadInt32();
            //线条的色彩
            circle.PropPen.ForeColor = DataConvert.IntToColor(r.ReadInt32());
            //背景色彩
            circle.PropPen.BackColor = DataConvert.IntToColor(r.ReadInt32());
            //线条风格
            circle.PropPen.Style = (PenStyle)r.ReadInt32();
            //线条的宽度
            circle.PropPen.Width = r.ReadInt32();
            //前景色
            circle.PropBrush.ForeColor = DataConvert.IntToColor(r.ReadInt32());
            //背景色
            circle.PropBrush.BackColor = DataConvert.IntToColor(r.ReadInt32());
            //填充类型
            circle.PropBrush.FillStyle = r.ReadInt32();

            // A version 1000 record ends after the fill style; 1001 or later adds four more Int32
            // values.
            if (v >= 1001)
            {
                //横向：启用转换
                circle.PropSizeOffset.H_IsUse = Convert.ToBoolean(r.ReadInt32());
                //横向：变量ID
                int tagIndex = r.ReadInt32();
                // The stored value is an index, turned into the tag's ID by looking it up in ds.
                circle.PropSizeOffset.H_VarTag.ID = GetTagGuid(tagIndex, ds);
                //纵向：启用转换
                circle.PropSizeOffset.V_IsUse = Convert.ToBoolean(r.ReadInt32());
                //纵向：变量ID
                tagIndex = r.ReadInt32();
                circle.PropSizeOffset.V_VarTag.ID = GetTagGuid(tagIndex, ds);

            }
        }

    }
}
