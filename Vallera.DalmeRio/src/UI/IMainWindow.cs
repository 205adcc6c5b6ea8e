/*
 * Exposes the main form with its DevExpress bar and dock managers, switches between MDI and SDI
 * layouts, and shows child forms.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

namespace Vallera.DalmeRio.UI
{
    public interface IMainWindow
    {
        Form FormHandle { get; }
        BarManager BarManager { get; }
        DockManager DockManager { get; }
        void SetMDIStyle();
        void SetSDIStyle();
        void ShowChildWindow(Form form);
        void Initial();
    }
}
