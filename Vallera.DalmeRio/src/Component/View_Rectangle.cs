/*
 * Builds the rectangle panel's controls, then seeds the three captions that cb_Rectangle_DrawItem
 * paints beside each kind icon, until RedrawAllContent overwrites them with resource strings.
 */
using System.ComponentModel;
using System.Windows.Forms;
//---------------------------
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;
//---------------------------

namespace Vallera.DalmeRio.Component
{
    public partial class View_Rectangle : DevExpress.XtraEditors.XtraUserControl,
        UI.IRedrawAllContent, IAttributePanel
    {
        public View_Rectangle()
        {
            // 此為設計工具支援所必須的呼叫
            InitializeComponent();


            // Indexes 0, 1 and 2 must stay in step with the combo items and the RectangleKind
            // cases; spc adds two leading spaces.
            _tmpRecWord[0] = spc + "直角矩形";
            _tmpRecWord[1] = spc + "圓角矩形";
            _tmpRecWord[2] = spc + "切角矩形";
        }

    }
}
