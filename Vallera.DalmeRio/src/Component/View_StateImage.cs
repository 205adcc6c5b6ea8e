/*
 * Wraps a single Panel_StateImage that fills the control and connects it to the component selected
 * in a designer. DataSource records the design surface and, when the component changes, hands the
 * panel the project and the component's PropState. UpdateData then calls the panel's ValueUpdate.
 * The panel's SelectChanged and DataChanged events are forwarded to virtual hooks that do nothing
 * here. View_MultiStageSwitchImage overrides DataChanged to refresh the switch component, redraw
 * the surface and mark the project unsaved.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Vallera.DalmeRio.Property;

using Vallera.DalmeRio.UI;
namespace Vallera.DalmeRio.Component
{
    public class View_StateImage : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
    {

        /// <summary>
        /// Write-only; it forwards to the panel's UseGlistenAndAlign, which the subclass
        /// constructor sets to false.
        /// </summary>
        public bool UseGlisten
        {
            set
            {
                this.panel_StateImage1.UseGlistenAndAlign = value;
            }
        }
        /// <summary>
        /// 必要的設計工具變數。
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Panel_StateImage panel_StateImage1;
        BaseComponent _Component = null;
        Design.IDesignSurface _ds;

        public BaseComponent Component
        {
            get { return _Component; }
        }
        public Design.IDesignSurface ds
        {
            get { return _ds; }
        }


        public View_StateImage()
		{
			// 
			// Windows 窗體設計工具支援的必要項
			//
			InitializeComponent();
		}

        /// <summary>
        /// 清除任何使用中的資源。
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

		#region 元件設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.panel_StateImage1 = new global::Vallera.DalmeRio.Component.Panel_StateImage();
            this.SuspendLayout();
            // 
            // panel_StateImage1
            // 
            this.panel_StateImage1.Appearance.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.panel_StateImage1.Appearance.Options.UseFont = true;
            this.panel_StateImage1.AutoScroll = true;
            this.panel_StateImage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_StateImage1.Location = new System.Drawing.Point(0, 0);
            this.panel_StateImage1.Name = "panel_StateImage1";
            this.panel_StateImage1.PropState = null;
            this.panel_StateImage1.Size = new System.Drawing.Size(576, 272);
            this.panel_StateImage1.TabIndex = 0;
            this.panel_StateImage1.SelectChanged += new Vallera.DalmeRio.Component.SelectChangedHandler(this.panel_StateImage1_SelectChanged);
            this.panel_StateImage1.DataChanged += new System.EventHandler(this.panel_StateImage1_DataChanged);
            // 
            // View_StateImage
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel_StateImage1);
            this.Name = "View_StateImage";
            this.Size = new System.Drawing.Size(576, 272);
            this.ResumeLayout(false);

		}
		#endregion


        #region IAttributePanel 成員

        public void UpdateData()
        {
            // Without a component set through DataSource, the panel is left untouched.
            if (this.Component == null) return;
            panel_StateImage1.ValueUpdate();
        }

        public void DataSource(Project.IProject project,Vallera.DalmeRio.Component.BaseComponent source, Design.IDesignSurface ds)
        {
            _ds = ds;
            // The surface is replaced on every call, but the project and PropState are fetched
            // only for a different component. Passing the same component again keeps the panel's
            // current PropState object.
            if (this._Component != source)
            {
                _Component = source;


                if (_Component != null && _Component.DesignerHost != null)
                    panel_StateImage1.Project = _Component.DesignerHost.Project;



                // A null component clears the panel's PropState. Otherwise the property is
                // requested by name and type and cast to Prop_State_2.
                panel_StateImage1.PropState = _Component == null ? null : (Prop_State_2)_Component.GetProperty("PropState", typeof(Prop_State_2));
            }
        }

        #endregion



        #region IRedrawAllContent 成員

        public void RedrawAllContent()
        {
            this.panel_StateImage1.RedrawAllContent();
        }

        #endregion

        public  virtual void DataChanged()
        {
        }

        private void panel_StateImage1_SelectChanged(object sender, int index)
        {
            StateSelectedChanged(index);
        }

        public virtual  void StateSelectedChanged(int index)
        {
        }


   

        private void panel_StateImage1_DataChanged(object sender, EventArgs e)
        {
            this.DataChanged();
        }
    }

    public class View_MultiStageSwitchImage : Component.View_StateImage
    {
        public View_MultiStageSwitchImage()
        {
            this.UseGlisten = false;
  
        }

        public override void DataChanged()
        {
            SF_MultistageSwitch mss = this.Component as SF_MultistageSwitch;
            if (mss == null) return;

            mss.Refresh();
            
           // Depends on DataSource having run, since ds and Component.DesignerHost are
           // dereferenced here. A null Project only skips clearing ProjectSaved.
           this.ds.RedrawContent(true);             if(this.Component.DesignerHost.Project != null)			 this.Component.DesignerHost.Project.ProjectSaved = false;
        }
   

        private void InitializeComponent()
        {
            // 
            // View_MultiStageSwitchImage
            // 
            this.Name = "View_MultiStageSwitchImage";
            this.Size = new System.Drawing.Size(576, 312);

        }
    }
}
