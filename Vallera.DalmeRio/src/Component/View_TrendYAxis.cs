/*
 * Attribute panel for the Y axis of an SF_TrendGraph, split into title, label, major-scale and
 * minor-scale sub-panels. DataSource only records the component and design surface. UpdateData
 * then gives the sub-panels the graph's Y-axis and general sampling objects. Each sub-panel's
 * change event writes its value back onto the graph, redraws the surface and marks the project
 * unsaved. Every handler does nothing while _Component is null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// View_TrendYAxis 的摘要描述。
	/// </summary>	 
	public class View_TrendYAxis : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{
		private Panel_TitleElement Title;
		private Panel_LabelElement Label;
		private Panel_ScaleElement MinorScale;
		private Panel_ScaleElement MajorScale;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Null while UpdateData loads the sub-panels, so that change handlers fired during loading
		/// return at once.
		/// </summary>
		private BaseComponent _Component = null;
		private Vallera.DalmeRio.Design.IDesignSurface _ds;

		public View_TrendYAxis()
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
		private void InitializeComponent()
		{
            this.Title = new Panel_TitleElement();
            this.Label = new Panel_LabelElement();
            this.MinorScale = new Panel_ScaleElement();
            this.MajorScale = new Panel_ScaleElement();
            this.SuspendLayout();
            // 
            // Title
            // 
            this.Title.Location = new System.Drawing.Point(8, 8);
            this.Title.Name = "Title";
            this.Title.SamplingAxis = null;
            this.Title.Size = new System.Drawing.Size(344, 64);
            this.Title.TabIndex = 33;
            this.Title.OnDataChanged += new System.EventHandler(this.Title_OnDataChanged);
            // 
            // Label
            // 
            this.Label.Location = new System.Drawing.Point(8, 80);
            this.Label.Name = "Label";
            this.Label.SamplingAxis = null;
            this.Label.SamplingGeneral = null;
            this.Label.Size = new System.Drawing.Size(352, 208);
            this.Label.TabIndex = 32;
            this.Label.OnDataChanged += new System.EventHandler(this.Label_OnDataChanged);
            // 
            // MinorScale
            // 
            this.MinorScale.Location = new System.Drawing.Point(550, 8);
            this.MinorScale.Name = "MinorScale";
            this.MinorScale.ScaleStructure = null;
            this.MinorScale.Size = new System.Drawing.Size(176, 280);
            this.MinorScale.TabIndex = 31;
            this.MinorScale.OnDataChanged += new System.EventHandler(this.MinorScale_OnDataChanged);
            // 
            // MajorScale
            // 
            this.MajorScale.Location = new System.Drawing.Point(366, 8);
            this.MajorScale.Name = "MajorScale";
            this.MajorScale.ScaleStructure = null;
            this.MajorScale.Size = new System.Drawing.Size(176, 280);
            this.MajorScale.TabIndex = 30;
            this.MajorScale.OnDataChanged += new System.EventHandler(this.MajorScale_OnDataChanged);
            // 
            // View_TrendYAxis
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.Title);
            this.Controls.Add(this.Label);
            this.Controls.Add(this.MinorScale);
            this.Controls.Add(this.MajorScale);
            this.Name = "View_TrendYAxis";
            this.Size = new System.Drawing.Size(734, 296);
            this.ResumeLayout(false);

		}

		public BaseComponent Component
		{
			get { return _Component; }
		}

        public 	Vallera.DalmeRio.Design.IDesignSurface ds
		{
			get { return _ds; }
		}

		/// <summary>
		/// Clearing _Component first makes any OnDataChanged raised while the sub-panels receive
		/// new values return without writing back. The component is restored afterwards.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent source = _Component;
			_Component = null;
			UpdateData(source);
			_Component = source;
		}

		public void DataSource(IProject project, BaseComponent source, 
            Vallera.DalmeRio.Design.IDesignSurface ds)
		{
			_ds = ds;
			// Only rebinds. The sub-panels keep their old data until UpdateData runs.
			if (_Component != source)
			{
				_Component = source;
			}          
		}

		private void UpdateData(BaseComponent source)
		{
			if(null == source) return;
			
			SF_TrendGraph c = source as SF_TrendGraph;
			
			this.Title.SamplingAxis=c.PropSamplingYAxis;
			this.Label.SamplingGeneral=c.PropSamplingGeneral;
			this.Label.SamplingAxis=c.PropSamplingYAxis;	
			// Both scale panels are the same type, and IsMajorScale tells them apart.
			this.MajorScale.IsMajorScale=true;
			this.MajorScale.ScaleStructure=c.PropSamplingYAxis.MajorScale;
			this.MinorScale.IsMajorScale=false;
			this.MinorScale.ScaleStructure =c.PropSamplingYAxis.MinorScale;
		}
		
		#region 處理共用屬性改變的事件
		private void Title_OnDataChanged(object sender, EventArgs e)
		{
			if(null==_Component )    return;
			SF_TrendGraph c= _Component as SF_TrendGraph;
			// The whole Y-axis object from the title panel replaces the graph's.
			c.PropSamplingYAxis=this.Title.SamplingAxis;
			_ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void Label_OnDataChanged(object sender, EventArgs e)
		{
			if(null==_Component ) return;
			SF_TrendGraph c= _Component  as SF_TrendGraph;			
			c.PropSamplingGeneral=this.Label.SamplingGeneral;
			// The label panel edits both the general and the Y-axis sampling, so both are written
			// back.
			c.PropSamplingYAxis=this.Label.SamplingAxis;
			_ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MajorScale_OnDataChanged(object sender, EventArgs e)
		{
			if(null==_Component )  return;
			SF_TrendGraph c  = _Component  as SF_TrendGraph;			
			// Only the MajorScale member of the existing Y-axis object is replaced.
			c.PropSamplingYAxis.MajorScale=this.MajorScale.ScaleStructure ;
			_ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
		
		private void MinorScale_OnDataChanged(object sender, EventArgs e)
		{
			if(null==_Component ) return;
			SF_TrendGraph c= _Component  as SF_TrendGraph;		
			c.PropSamplingYAxis.MinorScale =this.MinorScale.ScaleStructure ;
			_ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
		#endregion	

		/// <summary>
		/// Passes the redraw on to all four sub-panels.
		/// </summary>
		public void RedrawAllContent()
		{			
			Title.RedrawAllContent();
			Label.RedrawAllContent();
			MajorScale.RedrawAllContent();
			MinorScale.RedrawAllContent();
		}
	}
}
