/*
 * Attribute panel that hosts a single Panel_Glisten and connects it to the component being edited.
 * DataSource binds a BaseComponent and hands the panel that component's "PropGlisten" property,
 * UpdateData reloads the panel from that property, and RedrawAllContent passes a language change
 * on to the panel. DataSource has to run first, since UpdateData does nothing while no component
 * is bound.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;

using DevExpress.XtraEditors;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// View_Glisten 的摘要描述。
	/// </summary>
	public class View_Glisten : DevExpress.XtraEditors.XtraUserControl,IAttributePanel,IRedrawAllContent
	{
        #region 成員
        #region 內嵌服務
        /// <summary>
        /// 屬性使用之服務
        /// </summary>
        private IPropertyService _ps;
        #endregion

        private Panel_Glisten glisten1;
		/// <summary>
		/// 設計器變數
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
		#region 建構子

		public View_Glisten()
		{
			InitializeComponent();
		}
		#endregion
		#region 方法
		/// <summary>
		/// 清除此對象所使用的資源
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// 設計器支援 - 請勿使用程式碼
		/// 編輯器修改這個方法的內容
		/// </summary>
		private void InitializeComponent()
		{
			this.glisten1 = new Panel_Glisten();
			this.SuspendLayout();
			// 
			// glisten1
			// 
			this.glisten1.Appearance.Font = new System.Drawing.Font("新細明體", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.glisten1.Appearance.Options.UseFont = true;
			this.glisten1.Location = new System.Drawing.Point(8, 8);
			this.glisten1.Name = "glisten1";
			this.glisten1.PropGlisten = null;
			this.glisten1.Size = new System.Drawing.Size(168, 72);
			this.glisten1.TabIndex = 0;
			// 
			// View_Glisten
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.glisten1);
			this.Name = "View_Glisten";
			this.Size = new System.Drawing.Size(184, 88);
			this.ResumeLayout(false);

		}
        #endregion

        #endregion
        #region IAttributePanel 成員
        
        /// <summary>
        /// 數據對象
        /// </summary>
		public BaseComponent Component
		{
			get {return this._Component;}
		}
        /// <summary>
        /// 數據對象
        /// </summary>
        private BaseComponent _Component;
        /// <summary>
        /// 目前的編輯面板
        /// </summary>
        public IDesignSurface ds
        {
            get { return this._ds; }
        }
        /// <summary>
        /// 目前編輯中的畫面
        /// </summary>
        private IDesignSurface _ds;
        /// <summary>
        /// 更新數據源
        /// </summary>
        public void UpdateData()
        {
            // Until DataSource has bound a component there is nothing to refresh.
            if(this._Component==null)
				return;
			this.glisten1.ValueUpdate();
        }
        /// <summary>
        /// 數據源
        /// </summary>
        /// <param name="project"></param>
        /// <param name="source"></param>
        /// <param name="ds"></param>
        public void DataSource(IProject project, BaseComponent source,IDesignSurface ds)
        {
            // The design surface is stored on every call, even when the same component is passed
            // again.
            this._ds = ds;
			// Rebinding happens only for a different component reference, so passing the same
			// source again keeps the panel's current property object and selection.
			if(this._Component != source)
			{
				this._Component = source;
				this.glisten1.Component = this.Component;
				// The property is looked up by the name "PropGlisten" with its expected type, and
				// assigning it to the panel fills the combo box through the panel's setter.
				this.glisten1.PropGlisten = (Property.Prop_Glisten)this.Component.GetProperty("PropGlisten",typeof(Property.Prop_Glisten));
			}
        }
        #endregion

		#region IRedrawAllContent 成員

		/// <summary>
		/// 跟著多國語改變介面內容
		/// </summary>
		public void RedrawAllContent()
		{
			this._ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string strResource = "Vallera.DalmeRio.Component." + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager manager = new ResourceManager(strResource,GetType().Assembly);
			this.glisten1.RedrawAllContent();
		}

        #endregion
	}
}
