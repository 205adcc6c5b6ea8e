/*
 * Rebuilds an SF_Table from its compiled stream. The base class first reads the common component
 * data. Then this code reads a version number, the text colours and transparency, the line colour,
 * a column count followed by that many widths, and a row count followed by that many heights. The
 * reads are sequential, so their order must match the order in which the data was written.
 */
using System.Data;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
    [ComponentChecked("SF_Table")]
    public class SF_TableUncompiler : SF_ComponentUncompiler
    {
        public SF_TableUncompiler()
        {
        }
        protected override BaseComponent OnCreateComponent()
        {
            return new SF_Table();
        }
        protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            base.OnUncompiler(project, c, ds, stream, id);
            SF_Table table = (SF_Table)c;
            CompileReader reader = new CompileReader(stream);
            int version = reader.ReadInt32();
            table.PropText.ForeColor = reader.ReadColor();
            table.PropText.BackColor = reader.ReadColor();
            table.PropText.BackTransparent = reader.ReadBoolean();
            table.PropTable.LineColor = reader.ReadColor();
            // New lists are created so that the widths and heights read below replace any earlier
            // values instead of being added after them.
            table.PropWidth = new System.Collections.ArrayList();
            table.PropHeight = new System.Collections.ArrayList();
            // Each count is stored before its loop because the loop bound reads it back. For
            // example, a column count of 2 reads two Int32 widths.
            table.PropTable.ColumnCount = reader.ReadInt32();
            for (int i = 0; i < table.PropTable.ColumnCount; i++)
            {
                table.PropWidth.Add(reader.ReadInt32());
            }
            table.PropTable.RowCount = reader.ReadInt32();
            for (int i = 0; i < table.PropTable.RowCount; i++)
            {
                table.PropHeight.Add(reader.ReadInt32());
            }
        }
    }
}
