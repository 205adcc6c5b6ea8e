/*
 * Builds a pack file: "SFPACK", the item count, a directory of entries and then the data blobs.
 * Each directory entry holds a name byte length, a UTF-16 name, a data offset and a data length. A
 * first pass computes where the directory ends, which is where data starts. A second pass
 * alternately seeks to write each entry and then its data. SeparateFilePack returns null for any
 * input.
 */
namespace Vallera.DalmeRio
{
	/// <summary>
	/// FilePack 的摘要描述。
	/// </summary>
 
	internal class SF_FilePack
	{
		public System.IO.Stream packstream;
        public SF_FilePack()
        {

        }
        public bool MakeFilePack(string FileName, SF_FileItem[] List)
        {
            bool ft = false;
            long p = 0;
            long pnow = 0;
            
            System.IO.Stream fs = new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
            // Unicode encoding stores each char as two bytes, so the six-character tag takes 12
            // bytes.
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs, System.Text.Encoding.Unicode);

            writer.Write("SFPACK".ToCharArray(), 0, 6);
            writer.Write(List.Length);

            // Position after the header: 12 bytes of tag plus 4 bytes of count, which is 16.
            pnow = writer.Seek(0, System.IO.SeekOrigin.Current);
            p = pnow;
            
            // Each entry takes 4 bytes of length, 2 per name char, and 8 each for offset and size.
            // Two items named "a.ttf" and "bb.ttf" give 16 + 30 + 32, so the first data offset is
            // 78.
            foreach (SF_FileItem fitem in List)
            {
                p += 4;
                p += fitem.FileName.Length * 2;
                p += 8;
                p += 8;
            }
           
            foreach (SF_FileItem fitem in List)
            {

				System.IO.Stream s;
                // An in-memory stream is used as it is and left open; otherwise the source file is
                // opened, and ft marks it to be closed after copying.
                if (fitem.stream != null)
                {
					s = fitem.stream;                    
					s.Position = 0;
                    ft = false;
                }
                else
                {
                    try
                    {
                        s = new System.IO.FileStream(fitem.SourceFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        ft = true;
                    }
                    catch
                    {
                        
                        // If a source file cannot be opened, the partly written pack is closed and
                        // false is returned.
                        writer.Close();
                        fs.Close();
                        return false;
                    }                    
                }

                s.Position = 0;
                // BinaryWriter.Seek takes an int offset, so the long positions are cast.
                writer.Seek((int)pnow, System.IO.SeekOrigin.Begin);
                writer.Write(fitem.FileName.Length * 2);
                writer.Write(fitem.FileName.ToCharArray(), 0, fitem.FileName.Length);
                // The offset and length are both long, giving the 8 + 8 bytes counted in the
                // sizing loop.
                writer.Write(p);
                writer.Write(s.Length);
                // Saves the directory cursor before jumping to the data area.
                pnow = writer.Seek(0, System.IO.SeekOrigin.Current);

                writer.Seek((int)p, System.IO.SeekOrigin.Begin);
                byte[] databuf = new byte[s.Length];
                s.Read(databuf, 0, (int)s.Length);
                writer.Write(databuf, 0, (int)s.Length); 

				if(ft)
				{
                    s.Close();				
				}

                // The next blob starts right after this one.
                p = writer.Seek(0, System.IO.SeekOrigin.Current);
            }

            writer.Close();
            fs.Close();
            return true;
        }
		/// <summary>
		/// Returns null for any file name.
		/// </summary>
		public SF_FileItem[] SeparateFilePack(string FileName)
		{
            return null;
		}
	}
}
