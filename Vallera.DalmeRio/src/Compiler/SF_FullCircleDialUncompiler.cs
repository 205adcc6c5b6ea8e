/*
 * Rebuilds a full-circle dial component from its compiled binary record, reading fields in the
 * fixed order they were written. That order is a version, the displayed tag, the scale maximum and
 * minimum, dial geometry and colors, the brush, scale options, up to five color areas and the
 * scale font. Tag ids are resolved to GUIDs and names through the DataSet. The displayed tag's
 * type, looked up once, decides whether constant limits and area end values are read as signed or
 * unsigned. Each limit takes two Int32 slots in both branches, so the record layout does not
 * depend on whether a limit is constant or variable.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// "SF_FullCircleDial"组件编译器
    /// </summary>
    public class SF_FullCircleDialUncompiler : SF_ComponentUncompiler
    {
        #region "Constant"
        private const int _Version = 1000;
        private const int _ID = 49;
        #endregion
        #region Constructor
        public SF_FullCircleDialUncompiler()
            : base()
        {
        }
        #endregion //Constructor
        #region Overrides
        /// <summary>
        /// Supplies a default dial that OnUncompiler then overwrites field by field.
        /// </summary>
        protected override Vallera.DalmeRio.Component.BaseComponent OnCreateComponent()
        {
            return new SF_FullCircleDial();
        }

        protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            // The base class reads the shared component part first, leaving the stream at this
            // component's version field.
            base.OnUncompiler(project, c, ds, stream, id);
            BinaryReader reader = new BinaryReader(stream);
            //version
            SF_FullCircleDial com = c as SF_FullCircleDial;
            //Not used.
            int version = reader.ReadInt32();

            #region 外观属性

            //数据标签变量ID
            int varID = reader.ReadInt32();
            // The raw tag id is mapped through ds to its GUID and name, and the same id is used
            // next to find the tag's data type.
            com.PropCircleDial.Read.ID = this.GetTagGuid(varID, ds);
            com.PropCircleDial.Read.Name = this.GetTagName(varID, ds);
            //取数据标签类型
            DataTypes varType = this.GetTagType(varID, ds);
            //最大值
            com.PropScale.MaxType = reader.ReadInt32();
            // Type 0 means a constant followed by a padding Int32. Any other type means a padding
            // Int32 followed by a tag id, so both branches consume eight bytes.
            switch (com.PropScale.MaxType)
            {
                case 0://Constant
                    // When bit 128 of the tag type is set, the constant is read as Int32,
                    // otherwise as UInt32. Both take four bytes, but the bytes FF FF FF FF give -1
                    // in the first case and 4294967295 in the second.
                    if (((int)varType & 128) != 0)
                        com.PropScale.Max_Constant = reader.ReadInt32();
                    else
                        com.PropScale.Max_Constant = reader.ReadUInt32();

                    //空值
                    reader.ReadInt32();
                    break;
                // Any nonzero MaxType takes this branch, not only 1.
                default://Variable
                    //空值
                    reader.ReadInt32();
                    // varID is reused here. The dial tag was already resolved above, so
                    // overwriting the variable does not change earlier fields.
                    varID = reader.ReadInt32();
                    com.PropScale.MaxVarID.ID = this.GetTagGuid(varID, ds);
                    com.PropScale.MaxVarID.Name = this.GetTagName(varID, ds);
                    break;
            }
            //最小值
            com.PropScale.MinType = reader.ReadInt32();
            // The minimum uses the same two-slot layout and the same signedness rule as the
            // maximum.
            switch (com.PropScale.MinType)
            {
                case 0://Constant
                    if (((int)varType & 128) != 0)
                        com.PropScale.Min_Constant = reader.ReadInt32();
                    else
                        com.PropScale.Min_Constant = reader.ReadUInt32();
                    //空值
                    reader.ReadInt32();
                    break;
                default://Variable
                    //空值
                    reader.ReadInt32();
                    varID = reader.ReadInt32();
                    com.PropScale.MinVarID.ID = this.GetTagGuid(varID, ds);
                    com.PropScale.MinVarID.Name = this.GetTagName(varID, ds);
                    break;
            }
            //起始角度
            com.PropCircleDial.StartAngle = reader.ReadInt32();
            //偏转方向
            com.PropCircleDial.SlantAngle = reader.ReadInt32();
            //刻度颜色
            com.PropCircleDial.ScaleColor = DataConvert.IntToColor(reader.ReadInt32());
            //主刻度频率
            com.PropCircleDial.MainScale = reader.ReadInt32();
            //副刻度频率
            com.PropCircleDial.DeputyScale = reader.ReadInt32();
            //画布
            reader.ReadInt32();
            #endregion

            #region 画笔、画刷
            //前景色
            com.PropBrush.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
            //背景色
            com.PropBrush.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            //画刷类型
            com.PropBrush.FillStyle = reader.ReadInt32();
            #endregion

            #region 刻度
            //刻度长度
            com.PropScale.FigureLength = reader.ReadInt32();
            //刻度位置
            com.PropScale.DotPosition = reader.ReadInt32();
            //是否显示颜色
            com.PropScale.IsShowFigure = Convert.ToBoolean(reader.ReadInt32());
            //刻度文字颜色
            com.PropScale.TextColor = DataConvert.IntToColor(reader.ReadInt32());
            //是否反转
            com.PropScale.IsRevrerse = Convert.ToBoolean(reader.ReadInt32());
            //指针颜色
            com.PropCircleDial.NeedleColor = DataConvert.IntToColor(reader.ReadInt32());

            #endregion

            #region 色区
            //区域数
            com.PropArea.AreaCount = reader.ReadInt32();
            // Area blocks are stored back to back, each an end value, fill style, fore color and
            // back color, 16 bytes in all. AreaCount 3 reads blocks 0 to 2, a count of 0 or less
            // reads none, and a count above 5 still reads only five blocks.
            if (com.PropArea.AreaCount > 0)
            {
                //结束值
                if (((int)varType & 128) != 0)
                    com.PropArea.EndValue[0] = reader.ReadInt32();
                else
                    com.PropArea.EndValue[0] = reader.ReadUInt32();
                //画刷类型
                com.PropBrush1.FillStyle = reader.ReadInt32();
                //前景色
                com.PropBrush1.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
                //背景色
                com.PropBrush1.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            }
            // Block 1 is read only when two or more areas were written. Its end value uses the
            // same signedness rule as the scale constants.
            if (com.PropArea.AreaCount > 1)
            {
                //结束值
                if (((int)varType & 128) != 0)
                    com.PropArea.EndValue[1] = reader.ReadInt32();
                else
                    com.PropArea.EndValue[1] = reader.ReadUInt32();
                //画刷类型
                com.PropBrush2.FillStyle = reader.ReadInt32();
                //前景色
                com.PropBrush2.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
                //背景色
                com.PropBrush2.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            }
            if (com.PropArea.AreaCount > 2)
            {
                //结束值
                if (((int)varType & 128) != 0)
                    com.PropArea.EndValue[2] = reader.ReadInt32();
                else
                    com.PropArea.EndValue[2] = reader.ReadUInt32();
                //画刷类型
                com.PropBrush3.FillStyle = reader.ReadInt32();
                //前景色
                com.PropBrush3.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
                //背景色
                com.PropBrush3.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            }
            if (com.PropArea.AreaCount > 3)
            {
                //结束值
                if (((int)varType & 128) != 0)
                    com.PropArea.EndValue[3] = reader.ReadInt32();
                else
                    com.PropArea.EndValue[3] = reader.ReadUInt32();
                //画刷类型
                com.PropBrush4.FillStyle = reader.ReadInt32();
                //前景色
                com.PropBrush4.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
                //背景色
                com.PropBrush4.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            }
            if (com.PropArea.AreaCount > 4)
            {
                //结束值
                if (((int)varType & 128) != 0)
                    com.PropArea.EndValue[4] = reader.ReadInt32();
                else
                    com.PropArea.EndValue[4] = reader.ReadUInt32();
                //画刷类型
                com.PropBrush5.FillStyle = reader.ReadInt32();
                //前景色
                com.PropBrush5.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
                //背景色
                com.PropBrush5.BackColor = DataConvert.IntToColor(reader.ReadInt32());
            }
            #endregion

            #region 刻度字体

            //刻度字体
            string name = StringProcess.ReadString(reader);
            // The font is stored as a name, a single-precision size and a style integer, read in
            // that order before the Font is built.
            float size = reader.ReadSingle();
            FontStyle style = DataConvert.IntToFontStyle(reader.ReadInt32());
            com.PropScale.PropFont.Font = new Font(name, size, style);
            #endregion
        }
        #endregion
    }
}
