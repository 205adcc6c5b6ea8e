/*
 * Attribute panel for a video view component that shows a single label. It follows the project's
 * language changes: DataSource subscribes to LanguageChanged on the bound component's project and
 * drops the earlier project's subscription. Dispose drops that subscription as well. Each language
 * change calls UpdateData, which reads the current language index for the bound component.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Property;
using System.Resources;
using DevExpress.XtraTab;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// View_EVideoViewGeneral 的摘要描述。
	/// </summary>
	public class View_EVideoViewGeneral : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent, IAttributePanel
	{
		private IPropertyService _ps;
        private IProject _project;
		private System.ComponentModel.Container components = null;
        private DevExpress.XtraEditors.LabelControl VideoView_label1;
		public View_EVideoViewGeneral()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Unsubscribing here stops the project from keeping this panel alive through the
            // handler. Removing a newly built delegate works because delegates compare equal by
            // target and method.
            if (_project != null)
            {
                _project.LanguageChanged -= new EventHandler(_project_LanguageChanged);
                _project = null;
            }
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 設計工具產生的程式碼
		/// <summary> 
		/// 這是設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.VideoView_label1 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // VideoView_label1
            // 
            this.VideoView_label1.Appearance.Options.UseTextOptions = true;
            this.VideoView_label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.VideoView_label1.Location = new System.Drawing.Point(8, 8);
            this.VideoView_label1.Name = "VideoView_label1";
            this.VideoView_label1.Size = new System.Drawing.Size(55, 14);
            this.VideoView_label1.TabIndex = 20;
            this.VideoView_label1.Text = "Properites";
            // 
            // View_EVideoViewGeneral
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.VideoView_label1);
            this.Name = "View_EVideoViewGeneral";
            this.Size = new System.Drawing.Size(552, 280);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Implementation of IRedrawAllContent
		public void RedrawAllContent()
		{
		}
		#endregion

		#region Implementation of IAttributePanel

		private BaseComponent _Component;
		public BaseComponent Component
		{
			get
			{
				return _Component;
			}
		}

		private IDesignSurface _ds;
		public IDesignSurface ds
		{
			get
			{
				return _ds;
			}
		}

		/// <summary>
		/// The bound component is set aside and restored around the refresh, so Component reads
		/// null while the refresh runs.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent Component = _Component;
			_Component = null;
			UpdateData(Component);
			_Component = Component;
		}

		void UpdateData(BaseComponent source)
		{
            if (source == null)
            {
                return;
            }
			int langIndex = ProjectService.Projects.CurrentProject.LangIndex;
		}

		/// <summary>
		/// The design surface is stored on every call, but binding the same component again returns
		/// early and keeps the existing subscription. A component without a designer host leaves
		/// the panel with no project subscription.
		/// </summary>
		public void DataSource(IProject project, BaseComponent source,IDesignSurface ds)
		{
			_ds = ds;
			if(_Component == source)
			{
				return;
			}
			_Component = source;
            if (_project != null)
            {
                _project.LanguageChanged -= new EventHandler(_project_LanguageChanged);
                _project = null;
            }
            if (source.DesignerHost != null)
            {
                _project = source.DesignerHost.Project;
                _project.LanguageChanged += new EventHandler(_project_LanguageChanged);
            }
		}
		
        void _project_LanguageChanged(object sender, EventArgs e)
        {
            UpdateData();
        }
		#endregion
    }
}
