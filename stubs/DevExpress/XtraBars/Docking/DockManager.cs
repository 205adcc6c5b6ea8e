// Stand-in for DevExpress DevExpress.XtraBars.Docking.DockManager, written from this project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// Keeps the dock panels of a form: the designer's root panels and auto-hide strips, and
    /// panels added later. Load fires when the form loads; ActivePanel is the panel last entered.
    /// </summary>
    public class DockManager : Component, ISupportInitialize
    {
        private List<DockPanel> _rootPanels = new List<DockPanel>();
        private List<AutoHideContainer> _autoHideContainers = new List<AutoHideContainer>();
        private List<DockPanel> _addedPanels = new List<DockPanel>();
        private List<string> _topZIndexControls = new List<string>();
        private DockPanel _activePanel;
        private Control _form;

        public event EventHandler Load;

        public DockManager()
        {
        }

        public DockManager(IContainer container)
        {
            container.Add(this);
        }

        public List<DockPanel> RootPanels
        {
            get { return _rootPanels; }
        }

        public List<AutoHideContainer> AutoHideContainers
        {
            get { return _autoHideContainers; }
        }

        public List<string> TopZIndexControls
        {
            get { return _topZIndexControls; }
        }

        public BarAndDockingController Controller { get; set; }
        /// <summary>
        /// Images is only stored in this stub and no panel draws from it, whereas DevExpress shows
        /// the image at each panel's ImageIndex in its caption and tab.
        /// </summary>
        public ImageCollection Images { get; set; }
        /// <summary>
        /// AutoHideSpeed and DockModeVS2005FadeSpeed are only stored here, and nothing slides or
        /// fades; DevExpress uses them to time its auto-hide and docking animations.
        /// </summary>
        public int AutoHideSpeed { get; set; }
        public int DockModeVS2005FadeSpeed { get; set; }

        public Control Form
        {
            get { return _form; }
            set
            {
                Form old = _form as Form;
                if (old != null)
                    old.Load -= Form_Load;
                _form = value;
                Form form = _form as Form;
                if (form != null)
                    form.Load += Form_Load;
            }
        }

        /// <summary>Every panel of the manager, container panels and their children included.</summary>
        public DockPanel[] Panels
        {
            get
            {
                List<DockPanel> list = new List<DockPanel>();
                foreach (DockPanel panel in _rootPanels)
                    Collect(panel, list);
                foreach (AutoHideContainer container in _autoHideContainers)
                {
                    foreach (Control control in container.Controls)
                    {
                        if (control is DockPanel)
                            Collect((DockPanel)control, list);
                    }
                }
                foreach (DockPanel panel in _addedPanels)
                    Collect(panel, list);
                return list.ToArray();
            }
        }

        public DockPanel ActivePanel
        {
            get { return _activePanel; }
            internal set
            {
                if (_activePanel == value)
                    return;
                DockPanel old = _activePanel;
                _activePanel = value;
                if (old != null)
                    old.Invalidate();
                if (value != null)
                    value.Invalidate();
            }
        }

        /// <summary>Creates a panel: floating in its own tool window, or docked to a side of the form.</summary>
        public DockPanel AddPanel(DockingStyle dock)
        {
            DockPanel panel = new DockPanel();
            panel.ID = Guid.NewGuid();
            panel.Manager = this;
            _addedPanels.Add(panel);
            if (dock != DockingStyle.Float && _form != null)
            {
                _form.Controls.Add(panel);
                // Docked inside the bars and strips already on the form, outside any filling control.
                int index = 0;
                while (index < _form.Controls.Count && _form.Controls[index].Dock == DockStyle.Fill)
                    index++;
                _form.Controls.SetChildIndex(panel, index);
            }
            panel.Dock = dock;
            return panel;
        }

        /// <summary>Takes the panel off the form and disposes it.</summary>
        public void RemovePanel(DockPanel panel)
        {
            _addedPanels.Remove(panel);
            _rootPanels.Remove(panel);
            if (_activePanel == panel)
                _activePanel = null;
            panel.DisposeFloatForm();
            if (panel.Parent != null)
                panel.Parent.Controls.Remove(panel);
            panel.Dispose();
        }

        /// <summary>Writes each panel's ID, dock place, visibility and size.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            DockPanel[] panels = Panels;
            writer.Write(panels.Length);
            foreach (DockPanel panel in panels)
            {
                writer.Write(panel.ID.ToString());
                writer.Write((int)panel.Dock);
                writer.Write((int)panel.Visibility);
                writer.Write(panel.Width);
                writer.Write(panel.Height);
            }
            writer.Flush();
        }

        /// <summary>Reads back what SaveLayoutToStream wrote; panels are matched by ID, unknown IDs are skipped.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            int count = reader.ReadInt32();
            DockPanel[] panels = Panels;
            for (int i = 0; i < count; i++)
            {
                string id = reader.ReadString();
                DockingStyle dock = (DockingStyle)reader.ReadInt32();
                DockVisibility visibility = (DockVisibility)reader.ReadInt32();
                int width = reader.ReadInt32();
                int height = reader.ReadInt32();
                DockPanel panel = Array.Find(panels, delegate(DockPanel p) { return p.ID.ToString() == id; });
                if (panel == null)
                    continue;
                panel.Size = new System.Drawing.Size(width, height);
                panel.Dock = dock;
                panel.Visibility = visibility;
            }
        }

        internal AutoHideContainer FindAutoHideContainer(DockingStyle side)
        {
            foreach (AutoHideContainer container in _autoHideContainers)
            {
                if (container.Dock.ToString() == side.ToString())
                    return container;
            }
            return null;
        }

        private void Collect(DockPanel panel, List<DockPanel> list)
        {
            list.Add(panel);
            foreach (Control control in panel.Controls)
            {
                if (control is DockPanel)
                    Collect((DockPanel)control, list);
            }
        }

        private void Form_Load(object sender, EventArgs e)
        {
            if (Load != null)
                Load(this, EventArgs.Empty);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        /// <summary>Links every panel to this manager once the designer has set them up.</summary>
        void ISupportInitialize.EndInit()
        {
            foreach (DockPanel panel in Panels)
                panel.Manager = this;
        }
    }
}
