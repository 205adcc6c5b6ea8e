/*
 * Compiler fills LanguageTable with the enabled languages whose LngID is nonzero, numbering them
 * with consecutive Index values from 0 and keeping each item's ID as OriginalIndex. Output then
 * writes the language resource: version 1100, the default language's Index, the count, and one
 * record per row. Compiler has to run before Output and before the CompilerHelper writers that
 * read LanguageTable.
 */
using System;
using System.IO;
using System.Data;



using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;

using Vallera.DalmeRio.Project.F7000;

using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// Summary description for LanguageCompiler.
    /// </summary>
    internal class LanguageCompiler
    {
        private LanguageCompiler()
        {

        }

        public static void Output(DataSet dataset, Project.IProject project, Stream stream)
        {
            LanguageManager LanguageManager = (LanguageManager)project.GetManager("LanguageManager");

            DataTable language = dataset.Tables["LanguageTable"];

            BinaryWriter args = new BinaryWriter(stream);
            args.Write(1100);

            // If the default language was left out of the table (disabled or LngID 0), rows is
            // empty and rows[0] throws.
            DataRow[] rows = language.Select("OriginalIndex=" + LanguageManager.DefaultLng);

            args.Write((int)rows[0]["Index"]);

            args.Write(language.Rows.Count);
            LngItem item;

            foreach (DataRow row in language.Rows)
            {
                item = LanguageManager.GetLngItem((int)row["OriginalIndex"]);
                // Each record holds Index, LngID, name, font name, font size, style bits,
                // PointStyle, Enabled as 0/1, and the preset's language name.
                args.Write((int)row["Index"]);
                args.Write((int)item.LngID);

                CompilerHelper.WriteString(args, item.Name);
                CompilerHelper.WriteString(args, item.LngFont.Name);
                args.Write(item.LngFont.Size);
                args.Write(DataConvert.FontStyleToInt(item.LngFont.Style));
                CompilerHelper.WriteString(args, item.PointStyle);

                args.Write(Convert.ToInt32(item.Enabled));
                CompilerHelper.WriteString(args, LanguageManager.PresetManager.GetPreset(item.LngID).LngName);
            }

        }

        /// <summary>
        ///產生資源ＤＢ
        /// </summary>
        public static void Compiler(DataSet dataset, Project.IProject project)
        {
            LanguageManager LanguageManager = (LanguageManager)project.GetManager("LanguageManager");

            DataTable language = dataset.Tables["LanguageTable"];
            int i = 0;
            DataRow row;
            // For example, enabled items with ID 0 and ID 3 and a disabled item between them give
            // rows (Index 0, Orig 0) and (Index 1, Orig 3).
            foreach (LngItem item in LanguageManager.GetAllLngItem())
            {
                if (item.Enabled && item.LngID != 0)
                {
                    row = language.NewRow();

                    row["Index"] = i;
                    row["LangCode"] = item.LngID;
                    row["OriginalIndex"] = item.ID;
                    ++i;
                    language.Rows.Add(row);
                }
            }


        }
    }

}
