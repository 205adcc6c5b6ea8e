/*
 * Serializes a data sampling view into the binary format, after the base component data. It writes
 * a version number, a row height measured from the component's fonts, the title and selected row
 * colors, the font set, the sampling's table index, then one record per column. The field order
 * must match what SF_DataSamplingViewUncompiler reads back. GetObjectID reports the fixed type
 * code 64 for every component passed in.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler {
	/// <summary>
	/// SF_DataSamplingViewCompiler 的摘要描述。
	/// </summary>
	public class SF_DataSamplingViewCompiler : SF_ComponentCompiler {
		/// <summary>
		/// Written first by Compiler; the uncompiler reads the font data as a multi-font block for
		/// versions above 1000 and as a single font otherwise.
		/// </summary>
		private const int _Version = 1001;
		private const int _ID = 64;
		public SF_DataSamplingViewCompiler() {
		}

		public override int GetObjectID(BaseComponent c) {
			return _ID;
		}

		//取得所有字体中最高的高度，并加上6个象素做为列高度
		private int GetRowHeight(Prop_MultiFont fonts) {
			// The 1x1 bitmap only supplies a Graphics object for text measurement, and both are
			// disposed before returning.
			Bitmap bitmap = new Bitmap(1, 1);
			Graphics g = Graphics.FromImage(bitmap);
			float maxHeight = 0;
			// The shared GenericTypographic instance is cloned so that adding NoWrap does not
			// change it for other users.
			StringFormat sf = (StringFormat)(StringFormat.GenericTypographic.Clone());
			sf.FormatFlags |= StringFormatFlags.NoWrap;
			SizeF sz;
			foreach(Font f in fonts.Fonts) {
				// Measuring one "0" with unlimited width gives a single line's height. For
				// example, fonts measuring 14.2 and 18.7 give a maximum of 24.7 after the 6-pixel
				// padding, which rounds to 25.
				sz = g.MeasureString("0", f, Int32.MaxValue, sf);
				sz.Height += 6;
				if(sz.Height > maxHeight) maxHeight = sz.Height;
			}
			g.Dispose();
			bitmap.Dispose();
			// With an empty font list maxHeight stays 0, so a row height of 0 is written.
			return Convert.ToInt32(maxHeight);
		}

		public override void Compiler(BaseComponent c, DataSet resData, Stream stream) {
			base.Compiler(c, resData, stream);
			SF_DataSamplingView aComponent = (SF_DataSamplingView)c;
			// The writer is not disposed, so the caller's stream is left open.
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(_Version);
			writer.Write(GetRowHeight(aComponent.PropFonts));
			writer.Write(DataConvert.ColorToInt(aComponent.PropDataSampling.TitleRowColor.ForeColor));
			writer.Write(DataConvert.ColorToInt(aComponent.PropDataSampling.TitleRowColor.BackColor));
			// Selected row colors are written background first, the reverse of the title row; the
			// uncompiler reads them in this same order.
			writer.Write(DataConvert.ColorToInt(aComponent.PropDataSampling.SelectRowColor.BackColor));
			writer.Write(DataConvert.ColorToInt(aComponent.PropDataSampling.SelectRowColor.ForeColor));
			CompilerHelper.WriterMultiFont(writer, resData, aComponent.PropFonts);

			DataTable dtSamplingTable = resData.Tables["SamplingTable"];
			// The component holds the sampling as a Guid, but the binary stores that row's Index
			// from the SamplingTable in the resource data set.
			DataRow[] samplingRows = dtSamplingTable.Select("Guid = '"+aComponent.PropDataSampling.SamplingTag.ToString() +"'");
			if(samplingRows.Length > 0) {
				writer.Write((int)samplingRows[0]["Index"]);
			}
			else {
				// When no SamplingTable row matches the Guid, index 0 is written.
				writer.Write(0);
			}
			// The column count comes before the records so the reader knows how many to read.
			writer.Write(aComponent.PropDataSampling.ColumnStructure.Count);
			foreach(SamplingColumnStructure s in aComponent.PropDataSampling.ColumnStructure) {
				writer.Write((int)s.FieldType);
				writer.Write((int)s.DateFormat);
				writer.Write((int)s.TimeFormat);
				writer.Write(s.DataIndex);
				writer.Write(s.FieldWidth);
				writer.Write(DataConvert.ColorToInt(s.ColumnColor.ForeColor));
				writer.Write(DataConvert.ColorToInt(s.ColumnColor.BackColor));
				writer.Write((int)s.DataFormat);
				writer.Write(s.DotSite);
				// Title texts are written as a count followed by each string.
				writer.Write(s.TitleRow.Text.Length);
				foreach(string sTemp in s.TitleRow.Text){
					StringProcess.WriteString(writer, sTemp);
				}
			}
		}
	}
}
