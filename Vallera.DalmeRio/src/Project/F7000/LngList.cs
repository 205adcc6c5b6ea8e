/*
 * Shows a project's language slots in a read-only grid and lets the user add, edit, delete, enable
 * or set as default the language in the single selected row. The grid is bound to an in-memory
 * table keyed by slot ID. initView fills it with one placeholder row per slot, and LoadData then
 * overwrites the rows that the language manager really holds. Each action first changes the
 * language manager and then rewrites only the affected rows, so the table and the manager stay in
 * step without a full reload. A change of the UI language property makes the control re-read its
 * captions and rebuild all rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;
using System.Windows;
using Vallera.DalmeRio.Design;
using System.Data;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Summary description for LngList.
	/// </summary>
	public class LngList : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent, IScheduleEditor
	{
		/// <summary>
		/// Prefix of the resource base name; RedrawAllContent appends the current UI language to it
		/// to pick the caption resources.
		/// </summary>
		private const string resNameSpace = "Vallera.DalmeRio.Project.Manager.LanguageManager.UI.Resource."  ;
		
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
	
		private GridColumn id_gc;
		private GridColumn name_gc;
		private GridColumn enabled_gc;
		private GridColumn font_gc;
		private GridColumn lng_gc;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		

		/// <summary>
		/// Stays null when the parameterless constructor is used, until the Project setter assigns
		/// it.
		/// </summary>
		private IProject fProject;
		/// <summary>
		/// Every action dereferences this without a check, so those actions need a project to have
		/// been set first.
		/// </summary>
		private LanguageManager lm;
		/// <summary>
		/// Localized texts for an empty slot and for the enabled and disabled states;
		/// RedrawAllContent sets them, and the row-filling code reads them, so it must run after
		/// RedrawAllContent.
		/// </summary>
		private string fDefstr;
		private string fEnabledStr;
		private string fDisableStr;
		public LngList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			initGrid();

			
		}
		
		/// <summary>
		/// RedrawAllContent runs before initView because it sets the placeholder texts that
		/// initView writes into each row.
		/// </summary>
		public LngList(IProject project):this()
		{
			fProject = project;
			lm = (LanguageManager)fProject.GetManager("LanguageManager");
			
			IPropertyService srvProp = (IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
			srvProp.PropertyChanged += new Vallera.DalmeRio.PropertyChangingEventHandler(_ips_PropertyChanged);
			RedrawAllContent();
			
			
			initView();
			LoadData();
		}
		
		/// <summary>
		/// Each table column is named after its grid column's Name, so rows are indexed by those
		/// names everywhere else. The ID column is the primary key, which lets Rows.Find look a row
		/// up by slot ID.
		/// </summary>
		private void initGrid()
		{
			
			DataSet ds = new DataSet("LngManager");
			DataTable lngTable = ds.Tables.Add("LngData");
			
			lngTable.Columns.Add(id_gc.Name, typeof(System.Int32));
			id_gc.FieldName = id_gc.Name;
			
			lngTable.Columns.Add(name_gc.Name, typeof(System.String));
			name_gc.FieldName = name_gc.Name;
			
			lngTable.Columns.Add(enabled_gc.Name, typeof(System.String));
			enabled_gc.FieldName = enabled_gc.Name;
			
			lngTable.Columns.Add(font_gc.Name, typeof(System.String));
			font_gc.FieldName = font_gc.Name;
			
			lngTable.Columns.Add(lng_gc.Name, typeof(System.String));
			lng_gc.FieldName = lng_gc.Name;
			
			ds.Tables["LngData"].PrimaryKey = new DataColumn[]
				{ds.Tables["LngData"].Columns[id_gc.Name] };
			
			gridControl1.DataSource = ds;
			gridControl1.DataMember = "LngData";
		}

		/// <summary>
		/// Rebuilds the table from scratch with one placeholder row per slot. For a size of 3 this
		/// gives rows with IDs 0, 1 and 2, each showing the "not set" text, "-" as the font and the
		/// disabled text.
		/// </summary>
		private void initView()
		{
			if(lm == null)
				return ;
			
			int size = lm.LngCollectionsSize();
			DataTable lngTable = ((DataSet)gridControl1.DataSource).Tables["LngData"];
			
			lngTable.Rows.Clear();
			for(int i = 0; i < size; i++)
			{
				DataRow dRow = lngTable.NewRow();

				dRow[id_gc.Name] = i;
				dRow[lng_gc.Name] = i;
				dRow[name_gc.Name] = fDefstr;
				dRow[font_gc.Name] = "-";
				dRow[enabled_gc.Name] = fDisableStr;
				lngTable.Rows.Add(dRow);
			}
		}


		/// <summary>
		/// Only rows whose ID matches an existing language item are filled in; items with no
		/// matching slot row are skipped. The default language is shown as its ID followed by
		/// "(*)", for example "2(*)".
		/// </summary>
		private void LoadData()
		{
			if(lm == null)
				return ;
			
			
			LngArray datas = lm.GetAllLngItem();
			DataTable lngTable = ((DataSet)gridControl1.DataSource).Tables["LngData"];
			
			foreach(LngItem item in datas)
			{
				DataRow dRow = lngTable.Rows.Find(item.ID);
				if(dRow ==null || item ==null)
					continue ;
				
				dRow[name_gc.Name] = item.Name;
				if(lm.DefaultLng == item.ID)
					dRow[lng_gc.Name] = item.ID + "(*)";
				else
					dRow[lng_gc.Name] = item.ID;
				dRow[font_gc.Name] = item.FontString();
				if(item.Enabled)
					dRow[enabled_gc.Name] = fEnabledStr;
				else
					dRow[enabled_gc.Name] = fDisableStr;
			}
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				IPropertyService srvProp = (IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
				srvProp.PropertyChanged -= new Vallera.DalmeRio.PropertyChangingEventHandler(_ips_PropertyChanged);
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
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.id_gc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lng_gc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.name_gc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.enabled_gc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.font_gc = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.EmbeddedNavigator.Name = "";
			this.gridControl1.Location = new System.Drawing.Point(0, 0);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(465, 370);
			this.gridControl1.TabIndex = 0;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										this.gridView1});
			this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
			this.gridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDown);
			this.gridControl1.Click += new System.EventHandler(this.gridControl1_Click);
			this.gridControl1.FocusedViewChanged += new DevExpress.XtraGrid.ViewFocusEventHandler(this.gridControl1_FocusedViewChanged);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							 this.id_gc,
																							 this.lng_gc,
																							 this.name_gc,
																							 this.enabled_gc,
																							 this.font_gc});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gridView1.OptionsFilter.AllowFilterEditor = false;
			this.gridView1.OptionsFilter.AllowMRUFilterList = false;
			this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			// 
			// id_gc
			// 
			this.id_gc.Caption = "ID";
			this.id_gc.FieldName = "id_gc";
			this.id_gc.Name = "id_gc";
			this.id_gc.OptionsColumn.AllowFocus = false;
			this.id_gc.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.id_gc.Width = 71;
			// 
			// lng_gc
			// 
			this.lng_gc.Caption = "Language";
			this.lng_gc.FieldName = "lng_gc";
			this.lng_gc.Name = "lng_gc";
			this.lng_gc.OptionsColumn.AllowFocus = false;
			this.lng_gc.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.lng_gc.Visible = true;
			this.lng_gc.VisibleIndex = 0;
			this.lng_gc.Width = 78;
			// 
			// name_gc
			// 
			this.name_gc.Caption = "Name";
			this.name_gc.Name = "name_gc";
			this.name_gc.OptionsColumn.AllowFocus = false;
			this.name_gc.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.name_gc.Visible = true;
			this.name_gc.VisibleIndex = 1;
			this.name_gc.Width = 182;
			// 
			// enabled_gc
			// 
			this.enabled_gc.Caption = "Enabled";
			this.enabled_gc.FieldName = "enabled_gc";
			this.enabled_gc.Name = "enabled_gc";
			this.enabled_gc.OptionsColumn.AllowFocus = false;
			this.enabled_gc.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.enabled_gc.Visible = true;
			this.enabled_gc.VisibleIndex = 3;
			this.enabled_gc.Width = 95;
			// 
			// font_gc
			// 
			this.font_gc.Caption = "Font";
			this.font_gc.FieldName = "font_gc";
			this.font_gc.Name = "font_gc";
			this.font_gc.OptionsColumn.AllowFocus = false;
			this.font_gc.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.font_gc.Visible = true;
			this.font_gc.VisibleIndex = 2;
			this.font_gc.Width = 89;
			// 
			// LngList
			// 
			this.Controls.Add(this.gridControl1);
			this.Name = "LngList";
			this.Size = new System.Drawing.Size(465, 370);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		#region IRedrawAllContent Members
		private event FocusedEventHandler al = null;
		public event FocusedEventHandler fFocusedEvent
		{
			add { al += value; }
			remove { al -= value;}
		}
		
		/// <summary>
		/// Opens the creation dialog when the manager has no item for the selected row's ID, and
		/// the edit dialog otherwise. Does nothing unless exactly one row is selected.
		/// </summary>
		public void Modify_Active()
		{
			int[] rows = this.gridView1.GetSelectedRows();
			if ( rows.Length > 1 || rows.Length <= 0 ) return ;
			if(lm.GetLngItem((int)((DataRowView)this.gridView1.GetRow(rows[0])).Row[id_gc.Name]) == null)
			{
				New_Action();
			}
			else 
			{
				Edit_Action();
			}
			
		}


		/// <summary>
		/// After the dialog returns OK, the new item is read back from the manager under the same
		/// ID and the row is rewritten from it. If the dialog is cancelled, the row is left as it
		/// was.
		/// </summary>
		protected void New_Action()
		{
			int[] rows = this.gridView1.GetSelectedRows();
			if ( rows.Length > 1 || rows.Length <= 0 ) return ;
			
			DataSet ds = (DataSet)(gridControl1.DataSource);
			DataRow row = ((DataRowView)this.gridView1.GetRow(rows[0])).Row;
			
			int id = (int)row[id_gc.Name];
			NewLngUI lngUI = new NewLngUI(fProject, id);
			if(lngUI.ShowDialog() == DialogResult.OK)
			{
				LngItem item = lm.GetLngItem(id);
				row[name_gc.Name] = item.Name;
				if(lm.DefaultLng == item.ID)
					row[lng_gc.Name] = item.ID + "(*)";
				else
					row[lng_gc.Name] = item.ID;
				row[font_gc.Name] = item.FontString();
				if(item.Enabled)
					row[enabled_gc.Name] = fEnabledStr;
				else
					row[enabled_gc.Name] = fDisableStr;
			}
		}

		/// <summary>
		/// The row is rewritten from the item after the dialog closes, whatever result the dialog
		/// returned.
		/// </summary>
		protected void Edit_Action()
		{
			int[] rows = this.gridView1.GetSelectedRows();
			if ( rows.Length > 1 || rows.Length <= 0 ) return ;
			
			DataSet ds = (DataSet)(gridControl1.DataSource);
			DataRow row = ((DataRowView)this.gridView1.GetRow(rows[0])).Row;
			
			int id = (int)row[id_gc.Name];
			//新語系
			LngItem item = lm.GetLngItem(id);
			
				EditLngUI lngUI = new EditLngUI(fProject, item);
				lngUI.ShowDialog();

				row[name_gc.Name] = item.Name;
				if(lm.DefaultLng == item.ID)
					row[lng_gc.Name] = item.ID + "(*)";
				else
					row[lng_gc.Name] = item.ID;
				row[font_gc.Name] = item.FontString();
				if(item.Enabled)
					row[enabled_gc.Name] = fEnabledStr;
				else
					row[enabled_gc.Name] = fDisableStr;
			
		}

		/// <summary>
		/// Refuses to act when the manager holds one item or fewer. The row is reset to its
		/// placeholder state before the language is removed. If the removed ID was the default, the
		/// first remaining item becomes the default and its row gets the "(*)" marker.
		/// </summary>
		public void Delete_Action()
		{
			int[] rows = this.gridView1.GetSelectedRows();
			if ( rows.Length > 1 || rows.Length <= 0 ) return ;
			if(lm.GetAllLngItem().Count <= 1)
				return ;
			
			DataSet ds = (DataSet)(gridControl1.DataSource);
			DataRow row = ((DataRowView)this.gridView1.GetRow(rows[0])).Row;
			int id = (int)row[id_gc.Name];
			
			row[id_gc.Name] = id;
			row[name_gc.Name] = fDefstr;
			row[lng_gc.Name] = id;
			row[font_gc.Name] = "-";
			row[enabled_gc.Name] = fDisableStr;
			
			lm.RemoveLanguage(id);
			if(lm.DefaultLng == id)
			{
				lm.DefaultLng = lm.GetAllLngItem()[0].ID;
				DataTable lngTable = ((DataSet)gridControl1.DataSource).Tables["LngData"];
				row = lngTable.Rows.Find(lm.DefaultLng);
				row[lng_gc.Name] = lm.DefaultLng + "(*)";
			}
			
		}
		
		/// <summary>
		/// Flips the item's Enabled flag and redraws the whole row from the item.
		/// </summary>
		public void Enabled_Action()
		{
			int[] rows = this.gridView1.GetSelectedRows();
			if ( rows.Length > 1 || rows.Length <= 0 ) return ;
			// These checks pass the ID held in the selected row to GetLngItem, as the lookup below
			// does.
			if(lm.GetAllLngItem().Count <= 1 || lm.GetLngItem((int)((DataRowView)this.gridView1.GetRow(rows[0])).Row[id_gc.Name]) == null)
				return ;
			
			DataSet ds = (DataSet)(gridControl1.DataSource);
			DataRow row = ((DataRowView)this.gridView1.GetRow(rows[0])).Row;
			int id = (int)row[id_gc.Name];
			
			LngItem item = lm.GetLngItem(id);
			item.Enabled = !item.Enabled;

			row[name_gc.Name] = item.Name;
			if(lm.DefaultLng == item.ID)
				row[lng_gc.Name] = item.ID + "(*)";
			else
				row[lng_gc.Name] = item.ID;
			row[font_gc.Name] = item.FontString();
			if(item.Enabled)
				row[enabled_gc.Name] = fEnabledStr;
			else
				row[enabled_gc.Name] = fDisableStr;		
		}
		/// <summary>
		/// Moves the "(*)" marker: the new default row gets it, and the row found under the
		/// previous default ID is set back to the bare ID. Returns early when the selected language
		/// is already the default.
		/// </summary>
		public void SetDefault_Action()
		{
			int[] rows = this.gridView1.GetSelectedRows();
			if ( rows.Length > 1 || rows.Length <= 0 ) return ;
			if(lm.GetAllLngItem().Count <= 1 || lm.GetLngItem((int)((DataRowView)this.gridView1.GetRow(rows[0])).Row[id_gc.Name]) == null)
				return ;
			DataSet ds = (DataSet)(gridControl1.DataSource);
			DataRow row = ((DataRowView)this.gridView1.GetRow(rows[0])).Row;
			int id = (int)row[id_gc.Name];
			
			LngItem item = lm.GetLngItem(id);
			
			int savedID = lm.DefaultLng;
			if(savedID == item.ID)
				return ;
			
			lm.DefaultLng = item.ID;

			row[lng_gc.Name] = item.ID + "(*)";
			DataTable lngTable = ((DataSet)gridControl1.DataSource).Tables["LngData"];
			row = lngTable.Rows.Find(savedID);
			row[lng_gc.Name] = savedID;
		}
		
		/// <summary>
		/// Returns false when the selection is not exactly one row, when only one language exists,
		/// or when the row has no language item. GetCurrentOnEnabled and GetCurrentEffect use the
		/// same guards.
		/// </summary>
		public bool GetCurrentOnDefault()
		{
			int[] rows = this.gridView1.GetSelectedRows();
			if ( rows.Length > 1 || rows.Length <= 0 ) return false;
			if(lm.GetAllLngItem().Count <= 1 || lm.GetLngItem((int)((DataRowView)this.gridView1.GetRow(rows[0])).Row[id_gc.Name]) == null)
				return false;
			
			DataSet ds = (DataSet)(gridControl1.DataSource);
			DataRow row = ((DataRowView)this.gridView1.GetRow(rows[0])).Row;
			
			int id = (int)row[id_gc.Name];
			LngItem item = lm.GetLngItem(id);	
			
			if(lm.DefaultLng == item.ID)
				return true;
			return false;
		}
		
		public bool GetCurrentOnEnabled()
		{
			int[] rows = this.gridView1.GetSelectedRows();
			if ( rows.Length > 1 || rows.Length <= 0 ) return false;
			if(lm.GetAllLngItem().Count <= 1 || lm.GetLngItem((int)((DataRowView)this.gridView1.GetRow(rows[0])).Row[id_gc.Name]) == null)
				return false;
			
			DataSet ds = (DataSet)(gridControl1.DataSource);
			DataRow row = ((DataRowView)this.gridView1.GetRow(rows[0])).Row;
			
			int id = (int)row[id_gc.Name];
			LngItem item = lm.GetLngItem(id);
			
			return item.Enabled;		
		}
		
		public bool GetCurrentEffect()
		{
			int[] rows = this.gridView1.GetSelectedRows();
			if ( rows.Length > 1 || rows.Length <= 0 ) return false;
			if(lm.GetAllLngItem().Count <= 1 || lm.GetLngItem((int)((DataRowView)this.gridView1.GetRow(rows[0])).Row[id_gc.Name]) == null)
				return false;
			
			DataSet ds = (DataSet)(gridControl1.DataSource);
			DataRow row = ((DataRowView)this.gridView1.GetRow(rows[0])).Row;
			
			int id = (int)row[id_gc.Name];
			return lm.IsVaild(id);
		}
		
		/// <summary>
		/// Reloads the column captions and the three status texts from the resource set for the
		/// current UI language. It then applies the SystemFontName property (default "Tahoma") to
		/// this control at its current size, and passes the font on to all child controls.
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService srvProp = (IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
			string UI_Lanuage = resNameSpace + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager localizer = new ResourceManager(UI_Lanuage, this.GetType().Assembly);

			id_gc.Caption = localizer.GetString("ID");
			name_gc.Caption = localizer.GetString("NAME");
			enabled_gc.Caption = localizer.GetString("ENABLED");
			lng_gc.Caption = localizer.GetString("LNG");
			font_gc.Caption = localizer.GetString("FONT");
			
			fDefstr = localizer.GetString("NOSET");
			fEnabledStr = localizer.GetString("TRUE");
			fDisableStr = localizer.GetString("FALSE");
			
			lm.App_LanguageChanged();
			this.Font = new Font(	
				(string)srvProp.GetProperty("SystemFontName", "Tahoma"),
				this.Font.Size
			);
			UpdateAllFont(this.Controls);
		}

		/// <summary>
		/// Walks the control tree recursively. A control whose font already equals the new font
		/// gets the same instance; any other control keeps its own size but takes the new family
		/// name.
		/// </summary>
		private void UpdateAllFont(ControlCollection list)
		{
			foreach(Control ctrl in list)
			{
				if(ctrl.Font.Equals(this.Font))
					ctrl.Font = this.Font;
				else
					ctrl.Font = new Font(this.Font.Name, ctrl.Font.Size);
				if(ctrl.Controls.Count > 0)
					UpdateAllFont(ctrl.Controls);
			}
		}
		

		#endregion

		#region IScheduleEditor Members

		/// <summary>
		/// Setting a non-null project repeats what the project constructor does. The handler is
		/// removed before it is added, so that setting the project again does not leave two
		/// subscriptions.
		/// </summary>
		public IProject Project
		{
			get
			{
				return fProject;
			}
			set
			{
				fProject = value;
				if(fProject == null)
					return ;
				lm = (LanguageManager)fProject.GetManager("LanguageManager");
				
				IPropertyService srvProp = (IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
				srvProp.PropertyChanged -= new Vallera.DalmeRio.PropertyChangingEventHandler(_ips_PropertyChanged);
				srvProp.PropertyChanged += new Vallera.DalmeRio.PropertyChangingEventHandler(_ips_PropertyChanged);
				RedrawAllContent();
				
				
				initView();
				LoadData();
			}
		}

		public void SetFocused(Guid id)
		{
		}

		#endregion

		/// <summary>
		/// DoubleClick carries no mouse position, so the point saved by MouseDown is used. The
		/// action only runs when that point is on the focused row.
		/// </summary>
		private void gridControl1_DoubleClick(object sender, System.EventArgs e)
		{
			GridHitInfo info = this.gridView1.CalcHitInfo( MouseHit_x, MouseHit_y );
			if ( info.RowHandle == this.gridView1.FocusedRowHandle )
				this.Modify_Active();
		}
		private int MouseHit_x = 0;
		private int MouseHit_y = 0;
		private void gridControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.MouseHit_x = e.X;
			this.MouseHit_y = e.Y;
		}

		/// <summary>
		/// Only a change of the UiLanguage key triggers a rebuild: captions first, then the
		/// placeholder rows, then the language data.
		/// </summary>
		private void _ips_PropertyChanged(object sender, string key, object value)
		{
			if(key == "UiLanguage")
			{
				RedrawAllContent();
				initView();
				LoadData();
			}
		}

		private void gridControl1_Click(object sender, System.EventArgs e)
		{
		}
		
		private void gridControl1_FocusedViewChanged(object sender, DevExpress.XtraGrid.ViewFocusEventArgs e)
		{
		}

		/// <summary>
		/// Forwards focused-row changes to subscribers of fFocusedEvent, whose handlers are kept in
		/// the private delegate al.
		/// </summary>
		private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			if(al != null)	al(sender, e);
		}
	}
}
