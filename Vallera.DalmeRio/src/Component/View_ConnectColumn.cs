/*
 * Provides a designer property panel for editing the column list of an SF_ConnectView. Each column
 * is kept twice: once in the component's ColumnStructures list, and once as a row in the DataSet
 * table that InsideConnectManager owns and the grid displays. Columns are matched between the two
 * by their Index GUID, compared as strings. Every edit handler changes the list entry and the
 * matching table row, then asks the design surface to redraw and tells the designer host the
 * project changed. DataSource must be called before any handler can act, and RedrawAllContent must
 * run before a row is activated, because it is the only place that assigns _rm.
 */
using System;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Collections;
using Vallera.DalmeRio.UI;
using System.ComponentModel;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using DevExpress.XtraGrid.Columns;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// 欄位設定Panel
    /// </summary>
    public class View_ConnectColumn : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
    {
        #region 常數設定
        /// <summary>
        /// 設定語言常數名稱所在
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_ConnectView.Resource.";
        #endregion
        #region 控制項

        /// <summary>
        /// Column list area; its width is switched by IsVisibleColumnSetElement so that it either
        /// covers or leaves out groupControl2, which sits at x=304.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn SerialGC;
        private DevExpress.XtraGrid.Columns.GridColumn TitleNameGC;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnTypeGC;
        private DevExpress.XtraEditors.SimpleButton Down_button;
        private DevExpress.XtraEditors.SimpleButton Up_button;
        private DevExpress.XtraEditors.SimpleButton DelLine_button;
        private DevExpress.XtraEditors.SimpleButton AddNewLine_button;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        /// <summary>
        /// Column width editor; it takes integers only, up to 9999, and its ValueChanged event
        /// writes straight back into the selected column.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit WidthNUD;
        private DevExpress.XtraEditors.TextEdit NameTB;
        /// <summary>
        /// Its four items line up by position with the DataIndex values stored on a column, and
        /// RedrawAllContent replaces their text with the resource strings TypeItem0 to TypeItem3.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit FormatCB;
        private DevExpress.XtraEditors.LabelControl WidthLB;
        private DevExpress.XtraEditors.LabelControl FormatLB;
        private DevExpress.XtraEditors.LabelControl NameLB;
        /// <summary>
        /// Holds the designer-created components that Dispose releases.
        /// </summary>
        private System.ComponentModel.Container components = null;
        
        #endregion
        #region 類別區域變數宣告
        /// <summary>
        /// 設計介面控制項
        /// </summary>
        private BaseComponent _Component = null;
        /// <summary>
        /// 介面Interface
        /// </summary>
        private IDesignSurface _ds = null;
        /// <summary>
        /// 連線列處理管理類別
        /// </summary>
        private InsideConnectManager _manager = null;
        /// <summary>
        /// 系統語言索引值
        /// </summary>
        private int _LangIndex = 0;
        /// <summary>
        /// 紀錄滑鼠按下時的位置
        /// </summary>
        private Point _mousesite = Point.Empty;
        /// <summary>
        /// 多國語言檔案路徑
        /// </summary>
        private ResourceManager _rm = null;
        #endregion
        #region 外部開放Property
        /// <summary>
        /// 欄位設定Panel
        /// </summary>
        public View_ConnectColumn()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // The manager must exist before SetGridSource runs, because SetGridSource reads the
            // field names, DataSet and table name from it.
            _manager = new InsideConnectManager();
            // The grid is bound once, here. Later refreshes change the rows of the same table and
            // do not rebind.
            SetGridSource();
        }

        #region Dispose(bool disposing)      
        /// <summary>
        /// When disposing, detaches the LanguageChanged handler from the current project so the
        /// project no longer calls into this panel. A new delegate instance can remove the old one
        /// because delegates compare equal by target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this._Component != null && this._Component.DesignerHost != null)
                    this._Component.DesignerHost.Project.LanguageChanged -= new System.EventHandler(this.Project_LanguageChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion 

        #region InitializeComponent()
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.WidthNUD = new DevExpress.XtraEditors.SpinEdit();
            this.NameTB = new DevExpress.XtraEditors.TextEdit();
            this.FormatCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.WidthLB = new DevExpress.XtraEditors.LabelControl();
            this.FormatLB = new DevExpress.XtraEditors.LabelControl();
            this.NameLB = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SerialGC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TitleNameGC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnTypeGC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Down_button = new DevExpress.XtraEditors.SimpleButton();
            this.Up_button = new DevExpress.XtraEditors.SimpleButton();
            this.DelLine_button = new DevExpress.XtraEditors.SimpleButton();
            this.AddNewLine_button = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WidthNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameTB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormatCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.groupControl2);
            this.groupControl1.Controls.Add(this.gridControl1);
            this.groupControl1.Controls.Add(this.Down_button);
            this.groupControl1.Controls.Add(this.Up_button);
            this.groupControl1.Controls.Add(this.DelLine_button);
            this.groupControl1.Controls.Add(this.AddNewLine_button);
            this.groupControl1.Location = new System.Drawing.Point(8, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(520, 208);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "Column";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.WidthNUD);
            this.groupControl2.Controls.Add(this.NameTB);
            this.groupControl2.Controls.Add(this.FormatCB);
            this.groupControl2.Controls.Add(this.WidthLB);
            this.groupControl2.Controls.Add(this.FormatLB);
            this.groupControl2.Controls.Add(this.NameLB);
            this.groupControl2.Location = new System.Drawing.Point(304, 32);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(200, 160);
            this.groupControl2.TabIndex = 77;
            this.groupControl2.Text = "The Column Data of X";
            // 
            // WidthNUD
            // 
            this.WidthNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.WidthNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.WidthNUD.Location = new System.Drawing.Point(72, 120);
            this.WidthNUD.Name = "WidthNUD";
            this.WidthNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.WidthNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.WidthNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.WidthNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.WidthNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.WidthNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.WidthNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.WidthNUD.Properties.IsFloatValue = false;
            this.WidthNUD.Properties.Mask.EditMask = "d";
            this.WidthNUD.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.WidthNUD.Size = new System.Drawing.Size(112, 21);
            this.WidthNUD.TabIndex = 25;
            this.WidthNUD.ValueChanged += new System.EventHandler(this.WidthNUD_ValueChanged);
            // 
            // NameTB
            // 
            this.NameTB.Location = new System.Drawing.Point(72, 40);
            this.NameTB.Name = "NameTB";
            this.NameTB.Size = new System.Drawing.Size(112, 21);
            this.NameTB.TabIndex = 24;
            this.NameTB.TextChanged += new System.EventHandler(this.NameTB_TextChanged);
            // 
            // FormatCB
            // 
            this.FormatCB.Location = new System.Drawing.Point(72, 80);
            this.FormatCB.Name = "FormatCB";
            this.FormatCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FormatCB.Properties.Items.AddRange(new object[] {
            "項次",
            "連線名稱",
            "通訊埠名稱",
            "連線狀態"});
            this.FormatCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.FormatCB.Size = new System.Drawing.Size(112, 21);
            this.FormatCB.TabIndex = 23;
            this.FormatCB.SelectedValueChanged += new System.EventHandler(this.FormatCB_SelectedValueChanged);
            // 
            // WidthLB
            // 
            this.WidthLB.Appearance.Options.UseTextOptions = true;
            this.WidthLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.WidthLB.Location = new System.Drawing.Point(10, 124);
            this.WidthLB.Name = "WidthLB";
            this.WidthLB.Size = new System.Drawing.Size(33, 14);
            this.WidthLB.TabIndex = 22;
            this.WidthLB.Text = "Width";
            // 
            // FormatLB
            // 
            this.FormatLB.Appearance.Options.UseTextOptions = true;
            this.FormatLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FormatLB.Location = new System.Drawing.Point(10, 84);
            this.FormatLB.Name = "FormatLB";
            this.FormatLB.Size = new System.Drawing.Size(38, 14);
            this.FormatLB.TabIndex = 21;
            this.FormatLB.Text = "Format";
            // 
            // NameLB
            // 
            this.NameLB.Appearance.Options.UseTextOptions = true;
            this.NameLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.NameLB.Location = new System.Drawing.Point(10, 44);
            this.NameLB.Name = "NameLB";
            this.NameLB.Size = new System.Drawing.Size(31, 14);
            this.NameLB.TabIndex = 20;
            this.NameLB.Text = "Name";
            // 
            // gridControl1
            // 
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(16, 64);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(272, 128);
            this.gridControl1.TabIndex = 76;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDown);
            this.gridControl1.Click += new System.EventHandler(this.gridControl1_Click);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SerialGC,
            this.TitleNameGC,
            this.ColumnTypeGC});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.SerialGC, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView1_ShowGridMenu);
            // 
            // SerialGC
            // 
            this.SerialGC.AppearanceCell.Options.UseTextOptions = true;
            this.SerialGC.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SerialGC.Caption = "Serial No";
            this.SerialGC.Name = "SerialGC";
            this.SerialGC.OptionsColumn.AllowFocus = false;
            this.SerialGC.OptionsColumn.AllowMove = false;
            this.SerialGC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.SerialGC.OptionsColumn.ReadOnly = true;
            this.SerialGC.OptionsFilter.AllowFilter = false;
            this.SerialGC.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.SerialGC.Visible = true;
            this.SerialGC.VisibleIndex = 0;
            this.SerialGC.Width = 70;
            // 
            // TitleNameGC
            // 
            this.TitleNameGC.Caption = "Name";
            this.TitleNameGC.Name = "TitleNameGC";
            this.TitleNameGC.OptionsColumn.AllowFocus = false;
            this.TitleNameGC.OptionsColumn.AllowMove = false;
            this.TitleNameGC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.TitleNameGC.OptionsColumn.ReadOnly = true;
            this.TitleNameGC.OptionsFilter.AllowFilter = false;
            this.TitleNameGC.Visible = true;
            this.TitleNameGC.VisibleIndex = 1;
            this.TitleNameGC.Width = 94;
            // 
            // ColumnTypeGC
            // 
            this.ColumnTypeGC.Caption = "ColumnType";
            this.ColumnTypeGC.Name = "ColumnTypeGC";
            this.ColumnTypeGC.OptionsColumn.AllowFocus = false;
            this.ColumnTypeGC.OptionsColumn.AllowMove = false;
            this.ColumnTypeGC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ColumnTypeGC.OptionsColumn.ReadOnly = true;
            this.ColumnTypeGC.OptionsFilter.AllowFilter = false;
            this.ColumnTypeGC.Visible = true;
            this.ColumnTypeGC.VisibleIndex = 2;
            this.ColumnTypeGC.Width = 87;
            // 
            // Down_button
            // 
            this.Down_button.Location = new System.Drawing.Point(232, 32);
            this.Down_button.Name = "Down_button";
            this.Down_button.Size = new System.Drawing.Size(56, 23);
            this.Down_button.TabIndex = 75;
            this.Down_button.Text = "Down";
            this.Down_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Down_button_MouseDown);
            // 
            // Up_button
            // 
            this.Up_button.Location = new System.Drawing.Point(160, 32);
            this.Up_button.Name = "Up_button";
            this.Up_button.Size = new System.Drawing.Size(56, 23);
            this.Up_button.TabIndex = 74;
            this.Up_button.Text = "Up";
            this.Up_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Up_button_MouseDown);
            // 
            // DelLine_button
            // 
            this.DelLine_button.Location = new System.Drawing.Point(88, 32);
            this.DelLine_button.Name = "DelLine_button";
            this.DelLine_button.Size = new System.Drawing.Size(56, 23);
            this.DelLine_button.TabIndex = 73;
            this.DelLine_button.Text = "Delete";
            this.DelLine_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DelLine_button_MouseDown);
            // 
            // AddNewLine_button
            // 
            this.AddNewLine_button.Location = new System.Drawing.Point(16, 32);
            this.AddNewLine_button.Name = "AddNewLine_button";
            this.AddNewLine_button.Size = new System.Drawing.Size(56, 23);
            this.AddNewLine_button.TabIndex = 72;
            this.AddNewLine_button.Text = "Add";
            this.AddNewLine_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AddNewLine_button_MouseDown);
            // 
            // View_ConnectColumn
            // 
            this.Controls.Add(this.groupControl1);
            this.Name = "View_ConnectColumn";
            this.Size = new System.Drawing.Size(536, 224);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WidthNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameTB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormatCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #region 類別屬性
        #region Compoent 開放唯讀欄位
        /// <summary>
        /// Component 開放唯讀欄位
        /// </summary>
        public BaseComponent Component
        {
            // Null until DataSource is called, and also null for the length of UpdateData().
            get { return _Component; }
        }
        /// <summary>
        /// ds 開放唯讀欄位
        /// </summary>
        public IDesignSurface ds
        {
            get { return _ds; }
        }
        #endregion
        #region UpdateData()   
        /// <summary>
        /// 更新資料(鎖定無限回圈)
        /// </summary>
        public void UpdateData()
        {
            // _Component is set to null while the rows are reloaded. Every grid and editor handler
            // returns early on a null _Component, so the selection and value events raised by the
            // reload do not write back to the component, call OnProjectChange or start another
            // refresh.
            BaseComponent _comp = _Component;
            _Component = null;
            this.UpdateData(_comp);
            // Restored even when _comp was null, because UpdateData(BaseComponent) just returns in
            // that case.
            _Component = _comp;
        }
        #endregion
        #region DataSource(IProject project, BaseComponent source, IDesignSurface ds)    
        /// <summary>
        /// 設定資料來源
        /// </summary>
        /// <param name="source">資料來源</param>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            // The surface is stored before anything else, because every edit handler later calls
            // _ds.RedrawContent.
            _ds = ds;
            // Unsubscribes from the previous component's project before replacing the component,
            // so a panel reused for another view does not keep listening to the old project.
            if (_Component != null && _Component.DesignerHost != null)
                _Component.DesignerHost.Project.LanguageChanged -= new EventHandler(Project_LanguageChanged);
            if (_Component != source)
                _Component = source;

            #region 變更語言
            // With no designer host there is no project to ask, so the first language slot (0) is
            // used.
            if (_Component.DesignerHost != null)
                _LangIndex = _Component.DesignerHost.Project.LangIndex;
            else
                _LangIndex = 0;
             
            // The manager gets the same index, so the names it writes into the grid rows come from
            // the same language slot that NameTB edits.
            _manager.SetLangIndex = _LangIndex;
            // A handler added by an earlier DataSource call is removed above, so only one
            // subscription stays attached and Dispose removes it.
            if (_Component.DesignerHost != null)
                _Component.DesignerHost.Project.LanguageChanged += new EventHandler(Project_LanguageChanged);
            #endregion
        }
        #endregion
        #region UpdateData(BaseComponent source)       
        /// <summary>
        /// 更新資料
        /// </summary>
        /// <param name="source">資料來源</param>
        private void UpdateData(BaseComponent source)
        {
            // A null source leaves the grid unchanged.
            if (source == null) return;

            SF_ConnectView _source = source as SF_ConnectView;
            // Reloads the grid rows from the view's column list. This also hides the detail area,
            // because no row is active after a reload.
            RefreashData(_source.PropConnectView.ColumnStructures);
        }
        #endregion
        #endregion
        #region 類別方法        
        #region 控制項方法
        #region SetGridSource()
        /// <summary>
        /// 設定Grid物件
        /// </summary>
        private void SetGridSource()
        {
            // Grid columns are bound by field name to the manager's table columns 1, 2 and 3, for
            // serial number, name and type. Grid column SerialGC also sets the ascending sort, so
            // the grid shows rows in SerialNo order.
            SerialGC.FieldName = _manager.GetColumnName(1);
            TitleNameGC.FieldName = _manager.GetColumnName(2);
            ColumnTypeGC.FieldName = _manager.GetColumnName(3);

            gridControl1.DataSource = _manager.GetDataSet;
            gridControl1.DataMember = _manager.GetTableName;
        }
        #endregion 
        #region RefreashData(ArrayList source)
        /// <summary>
        /// 重新更新資料
        /// </summary>
        /// <param name="source">來源資料</param>
        private void RefreashData(ArrayList source)
        {
            // The table is emptied first, so calling this twice does not duplicate rows. Each list
            // item must be a ConnectColumnStructure, or the cast in the foreach throws.
            _manager.ClearTableRow();
            foreach (ConnectColumnStructure item in source)
            {
                _manager.InsertData(item);
            }
            // Hides the detail editors, because the Tag that SetElementValue relies on may now
            // point to a column that was reloaded or removed.
            IsVisibleColumnSetElement(false);
        }
        #endregion
        #region  IsVisibleColumnSetElement(bool IsVisible)
        /// <summary>
        /// 開啟或關閉右手邊的(欄位)顯示設定區域
        /// </summary>
        /// <param name="IsVisible"></param>
        private void IsVisibleColumnSetElement(bool IsVisible)
        {
            // With the editors shown, the list area is widened to 512 so it encloses groupControl2
            // (x 304, width 200). When they are hidden, 304 cuts the area off at groupControl2's
            // left edge.
            groupControl2.Visible = IsVisible;
            if (IsVisible)
                groupControl1.Size = new Size(512, 208);
            else
                groupControl1.Size = new Size(304, 208);
        }
        #endregion
        #region ColumnActive(ArrayList source,int ActiveRow)
        /// <summary>
        /// 當欄位變動時更新右手邊欄位顯示設定區域
        /// </summary>
        /// <param name="source"></param>
        /// <param name="ActiveRow"></param>
        private void ColumnActive(ArrayList source,int ActiveRow)
        {
            // The detail area is shown even when no matching column is found. In that case the Tag
            // is cleared, so the editor handlers ignore any input.
            IsVisibleColumnSetElement(true);
            DataRow _row = gridView1.GetDataRow(ActiveRow);
            if (_row == null)
            {
                groupControl2.Tag = null;
                return;
            }
            // The hidden Index column holds the GUID as a string. Parsing it and comparing string
            // forms ties the grid row to its list entry.
            Guid _Index = new Guid((string)(_row["Index"]));
            ConnectColumnStructure column = null;
            foreach (ConnectColumnStructure item in source)
            {
                if (item.Index.ToString() != _Index.ToString()) continue;                
                column = item;
                break;
            }
            if (column == null)
            {
                groupControl2.Tag = null;
                return;
            }         
            // The active column is kept in groupControl2.Tag. That Tag is the only link that
            // NameTB, FormatCB and WidthNUD use to find what they edit.
            groupControl2.Tag = column;
            // Filling the editors raises their change events. Those handlers write the same values
            // back, then redraw and flag the project as changed.
            SetElementValue();
            // The "ColumnData" resource is a format string. Serial number 3, for example, is put
            // into its {0} placeholder.
            groupControl2.Text=string.Format(_rm.GetString("ColumnData"),column.SerialNo);
        }       
        #endregion
        #region SetElementValue()
        /// <summary>
        /// 將群組中的屬性指設定到控制項上
        /// </summary>
        private void SetElementValue()
        {
            // Does nothing when no column is active (Tag is null).
            ConnectColumnStructure column = (ConnectColumnStructure)groupControl2.Tag;
            if (column == null) return;
            // Only the name for the current language slot is shown. The other languages' names
            // stay untouched in ColumnName.Text.
            NameTB.Text=column.ColumnName.Text[_LangIndex];
            // The stored DataIndex value is used directly as the combo position. For example,
            // value 2 selects the third item.
            FormatCB.SelectedIndex = (int)column.DataIndex;
            WidthNUD.Value = (decimal)column.ColumnWidth;
        }
        #endregion
        #region UpDataArrayData(ArrayList source, ConnectColumnStructure UpDataData)
        /// <summary>
        /// 更新陣列
        /// </summary>
        /// <param name="source">陣列</param>
        /// <param name="UpDataData">發生改變的陣列</param>
        /// <returns>陣列</returns>
        private ArrayList UpDataArrayData(ArrayList source, ConnectColumnStructure UpDataData)
        {
            // Current counts list positions, so the matching entry can be replaced in place. If no
            // Index matches, the list is returned unchanged. The same ArrayList instance is
            // returned, not a copy.
            int Current = 0;
            foreach (ConnectColumnStructure item in source)
            {
                if (item.Index.ToString() == UpDataData.Index.ToString())
                {
                    source[Current] = UpDataData;
                    break;
                }
                Current++;
            }
            return source;
        }
        #endregion 
        #region AddNewLine_button_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        /// <summary>
        /// 增加新的Column
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddNewLine_button_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Nothing can be added until DataSource has supplied a component.
            if (_Component == null) return;
            
            SF_ConnectView _view = _Component as SF_ConnectView;
            ConnectColumnStructure _newtemp = new ConnectColumnStructure();
            // A fresh GUID gives the new column the key that every later lookup, in both the grid
            // table and the list, uses to find it.
            _newtemp.Index = Guid.NewGuid();
            _newtemp.ColumnWidth = 50;            
            // New columns go to the end. For example, with 3 rows in the grid the new column gets
            // SerialNo 4, so the ascending sort shows it last.
            _newtemp.SerialNo = gridView1.RowCount + 1;
            // The row goes into the grid table and the column into the component's list, so both
            // stores hold the same entry.
            _manager.InsertData(_newtemp);
            _view.PropConnectView.ColumnStructures.Add(_newtemp);
            _ds.RedrawContent(true);
            
            // Without a designer host there is no project to notify. The redraw above still
            // happens.
            if (_Component.DesignerHost != null)
                _Component.DesignerHost.OnProjectChange();
            
        }
        #endregion
        #region DelLine_button_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        /// <summary>
        /// 刪掉選取的行數
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelLine_button_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_Component == null) return;

            // Row handles are read before any grid row is deleted. The grid deletion waits until
            // after the list loop, so each handle still points to its row while its list entry is
            // looked up.
            int[] RowH = gridView1.GetSelectedRows();
            SF_ConnectView _view = _Component as SF_ConnectView;
            foreach (int rowHandle in RowH)
            {
                DataRow _Datarow = gridView1.GetDataRow(rowHandle);
                Guid _Index = new Guid((string)_Datarow["Index"]); ;
                foreach (ConnectColumnStructure column in _view.PropConnectView.ColumnStructures)
                {
                    if (column.Index.ToString() != _Index.ToString()) continue;
                    // The break right after Remove is needed: continuing to enumerate an ArrayList
                    // after changing it throws.
                    _view.PropConnectView.ColumnStructures.Remove(column);
                    break;
                }
            }
            // After removal, list entries are renumbered 1..n in list order. For example, deleting
            // serial 2 from 1,2,3 leaves serials 1,2.
            int Serial = 1;
            foreach (ConnectColumnStructure item in _view.PropConnectView.ColumnStructures)
            {
                item.SerialNo = Serial;
                Serial++;
            }
            gridView1.DeleteSelectedRows();
            // The manager renumbers its own table rows, so the grid's serial column matches the
            // renumbered list.
            _manager.RefreashSerialNo();
            // Selecting the row that now has focus raises SelectionChanged, which loads that row
            // into the detail editors.
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
                _Component.DesignerHost.OnProjectChange();

        }
        #endregion
        #region  Up_button_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        /// <summary>
        /// Column順位更換程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Up_button_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_Component == null) return;
            // The move works on exactly one selected row. Multi-selection is possible here because
            // MultiSelect is on.
            if (gridView1.GetSelectedRows().Length != 1) return;
            // Row handle 0 is the top row in the serial-sorted grid, so it has nothing above it.
            if (gridView1.FocusedRowHandle <= 0) return;//第零行不能向上
           
            SF_ConnectView _view = _Component as SF_ConnectView;
            DataRow _Datarow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            Guid _Index = new Guid((string)_Datarow["Index"]); ;
            for (int i = 0; i < _view.PropConnectView.ColumnStructures.Count; i++)
            {
                ConnectColumnStructure column = (ConnectColumnStructure)_view.PropConnectView.ColumnStructures[i];
                if (column.Index.ToString() != _Index.ToString()) continue;
                // Swaps position and serial number with the previous column. Removing column and
                // inserting it at i-1 pushes the previous column down one place. Both grid rows are
                // then updated so the grid, sorted ascending by serial, shows the new order.
                ConnectColumnStructure previous = (ConnectColumnStructure)_view.PropConnectView.ColumnStructures[i-1];
                _view.PropConnectView.ColumnStructures.Remove(column);
                // Only SerialNo values are swapped. For example, moving the column with serial 3
                // up gives it serial 2 and gives the former second column serial 3.
                int serial = column.SerialNo;
                column.SerialNo = previous.SerialNo;
                previous.SerialNo = serial;                
                _view.PropConnectView.ColumnStructures.Insert(i-1, column);
                _manager.UpdataData(column);
                _manager.UpdataData(previous);
                groupControl2.Text = string.Format(_rm.GetString("ColumnData"), column.SerialNo);
                break;
            }            
            // The grid re-sorts after the serial update, so focus is set again on the row that is
            // still selected.
            gridView1.FocusedRowHandle = gridView1.GetSelectedRows()[0];
            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
                _Component.DesignerHost.OnProjectChange();
        }
        #endregion
        #region  Down_button_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        /// <summary>
        /// Column順位更換程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Down_button_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_Component == null) return;
            if (gridView1.GetSelectedRows().Length != 1) return;
            // The last row handle (RowCount - 1) has nothing below it.
            if (gridView1.FocusedRowHandle >= gridView1.RowCount - 1) return;//最後一行不能向下

            SF_ConnectView _view = _Component as SF_ConnectView;
            DataRow _Datarow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            Guid _Index = new Guid((string)_Datarow["Index"]); ;
            for (int i = 0; i < _view.PropConnectView.ColumnStructures.Count; i++)
            {
                ConnectColumnStructure column = (ConnectColumnStructure)_view.PropConnectView.ColumnStructures[i];
                if (column.Index.ToString() != _Index.ToString()) continue;
                // This mirrors the Up handler. After Remove(column), the former next column sits at
                // index i, so inserting at i+1 places column just after it.
                ConnectColumnStructure next = (ConnectColumnStructure)_view.PropConnectView.ColumnStructures[i + 1];
                _view.PropConnectView.ColumnStructures.Remove(column);
                int serial = column.SerialNo;
                // For example, moving serial 2 down swaps with serial 3. The moved column becomes
                // 3 and the former next column becomes 2.
                column.SerialNo = next.SerialNo;
                next.SerialNo = serial;
                _view.PropConnectView.ColumnStructures.Insert(i + 1, column);
                _manager.UpdataData(column);
                _manager.UpdataData(next);
                groupControl2.Text = string.Format(_rm.GetString("ColumnData"), column.SerialNo);
                break;
            }
            gridView1.FocusedRowHandle = gridView1.GetSelectedRows()[0];
            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
                _Component.DesignerHost.OnProjectChange();
        }
        #endregion
        #region gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        /// <summary>
        /// 列被選取改變
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // While _Component is null, for example during UpdateData(), selection changes do
            // nothing.
            if (_Component == null) return;
            SF_ConnectView _view = _Component as SF_ConnectView;
            // The focused row, not the full selection, decides which column the detail editors
            // show.
            ColumnActive(_view.PropConnectView.ColumnStructures, gridView1.FocusedRowHandle);
            // Also runs when only the selection changes, even though no column data is edited.
            if (_Component.DesignerHost != null)
                _Component.DesignerHost.OnProjectChange();
        }
        #endregion
        #region gridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        /// <summary>
        /// 移除右鍵功能鍵
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            // Only the column-header menu is emptied. Other grid menus are left alone.
            if (e.MenuType != DevExpress.XtraGrid.Views.Grid.GridMenuType.Column) return;
            // Items are removed from the end toward index 0, so each removal leaves the remaining
            // lower indices valid.
            for (int i = e.Menu.Items.Count - 1; i >= 0; i--)
            {
                if (e.Menu.Items[i]!=null)
                e.Menu.Items.RemoveAt(i);
            }            
        } 
        #endregion
        #region gridControl1_Click(object sender, EventArgs e)
        /// <summary>
        /// 點選Grid物件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridControl1_Click(object sender, EventArgs e)
        {
            // Click carries no position, so the point recorded by gridControl1_MouseDown is tested
            // instead. Only clicks that land on a data row activate a column.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo pt = gridView1.CalcHitInfo(this._mousesite);
            if (!pt.InRow) return;
            if (_Component == null) return;

            SF_ConnectView _view = _Component as SF_ConnectView;
            ColumnActive(_view.PropConnectView.ColumnStructures, gridView1.FocusedRowHandle);

            if (_Component.DesignerHost != null)
                _Component.DesignerHost.OnProjectChange();

        }
        #endregion
        #region  gridControl1_MouseDown(object sender, MouseEventArgs e)
        /// <summary>
        /// 滑鼠按下取得滑鼠相對位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Stored in gridControl1 client coordinates, which CalcHitInfo expects.
            this._mousesite = new Point(e.X, e.Y);
        } 
        #endregion
        #region NameTB_TextChanged(object sender, EventArgs e)       
        /// <summary>
        /// 設定Name'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NameTB_TextChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_ConnectView _view = _Component as SF_ConnectView;
            ConnectColumnStructure column = (ConnectColumnStructure)groupControl2.Tag;
            if (column == null) return;
            // Writes only the current language slot. Names for the other languages stay as they
            // were.
            column.ColumnName.Text[_LangIndex] = NameTB.Text;
            // column is the same object already held in the list, so this reassignment keeps the
            // list consistent and does not add a new entry.
            _view.PropConnectView.ColumnStructures = UpDataArrayData(_view.PropConnectView.ColumnStructures, column);
            _manager.UpdataData(column);
            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
                _Component.DesignerHost.OnProjectChange();

        }
        #endregion
        #region FormatCB_SelectedValueChanged(object sender, EventArgs e)      
        /// <summary>
        /// 設定下拉式選單的值，改變屬性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormatCB_SelectedValueChanged(object sender, EventArgs e)       
        {
            if (_Component == null) return;
            SF_ConnectView _view = _Component as SF_ConnectView;
            ConnectColumnStructure column = (ConnectColumnStructure)groupControl2.Tag;
            if (column == null) return;
            // The combo position is stored as the DataIndex value, which is the reverse of the
            // mapping in SetElementValue.
            column.DataIndex = (DataIndex)FormatCB.SelectedIndex;
            _view.PropConnectView.ColumnStructures = UpDataArrayData(_view.PropConnectView.ColumnStructures, column);
            _manager.UpdataData(column);
            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
                _Component.DesignerHost.OnProjectChange();
        } 
        #endregion
        #region  WidthNUD_ValueChanged(object sender, EventArgs e)
        /// <summary>
        /// 設定Width的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WidthNUD_ValueChanged(object sender, EventArgs e)       
        {
            if (_Component == null) return;
            SF_ConnectView _view = _Component as SF_ConnectView;
            ConnectColumnStructure column = (ConnectColumnStructure)groupControl2.Tag;
            if (column == null) return;
            // The spin editor holds whole numbers only (IsFloatValue false), so the conversion to
            // int keeps the shown value.
            column.ColumnWidth = Convert.ToInt32(WidthNUD.Value);
            _view.PropConnectView.ColumnStructures = UpDataArrayData(_view.PropConnectView.ColumnStructures, column);
            _manager.UpdataData(column);
            _ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
                _Component.DesignerHost.OnProjectChange();
        } 
        #endregion

        #region 專案事件
        #region Project_LanguageChanged(object sender, EventArgs e)
        /// <summary>
        /// 改變語言事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Project_LanguageChanged(object sender, EventArgs e)
        {
            // Returns without a component or designer host, because both the language index and
            // the project live there.
            if (_Component == null)
                return;

            if (_Component.DesignerHost == null)
                return;

            SF_ConnectView _view = _Component as SF_ConnectView;
            _LangIndex = _Component.DesignerHost.Project.LangIndex;

            _manager.SetLangIndex = _LangIndex;
            // Reloading the rows makes the manager rebuild the names in the new language. It also
            // hides the detail editors.
            this.RefreashData(_view.PropConnectView.ColumnStructures);
            _ds.RedrawContent(true);

            // The project is marked unsaved after a language switch.
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        #endregion 
        #region RedrawAllContent()
        /// <summary>
        /// 改變語言
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");

            // The resource base name is ResourceSpace with the workbench UI language appended, and
            // it is loaded from this control's assembly.
            String resourceSpace = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;

            _rm = new System.Resources.ResourceManager(resourceSpace, this.GetType().Assembly);
            // _rm is assigned here before anything reads it. ColumnActive and the Up/Down handlers
            // also format header text with it.
            this.groupControl1.Text = _rm.GetString("Column");
            this.AddNewLine_button.Text = _rm.GetString("Add");                        
            this.DelLine_button.Text = _rm.GetString("Delete");
            this.Up_button.Text = _rm.GetString("Up");
            this.Down_button.Text = _rm.GetString("Down");
            this.NameLB.Text = _rm.GetString("Name");
            this.FormatLB.Text = _rm.GetString("Type");
            this.WidthLB.Text = _rm.GetString("Width");

            int i = 0;
            foreach (GridColumn item in gridView1.Columns)
            {
                // Captions follow the Columns collection order: GridColumn0 for serial,
                // GridColumn1 for name, GridColumn2 for type.
                string ResourceString="GridColumn"+i.ToString();
                item.Caption = _rm.GetString(ResourceString);
                i++;
            }

            // The selection is saved before the item texts are replaced, and set back afterwards,
            // so the active column's type stays selected.
            int currentAddFormat = FormatCB.SelectedIndex;
            for (int j = 0; j < FormatCB.Properties.Items.Count; j++)
            {
                string ResourceString = "TypeItem" + j.ToString();
                FormatCB.Properties.Items[j] = _rm.GetString(ResourceString);
            }
            FormatCB.SelectedIndex = currentAddFormat;            
            
            // The manager gets the same resources to translate the text it keeps in its table.
            _manager.RedrawAllContent(_rm);

            // Labels and captions are updated even with no component. The rows are reloaded only
            // when one is set.
            if (_Component == null) return;

            SF_ConnectView _view = _Component as SF_ConnectView;
            if (gridView1.GetSelectedRows().Length != 0)
            {
                // RefreashData clears the table, so the first selected row handle is read
                // beforehand and focused and selected again afterwards.
                int currentSelRow = gridView1.GetSelectedRows()[0];
                RefreashData(_view.PropConnectView.ColumnStructures);
                gridView1.FocusedRowHandle = currentSelRow;
                gridView1.SelectRow(currentSelRow);
            }else
                RefreashData(_view.PropConnectView.ColumnStructures);
        }
        #endregion
        #endregion       
        #endregion
        #endregion
    }
}
