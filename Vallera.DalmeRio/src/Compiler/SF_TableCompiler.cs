/*
 * Writes a table component's binary settings after the base component data. The order is a
 * version, text fore and back colors with transparency, the line color, then the column count
 * followed by one int width per column, and the row count followed by one int height per row.
 * Sizes come from SF_Table, either split evenly across the table's width or height or taken from
 * its stored width and height lists through GetSizeList.
 */
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_TableCompiler : SF_ComponentCompiler
	{

		public SF_TableCompiler()
		{
		}

        /// <summary>
        /// Object ID that GetObjectID reports for every table component.
        /// </summary>
        private const int _ID = 83; 

        public override int GetObjectID(Vallera.DalmeRio.Component.BaseComponent c)
        {
            return SF_TableCompiler._ID;
        }

        /// <summary>
        /// Written first after the base data so a reader can tell which layout follows.
        /// </summary>
        private const int _Version = 1000; 

        public override void Compiler(Vallera.DalmeRio.Component.BaseComponent c, DataSet resData, Stream stream)
        {
            base.Compiler(c, resData, stream);

            SF_Table vSF_Table = (SF_Table)c;
            CompileWriter vWriter = new CompileWriter(stream);

            vWriter.Write(SF_TableCompiler._Version);

            vWriter.Write(vSF_Table.PropText.ForeColor);
            vWriter.Write(vSF_Table.PropText.BackColor);
            vWriter.Write(vSF_Table.PropText.BackTransparent);

            vWriter.Write(vSF_Table.PropTable.LineColor);

            // The count goes before the widths so a reader knows how many ints to read next.
            vWriter.Write(vSF_Table.PropTable.ColumnCount);
            ArrayList vWidthArray = new ArrayList();

            // Picks equal columns across Width or the per-column entries in PropWidth. Each list
            // entry is cast to int in the foreach, so a non-int entry throws.
            if (vSF_Table.PropTable.IsEqualColumnSize)
                vWidthArray = vSF_Table.GetEqualSize(vSF_Table.Width, vSF_Table.PropTable.ColumnCount);
            else
                vWidthArray = vSF_Table.GetSizeList(vSF_Table.PropWidth, vSF_Table.Width);

            foreach (int vWidth in vWidthArray)
                vWriter.Write(vWidth);

            vWriter.Write(vSF_Table.PropTable.RowCount);
            ArrayList vHeightArray = new ArrayList();

            // Same choice for rows, using Height and PropHeight.
            if (vSF_Table.PropTable.IsEqualRowSize)
                vHeightArray = vSF_Table.GetEqualSize(vSF_Table.Height, vSF_Table.PropTable.RowCount);
            else
                vHeightArray = vSF_Table.GetSizeList(vSF_Table.PropHeight, vSF_Table.Height);

            foreach (int vHeight in vHeightArray)
                vWriter.Write(vHeight);
        }
	}
}
