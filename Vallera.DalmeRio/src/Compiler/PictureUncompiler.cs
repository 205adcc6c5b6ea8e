/*
 * Rebuilds the project's picture list from the compiled ProjectPicture.dat index. Each record
 * becomes a new PictureTable row. The image file the record names is loaded from the Project
 * folder into that row's Image column, and the same bytes become an ImageItem added to the
 * project's ImageManager. sourceDataPath is joined directly to "Project\", so it is expected to
 * end with a separator.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Unconvert compiled picture datato project file.
	/// </summary>
	
	class PictureUncompiler
	{
		private PictureUncompiler()
		{
		}

		/// <summary>
		/// Resolves fileName under the Project folder and rejects any result outside it. For
		/// example, base "C:\D\Project\" with "a.bmp" gives "C:\D\Project\a.bmp", while "..\a.bmp"
		/// resolves to "C:\D\a.bmp" and throws InvalidDataException.
		/// </summary>
		private static
		string GetProjectFilePath(string sourceDataPath, string fileName)
		{
			string baseDir = Path.GetFullPath(sourceDataPath + "Project\\");
			string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
			
			if ( !fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) )
			{
				throw new InvalidDataException("File name is outside the project folder: " + fileName);
			}
			
			return fullPath;
		}

		public static
		void Uncompiler(DataSet dataset, IProject project, string sourceDataPath)
		{
			Stream stream = new FileStream( sourceDataPath+"Project\\ProjectPicture.dat", FileMode.Open, FileAccess.Read );
			
			ImageManager man = (ImageManager) project.GetManager("ImageManager");
			
			// Load image
			DataTable dt = dataset.Tables["PictureTable"];
			
			BinaryReader reader = new BinaryReader(stream);
			
			int version = reader.ReadInt32();
			int iNumber = reader.ReadInt32();
			
			int i;

			for ( i=0; i<iNumber; ++i )
			{
				DataRow dr = dt.NewRow();
				
				dr["ID"] = reader.ReadInt32();
				dr["ImageType"] = reader.ReadInt32();
				dr["Filename"] = StringProcess.ReadString(reader);
				
				// Index versions below 1001 store no display name, so the file name is reused as
				// the name.
				if ( version>=1001 )
				{
					dr["Name"] = StringProcess.ReadString(reader);
				}
				else
				{
					dr["Name"] = (string) dr["Filename"];
				}
				
				Stream imageStream = new FileStream(GetProjectFilePath(sourceDataPath, (string) dr["Filename"]), FileMode.Open, FileAccess.Read);
				
				byte[] data = new byte[imageStream.Length];
				imageStream.Read( data, 0, (int)(imageStream.Length) );
				
				imageStream.Close();
				
				dr["Image"] = data;

				dt.Rows.Add( dr );

				// The MemoryStream is handed to the ImageItem rather than closed here, because an
				// Image made by Image.FromStream needs its stream kept open for its lifetime.
				MemoryStream ms = new MemoryStream(data);			
				Image image = Image.FromStream(ms);
				
				// Add to ImageManager
				ImageItem prop = new ImageItem( (string) dr["Name"], image, ms, true );
				man.Add(prop);
			}
			
			stream.Close();
		}
	}
}
