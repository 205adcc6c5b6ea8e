// Stand-in for DevExpress DevExpress.Utils.AppearanceObject, written from this project's callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Font, colours and text alignment of a control or of a part of it.</summary>
    public class AppearanceObject
    {
        private Font font;
        private Color backColor = Color.Empty;
        private Color backColor2 = Color.Empty;
        private Color foreColor = Color.Empty;
        private readonly AppearanceOptions options;
        private readonly TextOptions textOptions;

        public AppearanceObject()
        {
            options = new AppearanceOptions(this);
            textOptions = new TextOptions(this);
        }

        /// <summary>Raised when any setting changes.</summary>
        public event EventHandler Changed;

        public Font Font
        {
            get { return font; }
            set { font = value; options.UseFont = value != null; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; options.UseBackColor = !value.IsEmpty; }
        }

        /// <summary>Second colour of a gradient background; held only.</summary>
        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; options.UseForeColor = !value.IsEmpty; }
        }

        public AppearanceOptions Options
        {
            get { return options; }
        }

        public TextOptions TextOptions
        {
            get { return textOptions; }
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>Puts the used settings on a control.</summary>
        internal void ApplyTo(Control control)
        {
            if (options.UseFont && font != null)
                control.Font = font;
            if (options.UseBackColor && !backColor.IsEmpty)
                control.BackColor = backColor;
            if (options.UseForeColor && !foreColor.IsEmpty)
                control.ForeColor = foreColor;
        }

        /// <summary>Text alignment as a ContentAlignment, <paramref name="def"/> where it is not set.</summary>
        internal ContentAlignment GetContentAlignment(ContentAlignment def)
        {
            if (!options.UseTextOptions)
                return def;
            int col = ((int)Math.Log((int)def, 2)) % 4;
            int row = ((int)Math.Log((int)def, 2)) / 4;
            switch (textOptions.HAlignment)
            {
                case HorzAlignment.Near: col = 0; break;
                case HorzAlignment.Center: col = 1; break;
                case HorzAlignment.Far:
                case HorzAlignment.Max: col = 2; break;
            }
            switch (textOptions.VAlignment)
            {
                case VertAlignment.Top: row = 0; break;
                case VertAlignment.Center: row = 1; break;
                case VertAlignment.Bottom: row = 2; break;
            }
            return (ContentAlignment)(1 << (row * 4 + col));
        }

        /// <summary>Horizontal text alignment for a text box, <paramref name="def"/> where it is not set.</summary>
        internal HorizontalAlignment GetHorizontalAlignment(HorizontalAlignment def)
        {
            if (!options.UseTextOptions)
                return def;
            switch (textOptions.HAlignment)
            {
                case HorzAlignment.Near: return HorizontalAlignment.Left;
                case HorzAlignment.Center: return HorizontalAlignment.Center;
                case HorzAlignment.Far:
                case HorzAlignment.Max: return HorizontalAlignment.Right;
            }
            return def;
        }
    }
}
