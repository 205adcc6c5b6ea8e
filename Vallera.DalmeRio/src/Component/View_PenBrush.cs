/*
 * Attribute panel that edits a component's pen and brush through two nested panels, one for the
 * line and one for the fill. DataSource gives both panels the component and its PropPen and
 * PropBrush groups. UpdateData refreshes their values, and any change they report asks the design
 * surface to redraw. RedrawAllContent passes a content refresh on to both panels.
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

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// View_PenBrush 的摘要描述。
	/// </summary>
	public class View_PenBrush : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{
		private IPropertyService _ps;
		private System.ComponentModel.Container components = null;
		private Vallera.DalmeRio.Component.Panel_Brush fillAttribute1;
		private Vallera.DalmeRio.Component.Panel_Pen lineSegment1;

		public View_PenBrush()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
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

		#region 設計工具產生的程式碼
		/// <summary> 
		/// 這是設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.fillAttribute1 = new Vallera.DalmeRio.Component.Panel_Brush();
			this.lineSegment1 = new Vallera.DalmeRio.Component.Panel_Pen();
			this.SuspendLayout();
			// 
			// fillAttribute1
			// 
			this.fillAttribute1.Location = new System.Drawing.Point(244, 8);
			this.fillAttribute1.Name = "fillAttribute1";
			this.fillAttribute1.PropBrush = null;
			this.fillAttribute1.Size = new System.Drawing.Size(230, 128);
			this.fillAttribute1.TabIndex = 0;
			this.fillAttribute1.DataChanged += new System.EventHandler(this.fillAttribute1_DataChanged);
			// 
			// lineSegment1
			// 
			this.lineSegment1.Location = new System.Drawing.Point(8, 8);
			this.lineSegment1.Name = "lineSegment1";
			this.lineSegment1.PropPen = null;
			this.lineSegment1.Size = new System.Drawing.Size(230, 128);
			this.lineSegment1.TabIndex = 1;
			this.lineSegment1.DataChanged += new System.EventHandler(this.lineSegment1_DataChanged);
			// 
			// View_PenBrush
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.lineSegment1);
			this.Controls.Add(this.fillAttribute1);
			this.Name = "View_PenBrush";
			this.Size = new System.Drawing.Size(477, 144);
			this.ResumeLayout(false);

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
		/// Nothing is refreshed until DataSource has bound a component.
		/// </summary>
		public void UpdateData()
		{
			if(_Component == null)
			{
				return;
			}
			lineSegment1.ValueUpdate();
			fillAttribute1.ValueUpdate();
		}

		/// <summary>
		/// The surface is stored even when the same component is bound again, and the DataChanged
		/// handlers use it. Binding the same component again changes nothing else. Both groups are
		/// fetched by name through the component's GetProperty.
		/// </summary>
		public void DataSource(IProject project, BaseComponent source,IDesignSurface ds)
		{
			_ds = ds;
			if(_Component == source)
			{
				return;
			}
			_Component = source;
			lineSegment1.Component = source;
			lineSegment1.PropPen = (Prop_Pen)_Component.GetProperty("PropPen",typeof(Prop_Pen));
			fillAttribute1.Component = source;
			fillAttribute1.PropBrush = (Prop_Brush)_Component.GetProperty("PropBrush",typeof(Prop_Brush));
		}
		#endregion
		#region Implementation of IRedrawAllContent

		public void RedrawAllContent()
		{
			_ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string ResFile = "Vallera.DalmeRio.Component."+ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(ResFile, this.GetType().Assembly);
			fillAttribute1.RedrawAllContent();
			lineSegment1.RedrawAllContent();
		}
		#endregion

		/// <summary>
		/// Both handlers redraw through _ds, so they need DataSource to have run before a nested
		/// panel reports a change.
		/// </summary>
		private void fillAttribute1_DataChanged(object sender,EventArgs e)
		{
			_ds.RedrawContent(true);
		}

		private void lineSegment1_DataChanged(object sender,EventArgs e)
		{
			_ds.RedrawContent(true);
		}
	}
}
