/*
 * Shows the project's digital alarm definitions in a grid and lets the user add, edit, delete,
 * copy, cut and paste them. The definitions live in the AlarmManager. Each one is turned into a
 * display row with its index, tag name, trigger text and caption in the current language. The rows
 * go into a table owned by an InsideDigitalManager, and the grid is bound to that table. Edits are
 * sent to the AlarmManager, and its add, update and remove events are copied back into the table.
 * A whole refresh happens on activation, on a language change and on redraw. The HMI device's
 * alarm limit decides whether the grid offers a new-item row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Vallera.DalmeRio.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.F7000
{
	public class DigitalAlarmEditor : DevExpress.XtraEditors.XtraForm, IBaseEditing, IRedrawAllContent, IAlarmEditor
	{
		/// <summary>
		/// The workbench UI language is appended to this prefix to form the resource base name used
		/// in RedrawAllContent.
		/// </summary>
		const string ResourceSpace = "Vallera.DalmeRio.Project.GuiEditor.AlarmView.Resource.";
		private DevExpress.XtraEditors.PanelControl EnablePanel;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn SerialGC;
		private DevExpress.XtraGrid.Columns.GridColumn VarGC;
		private DevExpress.XtraGrid.Columns.GridColumn DetonateGC;
		private DevExpress.XtraGrid.Columns.GridColumn CaptionGC;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl ButtonPanel;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.CheckEdit checkEdit1;
		private DevExpress.XtraEditors.SimpleButton CutBT;
		private DevExpress.XtraEditors.SimpleButton PasteBT;
		private DevExpress.XtraEditors.SimpleButton CopyBT;
		private DevExpress.XtraEditors.SimpleButton DeleteBT;
		private DevExpress.XtraEditors.SimpleButton EditorBT;
		private DevExpress.XtraEditors.SimpleButton AddNewBT;
		
		private IProject _project =null;
		private AlarmManager _amanager=null;
		private VariableManager _vm=null;
		private InsideDigitalManager _manager=null;
		/// <summary>
		/// 必要的設計工具變數。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set by Cut and passed to PasteFromClipboard; Paste clears it afterwards, so it affects
		/// only the next paste.
		/// </summary>
		private bool _CutFlage=false;
		/// <summary>
		/// Last mouse-down point in grid coordinates; DoubleClick hit-tests with it because its
		/// EventArgs carry no position.
		/// </summary>
		System.Drawing.Point _mousesite=System.Drawing.Point.Empty;

		/// <summary>
		/// Display text indexed by the stored DigitalAlarmDefine.Detonate value, so the entry order
		/// must match that value. RedrawAllContent overwrites these entries from the DetonateItem0
		/// to DetonateItem5 resources.
		/// </summary>
		private string[] _detonate=new string[]{
											   "不動作",
											   "正緣",
											   "負緣",
											   "正負緣",
											   "高準位(on)",
											   "低準位(off)"};
		/// <summary>
		/// Defaults to 256 and is replaced by the device's AlarmMaxCount when the project has an
		/// HmiDevice.
		/// </summary>
		private int _MaxItem =256;
		public DigitalAlarmEditor(IProject   project)
		{
			//
			// Windows Form 設計工具支援所必須的
			//
			InitializeComponent();
			_project = project;
			_amanager = (AlarmManager)_project.GetManager("AlarmManager");
			_vm = (VariableManager)_project.GetManager("VariableManager");
			_manager = new InsideDigitalManager();

			HmiDevice hmi = _project.HmiDevice;
			if(hmi!=null)
			{
				_MaxItem =(int)hmi.GetProperty("AlarmMaxCount");
			}

			// Columns and data source must be bound before RedrawAllContent, because its
			// RefreashData fills the bound table.
			SetGridSource();
			RedrawAllContent();

			_project.Closed +=new EventHandler(_project_Closed);
			_project.LanguageChanged +=new EventHandler(_project_LanguageChanged);
			
			_amanager.AddDigitalAlarm +=new AlarmChangedEventHandler(_amanager_AddDigitalAlarm);
			_amanager.UpDateDigitalAlarm+=new AlarmChangedEventHandler(_amanager_UpDateDigitalAlarm);
			_amanager.RemoveDigitalAlarm +=new AlarmChangedEventHandler(_amanager_RemoveDigitalAlarm);
		}

	
		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				_project.Closed -=new EventHandler(_project_Closed);
				_project.LanguageChanged -=new EventHandler(_project_LanguageChanged);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DigitalAlarmEditor));
			this.EnablePanel = new DevExpress.XtraEditors.PanelControl();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.SerialGC = new DevExpress.XtraGrid.Columns.GridColumn();
			this.VarGC = new DevExpress.XtraGrid.Columns.GridColumn();
			this.DetonateGC = new DevExpress.XtraGrid.Columns.GridColumn();
			this.CaptionGC = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.ButtonPanel = new DevExpress.XtraEditors.PanelControl();
			this.CutBT = new DevExpress.XtraEditors.SimpleButton();
			this.PasteBT = new DevExpress.XtraEditors.SimpleButton();
			this.CopyBT = new DevExpress.XtraEditors.SimpleButton();
			this.DeleteBT = new DevExpress.XtraEditors.SimpleButton();
			this.EditorBT = new DevExpress.XtraEditors.SimpleButton();
			this.AddNewBT = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.EnablePanel)).BeginInit();
			this.EnablePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).BeginInit();
			this.ButtonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// EnablePanel
			// 
			this.EnablePanel.Controls.Add(this.gridControl1);
			this.EnablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EnablePanel.Enabled = false;
			this.EnablePanel.Location = new System.Drawing.Point(0, 38);
			this.EnablePanel.Name = "EnablePanel";
			this.EnablePanel.Size = new System.Drawing.Size(648, 420);
			this.EnablePanel.TabIndex = 7;
			this.EnablePanel.Text = "panelControl2";
			// 
			// gridControl1
			// 
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// gridControl1.EmbeddedNavigator
			// 
			this.gridControl1.EmbeddedNavigator.Name = "";
			this.gridControl1.Location = new System.Drawing.Point(2, 2);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(644, 416);
			this.gridControl1.TabIndex = 0;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										this.gridView1});
			this.gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyDown);
			this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
			this.gridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDown);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							 this.SerialGC,
																							 this.VarGC,
																							 this.DetonateGC,
																							 this.CaptionGC});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.PaintStyleName = "Skin";
			// 
			// SerialGC
			// 
			this.SerialGC.AppearanceCell.Options.UseTextOptions = true;
			this.SerialGC.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.SerialGC.Caption = "Serial No.";
			this.SerialGC.Name = "SerialGC";
			this.SerialGC.OptionsColumn.AllowFocus = false;
			this.SerialGC.OptionsColumn.ReadOnly = true;
			this.SerialGC.OptionsFilter.AllowFilter = false;
			this.SerialGC.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
			this.SerialGC.Visible = true;
			this.SerialGC.VisibleIndex = 0;
			this.SerialGC.Width = 64;
			// 
			// VarGC
			// 
			this.VarGC.Caption = "Tag";
			this.VarGC.Name = "VarGC";
			this.VarGC.OptionsColumn.AllowFocus = false;
			this.VarGC.OptionsColumn.ReadOnly = true;
			this.VarGC.OptionsFilter.AllowFilter = false;
			this.VarGC.Visible = true;
			this.VarGC.VisibleIndex = 1;
			this.VarGC.Width = 154;
			// 
			// DetonateGC
			// 
			this.DetonateGC.Caption = "Detonate Active";
			this.DetonateGC.Name = "DetonateGC";
			this.DetonateGC.OptionsColumn.AllowFocus = false;
			this.DetonateGC.OptionsColumn.ReadOnly = true;
			this.DetonateGC.OptionsFilter.AllowFilter = false;
			this.DetonateGC.Visible = true;
			this.DetonateGC.VisibleIndex = 2;
			this.DetonateGC.Width = 183;
			// 
			// CaptionGC
			// 
			this.CaptionGC.Caption = "Alarm Caption";
			this.CaptionGC.Name = "CaptionGC";
			this.CaptionGC.OptionsColumn.AllowFocus = false;
			this.CaptionGC.OptionsColumn.ReadOnly = true;
			this.CaptionGC.OptionsFilter.AllowFilter = false;
			this.CaptionGC.Visible = true;
			this.CaptionGC.VisibleIndex = 3;
			this.CaptionGC.Width = 226;
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.ButtonPanel);
			this.panelControl1.Controls.Add(this.panelControl2);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(648, 38);
			this.panelControl1.TabIndex = 6;
			this.panelControl1.Text = "panelControl1";
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.ButtonPanel.Controls.Add(this.CutBT);
			this.ButtonPanel.Controls.Add(this.PasteBT);
			this.ButtonPanel.Controls.Add(this.CopyBT);
			this.ButtonPanel.Controls.Add(this.DeleteBT);
			this.ButtonPanel.Controls.Add(this.EditorBT);
			this.ButtonPanel.Controls.Add(this.AddNewBT);
			this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ButtonPanel.Enabled = false;
			this.ButtonPanel.Location = new System.Drawing.Point(80, 2);
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Size = new System.Drawing.Size(566, 34);
			this.ButtonPanel.TabIndex = 1;
			this.ButtonPanel.Text = "panelControl3";
			// 
			// CutBT
			// 
			this.CutBT.Location = new System.Drawing.Point(408, 8);
			this.CutBT.Name = "CutBT";
			this.CutBT.Size = new System.Drawing.Size(75, 21);
			this.CutBT.TabIndex = 11;
			this.CutBT.Text = "Cut";
			this.CutBT.Click += new System.EventHandler(this.CutBT_Click);
			// 
			// PasteBT
			// 
			this.PasteBT.Location = new System.Drawing.Point(328, 8);
			this.PasteBT.Name = "PasteBT";
			this.PasteBT.Size = new System.Drawing.Size(75, 21);
			this.PasteBT.TabIndex = 10;
			this.PasteBT.Text = "Paste";
			this.PasteBT.Click += new System.EventHandler(this.PasteBT_Click);
			// 
			// CopyBT
			// 
			this.CopyBT.Location = new System.Drawing.Point(248, 8);
			this.CopyBT.Name = "CopyBT";
			this.CopyBT.Size = new System.Drawing.Size(75, 21);
			this.CopyBT.TabIndex = 9;
			this.CopyBT.Text = "Copy";
			this.CopyBT.Click += new System.EventHandler(this.CopyBT_Click);
			// 
			// DeleteBT
			// 
			this.DeleteBT.Location = new System.Drawing.Point(168, 8);
			this.DeleteBT.Name = "DeleteBT";
			this.DeleteBT.Size = new System.Drawing.Size(75, 21);
			this.DeleteBT.TabIndex = 8;
			this.DeleteBT.Text = "Delete";
			this.DeleteBT.Click += new System.EventHandler(this.DeleteBT_Click);
			// 
			// EditorBT
			// 
			this.EditorBT.Location = new System.Drawing.Point(88, 8);
			this.EditorBT.Name = "EditorBT";
			this.EditorBT.Size = new System.Drawing.Size(75, 21);
			this.EditorBT.TabIndex = 7;
			this.EditorBT.Text = "Editor";
			this.EditorBT.Click += new System.EventHandler(this.EditorBT_Click);
			// 
			// AddNewBT
			// 
			this.AddNewBT.Location = new System.Drawing.Point(8, 8);
			this.AddNewBT.Name = "AddNewBT";
			this.AddNewBT.Size = new System.Drawing.Size(75, 21);
			this.AddNewBT.TabIndex = 6;
			this.AddNewBT.Text = "Add";
			this.AddNewBT.Click += new System.EventHandler(this.AddNewBT_Click);
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.checkEdit1);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelControl2.Location = new System.Drawing.Point(2, 2);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(78, 34);
			this.panelControl2.TabIndex = 0;
			this.panelControl2.Text = "panelControl2";
			// 
			// checkEdit1
			// 
			this.checkEdit1.Location = new System.Drawing.Point(8, 8);
			this.checkEdit1.Name = "checkEdit1";
			this.checkEdit1.Properties.Caption = "Enable";
			this.checkEdit1.Size = new System.Drawing.Size(64, 19);
			this.checkEdit1.TabIndex = 0;
			this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
			// 
			// DigitalAlarmEditor
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(648, 458);
			this.Controls.Add(this.EnablePanel);
			this.Controls.Add(this.panelControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DigitalAlarmEditor";
			this.Text = "Digital Alarm";
			this.Activated += new System.EventHandler(this.DigitalEditor_Activated);
			((System.ComponentModel.ISupportInitialize)(this.EnablePanel)).EndInit();
			this.EnablePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).EndInit();
			this.ButtonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region 一般的方法
		/// <summary>
		/// Returns the variable's name, or null when the id matches no variable in the
		/// VariableManager.
		/// </summary>
		public string GetTagText(Guid id)
		{
			Variable var = _vm.GetVariable(id);
			if(var!=null)
			{
				return var.Name;
			}
			return null;
		}

	
		/// <summary>
		/// Columns are bound by the 1-based position of each column in the manager's digital table,
		/// and DataMember then selects that table within the shared DataSet.
		/// </summary>
		private void SetGridSource()
		{
			this.SerialGC.FieldName = _manager.GetDigitalColumnName(1);
		
			this.VarGC.FieldName = _manager.GetDigitalColumnName(2);
			this.DetonateGC.FieldName = _manager.GetDigitalColumnName(3);
			this.CaptionGC.FieldName = _manager.GetDigitalColumnName(4);
			this.gridControl1.DataSource = _manager.GetDataSet;
			this.gridControl1.DataMember=_manager.GetDigitalTableName();
		}

		/// <summary>
		/// Detonate is used directly as an index into _detonate, so any value outside 0 to 5
		/// throws. The caption is taken from the caption array at the project's current language
		/// index, and the tag name is null when the variable is missing.
		/// </summary>
		private DigitalStructure ChangeDataFormat(DigitalAlarmDefine define)
		{
			DigitalStructure structure = new DigitalStructure();

			structure.Index= define.Index;
			structure.TagName = GetTagText(define.Tag);
			structure.Detonate =  _detonate[define.Detonate];
			structure.Caption = define.Caption[_project.LangIndex];
			
			return structure;
		}
		/// <summary>
		/// Rebuilds the whole table from the AlarmManager instead of patching it, so the rows
		/// always reflect the current language and trigger texts.
		/// </summary>
		private void RefreashData()
		{
			
			AlarmParameterDefine para = _amanager.AlarmParameterDefine;
			// When the value changes, this fires checkEdit1_CheckedChanged, which enables or
			// disables both panels and writes the same value back.
			this.checkEdit1.Checked = para.DigitalAlarmEnable;

			_manager.ClearDigitalTableRow();

			foreach(DigitalAlarmDefine define in _amanager.GetDigital())
			{
				DigitalStructure structure= ChangeDataFormat(define);
				_manager.InsertDigitalData(structure);
				
			}
			gridView1.RefreshData();
			IsOverMaxItem(_MaxItem);
		}

		/// <summary>
		/// For example, with a limit of 256, a grid of 255 rows keeps the new-item row at the
		/// bottom and returns false. A grid of 256 rows hides that row and returns true.
		/// </summary>
		private bool IsOverMaxItem(int maxvalue)
		{
			if(this.gridView1.RowCount<maxvalue)
			{
				this.gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
				return false;
			}
			else
			{
				this.gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
				return true;
			}
			
		}
		
		/// <summary>
		/// A null define makes the dialog start empty. Nothing here inserts the grid row; it
		/// arrives through the AddDigitalAlarm handler.
		/// </summary>
		private void AddNewData()
		{
			DigitalAlarmDialog aldialog = new DigitalAlarmDialog(_project);
			aldialog.DigitalAlarmDefine=null;
			if(aldialog.ShowDialog(this) ==DialogResult.OK)
			{
				_amanager.DigitalAdd(aldialog.DigitalAlarmDefine);
				IsOverMaxItem(_MaxItem);
			
			}
		}

		/// <summary>
		/// Runs only when a data row has focus and exactly one row is selected. The Index column
		/// holds the alarm Guid as a string.
		/// </summary>
		private void EditorData()
		{
			if(gridView1.FocusedRowHandle<0)return;

			if(gridView1.GetSelectedRows().Length!=1)return;
			DataRowView dv = (DataRowView)gridView1.GetRow(gridView1.FocusedRowHandle);
			DataRow row = dv.Row;

			DigitalAlarmDialog aldialog = new DigitalAlarmDialog(_project);
			aldialog.DigitalAlarmDefine= _amanager.GetDigital(new   Guid( (string)row["Index"]));
			
			if(aldialog.ShowDialog(this)==DialogResult.OK)
			{
				_amanager.UpDateDigital(aldialog.DigitalAlarmDefine);
			
			}
		}

		/// <summary>
		/// Maps grid row handles to alarm Guids read from the Index column, keeping the order of
		/// the handles.
		/// </summary>
		private Guid[] GetSelectIndex(int[] SelectIndex)
		{
			Guid[] ids= new Guid[SelectIndex.Length];
            int count =0;
            foreach(int i in SelectIndex)
            {
                DataRowView dv = (DataRowView)gridView1.GetRow(i);
                DataRow row = dv.Row;
                ids[count]  = new Guid((string)row["Index"]);
                count++;
            }
			return ids;

		}
		private void DigitalEditor_Activated(object sender, System.EventArgs e)
		{
			RefreashData();

		}
		/// <summary>
		/// A hit inside a row with a negative handle is the new-item row, so it adds an alarm; any
		/// other row is edited.
		/// </summary>
		private void gridControl1_DoubleClick(object sender, System.EventArgs e)
		{
			GridHitInfo hitinfo = gridView1.CalcHitInfo(_mousesite);
			if(!hitinfo.InRow)return;

			if(hitinfo.RowHandle<0)
			{
				AddNewData();

			}
			else
			{
				EditorData();
			}
		}

		/// <summary>
		/// The key checks are separate ifs rather than else-if, so each one that matches runs.
		/// </summary>
		private void gridControl1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				Delete();
			}

			if(e.KeyCode == Keys.C && e.Control == true)
			{
				Copy();
			}

			if(e.KeyCode == Keys.V && e.Control == true)
			{
				Paste();
			}

			if(e.KeyCode == Keys.X && e.Control == true)
			{
				Cut();
			}

			if(e.KeyCode == Keys.Return)
			{
				if(gridView1.FocusedRowHandle<0)
				{
					_amanager.DigitalAdd();
					
					// The bound is one above the other callers. For example, with a limit of 256
					// and 256 rows, 256 < 257 keeps the new-item row and moves focus to it.
					if(!IsOverMaxItem(_MaxItem+1))
					{
						gridView1.FocusedRowHandle  = -999998;
					}
				}
				else
				{
					EditorData();
				}
			}
			
		}

		private void gridControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_mousesite  = new Point( e.X ,e.Y );
		}

		#endregion

		/// <summary>
		/// Enables the grid and buttons together and stores the flag in the AlarmManager's shared
		/// AlarmParameterDefine.
		/// </summary>
		private void checkEdit1_CheckedChanged(object sender, System.EventArgs e)
		{
			EnablePanel.Enabled=  checkEdit1.Checked;
			ButtonPanel.Enabled = checkEdit1.Checked;

			AlarmParameterDefine para = _amanager.AlarmParameterDefine;
			para.DigitalAlarmEnable = checkEdit1.Checked;
		}

		private void AddNewBT_Click(object sender, System.EventArgs e)
		{
			AddNewData();
		}

		private void EditorBT_Click(object sender, System.EventArgs e)
		{
			EditorData();
		}

		private void DeleteBT_Click(object sender, System.EventArgs e)
		{
			Delete();
		}

		private void CopyBT_Click(object sender, System.EventArgs e)
		{
			Copy();
		}

		private void PasteBT_Click(object sender, System.EventArgs e)
		{
			Paste();
		}

		private void CutBT_Click(object sender, System.EventArgs e)
		{
			Cut();
		}

		/// <summary>
		/// Closes the editor when the project closes.
		/// </summary>
		private void _project_Closed(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void _project_LanguageChanged(object sender, System.EventArgs e)
		{
			RefreashData();
		}
		#region  event handler

		/// <summary>
		/// Fetches the added definitions by Guid and appends their display rows, which keeps the
		/// grid in step without a full refresh.
		/// </summary>
		private void _amanager_AddDigitalAlarm(object sender, Guid[] list)
		{
			
			foreach(DigitalAlarmDefine define in _amanager.GetDigital(list))
			{
				DigitalStructure structure= ChangeDataFormat(define);
				_manager.InsertDigitalData(structure);
			}
		}

		private void _amanager_UpDateDigitalAlarm(object sender, Guid[] list)
		{
			foreach(DigitalAlarmDefine define in _amanager.GetDigital(list))
			{
				DigitalStructure structure= ChangeDataFormat(define);
				_manager.UpDateDigitalData(structure);
			}
		}

		private void _amanager_RemoveDigitalAlarm(object sender, Guid[] list)
		{

			foreach(Guid id in list)
			{
				_manager.DeleteDigitalData(id);
			}
			// Serial numbers are renumbered after every removal so they stay contiguous.
			_manager.ReSetSerialNo();
		}
		#endregion
		#region IBaseEditing 成員

		public bool IsPaste()
		{
			return false;
		}

		/// <summary>
		/// Collects the Guids of the selected rows the same way GetSelectIndex does. It passes them
		/// to the manager's clipboard tagged as digital alarms and returns true even when nothing
		/// is selected.
		/// </summary>
		public bool Copy()
		{
			int[] SelectIndex= gridView1.GetSelectedRows();
			Guid[] ids= new Guid[SelectIndex.Length];
			int count =0;
			foreach(int i in SelectIndex)
			{
				DataRowView dv = (DataRowView)gridView1.GetRow(i);
				DataRow row = dv.Row;
				ids[count]  = new Guid((string)row["Index"]);
				count++;
			}

			_amanager.CopyToClipboard(ids,ActiveAlarm.DigitalAlarm);	
			return true;
		}

		/// <summary>
		/// Copies first and then deletes, so the clipboard holds the rows before they are removed.
		/// The flag tells the next Paste that the data came from a cut.
		/// </summary>
		public bool Cut()
		{
			Copy();
			Delete();
			_CutFlage = true;
			return false;
		}

		public bool IsCut()
		{
			return false;
		}

		public bool IsCopy()
		{
			return false;
		}

		/// <summary>
		/// Rows disappear through the RemoveDigitalAlarm handler. Afterwards the focused row is
		/// reselected so that a following Delete key press has a target.
		/// </summary>
		public bool Delete()
		{
			Guid[] ids = GetSelectIndex(gridView1.GetSelectedRows()); 
			_amanager.RemoveDigital(ids);
			IsOverMaxItem(_MaxItem);
			if(gridView1.FocusedRowHandle>=0)
			{
				gridView1.SelectRow(gridView1.FocusedRowHandle);
			}
			return true;
		}

		public bool IsDelete()
		{
			return false;
		}

		public bool Paste()
		{
			_amanager.PasteFromClipboard(ActiveAlarm.DigitalAlarm,_CutFlage);
			if(_CutFlage)
			{
				_CutFlage = false;
			}
			return true;
		}

		#endregion

		#region IRedrawAllContent 成員

		/// <summary>
		/// Loads the resources for the current UI language and applies them to the title, buttons,
		/// column captions and trigger texts. It ends with RefreashData so existing rows pick up
		/// the new trigger texts.
		/// </summary>
		public void RedrawAllContent()
		{
		
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string rcName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(rcName,this.GetType().Assembly);
			this.Text			= resourceManager.GetString("DigitalTitle");

			this.checkEdit1.Text= resourceManager.GetString("Enable");
			this.AddNewBT.Text= resourceManager.GetString("Add");
			this.EditorBT.Text = resourceManager.GetString("Editor");
			this.DeleteBT.Text = resourceManager.GetString("Delete");
			this.CopyBT.Text= resourceManager.GetString("Copy");
			this.PasteBT.Text= resourceManager.GetString("Paste");
			this.CutBT.Text= resourceManager.GetString("Cut");

			int count=0;
			// Columns are visited in collection order (serial, tag, trigger, caption), which maps
			// them to DColumnItem0 through DColumnItem3.
			foreach(GridColumn column in gridView1.Columns)
			{
				string id = "DColumnItem"+ count.ToString();
				column.Caption= resourceManager.GetString(id);
				count++; 
			}

			for(int i=0;i< _detonate.Length;i++)
			{
				string id = "DetonateItem"+ i.ToString();
				_detonate[i] = resourceManager.GetString(id);
			}

			RefreashData();


		}

		#endregion

		#region IAlarmEditor 成員

		public Vallera.DalmeRio.Project.F7000.AlarmEditorType AlarmEditorType
		{
			get {
				return Vallera.DalmeRio.Project.F7000.AlarmEditorType.Digit;
			}
		}

		/// <summary>
		/// Scans the row handles from 0 and compares each Index string with id.ToString(), so the
		/// stored format must match Guid.ToString(). It stops at the first match; with no match,
		/// the selection is left empty.
		/// </summary>
		public void SetFocused(Guid id)
		{
			gridView1.ClearSelection();
			for(int i=0;i<gridView1.RowCount;i++)
			{
				DataRowView dv = (DataRowView)gridView1.GetRow(i);
				DataRow row = dv.Row;
				if((string)row["Index"]==id.ToString())
				{
					gridView1.FocusedRowHandle = i;
					gridView1.SelectRow(i);
					return;
				}
			}
		}


		public IProject Project
		{
			get {
				return _project;
			}
		}
		#endregion
	}
}
