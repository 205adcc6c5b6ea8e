/*
 * Wraps a Panel_Keyboard as an attribute panel for one component on a design surface. DataSource
 * binds the project, the component's PropKeyboard property and the surface. It also subscribes to
 * the project's screen insert, screen remove and page-code events so the keyboard panel's screen
 * list is rebuilt when screens change. Edits reported by the panel trigger a redraw of the design
 * surface. Dispose and each rebinding remove the project handlers again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// View_Keyboard controller
	/// </summary>
	public class View_Keyboard : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{
		private Panel_Keyboard panel_Keyboard1;
        private System.ComponentModel.Container components = null;

        private BaseComponent _Component;
		private IDesignSurface _ds;
		private IProject _project;

		public View_Keyboard()
		{
			// call InitializeComponent function，Windows.Form are compulsory
			InitializeComponent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				// Unsubscribing keeps a disposed view from being called by a project that outlives
				// it.
				if(_project!=null)
				{
					_project.InsertScreenEvent-=new InsertScreenEventHandler(_project_InsertScreenEvent);
					_project.RemoveScreenEvent-=new RemoveScreenEventHandler(_project_RemoveScreenEvent);
					_project.PageCodeChanged-=new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(_project_PageCodeChanged);
				}
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region 設計工具產生的控件初始化代碼
		/// <summary>
		/// 此為設計工具支援所必需的方法 - 請勿使用程式碼編輯器修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.panel_Keyboard1 = new Panel_Keyboard();
            this.SuspendLayout();
            // 
            // panel_Keyboard1
            // 
            this.panel_Keyboard1.Location = new System.Drawing.Point(8, 8);
            this.panel_Keyboard1.Name = "panel_Keyboard1";
            this.panel_Keyboard1.PropKeyboard = null;
            this.panel_Keyboard1.Size = new System.Drawing.Size(240, 96);
            this.panel_Keyboard1.TabIndex = 0;
            this.panel_Keyboard1.DataChanged += new System.EventHandler(this.panel_Keyboard1_DataChanged);
            // 
            // View_Keyboard
            // 
            this.Controls.Add(this.panel_Keyboard1);
            this.Name = "View_Keyboard";
            this.Size = new System.Drawing.Size(256, 112);
            this.ResumeLayout(false);

		}

		#endregion

		#region IAttributePanel 成員
		public BaseComponent Component
		{
			get
			{
				return _Component;
			}
		}

		/// <summary>
		/// Each call removes the three project handlers from the previously bound project before
		/// adding them to the given project, so each screen change refreshes the list once.
		/// </summary>
		public void DataSource(IProject project,BaseComponent source, IDesignSurface ds)
		{
			_ds=ds;
			if(_project!=null)
			{
				_project.InsertScreenEvent-=new InsertScreenEventHandler(_project_InsertScreenEvent);
				_project.RemoveScreenEvent-=new RemoveScreenEventHandler(_project_RemoveScreenEvent);
				_project.PageCodeChanged-=new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(_project_PageCodeChanged);
			}
			_project=project;
			panel_Keyboard1.Project=_project;
			// The project must be non-null, because its events are subscribed without a check.
			_project.InsertScreenEvent+=new InsertScreenEventHandler(_project_InsertScreenEvent);
			_project.RemoveScreenEvent+=new RemoveScreenEventHandler(_project_RemoveScreenEvent);
			_project.PageCodeChanged+=new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(_project_PageCodeChanged);

			// PropKeyboard is reloaded only when a different component is passed; rebinding the
			// same component keeps the panel's current object, and UpdateData refreshes its
			// values.
			if(this._Component!=source)
			{
				this._Component=source;
				panel_Keyboard1.PropKeyboard=(Prop_Keyboard)_Component.GetProperty("PropKeyboard",typeof(Prop_Keyboard));
			}
		}

		/// <summary>
		/// Does nothing until DataSource has bound a component.
		/// </summary>
		public void UpdateData()
		{
			if(_Component==null) 
				return;
			panel_Keyboard1.ValueUpdate();
		}

		public IDesignSurface ds
		{
			get
			{
				return _ds;
			}
		}
		#endregion

		#region propKeyboard事件觸發

		/// <summary>
		/// propKeyboard被修改時觸發
		/// </summary>
		private void panel_Keyboard1_DataChanged(object sender, System.EventArgs e)
		{
			// Relies on DataSource having stored the design surface before the panel reports any
			// edit.
			_ds.RedrawContent(true);
		}

		#endregion

		#region 項目事件觸發
		private void _project_InsertScreenEvent(object sender,BaseScreen screen)
		{
			// All three project handlers ignore their arguments and rebuild the list from the
			// project's full screen collection.
			panel_Keyboard1.RefreashScreenNoCB(_project.Screens);
		}
		private void _project_RemoveScreenEvent(object sender,BaseScreen screen)
		{
			panel_Keyboard1.RefreashScreenNoCB(_project.Screens);
		}
		private void _project_PageCodeChanged(object sender,int oldCode,int newCode)
		{
			panel_Keyboard1.RefreashScreenNoCB(_project.Screens);
		}
		#endregion
    
        #region 語系變更
        public void RedrawAllContent()
        {
            panel_Keyboard1.RedrawAllContent();
        }
        #endregion 
	}
}
