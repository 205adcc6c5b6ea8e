// Stand-in for DevExpress DevExpress.Utils.ToolTipController, written from this project's callers.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Shows hints through a Windows Forms tooltip.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private IWin32Window shownOn;

        public int AutoPopDelay
        {
            get { return toolTip.AutoPopDelay; }
            set { toolTip.AutoPopDelay = value; }
        }

        public int InitialDelay
        {
            get { return toolTip.InitialDelay; }
            set { toolTip.InitialDelay = value; }
        }

        /// <summary>Whether the hint points at its place; shown as a balloon.</summary>
        public bool ShowBeak
        {
            get { return toolTip.IsBalloon; }
            set { toolTip.IsBalloon = value; }
        }

        /// <summary>
        /// This stub only holds this value; the DevExpress controller reads it to choose between
        /// plain and super tooltips.
        /// </summary>
        public ToolTipType ToolTipType { get; set; }

        public ToolTipControllerShowEventArgs CreateShowArgs()
        {
            return new ToolTipControllerShowEventArgs();
        }

        /// <summary>Shows a hint at a screen point over the active form.</summary>
        public void ShowHint(string toolTip, string title, Point screenPoint)
        {
            // With no active form this stub shows nothing; DevExpress shows its own hint window.
            Form form = Form.ActiveForm;
            if (form == null)
                return;
            HideHint();
            this.toolTip.ToolTipTitle = title ?? "";
            Point p = form.PointToClient(screenPoint);
            p.Offset(0, Cursor.Current != null ? Cursor.Current.Size.Height / 2 : 16);
            this.toolTip.Show(toolTip, form, p, toolTip.Length > 0 ? AutoPopDelay : 0);
            shownOn = form;
        }

        public void HideHint()
        {
            if (shownOn != null)
            {
                toolTip.Hide(shownOn);
                shownOn = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
