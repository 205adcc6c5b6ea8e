/*
 * Writes the settings shared by every component into the binary output, right after what the base
 * compiler writes. Derived compilers call this first and then add their own fields. The order is:
 * horizontal and vertical offset bindings with Left and Top, then the visibility and enable
 * bindings, blink speed, border, colors and the scan cycle. For visibility and enable, the min and
 * max limits are written in the bound variable's data type. If a binding is unused, two zero
 * Int32s are written in its place. WriterConstant clamps each limit to the range of its type and
 * always writes exactly four bytes.
 */
using System;
using System.IO;
using System.Data;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// 通用组件编译器
    /// </summary>
    public class SF_ComponentCompiler : BaseComponentCompiler
    {
        private const int _Version = 1000;
        private const int _ID = 16;
        /// <summary>
        /// Holds the component of the current Compiler call. It is reassigned on every call.
        /// </summary>
        private SF_Component _component;

        /// <summary>
        /// 通用组件编译器
        /// </summary>
        public SF_ComponentCompiler()
        {

        }

        /// <summary>
        /// 编译指定图素
        /// </summary>
        /// <param name="c">图素对象</param>
        /// <param name="resData">资源的上下文</param>
        /// <param name="stream">目标流</param>
        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            //调用基础组件的编译函数
            base.Compiler(c, resData, stream);

            DataTypes type;

            // Everything after this line expects c to be an SF_Component. Any other type gives
            // null here, and the next property access throws.
            _component = c as SF_Component;

            // The writer is not disposed, so the stream stays open for the fields that derived
            // compilers add after this method returns.
            BinaryWriter writer = new BinaryWriter(stream);

            // Horizontal offset: the use flag as 0 or 1, the index of the bound variable, then
            // Left as the base position.
            writer.Write(Convert.ToInt32(_component.PropMoveOffset.H_IsUse));
            writer.Write(DataConvert.VarGuidToInt(_component.PropMoveOffset.H_VarTag.ID, resData));
            writer.Write(_component.Left);
            // Vertical offset uses the same three-field layout, with Top as the base position.
            writer.Write(Convert.ToInt32(_component.PropMoveOffset.V_IsUse));
            writer.Write(DataConvert.VarGuidToInt(_component.PropMoveOffset.V_VarTag.ID, resData));
            writer.Write(_component.Top);
            writer.Write(Convert.ToInt32(_component.PropVisible.IsUse));
            writer.Write(DataConvert.VarGuidToInt(_component.PropVisible.Tag.ID, resData));

            // Both paths write eight bytes. WriterConstant writes 4 bytes for each limit, and the
            // else branch writes two zero Int32s. The record size therefore does not depend on the
            // flag.
            if (_component.PropVisible.IsUse)
            {
                // The variable's data type decides how MinValue and MaxValue are encoded.
                type = DataConvert.GetVarDataType(_component.PropVisible.Tag.ID, resData);
                WriterConstant(writer, type, _component.PropVisible.MinValue);
                WriterConstant(writer, type, _component.PropVisible.MaxValue);
            }
            else
            {
                writer.Write(0);
                writer.Write(0);
            }
            writer.Write(Convert.ToInt32(_component.PropVisible.Visible));
            writer.Write(Convert.ToInt32(_component.PropEnable.IsUse));
            writer.Write(DataConvert.VarGuidToInt(_component.PropEnable.VarTag.ID, resData));

            // Same layout as the visibility block: four bytes per limit, or two zeros when the
            // binding is not used.
            if (_component.PropEnable.IsUse)
            {
                type = DataConvert.GetVarDataType(_component.PropEnable.VarTag.ID, resData);
                WriterConstant(writer, type, _component.PropEnable.MinValue);
                WriterConstant(writer, type, _component.PropEnable.MaxValue);
            }
            else
            {
                writer.Write(0);
                writer.Write(0);
            }
            writer.Write(Convert.ToInt32(_component.PropEnable.Enabled));
            // The blink speed enum is written as its underlying int.
            writer.Write((int)_component.PropGlisten.Speed);
            writer.Write(_component.PropBorder.BorderStyle);
            writer.Write(DataConvert.ColorToInt(_component.PropBorder.BorderColor));
            writer.Write(DataConvert.ColorToInt(_component.PropBorder.BorderLight));
            writer.Write(DataConvert.ColorToInt(_component.PropBorder.BorderDark));
            writer.Write(DataConvert.ColorToInt(_component.BackColor));
            writer.Write(Convert.ToInt32(_component.Visible));
			writer.Write(1);
			// The scan cycle is the last shared field. Derived compilers' data follows it.
			writer.Write(_component.PropScanCycle.Cycle);
        }

        /// <summary>
        /// Float is checked first because it is written as a 4-byte single, and no clamping is
        /// applied.
        /// </summary>
        private void WriterConstant(BinaryWriter writer, DataTypes type, decimal value)
        {
            if (type == DataTypes.Float)
            {
                writer.Write((float)value);
                return;
            }
            // Any type without the Signed flag takes the unsigned path. For example, Byte with 300
            // is clamped to 255, and Byte with -5 becomes 0.
            if ((type & DataTypes.Signed) == 0)
            {
                //无符号的整数转换
                switch (type)
                {
                    case DataTypes.Byte:
                        if (value < 0)
                        {
                            value = 0;
                        }
                        if (value > 255)
                        {
                            value = 255;
                        }
                        break;
                    case DataTypes.Word:
                        if (value < 0)
                        {
                            value = 0;
                        }
                        if (value > 65535)
                        {
                            value = 65535;
                        }
                        break;
                    case DataTypes.DWord:
                        if (value < 0)
                        {
                            value = 0;
                        }
                        if (value > 0xffffffff)
                        {
                            value = 0xffffffff;
                        }
                        break;
                }
                // Converting decimal to UInt32 drops the fraction, so 12.7 is written as 12. An
                // unsigned type not listed above is not clamped, so a value outside the UInt32
                // range makes this cast throw OverflowException.
                writer.Write((UInt32)value);
                return;
            }

            //处理然整数转换
            switch (type)
            {
                case DataTypes.Char:
                    if (value < -128)
                    {
                        value = -128;
                    }
                    if (value > 127)
                    {
                        value = 127;
                    }
                    break;
                // Int is clamped to the 16-bit range, -32768 to 32767.
                case DataTypes.Int:
                    if (value < Int16.MinValue)
                    {
                        value = Int16.MinValue;
                    }
                    if (value > Int16.MaxValue)
                    {
                        value = Int16.MaxValue;
                    }
                    break;
                // Long is clamped to the 32-bit range.
                case DataTypes.Long:
                    if (value < Int32.MinValue)
                    {
                        value = Int32.MinValue;
                    }
                    if (value > Int32.MaxValue)
                    {
                        value = Int32.MaxValue;
                    }
                    break;
            }
            // Every signed type is written as four bytes. For example, Char with -200 is clamped
            // to -128 and written as an Int32.
            writer.Write((Int32)value);
        }
    }
}
