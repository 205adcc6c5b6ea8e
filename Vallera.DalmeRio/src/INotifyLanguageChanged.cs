/*
 * Notified when the display language changes; the language is given as an integer index.
 */
namespace Vallera.DalmeRio
{
    public interface INotifyLanguageChanged
    {
        void OnLanguageChanged(int langIndex);
    }
}
