/*
 * A plain holder pairing a FileName with a MemoryStream and a SourceFile string that defaults to
 * empty.
 */
using System.IO;

namespace  Vallera.DalmeRio
{
	/// <summary>
    /// F8000 檔案格式
    /// </summary>
	internal class SF_FileItem
	{
        public  string FileName;
        public  MemoryStream stream;
        public  string SourceFile = "";
	}	
}
