/*
 * Adds, removes, shows and hides toolbars, each passed as a WinForms Control.
 */
using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
    public interface IToolBarCollection
    {
        void AddToolbar(Control bar);
        void RemoveToolbar(Control bar);

        void ShowToolBar(Control bar);
        void HideToolBar(Control bar);
    }
}
