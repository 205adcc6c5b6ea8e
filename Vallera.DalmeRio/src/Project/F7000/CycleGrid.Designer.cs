namespace Vallera.DalmeRio.Project.F7000
{
    partial class CycleGrid
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Cycle_gC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Name_gc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Comm_gc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Id_gc = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridControl1.EmbeddedNavigator
            // 
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.EmbeddedNavigator.ShowToolTips = false;
            this.gridControl1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(595, 470);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            this.gridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Cycle_gC,
            this.Name_gc,
            this.Comm_gc,
            this.Id_gc});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowMRUFilterList = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.Cycle_gC, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // Cycle_gC
            // 
            this.Cycle_gC.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F);
            this.Cycle_gC.AppearanceCell.Options.UseFont = true;
            this.Cycle_gC.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Cycle_gC.AppearanceHeader.Options.UseFont = true;
            this.Cycle_gC.Caption = "Cycle Time (ms)";
            this.Cycle_gC.Name = "Cycle_gC";
            this.Cycle_gC.OptionsColumn.AllowFocus = false;
            this.Cycle_gC.OptionsColumn.AllowMove = false;
            this.Cycle_gC.OptionsColumn.ReadOnly = true;
            this.Cycle_gC.OptionsFilter.AllowFilter = false;
            this.Cycle_gC.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.Cycle_gC.Visible = true;
            this.Cycle_gC.VisibleIndex = 1;
            this.Cycle_gC.Width = 146;
            // 
            // Name_gc
            // 
            this.Name_gc.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F);
            this.Name_gc.AppearanceCell.Options.UseFont = true;
            this.Name_gc.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Name_gc.AppearanceHeader.Options.UseFont = true;
            this.Name_gc.Caption = "Name";
            this.Name_gc.Name = "Name_gc";
            this.Name_gc.OptionsColumn.AllowFocus = false;
            this.Name_gc.OptionsColumn.AllowMove = false;
            this.Name_gc.OptionsColumn.ReadOnly = true;
            this.Name_gc.OptionsFilter.AllowFilter = false;
            this.Name_gc.Visible = true;
            this.Name_gc.VisibleIndex = 0;
            this.Name_gc.Width = 122;
            // 
            // Comm_gc
            // 
            this.Comm_gc.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F);
            this.Comm_gc.AppearanceCell.Options.UseFont = true;
            this.Comm_gc.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Comm_gc.AppearanceHeader.Options.UseFont = true;
            this.Comm_gc.Caption = "Comments";
            this.Comm_gc.Name = "Comm_gc";
            this.Comm_gc.OptionsColumn.AllowFocus = false;
            this.Comm_gc.OptionsColumn.AllowMove = false;
            this.Comm_gc.OptionsColumn.ReadOnly = true;
            this.Comm_gc.OptionsFilter.AllowFilter = false;
            this.Comm_gc.Visible = true;
            this.Comm_gc.VisibleIndex = 2;
            this.Comm_gc.Width = 122;
            // 
            // Id_gc
            // 
            this.Id_gc.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F);
            this.Id_gc.AppearanceCell.Options.UseFont = true;
            this.Id_gc.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.Id_gc.AppearanceHeader.Options.UseFont = true;
            this.Id_gc.Caption = "ID";
            this.Id_gc.Name = "Id_gc";
            this.Id_gc.OptionsColumn.AllowFocus = false;
            this.Id_gc.OptionsColumn.AllowMove = false;
            this.Id_gc.OptionsColumn.ReadOnly = true;
            this.Id_gc.OptionsFilter.AllowFilter = false;
            this.Id_gc.Width = 124;
            // 
            // CycleGrid
            // 
            this.Controls.Add(this.gridControl1);
            this.Name = "CycleGrid";
            this.Size = new System.Drawing.Size(595, 470);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
