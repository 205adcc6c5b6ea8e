/*
 * Declares a parameterless callback delegate and a progress event delegate.
 */
namespace Vallera.DalmeRio.Command
{
    public delegate void CallBack();
    /// <summary>
    /// Unlike the usual pattern, this delegate takes the event data first and the sender second.
    /// </summary>
    public delegate void ProgressEventHandler(ProgressEventArgs e, object sender);
}
