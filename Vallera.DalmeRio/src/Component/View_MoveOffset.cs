/*
 * Attribute panel that edits a component's move offset through a horizontal and a vertical
 * sub-panel. DataSource binds the component and design surface. UpdateData asks both sub-panels to
 * reload their values. A DataChanged event from either sub-panel redraws the surface and, when the
 * component has a designer host, reports a project change. The panel is disabled while the bound
 * component is a child of a group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// View_MoveOffset 的摘要描述。
    /// </summary>
    public class View_MoveOffset : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
    {
        /// <summary>
        /// Assigned only in RedrawAllContent.
        /// </summary>
        private IPropertyService _ps;
        private System.ComponentModel.Container components = null;
        private Panel_V_MoveOffset vertical1;
        private Panel_H_MoveOffset horizontal1;
        /// <summary>
        /// Compared with the incoming source in DataSource, so the sub-panels are rebound only when
        /// the component actually changes.
        /// </summary>
        private BaseComponent _Component = null;
        private IDesignSurface _ds;

        public View_MoveOffset()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼
        private void InitializeComponent()
        {
            this.vertical1 = new Panel_V_MoveOffset();
            this.horizontal1 = new Panel_H_MoveOffset();
            this.SuspendLayout();
            // 
            // vertical1
            // 
            this.vertical1.Location = new System.Drawing.Point(8, 96);
            this.vertical1.Name = "vertical1";
            this.vertical1.PropMoveOffset = null;
            this.vertical1.Size = new System.Drawing.Size(224, 88);
            this.vertical1.TabIndex = 0;
            this.vertical1.DataChanged += new System.EventHandler(this.vertical1_DataChanged);
            // 
            // horizontal1
            // 
            this.horizontal1.Location = new System.Drawing.Point(8, 0);
            this.horizontal1.Name = "horizontal1";
            this.horizontal1.PropMoveOffset = null;
            this.horizontal1.Size = new System.Drawing.Size(224, 88);
            this.horizontal1.TabIndex = 1;
            this.horizontal1.DataChanged += new System.EventHandler(this.horizontal1_DataChanged);
            // 
            // View_MoveOffset
            // 
            this.Appearance.Font = new System.Drawing.Font("新細明體", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.horizontal1);
            this.Controls.Add(this.vertical1);
            this.Name = "View_MoveOffset";
            this.Size = new System.Drawing.Size(232, 184);
            this.ResumeLayout(false);

        }
        #endregion

        public BaseComponent Component
        {
            get { return _Component; }
        }

        public IDesignSurface ds
        {
            get { return _ds; }
        }

        /// <summary>
        /// Returns early while no component is bound. Otherwise each sub-panel refreshes from the
        /// shared property.
        /// </summary>
        public void UpdateData()
        {
            if (_Component == null)
                return;
            horizontal1.ValueUpdate();
            vertical1.ValueUpdate();
        }

        /// <summary>
        /// Both offset panels are given the same property fetched from Component, so this must come
        /// after _Component is assigned. A null source clears the property of both panels, because
        /// Component is then null.
        /// </summary>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            // The surface is stored on every call, even for the same component, so the change
            // handlers redraw the latest surface.
            _ds = ds;
            if (_Component != source)
            {
                _Component = source;
                horizontal1.PropMoveOffset = Component == null ? null : (Vallera.DalmeRio.Property.Prop_MoveOffset)Component.GetProperty("PropMoveOffset", typeof(Vallera.DalmeRio.Property.Prop_MoveOffset));
                vertical1.PropMoveOffset = Component == null ? null : (Vallera.DalmeRio.Property.Prop_MoveOffset)Component.GetProperty("PropMoveOffset", typeof(Vallera.DalmeRio.Property.Prop_MoveOffset));
            }
            // Enabled is reset to true before the group test, so moving from a grouped component
            // to an ungrouped one turns the panel back on. A null source leaves Enabled as it was.
            if (source != null)
            {
                this.Enabled = true;
                if ((source.Parent != null) && (source.Parent.IsGroup == true))
                    this.Enabled = false;
            }
        }

        /// <summary>
        /// Passes the redraw on to both sub-panels.
        /// </summary>
        public void RedrawAllContent()
        {
            _ps = (IPropertyService)Service.ServiceManager.GetService("PropertyService");
            string assemblyname = "Vallera.DalmeRio.Component." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager RM = new ResourceManager(assemblyname, this.GetType().Assembly);

            this.horizontal1.RedrawAllContent();
            this.vertical1.RedrawAllContent();
        }

        /// <summary>
        /// Dereferences _ds and _Component, so DataSource must already have bound both. The
        /// designer host is notified only when one exists.
        /// </summary>
        private void horizontal1_DataChanged(object sender, EventArgs e)
        {
            _ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
                _Component.DesignerHost.OnProjectChange();
        }

        /// <summary>
        /// Handled exactly like a horizontal change.
        /// </summary>
        private void vertical1_DataChanged(object sender, EventArgs e)
        {
            _ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
                _Component.DesignerHost.OnProjectChange();
        }
    }
}
