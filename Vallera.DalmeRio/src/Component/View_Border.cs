/*
 * A property panel that wraps Panel_BorderStyle to edit a component's border. DataSource stores
 * the design surface and rebinds the inner panel only when a different component arrives.
 * UpdateData pushes the bound values into the panel. Each DataChanged event from the panel redraws
 * the design surface. RedrawAllContent passes the redraw on to the inner panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	public class View_Border : DevExpress.XtraEditors.XtraUserControl,IAttributePanel,IRedrawAllContent
	{
		private System.ComponentModel.Container components = null;
		private Panel_BorderStyle frameStyle1;

		public View_Border()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.frameStyle1 = new Vallera.DalmeRio.Component.Panel_BorderStyle();
            this.SuspendLayout();
            // 
            // frameStyle1
            // 
            this.frameStyle1.Appearance.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.frameStyle1.Appearance.Options.UseFont = true;
            this.frameStyle1.Location = new System.Drawing.Point(8, 8);
            this.frameStyle1.Name = "frameStyle1";
            this.frameStyle1.PorpBorder = null;
            this.frameStyle1.Size = new System.Drawing.Size(224, 120);
            this.frameStyle1.TabIndex = 0;
            this.frameStyle1.DataChanged += new System.EventHandler(this.frameStyle1_DataChanged);
            // 
            // View_Border
            // 
            this.Appearance.Font = new System.Drawing.Font("新細明體", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.frameStyle1);
            this.Name = "View_Border";
            this.Size = new System.Drawing.Size(240, 136);
            this.ResumeLayout(false);

		}
		#endregion

		#region IAttributePanel 成?

		private IPropertyService _ps;

		private BaseComponent _Component;
		public BaseComponent Component
		{
			get{ return _Component; }
		}

		private IDesignSurface _ds;
		public IDesignSurface ds
		{
			get{ return _ds; }
		}

		public void UpdateData()
		{
			// Until DataSource has bound a component there is nothing to refresh.
			if(_Component==null) return;
			frameStyle1.ValueUpdate();
		}
		public void DataSource(
			IProject project , 
			BaseComponent source , 
			IDesignSurface ds
			)
		{
			this._ds = ds;
			// Calling again with the same component only replaces _ds and keeps the panel's
			// current binding.
			if( this._Component != source )
			{
				this._Component = source ;
				frameStyle1.Component = (SF_Component)this._Component;
				// The border settings are looked up by name and type on the component, and the
				// panel edits that object.
				frameStyle1.PorpBorder = (Prop_Border)_Component.GetProperty("PropBorder",typeof(Prop_Border) );
			}																									 
		}
		#endregion

		public void RedrawAllContent()
		{
			this._ps=(IPropertyService)ServiceManager.GetService("PropertyService");
			string resource_space="Vallera.DalmeRio.Component."+ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager lang_resource=new System.Resources.ResourceManager(resource_space,base.GetType().Assembly);
			this.frameStyle1.RedrawAllContent();
		}

		private void frameStyle1_DataChanged(object sender, EventArgs e)
		{
			// Uses the surface stored by DataSource, so edits can only redraw after DataSource has
			// been called.
			this._ds.RedrawContent(true);
		}
	}
}
