/*
 * Property-panel control that hosts one Panel_Pen editor for a component's pen settings.
 * DataSource binds the component, its "PropPen" property and the design surface, and edits in the
 * panel raise DataChanged, which redraws the design surface. DataSource therefore has to run
 * before the panel raises DataChanged, because _ds is null until then.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;

using DevExpress.XtraEditors;

namespace Vallera.DalmeRio.Component
{
	public class View_Pen : DevExpress.XtraEditors.XtraUserControl,IAttributePanel,IRedrawAllContent
	{
		private Panel_Pen lineSegment1;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private IPropertyService _ps = null;
		private BaseComponent _Component;
		IDesignSurface _ds;

		public View_Pen()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lineSegment1 = new Vallera.DalmeRio.Component.Panel_Pen();
			this.SuspendLayout();
			// 
			// lineSegment1
			// 
			this.lineSegment1.Location = new System.Drawing.Point(8, 8);
			this.lineSegment1.Name = "lineSegment1";
			this.lineSegment1.PropPen = null;
			this.lineSegment1.Size = new System.Drawing.Size(230, 128);
			this.lineSegment1.TabIndex = 0;
			this.lineSegment1.DataChanged += new System.EventHandler(this.lineSegment1_DataChanged);
			// 
			// View_Pen
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.lineSegment1);
			this.Name = "View_Pen";
			this.Size = new System.Drawing.Size(246, 144);
			this.ResumeLayout(false);

		}
		#endregion

		public BaseComponent Component
		{
			get
			{
				return _Component;
			}
		}

		public IDesignSurface ds
		{
			get
			{
				return _ds;
			}
		}
		public void UpdateData()
		{
			// Does nothing until DataSource has bound a component; after that it asks the panel to
			// refresh its values.
			if (this._Component==null)
				return ;

			lineSegment1.ValueUpdate();
		}
		public void DataSource(IProject project,BaseComponent source,IDesignSurface ds)
		{
			this._ds = ds;
			// The panel is rebound only when the component changes, so repeated calls with the
			// same source keep the existing PropPen object but still update the design surface.
			if (this._Component!=source)
			{
				this._Component=source;
				lineSegment1.Component = source;
				lineSegment1.PropPen = (Vallera.DalmeRio.Property.Prop_Pen)_Component.GetProperty("PropPen",typeof(Vallera.DalmeRio.Property.Prop_Pen));
			}
		}
		public void RedrawAllContent()
		{
			// Looks up the property service and builds a resource manager named from the workbench
			// UI language, then has the panel redraw its own content.
			_ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string _LanguageFile = "Vallera.DalmeRio.Component" + "." + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager resource = new ResourceManager(_LanguageFile,this.GetType().Assembly);

			lineSegment1.RedrawAllContent();
		}

		private void lineSegment1_DataChanged(object sender, EventArgs e)
		{
			_ds.RedrawContent(true);
		}

	}
}
