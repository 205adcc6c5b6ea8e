using System;

namespace WebCamService
{
    /// <summary>
    /// Data of FileUploadedEventHandler: tells that a file has been uploaded.
    /// </summary>
    public class FileUploadedEventArgs : EventArgs
    {
    }
}
