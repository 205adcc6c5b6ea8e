/*
 * Declares a delegate for handlers that receive FileUploadedEventArgs.
 */
namespace WebCamService
{
    public delegate void FileUploadedEventHandler(object sender, FileUploadedEventArgs e);
}
