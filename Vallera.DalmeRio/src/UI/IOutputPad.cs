/*
 * Output pad that clears its messages or adds them as plain text or as IOutputMessage entries.
 */
namespace Vallera.DalmeRio.UI
{
    public interface IOutputPad
    {
        void ClearMessage();
        void Message(string text);
        void Message(IOutputMessage message);
    }
}
