// Stand-in for DevExpress DevExpress.XtraEditors.Controls.EditorButton, written from this project's callers.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A button shown at the right of a button editor.</summary>
    public class EditorButton
    {
        internal EditorButtonCollection collection;

        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Caption = "";
            Enabled = true;
            Visible = true;
            Width = -1;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, HorzAlignment imageAlignment, Image image)
            : this(kind)
        {
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            Image = image;
        }

        public ButtonPredefines Kind { get; set; }

        public string Caption { get; set; }

        /// <summary>Width in pixels; -1 for the default width.</summary>
        public int Width { get; set; }

        public bool Enabled { get; set; }

        public bool Visible { get; set; }

        public Image Image { get; set; }

        /// <summary>Position in the editor's button list.</summary>
        public int Index
        {
            get { return collection == null ? -1 : collection.IndexOf(this); }
        }
    }
}
