/*
 * Serializes an alarm view component into a binary stream, following the common component data
 * that the base compiler writes first. The component is cast to SF_AlarmView. Then come a version,
 * a row height measured from the content fonts, title and content colors and display options, and
 * one record per field with its width, type and texts in language-table order. Colors pass through
 * DataConvert.ColorToInt, and fonts and strings go through CompilerHelper and StringProcess with
 * the same resource DataSet.
 */
namespace Vallera.DalmeRio.Compiler
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Vallera.DalmeRio;
    using Vallera.DalmeRio.Component;
    using Vallera.DalmeRio.Property;

    public class SF_AlarmViewCompiler : SF_ComponentCompiler
    {
        private const int _ID = 0x35;
        private const int _Version = 0x3ec;

        public SF_AlarmViewCompiler() : base()
        {
        }

        /// <summary>
        /// Returns the same identifier for every component passed in.
        /// </summary>
        public override int GetObjectID(BaseComponent c)
        {
            return _ID;
        }

        /// <summary>
        /// Measures "0" in each font on a throwaway 1x1 bitmap, adds 6 to each height and keeps the
        /// largest; with no fonts the result is 0.
        /// </summary>
        private int GetRowHeight(Prop_MultiFont font)
        {
            Bitmap image = new Bitmap(1, 1);
            Graphics graphics = Graphics.FromImage(image);
            float maxHeight = 0f;
            StringFormat format = (StringFormat) StringFormat.GenericTypographic.Clone();
            format.FormatFlags |= StringFormatFlags.NoWrap;
            foreach (System.Drawing.Font oneFont in font.Fonts)
            {
                SizeF size = graphics.MeasureString("0", oneFont, int.MaxValue, format);
                size.Height += 6f;
                if (size.Height > maxHeight)
                {
                    maxHeight = size.Height;
                }
            }
            graphics.Dispose();
            image.Dispose();
            // Convert.ToInt32 rounds to nearest, so measured heights of 14.4 and 17.6 become 20.4
            // and 23.6, giving 24.
            return Convert.ToInt32(maxHeight);
        }

        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            SF_AlarmView view = (SF_AlarmView) c;
            // The order of the writes below is the stream layout, so moving or dropping one shifts
            // every later value.
            base.Compiler(c, resData, stream);
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(_Version);
            writer.Write(this.GetRowHeight(view.PropViewContent.Fonts));
            writer.Write(view.PropTitleText._propBrush.FillStyle);
            writer.Write(DataConvert.ColorToInt(view.PropTitleText._propBrush.ForeColor));
            writer.Write(DataConvert.ColorToInt(view.PropTitleText._propBrush.BackColor));
            writer.Write(DataConvert.ColorToInt(view.PropTitleText._foreColor));
            CompilerHelper.WriterMultiFont(writer, resData, view.PropViewContent.Fonts);
            writer.Write(view.PropViewContent.TextBrush.FillStyle);
            writer.Write(DataConvert.ColorToInt(view.PropViewContent.TextBrush.ForeColor));
            writer.Write(DataConvert.ColorToInt(view.PropViewContent.TextBrush.BackColor));
            writer.Write(DataConvert.ColorToInt(view.PropViewContent.SelectForeColor));
            writer.Write(DataConvert.ColorToInt(view.PropViewContent.SelectBackColor));
            // No count is written before these colors, so their number comes only from the
            // collection itself.
            foreach (Color color in view.PropViewContent.ForeColor)
            {
                writer.Write(DataConvert.ColorToInt(color));
            }
            writer.Write(0x1);
            writer.Write(DataConvert.ColorToInt(view.PropViewContent.LineColor));
            writer.Write((int) view.PropViewContent.LineStyle);
            writer.Write((int) view.PropViewContent.Filter);
            writer.Write(view.PropViewContent.GroupFilter);
            writer.Write(view.PropViewContent.GroupConstant);
            writer.Write(DataConvert.VarGuidToInt(view.PropViewContent.GroupTag, resData));
            writer.Write(view.PropViewContent.DateFormat);
            writer.Write(view.PropViewContent.TimeFormat);
            DataTable table = resData.Tables["LanguageTable"];
            writer.Write(view.PropFields.Count);
            foreach (Prop_Field field in view.PropFields)
            {
                writer.Write(field.Width);
                writer.Write((int) field.FieldType);
                // The language count precedes each field's texts.
                writer.Write(table.Rows.Count);
                string[] sArray = new string[table.Rows.Count];
                foreach (DataRow current in table.Rows)
                {
                    int oriIndex = (int) current["OriginalIndex"];
                    int index = (int) current["Index"];
                    // Texts are stored by OriginalIndex but written in Index order, so Index
                    // values must cover 0 to Count-1 once each.
                    sArray[index] = field.Text.Text[oriIndex];
                }
                foreach (string text in sArray)
                {
                    StringProcess.WriteString(writer, text);
                }
            }
        }
    }
}
