/*
 * Serializes a trend graph component into a binary stream. GetObjectID reports the fixed type ID
 * 57. Compiler lets the base class write its part first, then appends a version number, the
 * general chart settings, the X axis, the Y axis, a curve count, the trend tag index and one
 * record per curve. Colours and tag GUIDs become integers through DataConvert, which uses resData
 * to look up tags. Whatever reads this stream must take the fields in exactly this order.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// Trend Graph编译器
    /// </summary>
    public class SF_TrendGraphCompiler : SF_ComponentCompiler
    {
        /// <summary>
        /// Written right after the base class data. Change it whenever the field layout below
        /// changes.
        /// </summary>
        private const int _Version = 1001;
        public SF_TrendGraphCompiler()
            : base()
        {
        }

        /// <summary>
        /// Returns the same constant for every component, whatever c holds.
        /// </summary>
        public override int GetObjectID(BaseComponent c)
        {
            return _ID;
        }
        private const int _ID = 57;
        /// <summary>
        /// c must be an SF_TrendGraph, or the cast throws InvalidCastException. resData must hold
        /// the tag data that DataConvert looks up and a "SamplingTable" table. Fields go to the
        /// stream at its current position, after the base class output.
        /// </summary>
        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            base.Compiler(c, resData, stream);
            SF_TrendGraph curve = (SF_TrendGraph)c;
            // Disposing a BinaryWriter also closes the stream under it, so this writer is left
            // undisposed and the caller's stream stays usable.
            BinaryWriter bw = new BinaryWriter(stream);
            //Version
            bw.Write(_Version);
            // Enums are cast to Int32, so each one takes four bytes whatever its own underlying
            // type is.
            bw.Write((Int32)curve.PropSamplingGeneral.ChartStyle);
            bw.Write(curve.PropSamplingGeneral.MarginLeft);
            bw.Write(curve.PropSamplingGeneral.MarginTop);
            bw.Write(curve.PropSamplingGeneral.MarginRight);
            bw.Write(curve.PropSamplingGeneral.MarginBottom);
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingGeneral.InsideBorder));
            bw.Write(curve.PropSamplingGeneral.InsideBorderThickness);
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingGeneral.ChartBackColor));
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingGeneral.TextColor));
            // The helper decides how many bytes the font data takes, so later fields start where
            // it stops.
            CompilerHelper.WriterMultiFont(bw, resData, curve.PropSamplingGeneral.TextFonts);
            // The upper Y limit is six fields: thickness, line colour, limit type, constant, tag
            // index and the in-use flag. The lower limit after it uses the same layout.
            bw.Write(curve.PropSamplingGeneral.YMaxLimit.Thickness);
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingGeneral.YMaxLimit.LineColor));
            bw.Write(curve.PropSamplingGeneral.YMaxLimit.LimitSet.Type);
            bw.Write(curve.PropSamplingGeneral.YMaxLimit.LimitSet.Constant);
            bw.Write(DataConvert.VarGuidToInt(curve.PropSamplingGeneral.YMaxLimit.LimitSet.Tag.ID, resData));
            // Booleans are stored as Int32 0 or 1, not as BinaryWriter's one-byte bool.
            bw.Write(Convert.ToInt32(curve.PropSamplingGeneral.YMaxLimit.IsUse));
            bw.Write(curve.PropSamplingGeneral.YMinLimit.Thickness);
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingGeneral.YMinLimit.LineColor));
            bw.Write(curve.PropSamplingGeneral.YMinLimit.LimitSet.Type);
            bw.Write(curve.PropSamplingGeneral.YMinLimit.LimitSet.Constant);
            bw.Write(DataConvert.VarGuidToInt(curve.PropSamplingGeneral.YMinLimit.LimitSet.Tag.ID, resData));
            bw.Write(Convert.ToInt32(curve.PropSamplingGeneral.YMinLimit.IsUse));
            // StringProcess.WriteString sets the string's byte layout, not BinaryWriter's own
            // string format.
            StringProcess.WriteString(bw, curve.PropSamplingXAxis.TitleText);
            bw.Write(Convert.ToInt32(curve.PropSamplingXAxis.IsUseTitle));
            bw.Write((Int32)curve.PropSamplingXAxis.LabelStyle);

            // Each axis limit is a triple: limit type, constant value and resolved tag index.
            bw.Write(curve.PropSamplingXAxis.MaxLimit.Type);
            bw.Write(curve.PropSamplingXAxis.MaxLimit.Constant);
            bw.Write(DataConvert.VarGuidToInt(curve.PropSamplingXAxis.MaxLimit.Tag.ID, resData));
            bw.Write(curve.PropSamplingXAxis.MinLimit.Type);
            bw.Write(curve.PropSamplingXAxis.MinLimit.Constant);
            bw.Write(DataConvert.VarGuidToInt(curve.PropSamplingXAxis.MinLimit.Tag.ID, resData));
            bw.Write(curve.PropSamplingXAxis.ValueLength);
            bw.Write(curve.PropSamplingXAxis.DotSet);
            bw.Write(curve.PropSamplingXAxis.TimeInterval.Type);

            // A zero constant interval is written as 1, so the stream never holds a zero interval.
            // For example, Constant 0 writes 1 and Constant 5 writes 5.
            if (curve.PropSamplingXAxis.TimeInterval.Constant == 0)
            {
                bw.Write(1);
            }
            else
            {
                bw.Write(curve.PropSamplingXAxis.TimeInterval.Constant);
            }
            
            bw.Write(DataConvert.VarGuidToInt(curve.PropSamplingXAxis.TimeInterval.Tag.ID, resData));
            bw.Write(curve.PropSamplingXAxis.DateFormat);
            bw.Write(curve.PropSamplingXAxis.TimeFormat);
            bw.Write(Convert.ToInt32(curve.PropSamplingXAxis.IsUseLabel));
            // The major scale is nine fields: length, count, thickness, line colour, in-use flag,
            // grid line thickness, grid line style, grid line colour and grid-enabled flag. The
            // minor scale repeats this layout.
            bw.Write(curve.PropSamplingXAxis.MajorScale.Length);
            bw.Write(curve.PropSamplingXAxis.MajorScale.Count);
            bw.Write(curve.PropSamplingXAxis.MajorScale.Thickness);
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingXAxis.MajorScale.LineColor));
            bw.Write(Convert.ToInt32(curve.PropSamplingXAxis.MajorScale.IsUse));
            bw.Write(curve.PropSamplingXAxis.MajorScale.GridLineThickness);
            bw.Write((Int32)curve.PropSamplingXAxis.MajorScale.GridLineStyle);
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingXAxis.MajorScale.GridLineColor));
            bw.Write(Convert.ToInt32(curve.PropSamplingXAxis.MajorScale.IsUseGridLine));
            bw.Write(curve.PropSamplingXAxis.MinorScale.Length);
            bw.Write(curve.PropSamplingXAxis.MinorScale.Count);
            bw.Write(curve.PropSamplingXAxis.MinorScale.Thickness);
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingXAxis.MinorScale.LineColor));
            bw.Write(Convert.ToInt32(curve.PropSamplingXAxis.MinorScale.IsUse));
            bw.Write(curve.PropSamplingXAxis.MinorScale.GridLineThickness);
            bw.Write((Int32)curve.PropSamplingXAxis.MinorScale.GridLineStyle);
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingXAxis.MinorScale.GridLineColor));
            bw.Write(Convert.ToInt32(curve.PropSamplingXAxis.MinorScale.IsUseGridLine));

            // The Y axis block has no label style, time interval, date format or time format
            // fields, so it is shorter than the X axis block.
            StringProcess.WriteString(bw, curve.PropSamplingYAxis.TitleText);
            bw.Write(Convert.ToInt32(curve.PropSamplingYAxis.IsUseTitle));
            bw.Write(curve.PropSamplingYAxis.MaxLimit.Type);
            bw.Write(curve.PropSamplingYAxis.MaxLimit.Constant);
            bw.Write(DataConvert.VarGuidToInt(curve.PropSamplingYAxis.MaxLimit.Tag.ID, resData));
            bw.Write(curve.PropSamplingYAxis.MinLimit.Type);
            bw.Write(curve.PropSamplingYAxis.MinLimit.Constant);
            bw.Write(DataConvert.VarGuidToInt(curve.PropSamplingYAxis.MinLimit.Tag.ID, resData));
            bw.Write(curve.PropSamplingYAxis.ValueLength);
            bw.Write(curve.PropSamplingYAxis.DotSet);
            bw.Write(Convert.ToInt32(curve.PropSamplingYAxis.IsUseLabel));
            bw.Write(curve.PropSamplingYAxis.MajorScale.Length);
            bw.Write(curve.PropSamplingYAxis.MajorScale.Count);
            bw.Write(curve.PropSamplingYAxis.MajorScale.Thickness);
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingYAxis.MajorScale.LineColor));
            bw.Write(Convert.ToInt32(curve.PropSamplingYAxis.MajorScale.IsUse));
            bw.Write(curve.PropSamplingYAxis.MajorScale.GridLineThickness);
            bw.Write((Int32)curve.PropSamplingYAxis.MajorScale.GridLineStyle);
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingYAxis.MajorScale.GridLineColor));
            bw.Write(Convert.ToInt32(curve.PropSamplingYAxis.MajorScale.IsUseGridLine));
            bw.Write(curve.PropSamplingYAxis.MinorScale.Length);
            bw.Write(curve.PropSamplingYAxis.MinorScale.Count);
            bw.Write(curve.PropSamplingYAxis.MinorScale.Thickness);
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingYAxis.MinorScale.LineColor));
            bw.Write(Convert.ToInt32(curve.PropSamplingYAxis.MinorScale.IsUse));
            bw.Write(curve.PropSamplingYAxis.MinorScale.GridLineThickness);
            bw.Write((Int32)curve.PropSamplingYAxis.MinorScale.GridLineStyle);
            bw.Write(DataConvert.ColorToInt(curve.PropSamplingYAxis.MinorScale.GridLineColor));
            bw.Write(Convert.ToInt32(curve.PropSamplingYAxis.MinorScale.IsUseGridLine));
            // The curve count comes before the trend tag index, but the curve records themselves
            // come after that index.
            bw.Write(curve.PropSamplingSeriesCurve.Curves.Count);
            //T变量
            DataTable samplingTable = resData.Tables["SamplingTable"];
            // The filter matches the Guid column against the tag's GUID text. If the dataset has
            // no "SamplingTable", samplingTable is null and this call throws.
            DataRow[] rowT = samplingTable.Select("Guid='" + curve.PropSamplingGeneral.TrendChartTag.ToString() + "'");

            // Select returns an empty array when nothing matches, so the else branch writes 0. If
            // several rows match, only the first one is used.
            if (rowT != null && rowT.Length > 0)
            {
                // Unboxing with (Int32) works only if the Index column holds Int32 values; any
                // other stored type throws InvalidCastException.
                bw.Write((Int32)rowT[0]["Index"]);
            }
            else
            {
                bw.Write(0);
            }

            // Each curve writes thirteen fields in collection order, and their number must equal
            // the count written earlier.
            foreach (CurveStructure cc in curve.PropSamplingSeriesCurve.Curves)
            {
                // The curve's tag GUID is turned into an integer through resData, the same way as
                // the axis limit tags.
                bw.Write(DataConvert.VarGuidToInt(cc.XYChartTag.ID, resData));
                bw.Write(cc.TrendIndex);
                bw.Write((Int32)cc.ChartTypes);
                bw.Write((Int32)cc.LineStyle);
                bw.Write(cc.Thickness);
                bw.Write(DataConvert.ColorToInt(cc.LineColor));
                bw.Write(Convert.ToInt32(cc.IsDrawLine));
                bw.Write((Int32)cc.PointStyle);
                bw.Write(DataConvert.ColorToInt(cc.PointColor));
                bw.Write(cc.PointWidth);
                bw.Write(cc.PointHeight);
                bw.Write(Convert.ToInt32(cc.PointIsSpread));
                bw.Write(Convert.ToInt32(cc.IsDrawPoints));
            }
        }
    }
}
