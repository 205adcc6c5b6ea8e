// Stand-in for DevExpress DevExpress.XtraBars.BarEditItem, written from this project's callers.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>An editor on a bar, made from the Edit repository item; EditValue follows the editor.</summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;
        private int _width = 100;

        public event EventHandler EditValueChanged;

        /// <summary>
        /// EditHeight, UseOwnFont and VisibleWhenVertical are only stored in this stub and never
        /// reach the hosted editor, while DevExpress uses EditHeight for the editor's height in the
        /// bar.
        /// </summary>
        public RepositoryItem Edit { get; set; }
        public int EditHeight { get; set; }
        public bool UseOwnFont { get; set; }
        public bool VisibleWhenVertical { get; set; }

        public int Width
        {
            get { return _width; }
            set { if (_width == value) return; _width = value; Update(); }
        }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value))
                    return;
                _editValue = value;
                foreach (BarItemLink link in Links)
                {
                    ToolStripControlHost host = link.StripItem as ToolStripControlHost;
                    BaseEdit editor = host != null ? host.Control as BaseEdit : null;
                    if (editor != null && !Equals(editor.EditValue, value))
                        editor.EditValue = value;
                }
                if (EditValueChanged != null)
                    EditValueChanged(this, EventArgs.Empty);
            }
        }

        protected internal override ToolStripItem CreateStripItem(bool inMenu)
        {
            if (Edit == null)
                return new ToolStripLabel();
            BaseEdit editor = Edit.CreateEditor();
            editor.EditValue = _editValue;
            editor.EditValueChanged += delegate { EditValue = editor.EditValue; };
            ToolStripControlHost host = new ToolStripControlHost(editor);
            host.AutoSize = false;
            return host;
        }

        protected internal override void ApplyTo(ToolStripItem strip)
        {
            bool isHost = strip is ToolStripControlHost;
            strip.ToolTipText = Hint.Length > 0 ? Hint : Caption;
            strip.Enabled = Enabled;
            strip.Available = Visibility != BarItemVisibility.Never;
            if (isHost)
                strip.Width = _width;
            else
                strip.Text = Caption;
        }
    }
}
