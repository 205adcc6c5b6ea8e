/*
 * Writes a bar graph component's settings into a binary stream as a fixed sequence of primitive
 * values, after whatever the base compiler writes. Compiler emits a version, the bar direction and
 * the read tag. It then writes the normal range with its filled and unfilled brushes, the alarm
 * range with its guard brushes, and the target settings with a pen. Range and target constants go
 * through WriterConstant, which picks their encoding from the data type of the read tag looked up
 * in resData. The order of the writes is the record layout, so changing that order changes the
 * format.
 */
using System;
using System.Data;
using System.IO;

using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_BarGraphCompiler : SF_ComponentCompiler
	{
        /// <summary>
        /// Written first in the record, ahead of all bar graph fields.
        /// </summary>
        const int _Version = 1000;
        const int _ID = 22; // SF_TYPEID_BAR_GRAPH

		public SF_BarGraphCompiler()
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
            // The base compiler writes its own part to the same stream first, so the bar graph
            // fields come after it.
            base.Compiler(c, resData, stream);
            
            // This is a direct cast, so a component that is not an SF_BarGraph throws
            // InvalidCastException here, before any bar graph field is written.
            SF_BarGraph graph = (SF_BarGraph) c;
        
            BinaryWriter writer = new BinaryWriter(stream);

            // Only the read tag's data type is looked up here, and it sets the encoding of every
            // constant below, including the alarm and target constants.
            DataTypes link_VarType = DataConvert.GetVarDataType(graph.PropReadTag.ID, resData);
            
            writer.Write(_Version);
            // The direction enum is stored as its int value.
            writer.Write((int)graph.PropBarGraph.BarGraphDirec);
            // Variable references are stored as integers mapped from their GUIDs through resData.
            writer.Write(DataConvert.VarGuidToInt(graph.PropReadTag.ID, resData));

            // Normal Set
            writer.Write(graph.NormalnNmberRange.MaxType);
            writer.Write(graph.NormalnNmberRange.MinType);
            // For both constants and variable references, Max is written before Min, matching the
            // MaxType-then-MinType order above.
            WriterConstant(writer, link_VarType, graph.NormalnNmberRange.Max_Constant);
            WriterConstant(writer, link_VarType, graph.NormalnNmberRange.Min_Constant);
            writer.Write(DataConvert.VarGuidToInt(graph.NormalnNmberRange.MaxVarID.ID, resData));
            writer.Write(DataConvert.VarGuidToInt(graph.NormalnNmberRange.MinVarID.ID, resData));

            // Each brush is stored as foreground colour, background colour, then fill style, with
            // the filled brush before the unfilled one.
            writer.Write(DataConvert.ColorToInt(graph.PropFillBrush.ForeColor));
            writer.Write(DataConvert.ColorToInt(graph.PropFillBrush.BackColor));
            writer.Write(graph.PropFillBrush.FillStyle);
            writer.Write(DataConvert.ColorToInt(graph.PropNotFillBrush.ForeColor));
            writer.Write(DataConvert.ColorToInt(graph.PropNotFillBrush.BackColor));
            writer.Write(graph.PropNotFillBrush.FillStyle);

            // Alarm Set
            writer.Write(Convert.ToInt32(graph.PropBarGraph.WarningIsUse));
            writer.Write(graph.AlarumNumberRange.MaxType);
            writer.Write(graph.AlarumNumberRange.MinType);
            WriterConstant(writer, link_VarType, graph.AlarumNumberRange.Max_Constant);
            WriterConstant(writer, link_VarType, graph.AlarumNumberRange.Min_Constant);
            writer.Write(DataConvert.VarGuidToInt(graph.AlarumNumberRange.MaxVarID.ID, resData));
            writer.Write(DataConvert.VarGuidToInt(graph.AlarumNumberRange.MinVarID.ID, resData));
            writer.Write(DataConvert.ColorToInt(graph.PropOverguardBrush.ForeColor));
            writer.Write(DataConvert.ColorToInt(graph.PropOverguardBrush.BackColor));
            writer.Write(graph.PropOverguardBrush.FillStyle);
            writer.Write(DataConvert.ColorToInt(graph.PropLowguardBrush.ForeColor));
            writer.Write(DataConvert.ColorToInt(graph.PropLowguardBrush.BackColor));
            writer.Write(graph.PropLowguardBrush.FillStyle);

            // Target Set
            writer.Write(Convert.ToInt32(graph.PropBarGraph.TargetIsUse));
            // The target has a single constant and a single variable, whereas each range carries
            // both a max and a min.
            writer.Write(graph.PropBarGraph.TargetType);
            WriterConstant(writer, link_VarType, graph.PropBarGraph.Target_Constant);
            writer.Write(DataConvert.VarGuidToInt(graph.PropBarGraph.Target_ReadVarID.ID, resData));
            writer.Write(DataConvert.ColorToInt(graph.PropPen.ForeColor));
            writer.Write(DataConvert.ColorToInt(graph.PropPen.BackColor));
            // The pen style is stored as its int value, followed by the pen width.
            writer.Write((int)graph.PropPen.Style);
            writer.Write(graph.PropPen.Width);
        }

        #endregion

        /// <summary>
        /// Writes a decimal constant as 4 bytes in the form the linked variable's type calls for: a
        /// float for Float, a uint when the Signed flag bit is clear, and an int otherwise. The
        /// integer casts truncate any fraction toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
        /// </summary>
        void WriterConstant(BinaryWriter writer, DataTypes type, decimal value)
        {
            if (type == DataTypes.Float)
            {
                writer.Write((float)value);
                return;
            }

            // A type whose Signed flag bit is clear is written as unsigned.
            if ((type & DataTypes.Signed) == 0)
            {
                switch (type)
                {
                    case DataTypes.Byte:
                    case DataTypes.Word:
                    case DataTypes.DWord:
                        {
                            // Byte, Word and DWord are all clamped to the range 0 to
                            // uint.MaxValue, whatever their own width, so a value of -5 is written
                            // as 0.
                            if (value < 0)
                            {
                                value = 0;
                            }

                            if (value > (decimal)(uint.MaxValue))
                            {
                                value = (decimal)uint.MaxValue;
                            }
                            break;
                        }
                }
                writer.Write((uint)value);
            }
            else
            {
                switch (type)
                {
                    case DataTypes.Char:
                    case DataTypes.Int:
                    case DataTypes.Long:
                        {
                            // Char, Int and Long are all clamped to the int range, so 3000000000
                            // for an Int is written as 2147483647.
                            if (value < int.MinValue)
                            {
                                value = int.MinValue;
                            }

                            if (value > int.MaxValue)
                            {
                                value = (decimal)int.MaxValue;
                            }
                            break;
                        }
                }
                writer.Write((int)value);
            }
        }
    }
}
