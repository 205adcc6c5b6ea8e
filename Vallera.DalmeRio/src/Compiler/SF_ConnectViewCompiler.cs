/*
 * Writes a connect-view component as binary data to the stream, after the base class has written
 * its own part. The order is: version, authority, row height, six colors, the font set, then a
 * column count and, for each column, its data index, width and a count-prefixed list of name
 * strings. GetObjectID always returns 68, which tags the data with this component type. Whatever
 * reads it back must read the fields in exactly this order.
 */
using System;
using System.Data;
using System.IO;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_ConnectViewCompiler : SF_ComponentCompiler
	{
		#region private field

		const int _Version = 1001;
		const int _ID      = 68;

		#endregion

		public SF_ConnectViewCompiler(){}

		public override int GetObjectID(Vallera.DalmeRio.Component.BaseComponent c )
		{
			return _ID;
		}

		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler (c, resData, stream);

            SF_ConnectView sfc = (SF_ConnectView)c;

            //Data
            BinaryWriter writer = new BinaryWriter(stream);

            //version
            writer.Write(_Version);
            writer.Write(sfc.PropAuthority);

            //View컬럼설정
            writer.Write(sfc.PropConnectView.RowHeight);
            writer.Write(DataConvert.ColorToInt(sfc.PropConnectView.TitleColor.ForeColor));
            writer.Write(DataConvert.ColorToInt(sfc.PropConnectView.TitleColor.BackColor));
            writer.Write(DataConvert.ColorToInt(sfc.PropConnectView.MainColor.ForeColor));
            writer.Write(DataConvert.ColorToInt(sfc.PropConnectView.MainColor.BackColor));
            // For the selected row the background color is written before the foreground color,
            // which is the reverse of the title and main pairs; a reader must follow this order.
            writer.Write(DataConvert.ColorToInt(sfc.PropConnectView.SelectColor.BackColor));
            writer.Write(DataConvert.ColorToInt(sfc.PropConnectView.SelectColor.ForeColor));

			CompilerHelper.WriterMultiFont( writer, resData, sfc.PropFonts );

            // Each count is written before its items so that a reader knows how many to read. For
            // example, two columns with three names each give 2, then for each column its index,
            // its width, 3 and three strings.
            writer.Write(sfc.PropConnectView.ColumnStructures.Count);
            foreach (ConnectColumnStructure column in sfc.PropConnectView.ColumnStructures)
            {
                // DataIndex is cast to int, so it takes 4 bytes in the stream.
                writer.Write((int)column.DataIndex);
                writer.Write(column.ColumnWidth);
                writer.Write(column.ColumnName.Text.Length);
                foreach (String s in column.ColumnName.Text)
                {
                    StringProcess.WriteString(writer, s);
                }
            }
        }
	}
}
