/*
 * Property panel for choosing which project connection a connect button uses. DataSource binds the
 * panel to a component. UpdateData fills the combo box from the project's connection manager and
 * selects the current connection. A change of selection writes the chosen ConnectID back and marks
 * the project unsaved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;

using DevExpress.Utils;

namespace Vallera.DalmeRio.Component
{
	#region "特殊元件 - ConnectButton 連線按鈕"
	/// <summary>
	/// ConnectButton Component's main view - show all information in this component
	/// </summary>
	public class View_ConnectButtonGeneral : DevExpress.XtraEditors.XtraUserControl , IAttributePanel ,
		Vallera.DalmeRio.UI.IRedrawAllContent
	{
		/// <summary>
		/// Prefix of the resource set name; RedrawAllContent appends the UI language to it.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_ConnectButton.Resource."; 
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		private System.ComponentModel.Container components = null;
		private BaseComponent _Component = null;
		private Vallera.DalmeRio.Design.IDesignSurface _ds;

		public View_ConnectButtonGeneral()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.comboBoxEdit1);
			this.groupControl1.Location = new System.Drawing.Point(8, 8);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(176, 80);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "連線選擇";
			// 
			// comboBoxEdit1
			// 
			this.comboBoxEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxEdit1.Location = new System.Drawing.Point(16, 40);
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEdit1.Size = new System.Drawing.Size(144, 21);
			this.comboBoxEdit1.TabIndex = 0;
			this.comboBoxEdit1.SelectedValueChanged += new System.EventHandler(this.comboBoxEdit1_SelectedValueChanged);
			// 
			// View_ConnectButtonGeneral
			// 
			this.Controls.Add(this.groupControl1);
			this.Name = "View_ConnectButtonGeneral";
			this.Size = new System.Drawing.Size(192, 96);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		public Vallera.DalmeRio.Component.BaseComponent Component
		{
			get { return _Component; }
		}

		public Vallera.DalmeRio.Design.IDesignSurface ds
		{
			get { return _ds ; }
		}

		/// <summary>
		/// Clears _Component while the list is refilled, so any selection event raised meanwhile
		/// returns early in comboBoxEdit1_SelectedValueChanged instead of writing back and marking
		/// the project unsaved. The component is restored afterwards.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent t = _Component;
			_Component = null;
			this.UpdateData(t);
			_Component = t;
		}

		public void DataSource(Vallera.DalmeRio.Project.IProject project, Vallera.DalmeRio.Component.BaseComponent source, 
			Vallera.DalmeRio.Design.IDesignSurface ds)
		{
			_ds = ds ; 

			// Only stores the component; the combo box is not filled until UpdateData is called.
			if(!(_Component == source))
				_Component = source;
		}

		private void UpdateData(BaseComponent source)
		{
			if(source == null)
				return;

			SF_ConnectButton sa = source as SF_ConnectButton;

			ConnectManager connectManager = (ConnectManager)source.DesignerHost.Project.GetManager("ConnectManager");

			this.comboBoxEdit1.Properties.Items.Clear();

			Connection selectCon = null;

			foreach(Connection con in connectManager.Items)
			{
				this.comboBoxEdit1.Properties.Items.Add(con);

				// IDs are compared by their text forms; if none matches, selectCon stays null and
				// no item is selected.
				if(con.ConnectID.ToString() == sa.PropConnectButton.ConnectIndex.ToString())
				{
					selectCon = con;
				}
			}

			this.comboBoxEdit1.SelectedItem = selectCon;
		}

		private void comboBoxEdit1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null)
				return ;

			SF_ConnectButton comp = _Component as SF_ConnectButton;

			Connection selectConnection = (Connection)comboBoxEdit1.SelectedItem; 

			if(selectConnection == null)
				return ;

			// Writes the chosen connection into the component, then flags the project as having
			// unsaved changes.
			comp.PropConnectButton.ConnectIndex = selectConnection.ConnectID;

			if(_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;

		}




		public void RedrawAllContent()
		{
			IPropertyService propertyService = (IPropertyService) ServiceManager.GetService("PropertyService");

			// Loads the resource set for the current UI language and takes the group caption from
			// its SelectConnect entry.
			string resourceName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;

			ResourceManager resourceSF = new ResourceManager(resourceName ,this.GetType().Assembly); 

			this.groupControl1.Text = resourceSF.GetString("SelectConnect");
		}
	}
	#endregion
}
