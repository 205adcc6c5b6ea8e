/*
 * Supplies the control that a caller uses as the property panel.
 */
using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
    public interface IPropertyPanel
    {
        Control GetPropertyPanel();
    }
}
