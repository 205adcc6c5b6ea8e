// Stand-in for DevExpress DevExpress.XtraBars.BarItem, written from this project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A command of a BarManager. Each link of the item in a bar or menu is shown by its own
    /// Windows Forms item; property changes are copied to all of them.
    /// </summary>
    public class BarItem : Component
    {
        private string _caption = "";
        private string _hint = "";
        private bool _enabled = true;
        private BarItemVisibility _visibility = BarItemVisibility.Always;
        private int _imageIndex = -1;
        private BarShortcut _itemShortcut;
        private BarManager _manager;
        internal readonly List<BarItemLink> Links = new List<BarItemLink>();

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Description { get; set; }

        internal BarManager Manager
        {
            get { return _manager; }
        }

        internal void SetManager(BarManager manager)
        {
            _manager = manager;
            Update();
        }

        public string Caption
        {
            get { return _caption; }
            set
            {
                string caption = value == null ? "" : value;
                if (caption == _caption)
                    return;
                _caption = caption;
                Update();
            }
        }

        public string Hint
        {
            get { return _hint; }
            set
            {
                string hint = value == null ? "" : value;
                if (hint == _hint)
                    return;
                _hint = hint;
                Update();
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { if (_enabled == value) return; _enabled = value; Update(); }
        }

        public BarItemVisibility Visibility
        {
            get { return _visibility; }
            set { if (_visibility == value) return; _visibility = value; Update(); }
        }

        public int ImageIndex
        {
            get { return _imageIndex; }
            set { if (_imageIndex == value) return; _imageIndex = value; Update(); }
        }

        public BarShortcut ItemShortcut
        {
            get { return _itemShortcut; }
            set { if (_itemShortcut == value) return; _itemShortcut = value; Update(); }
        }

        /// <summary>Raises ItemClick with the item as sender.</summary>
        protected internal virtual void OnClick()
        {
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs(this));
        }

        /// <summary>Creates the Windows Forms item for one link (a menu entry or a toolbar button).</summary>
        protected internal virtual ToolStripItem CreateStripItem(bool inMenu)
        {
            ToolStripItem strip;
            if (inMenu)
                strip = new ToolStripMenuItem();
            else
                strip = new ToolStripButton();
            strip.Click += delegate { OnClick(); };
            return strip;
        }

        /// <summary>Copies caption, state and picture to a Windows Forms item of a link.</summary>
        protected internal virtual void ApplyTo(ToolStripItem strip)
        {
            strip.Text = _caption;
            strip.ToolTipText = _hint.Length > 0 ? _hint : _caption.Replace("&", "");
            strip.Enabled = _enabled;
            strip.Available = _visibility != BarItemVisibility.Never;
            Image image = _manager != null ? _manager.GetImage(_imageIndex) : null;
            strip.Image = image;
            if (strip is ToolStripButton || strip is ToolStripDropDownButton)
                strip.DisplayStyle = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            ToolStripMenuItem menuItem = strip as ToolStripMenuItem;
            // In this stub a shortcut takes effect only on menu entries, and only for keys Windows
            // Forms accepts as shortcuts, so an item shown only as a toolbar button gets no
            // shortcut; DevExpress has the BarManager handle an item's shortcut itself.
            if (menuItem != null && _itemShortcut != null && ToolStripManager.IsValidShortcut(_itemShortcut.Key))
                menuItem.ShortcutKeys = _itemShortcut.Key;
        }

        /// <summary>Refreshes every shown link after a property change.</summary>
        protected void Update()
        {
            foreach (BarItemLink link in Links)
            {
                if (link.StripItem != null)
                {
                    ApplyTo(link.StripItem);
                    if (!link.Visible)
                        link.StripItem.Available = false;
                    ToolStrip owner = link.StripItem.Owner;
                    if (owner != null && owner.Parent is BarDockControl)
                        owner.Parent.PerformLayout();
                }
            }
        }
    }
}
