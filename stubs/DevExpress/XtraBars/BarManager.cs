// Stand-in for DevExpress DevExpress.XtraBars.BarManager, written from this project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Owns the bars, items and dock controls of a form. When initialisation ends (or Form is set
    /// outside initialisation) the dock controls are docked Top, Bottom, Left and Right in the
    /// order they were added, and every bar is built as a Windows Forms strip inside them.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private static readonly DockStyle[] Sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
        private List<Bar> _bars = new List<Bar>();
        private List<BarDockControl> _dockControls = new List<BarDockControl>();
        private List<RepositoryItem> _repositoryItems = new List<RepositoryItem>();
        private BarManagerItems _items;
        private Control _form;
        private bool _initializing;
        private bool _built;

        public BarManager()
        {
            _items = new BarManagerItems(this);
        }

        public BarManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public List<Bar> Bars
        {
            get { return _bars; }
        }

        public List<BarDockControl> DockControls
        {
            get { return _dockControls; }
        }

        public BarManagerItems Items
        {
            get { return _items; }
        }

        public List<RepositoryItem> RepositoryItems
        {
            get { return _repositoryItems; }
        }

        public Control Form
        {
            get { return _form; }
            set
            {
                _form = value;
                if (!_initializing)
                    Build();
            }
        }

        public ImageCollection Images { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public BarAndDockingController Controller { get; set; }
        public DockManager DockManager { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// AllowCustomization, AllowQuickCustomization and AllowShowToolbarsPopup are only stored
        /// here, and no customization window, quick customization button or toolbar popup is ever
        /// shown, unlike DevExpress, where these settings turn those features on.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            Build();
        }

        /// <summary>Shows the popup menu when the control is right-clicked.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            if (menu != null && menu.Manager == null)
                menu.Manager = this;
            control.ContextMenuStrip = menu != null ? menu.Strip : null;
        }

        /// <summary>
        /// Applies a saved bar layout: each Bar element (attribute Name = BarName) may give
        /// DockStyle, DockRow, DockCol, Offset and Visible.
        /// </summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlFile);
            // This stub reads only Bar elements, matched by BarName, and only their DockStyle,
            // DockRow, DockCol, Offset and Visible attributes, while DevExpress restores the whole
            // saved bar layout, items and links included.
            foreach (XmlElement node in doc.GetElementsByTagName("Bar"))
            {
                Bar bar = _bars.Find(delegate(Bar b) { return b.BarName == node.GetAttribute("Name"); });
                if (bar == null)
                    continue;
                if (node.HasAttribute("DockStyle"))
                    bar.DockStyle = (BarDockStyle)Enum.Parse(typeof(BarDockStyle), node.GetAttribute("DockStyle"));
                if (node.HasAttribute("DockRow"))
                    bar.DockRow = XmlConvert.ToInt32(node.GetAttribute("DockRow"));
                if (node.HasAttribute("DockCol"))
                    bar.DockCol = XmlConvert.ToInt32(node.GetAttribute("DockCol"));
                if (node.HasAttribute("Offset"))
                    bar.Offset = XmlConvert.ToInt32(node.GetAttribute("Offset"));
                if (node.HasAttribute("Visible"))
                    bar.Visible = XmlConvert.ToBoolean(node.GetAttribute("Visible"));
                if (bar.Strip != null)
                    PlaceBar(bar);
            }
        }

        /// <summary>The picture at index in Images, or null.</summary>
        internal Image GetImage(int index)
        {
            if (Images == null || index < 0 || index >= Images.Images.Count)
                return null;
            return Images.Images[index];
        }

        private void Build()
        {
            if (_built || _form == null)
                return;
            _built = true;
            for (int i = 0; i < _dockControls.Count && i < Sides.Length; i++)
            {
                _dockControls[i].Dock = Sides[i];
                if (_dockControls[i].Parent == null)
                    _form.Controls.Add(_dockControls[i]);
            }
            foreach (Bar bar in _bars)
            {
                bar.Manager = this;
                bar.CreateStrip(bar == MainMenu, bar == StatusBar);
                PlaceBar(bar);
            }
            Form form = _form as Form;
            if (form != null && MainMenu != null)
                form.MainMenuStrip = (MenuStrip)MainMenu.Strip;
        }

        private void PlaceBar(Bar bar)
        {
            foreach (BarDockControl dock in _dockControls)
                dock.Bars.Remove(bar);
            foreach (BarDockControl dock in _dockControls)
            {
                if (dock.Dock.ToString() == bar.DockStyle.ToString())
                {
                    dock.AddBar(bar, bar.Strip);
                    return;
                }
            }
        }
    }
}
