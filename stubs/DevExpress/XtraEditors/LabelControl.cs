// Stand-in for DevExpress DevExpress.XtraEditors.LabelControl, written from this project's callers.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>Label whose Appearance sets font, colours and text alignment; can draw a line beside or under its text.</summary>
    public class LabelControl : Label
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private LineLocation lineLocation;
        private bool lineVisible;

        public LabelControl()
        {
            appearance.Changed += OnAppearanceChanged;
            // DevExpress sizes a label to its text by default (LabelAutoSizeMode.Default).
            AutoSize = true;
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        public LineLocation LineLocation
        {
            get { return lineLocation; }
            set { lineLocation = value; Invalidate(); }
        }

        public bool LineVisible
        {
            get { return lineVisible; }
            set { lineVisible = value; AutoSize = !value; Invalidate(); }
        }

        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            appearance.ApplyTo(this);
            TextAlign = appearance.GetContentAlignment(ContentAlignment.TopLeft);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!lineVisible)
                return;
            if (lineLocation == LineLocation.Bottom)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
                return;
            }
            int textWidth = TextRenderer.MeasureText(Text, Font).Width + 4;
            if (textWidth < Width)
                e.Graphics.DrawLine(SystemPens.ControlDark, textWidth, Height / 2, Width, Height / 2);
        }
    }
}
