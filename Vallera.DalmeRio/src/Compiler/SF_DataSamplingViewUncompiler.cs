/*
 * Rebuilds a data sampling view from the binary written by SF_DataSamplingViewCompiler.
 * OnCreateComponent supplies an empty component, and OnUncompiler reads the fields back in their
 * written order after the base component data. The stored version chooses between a single-font
 * and a multi-font layout. The stored sampling index is mapped back to its Guid through the data
 * set's SamplingTable. The column records replace the component's column list completely.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler {
	/// <summary>
	/// SF_DataSamplingViewUncompiler 的摘要描述。
	/// </summary>
	public class SF_DataSamplingViewUncompiler : SF_ComponentUncompiler {
		public SF_DataSamplingViewUncompiler() {
		}

		protected override BaseComponent OnCreateComponent() {
			return new SF_DataSamplingView();
		}
		
		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id) {
			base.OnUncompiler(project, c, ds, stream, id);
			SF_DataSamplingView aComponet = c as SF_DataSamplingView;
			BinaryReader reader = new BinaryReader(stream);
			// Versions up to 1000 hold one font as name, size and style; later versions use the
			// multi-font block that the compiler writes with version 1001.
			int version = reader.ReadInt32();
			// The row height measured at compile time is stored on the sampling property as read,
			// not recomputed from the fonts.
			aComponet.PropDataSampling.RowHeight = reader.ReadInt32();
			aComponet.PropDataSampling.TitleRowColor.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			aComponet.PropDataSampling.TitleRowColor.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			aComponet.PropDataSampling.SelectRowColor.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			aComponet.PropDataSampling.SelectRowColor.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			if(version <= 1000) {
				string fontName = StringProcess.ReadString(reader);
				float fontSize = reader.ReadSingle();
				FontStyle fontStyle = DataConvert.IntToFontStyle(reader.ReadInt32());
				// The single stored font is applied to every font of the component.
				aComponet.PropFonts.SetAllFont(new Font(fontName, fontSize, fontStyle));
			}
			else {
				UncompilerHelper.ReadMultiFont(reader, aComponet.PropFonts);
			}

			int dataSamplingIndex = reader.ReadInt32();
			DataTable dtSamplingTable = ds.Tables["SamplingTable"];
			// This reverses the compiler's Guid-to-Index lookup. An index with no matching row
			// leaves the binding as Guid.Empty, which SF_DataSamplingViewChecked reports as
			// unbound.
			DataRow[] samplingRows = dtSamplingTable.Select("Index = "+dataSamplingIndex);
			if(samplingRows.Length == 0) {
				aComponet.PropDataSampling.SamplingTag = Guid.Empty;
			}
			else {
				aComponet.PropDataSampling.SamplingTag = new Guid((string)samplingRows[0]["Guid"]);
			}
			int dataColumnCount = reader.ReadInt32();
			// A new list discards any columns the created component already held.
			aComponet.PropDataSampling.ColumnStructure = new System.Collections.ArrayList();
			for(int i=0; i<dataColumnCount; i++) {
				SamplingColumnStructure sampling = new SamplingColumnStructure();
				sampling.FieldType = (ColumnType)reader.ReadInt32();
				sampling.DateFormat = (DateType)reader.ReadInt32();
				sampling.TimeFormat = (TimeType)reader.ReadInt32();
				sampling.DataIndex = reader.ReadInt32();
				sampling.FieldWidth = reader.ReadInt32();
				sampling.ColumnColor.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
				sampling.ColumnColor.BackColor = DataConvert.IntToColor(reader.ReadInt32());
				sampling.DataFormat = (DataType) reader.ReadInt32();
				sampling.DotSite = reader.ReadInt32();
				int TitleRowCount = reader.ReadInt32();
				// Title strings are stored by position into the new column's existing
				// TitleRow.Text array rather than replacing the array.
				for( int j=0; j<TitleRowCount; j++) {
					sampling.TitleRow.Text[j] = StringProcess.ReadString(reader);
				}
				aComponet.PropDataSampling.ColumnStructure.Add(sampling);
			}
		}
	}
}
