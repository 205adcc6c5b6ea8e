/*
 * Static helpers for clearing, deleting and copying directory trees on disk. Clear and Delete both
 * reset each file's attributes to Normal before deleting it, so read-only files do not block
 * removal. Both recurse into subdirectories through Delete; Clear keeps the target folder itself,
 * while Delete removes it last. Copy creates a folder named after the last segment of the source
 * path inside the destination. It then mirrors the files, and with Recursive also the subfolders,
 * beneath that new folder.
 */
using System.IO;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Summary description for DirectoryTool.
	/// </summary>
	public class DirectoryTool
	{
		public static void Clear(string targetDirectory)
		{
			// Get the subdirectories for the specified directory.
			string[] files=Directory.GetFiles(targetDirectory);
			string[] dirs=Directory.GetDirectories(targetDirectory);

			foreach (string f in files)
			{
                File.SetAttributes(f, FileAttributes.Normal);
				File.Delete(f);
			}

			foreach (string d in dirs)
			{
				Delete(d);
			}
		}

		public static void Delete(string targetDirectory)
		{
			// Delete does nothing when given exactly C:\\ or a path starting with C:\\Windows. The
			// same guard applies to every recursive call, including those made from Clear.
			if( targetDirectory == "C:\\")
			{
				return;
			}
			if(targetDirectory.StartsWith("C:\\Windows"))
			{
				return;
			}
			// Get the subdirectories for the specified directory.
			string[] files=Directory.GetFiles(targetDirectory);
			string[] dirs=Directory.GetDirectories(targetDirectory);

			foreach (string f in files)
			{
				File.SetAttributes(f, FileAttributes.Normal);
				File.Delete(f);
			}

			foreach (string d in dirs)
			{
				Delete(d);
			}
			// Contents are removed first because Directory.Delete with recursive set to false
			// fails on a non-empty folder.
			Directory.Delete(targetDirectory, false);
		}

        /// <summary>
        /// Copys the specified src directory path.
        /// </summary>
        /// <param name="srcDirectoryPath">The src directory path.</param>
        /// <param name="desDirectoryPath">The des directory path.</param>
        /// <param name="Recursive">if set to <c>true</c> [recursive].</param>
        /// <returns><c>true</c> if this instance can copy the specified src directory path and the  directory; otherwise, <c>false</c>.</returns>
		public static bool Copy(string srcDirectoryPath, string desDirectoryPath, bool Recursive)
		{
			string directoryName="";
			if(!GetDirectoryName(srcDirectoryPath, ref directoryName))return false;
			// Example: source D:\\a\\proj and destination E:\\out give E:\\out\\proj.
			string desDirectory=desDirectoryPath+"\\"+directoryName;
			if(!Directory.Exists(desDirectory))
				Directory.CreateDirectory(desDirectory);
			if(!Recursive)
			{
				string[] files=Directory.GetFiles(srcDirectoryPath);
				string[] file=new string[files.Length];
				for(int i=0;i<files.Length;i++)
				{
					// The relative part keeps its leading separator. For example,
					// D:\\a\\proj\\x.txt minus D:\\a\\proj is \\x.txt, so appending it to
					// desDirectory yields a full target path.
					file[i]=files[i].Substring(srcDirectoryPath.Length);
					File.Copy(files[i], desDirectory+file[i], true);
				}
				return true;
			}
			
			// All subfolders are created before any file is copied, so every file copy below has
			// an existing target folder.
			string[] dirs=Directory.GetDirectories(srcDirectoryPath, "*", SearchOption.AllDirectories);
			string[] dir=new string[dirs.Length];
			for(int i=0;i<dirs.Length;i++)
			{
				dir[i]=dirs[i].Substring(srcDirectoryPath.Length);
				
				if(!Directory.Exists(desDirectory+dir[i]))
					Directory.CreateDirectory(desDirectory+dir[i]);				
			}
			
			string[] allFiles=Directory.GetFiles(srcDirectoryPath, "*", SearchOption.AllDirectories);
			string[] relativeFiles=new string[allFiles.Length];
			for (int i = 0; i < allFiles.Length; i++)
			{
				relativeFiles[i]=allFiles[i].Substring(srcDirectoryPath.Length);
				File.Copy(allFiles[i], desDirectory+relativeFiles[i], true);
			}
			return true;
		}

		public static bool CopyContent(string srcDirectoryPath, string desDirectoryPath, bool recursive)
		{
			if(!recursive)
			{
				string[] files=Directory.GetFiles(srcDirectoryPath);
				foreach(string file in files)
				{
					// File.Copy without overwrite throws if the target file already exists.
					File.Copy(file, desDirectoryPath+@"\"+Path.GetFileName(file));
				}
				return true;
			}
			return true;
		}

		private static bool GetDirectoryName(string fullDirectoryPath, ref string directoryName)
		{
			char k='\\';
			
			char.TryParse(@"\", out k);
			char[] seperator=new char[]{k};
			try
			{
				// The part after the last backslash is taken as the folder name.
				string[] names=fullDirectoryPath.Split(seperator);
				directoryName=names[names.Length-1];
			}
			catch(System.Exception)
			{
				return false;
			}
			return true;
		}

		
		
	}
}
