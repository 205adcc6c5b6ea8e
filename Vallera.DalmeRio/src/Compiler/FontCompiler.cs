/*
 * Writes the font section of the compile output and collects the font files to be packed. It
 * writes a 1000 and a placeholder count, then one or two name strings for each FontTable row whose
 * file exists. The placeholder is then back-patched with the real count. Each such file is read
 * fully into memory as an SF_FileItem appended to fontList. userFontSize is reset and then summed
 * from the rows' Size column. Progress lines go to the output pad.
 */
using System.Collections;
using System.IO;
using System.Data;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;


namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// FontCompiler 的摘要描述。
	/// </summary>
	internal class FontCompiler
	{
        private FontCompiler() 
        { }

        public static void Output(DataSet dataset, IProject project, Stream stream, ArrayList fontList, ref long userFontSize)
        {


            WorkbenchService pm = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            ProjectService projsrv = (ProjectService)ServiceManager.GetService("ProjectService");

            DataTable tbl = dataset.Tables["FontTable"];
            long temphead = 0;
            int count = 0;
            int id = 1;

            // On Linux devices each font writes two strings, its Name and a generated "font-N"
            // name with the source extension. Otherwise only the source file name is written. For
            // example, the third existing .ttf file becomes "font-3.ttf".
            bool isLinux = (bool)projsrv.CurrentProject.HmiDevice.GetProperty("IsLinux");

            BinaryWriter writer = new BinaryWriter(stream);

            IOutputPad monitor = (IOutputPad)pm.PadViewManager.FindViewByID("OutputPad");

            userFontSize = 0;

            monitor.Message("===== Font Data =====");

            //step 1
            writer.Write(1000);
            //skip 4 bytes をここへ帰って書くことにする。
            temphead = stream.Position;
            // The count is unknown until rows are filtered by file existence, so a zero is written
            // here and overwritten later.
            writer.Write(0);


            foreach (DataRow row in tbl.Rows)
            {
                string filename = (string)row["Filename"];

                // Rows whose file is missing are skipped entirely: not written, not counted, and
                // they do not advance id.
                if (System.IO.File.Exists(filename))
                {

                    if (!isLinux)
                        StringProcess.WriteString(writer, System.IO.Path.GetFileName(filename));
                    else
                    {
                        StringProcess.WriteString(writer, (string)row["Name"]);

                        StringProcess.WriteString(writer, "font-" + id.ToString() + System.IO.Path.GetExtension(filename));
                    }
                    string infomsg = string.Format("{0}  {1} bytes", row["Name"], row["Size"]);
                    monitor.Message(infomsg);



                    SF_FileItem fitem = new SF_FileItem();
                    // The packed item name must equal the name written to the stream above, so
                    // both use the same platform rule.
                    if (!isLinux)
                        fitem.FileName = System.IO.Path.GetFileName(filename);
                    else
                        fitem.FileName = "font-" + id.ToString() + System.IO.Path.GetExtension(filename);

                    fitem.SourceFile = filename;

                    System.IO.FileStream fs = new System.IO.FileStream(fitem.SourceFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                    // The whole font file is read into memory so the pack step needs no open
                    // source file.
                    byte[] nz = new byte[fs.Length];

                    fs.Read(nz, 0, (int)fs.Length);

                    fs.Close();

                    fitem.stream = new System.IO.MemoryStream(nz, 0, nz.Length);

                    fontList.Add(fitem);

                    // The total comes from the table's Size column, not from the bytes read. The
                    // unboxing cast requires that column to hold long values.
                    userFontSize += (long)row["Size"];
                    
                    
                    count++;
                    id++;
                }
            }

            // Back-patching needs a seekable stream. The stream then returns to its end so later
            // sections append after the font data.
            stream.Position = temphead;
            writer.Write(count);

            stream.Seek(0, System.IO.SeekOrigin.End);
		}


        /// <summary>
        /// Returns true when FontName resolves through FontService to the same font file as any of
        /// the three listed fonts.
        /// </summary>
        static bool IsDefaultFont(string FontName)
        {
            string[] fontlist = { "新細明體", "細明體", "Tahoma" };
            FontService fsvr = (FontService)ServiceManager.GetService("FontService");
            bool find = false;
            foreach (string L in fontlist)
            {
                if (fsvr.GetFontFileName(FontName) == fsvr.GetFontFileName(L))
                {
                    find = true;
                    break;
                }

            }
            return find;
        }

	}
}
