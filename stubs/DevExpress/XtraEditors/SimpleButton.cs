// Stand-in for DevExpress DevExpress.XtraEditors.SimpleButton, written from this project's callers.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>Push button with an Appearance and a tooltip text.</summary>
    public class SimpleButton : Button
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
        private string toolTipText = "";

        public SimpleButton()
        {
            appearance.Changed += delegate { appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        /// <summary>Text shown when the mouse rests on the button.</summary>
        public string ToolTip
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value ?? "";
                toolTip.SetToolTip(this, toolTipText);
            }
        }

        /// <summary>
        /// Mono's button leaves out a caption whose line is taller than the button less 8 pixels (a 10 pt
        /// caption on a 24 pixel button); the caption is then drawn here, centred, as DevExpress draws it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Text.Length > 0 && Image == null && Type.GetType("Mono.Runtime") != null
                && TextRenderer.MeasureText(Text, Font).Height > ClientSize.Height - 8)
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
