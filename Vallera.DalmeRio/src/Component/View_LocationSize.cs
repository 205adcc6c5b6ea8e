using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Property page that puts a location panel and a size panel side by side for one selected
	/// component. DataSource binds the component and design surface, passing the component to both
	/// panels only when it changes, and UpdateData makes both panels reload their values. An edit
	/// in either panel makes the design surface redraw, so DataSource must have been called before
	/// the user can edit.
	/// </summary>
	public class View_LocationSize : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, Vallera.DalmeRio.UI.IRedrawAllContent
	{
        private Panel_Size panel_Size1;
		private Panel_Location panel_Location1;
		private System.ComponentModel.Container components = null;
	    
		public View_LocationSize()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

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

		private void InitializeComponent()
		{
			this.panel_Size1 = new Vallera.DalmeRio.Component.Panel_Size();
			this.panel_Location1 = new Vallera.DalmeRio.Component.Panel_Location();
			this.SuspendLayout();
			// 
			// panel_Size1
			// 
			this.panel_Size1.Component = null;
			this.panel_Size1.Location = new System.Drawing.Point(208, 8);
			this.panel_Size1.Name = "panel_Size1";
			this.panel_Size1.Size = new System.Drawing.Size(192, 104);
			this.panel_Size1.TabIndex = 0;
			this.panel_Size1.DataChanged += new System.EventHandler(this.panel_Size1_DataChanged);
			// 
			// panel_Location1
			// 
			this.panel_Location1.Component = null;
			this.panel_Location1.Location = new System.Drawing.Point(8, 8);
			this.panel_Location1.Name = "panel_Location1";
			this.panel_Location1.Size = new System.Drawing.Size(192, 104);
			this.panel_Location1.TabIndex = 1;
			this.panel_Location1.DataChanged += new System.EventHandler(this.panel_Location1_DataChanged);
			// 
			// View_LocationSize
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.panel_Location1);
			this.Controls.Add(this.panel_Size1);
			this.Name = "View_LocationSize";
			this.Size = new System.Drawing.Size(416, 128);
			this.ResumeLayout(false);

		}

		private BaseComponent _Component;
		public BaseComponent Component
		{
			get{return _Component;}
		}

		private IDesignSurface _ds;
		public IDesignSurface ds
		{
			get {return _ds;}
		}
	    
		#region Methods of IAttributePanel

		public void UpdateData()
		{
			if(_Component == null)
				return;

			panel_Location1.ValueUpdate();
            panel_Size1.ValueUpdate();
		}

		/// <summary>
		/// The design surface is replaced on every call, while the component and the panels'
		/// bindings change only when a different component is passed.
		/// </summary>
		public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
			_ds = ds;

			if(_Component != source)
			{
				_Component = source;    
				panel_Location1.Component = source;
				panel_Size1.Component = source; 
			}
		    
			// A null source leaves the page's enabled state as it was.
			if(source == null)
				return;
			
			// Members of a group are locked: the page is disabled when the parent is a group. It
			// is re-enabled for a later component that has no parent or whose parent is not a group.
			this.Enabled = (source.Parent == null || !source.Parent.IsGroup);
		}
		#endregion 
	    
		#region 多國語言
		public void RedrawAllContent()
		{
			panel_Location1.RedrawAllContent();
			panel_Size1.RedrawAllContent();
		}
        
		#endregion

		/// <summary>
		/// Uses the surface stored by DataSource; before the first call to DataSource it is null.
		/// </summary>
		private void panel_Location1_DataChanged(object sender, EventArgs e)
		{
			_ds.RedrawContent(true);
		}

		/// <summary>
		/// Edits to size also redraw the whole surface, just as location edits do.
		/// </summary>
		private void panel_Size1_DataChanged(object sender, EventArgs e)
		{
			_ds.RedrawContent(true);
		}
	}
}
