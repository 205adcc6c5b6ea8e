/*
 * Declares a delegate type for handlers that receive CreatorProBarEventArgs.
 */
namespace FtpClientUpload
{
    public delegate void CreatorProBarEventHandler(object sender, CreatorProBarEventArgs e);
}
