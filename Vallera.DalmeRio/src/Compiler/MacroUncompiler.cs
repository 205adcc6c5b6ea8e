/*
 * Reads Project\MacroSrc.dat and appends each stored ID and macro text to MacroSourceTable,
 * restoring the IDs issued when the sources were added. Existing rows are not cleared. The version
 * is read but does not change the layout. Nothing is loaded if the file is absent.
 */
using System.IO;
using System.Data;



using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;

using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// Summary description for MacroUncompiler.
    /// </summary>
    internal class MacroUncompiler
    {
        private MacroUncompiler()
        {

        }

        private static void Uncompiler_1000v(int version, DataSet dataset, Project.IProject project, BinaryReader reader)
        {

            DataTable macroSourceTableDataTable = dataset.Tables["MacroSourceTable"];

            int count = reader.ReadInt32();

            for (int i = 0; i < count; i++)
            {
                DataRow macroSourceRow = macroSourceTableDataTable.NewRow();
                macroSourceRow["ID"] = reader.ReadInt32();
                macroSourceRow["Macro"] = reader.ReadString();
                macroSourceTableDataTable.Rows.Add(macroSourceRow);
            }
        }

        public static void Uncompiler(DataSet dataset, Project.IProject project, string sourceDataPath)
        {
            // sourceDataPath must end with a separator because the file name is appended directly.
            if (!File.Exists(sourceDataPath + @"Project\MacroSrc.dat")) return;

            Stream stream = new FileStream(sourceDataPath + @"Project\MacroSrc.dat", FileMode.Open, FileAccess.Read);

            // ReadString decodes length-prefixed strings as UTF-16, so the file must have been
            // written with the same encoding.
            BinaryReader args = new BinaryReader(stream, System.Text.Encoding.Unicode);

            int version = args.ReadInt32();

            Uncompiler_1000v(version, dataset, project, args);

            stream.Close();

        }

    }
}
