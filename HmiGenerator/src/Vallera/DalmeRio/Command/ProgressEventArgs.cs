using System;

namespace Vallera.DalmeRio.Command
{
    /// <summary>
    /// Progress of a copy to or from the panel: the file being copied and the bytes of it copied
    /// since the last report.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public string FileName;
        public ulong Size;

        public ProgressEventArgs(string fileName, ulong size)
        {
            FileName = fileName;
            Size = size;
        }
    }
}
