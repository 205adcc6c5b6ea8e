// Stand-in for DevExpress DevExpress.Tutorials.Controls.XtraFontDialog, written from this project's callers.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Tutorials.Controls
{
    /// <summary>Font picking dialog started with a font.</summary>
    public class XtraFontDialog
    {
        private readonly FontDialog dialog = new FontDialog();

        public XtraFontDialog(Font font)
        {
            dialog.Font = font;
        }

        public DialogResult ShowDialog()
        {
            return dialog.ShowDialog();
        }
    }
}
