/*
 * Provides an attribute panel for state text components by hosting a Panel_StateText that fills
 * the control. DataSource binds a component, its project and its PropState into the panel. The
 * panel's SelectChanged and DataChanged events are forwarded to the virtual StateSelectedChanged
 * and TextChanged, which are empty here and can be overridden. UpdateData and RedrawAllContent
 * pass straight through to the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
    public class View_StateText : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, Vallera.DalmeRio.UI.IRedrawAllContent
    {
        private System.ComponentModel.Container components = null;
        private BaseComponent _Component = null;
        private Panel_StateText panel_StateText1;
        private Vallera.DalmeRio.Design.IDesignSurface _ds;

        public View_StateText()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panel_StateText1 = new Panel_StateText();
            this.SuspendLayout();
            // 
            // panel_StateText1
            // 
            this.panel_StateText1.Appearance.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.panel_StateText1.Appearance.Options.UseFont = true;
            this.panel_StateText1.AutoScroll = true;
            this.panel_StateText1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_StateText1.Location = new System.Drawing.Point(0, 0);
            this.panel_StateText1.Name = "panel_StateText1";
            this.panel_StateText1.Project = null;
            this.panel_StateText1.PropState = null;
            this.panel_StateText1.Size = new System.Drawing.Size(699, 296);
            this.panel_StateText1.TabIndex = 0;
            this.panel_StateText1.SelectChanged += new SelectChangedHandler(this.panel_StateText1_SelectChanged);
            this.panel_StateText1.DataChanged += new System.EventHandler(this.panel_StateText1_DataChanged);
            // 
            // View_StateText
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel_StateText1);
            this.Name = "View_StateText";
            this.Size = new System.Drawing.Size(699, 296);
            this.Layout+=new System.Windows.Forms.LayoutEventHandler(View_StateText_Layout);
            this.ResumeLayout(false);

        }

        #endregion


        /// <summary>
        /// Write-only switch passed on to the panel's UseGlistenAndAlign.
        /// </summary>
        public bool UseGlisten
        {
            set
            {
                panel_StateText1.UseGlistenAndAlign = value;
            }
        }


        public BaseComponent Component
        {
            get
            {
                return _Component;
            }
        }

        public Vallera.DalmeRio.Design.IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }

        public void UpdateData()
        {
            // Before any DataSource call nothing is bound, so the panel is left untouched.
            if (_Component == null)
            {
                return;
            }
            panel_StateText1.ValueUpdate();
        }


        public void DataSource(Vallera.DalmeRio.Project.IProject project, Vallera.DalmeRio.Component.BaseComponent source, Vallera.DalmeRio.Design.IDesignSurface ds)
        {
            // The design surface is replaced on every call, even when the same component is passed
            // again.
            _ds = ds;
            // Rebinding only for a new component keeps the panel's current state when the same
            // source is shown again.
            if (_Component != source)
            {
                _Component = source;
                // Without a designer host, the panel's project is left as it was.
                if (_Component.DesignerHost != null)
                {
                    panel_StateText1.Project = _Component.DesignerHost.Project;
                }

                panel_StateText1.Component = _Component;
                // The state list is fetched by name and cast to Prop_State_2 for the panel to
                // edit.
                panel_StateText1.PropState = (Vallera.DalmeRio.Property.Prop_State_2)_Component.GetProperty("PropState", typeof(Vallera.DalmeRio.Property.Prop_State_2));
            }
        }



        public void RedrawAllContent()
        {
            panel_StateText1.RedrawAllContent();
        }

        public virtual void TextChanged()
        {
        }

        public virtual void StateSelectedChanged(int index)
        {
        }

        private void panel_StateText1_SelectChanged(object sender, int index)
        {
            this.StateSelectedChanged(index);
        }

        private void panel_StateText1_DataChanged(object sender, EventArgs e)
        {
            this.TextChanged();
        }

        private void View_StateText_Layout(object sender, LayoutEventArgs e)
        {
        }

    }
}
