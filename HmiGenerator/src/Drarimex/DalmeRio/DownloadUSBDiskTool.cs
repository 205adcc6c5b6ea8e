using System;
using System.IO;
using System.IO.Compression;

namespace Drarimex.DalmeRio
{
	/// <summary>
	/// Packs the download folders (e.g. Output\Project, Output\Font, the runtime folder) into one
	/// file for a USB disk that the panel loads from. The file is a zip archive holding each folder
	/// under its own name, e.g. "Project/xxx.dat"; an existing file is replaced.
	/// </summary>
	public class DownloadUSBDiskTool
	{
		private string _fileName;
		private string[] _sourceFolders;

		public DownloadUSBDiskTool(string fileName, string[] sourceFolders)
		{
			_fileName = fileName;
			_sourceFolders = sourceFolders;
		}

		/// <summary>
		/// Writes the package; a folder that cannot be read throws.
		/// </summary>
		public void Package()
		{
			if (File.Exists(_fileName))
				File.Delete(_fileName);

			using (FileStream fs = new FileStream(_fileName, FileMode.CreateNew, FileAccess.Write))
			using (ZipArchive zip = new ZipArchive(fs, ZipArchiveMode.Create))
			{
				foreach (string folder in _sourceFolders)
				{
					string root = Path.GetFullPath(folder.Replace('\\', Path.DirectorySeparatorChar)).TrimEnd(Path.DirectorySeparatorChar);
					string name = Path.GetFileName(root);
					foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
					{
						string relative = file.Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
						ZipArchiveEntry entry = zip.CreateEntry(name + "/" + relative, CompressionLevel.Optimal);
						using (Stream input = File.OpenRead(file))
						using (Stream output = entry.Open())
						{
							input.CopyTo(output);
						}
					}
				}
			}
		}
	}
}
