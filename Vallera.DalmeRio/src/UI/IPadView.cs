/*
 * A pad view with an ID and a hosted control, told of language changes by an ID string.
 */
using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
    public interface IPadView
    {
        string ID { get; }
        Control ControlHandle { get; }        
        void RaiseLanguageChanged(string langID);
    }
}
