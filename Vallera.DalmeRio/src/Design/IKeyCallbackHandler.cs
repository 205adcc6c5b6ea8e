/*
 * Receives key down, key up and key press events in the WinForms handler shape of sender plus
 * event args.
 */
using System.Windows.Forms;

namespace Vallera.DalmeRio.Design
{
    public interface IKeyCallbackHandler
    {
        void OnKeyDown(object sender, KeyEventArgs e);
        void OnKeyUp(object sender, KeyEventArgs e);
        void OnKeyPress(object sender, KeyPressEventArgs e);
    }

}
