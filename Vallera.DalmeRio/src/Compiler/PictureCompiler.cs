using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Writes ProjectPicture.dat, the list of pictures the components registered in PictureTable,
	/// and adds one PNG file per picture to the output files.
	/// </summary>
	class PictureCompiler
	{
		private PictureCompiler()
		{
		}

		/// <summary>
		/// Layout 1001 (as PictureUncompiler reads it): count, then per picture its ID, type
		/// (1 = metafile, 0 = bitmap), file name and picture name. The file is "P{ID}.png".
		/// </summary>
		public static void Output(DataSet dataset, IProject project, Stream stream, ArrayList outputFiles)
		{
			DataTable table = dataset.Tables["PictureTable"];
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(1001);
			writer.Write(table.Rows.Count);
			foreach (DataRow row in table.Rows)
			{
				int id = (int)row["ID"];
				string fileName = "P" + id.ToString() + ".png";
				bool isMetafile = row["IsMetafile"] != DBNull.Value && (bool)row["IsMetafile"];
				writer.Write(id);
				writer.Write(isMetafile ? 1 : 0);
				StringProcess.WriteString(writer, fileName);
				StringProcess.WriteString(writer, (string)row["Name"]);

				SF_FileItem file = new SF_FileItem();
				file.FileName = fileName;
				file.stream = new MemoryStream();
				((Image)row["Image"]).Save(file.stream, ImageFormat.Png);
				outputFiles.Add(file);
			}
			writer.Flush();
		}
	}
}
