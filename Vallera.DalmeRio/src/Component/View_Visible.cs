/*
 * A property panel that wraps Panel_Visible to edit a component's visibility settings. DataSource
 * stores the design surface and binds the component's PropVisible to the panel only when the
 * component changes, and UpdateData refreshes the panel once a component is bound.
 * RedrawAllContent passes the redraw on to the inner panel. No change event is wired, so edits
 * here do not redraw the design surface.
 */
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
	public class View_Visible : DevExpress.XtraEditors.XtraUserControl,IAttributePanel,IRedrawAllContent
	{
		private System.ComponentModel.Container components = null;
		private Panel_Visible visibleProperty1;

		public View_Visible()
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
            this.visibleProperty1 = new Vallera.DalmeRio.Component.Panel_Visible();
            this.SuspendLayout();
            // 
            // visibleProperty1
            // 
            this.visibleProperty1.Location = new System.Drawing.Point(8, 8);
            this.visibleProperty1.Name = "visibleProperty1";
            this.visibleProperty1.PropVisible = null;
            this.visibleProperty1.Size = new System.Drawing.Size(368, 288);
            this.visibleProperty1.TabIndex = 0;
            // 
            // View_Visible
            // 
            this.Appearance.Font = new System.Drawing.Font("新細明體", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.visibleProperty1);
            this.Name = "View_Visible";
            this.Size = new System.Drawing.Size(384, 408);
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
			if( this.Component == null ) return;
			this.visibleProperty1.ValueUpdate();
		}

		public void DataSource(
			IProject project , 
			BaseComponent source , 
			IDesignSurface ds
			)
		{
			this._ds = ds;
			// Calling again with the same component only replaces _ds and keeps the existing
			// PropVisible binding.
			if( this._Component != source )
			{
				this._Component = source ;
				// The visibility settings are looked up by name and type on the component.
				visibleProperty1.PropVisible = (Prop_Visible)source.GetProperty("PropVisible",typeof(Prop_Visible) );
			}
		}
		#endregion

		public void RedrawAllContent()
		{
			this._ps=(IPropertyService)ServiceManager.GetService("PropertyService");
			string resource_space="Vallera.DalmeRio.Component."+ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager lang_resource=new System.Resources.ResourceManager(resource_space,base.GetType().Assembly);
			this.visibleProperty1.RedrawAllContent();
		}
	}
}
