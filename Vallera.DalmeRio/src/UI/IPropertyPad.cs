/*
 * Property pad that can be shown on its own or shown with a given control.
 */
using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
    public interface IPropertyPad
    {
        void ShowPad(Control control);
        void Show();
    }
}
