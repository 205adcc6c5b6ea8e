/*
 * Property panel for an SF_Table: column and row counts, grid line color, background color and
 * background transparency. DataSource stores the component and the design surface, and UpdateData
 * copies the table's values into the controls. Each control handler writes its value back to the
 * table, redraws the surface and marks the project as unsaved. RedrawAllContent reloads the
 * captions from the resource set for the current UI language.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraEditors;

using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	public class View_TableGeneral : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{
		/// <summary>
		/// The UI language name is appended to this prefix in RedrawAllContent to form the resource
		/// base name.
		/// </summary>
		const string ResourceSpace="Vallera.DalmeRio.Component.SF_Table.Resource."; 
		#region controls
		private DevExpress.XtraEditors.GroupControl ColumnGB;
		private DevExpress.XtraEditors.SimpleButton RefreashHeightBT;
		private DevExpress.XtraEditors.SpinEdit ColumnSE;
		private DevExpress.XtraEditors.SpinEdit RowSE;
		private DevExpress.XtraEditors.LabelControl LineColorLB;
		private Vallera.DalmeRio.UI.ColorButtonEx LineColorCB;
		private DevExpress.XtraEditors.LabelControl RowLB;
		private DevExpress.XtraEditors.SimpleButton RefreashWidthBT;
		private DevExpress.XtraEditors.LabelControl ColumnLB;
		private DevExpress.XtraEditors.CheckEdit BackTransparentCK;
		private Vallera.DalmeRio.UI.ColorButtonEx BackColorCB;
		private DevExpress.XtraEditors.GroupControl ColorGB;
		private DevExpress.XtraEditors.LabelControl BackColorLB;
		#endregion

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// While this is null, every control handler returns at once. UpdateData relies on this to
		/// fill the controls without writing back.
		/// </summary>
		private BaseComponent _Component=null;
		private IDesignSurface _ds=null;

		public View_TableGeneral()
		{
			// 此為 Windows.Forms Designer 所需的呼叫。
			InitializeComponent();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary> 
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            ColumnGB = new DevExpress.XtraEditors.GroupControl();
            this.RefreashHeightBT = new DevExpress.XtraEditors.SimpleButton();
            this.ColumnSE = new DevExpress.XtraEditors.SpinEdit();
            this.RowSE = new DevExpress.XtraEditors.SpinEdit();
            this.RowLB = new DevExpress.XtraEditors.LabelControl();
            this.RefreashWidthBT = new DevExpress.XtraEditors.SimpleButton();
            this.ColumnLB = new DevExpress.XtraEditors.LabelControl();
            this.LineColorLB = new DevExpress.XtraEditors.LabelControl();
            this.LineColorCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.BackColorLB = new DevExpress.XtraEditors.LabelControl();
            this.ColorGB = new DevExpress.XtraEditors.GroupControl();
            this.BackColorCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.BackTransparentCK = new DevExpress.XtraEditors.CheckEdit();
            ColumnGB.BeginInit();
            ColumnGB.SuspendLayout();
            ColumnSE.Properties.BeginInit();
            RowSE.Properties.BeginInit();
            ColorGB.BeginInit();
            ColorGB.SuspendLayout();
            BackTransparentCK.Properties.BeginInit();
            SuspendLayout();
            // 
            // ColumnGB
            // 
            ColumnGB.Controls.Add(this.RefreashHeightBT);
            ColumnGB.Controls.Add(this.ColumnSE);
            ColumnGB.Controls.Add(this.RowSE);
            ColumnGB.Controls.Add(this.RowLB);
            ColumnGB.Controls.Add(this.RefreashWidthBT);
            ColumnGB.Controls.Add(this.ColumnLB);
            ColumnGB.Location = new System.Drawing.Point(8, 8);
            ColumnGB.Name = "ColumnGB";
            ColumnGB.Size = new System.Drawing.Size(232, 160);
            ColumnGB.TabIndex = 33;
            ColumnGB.Text = "欄位";
            // 
            // RefreashHeightBT
            // 
            this.RefreashHeightBT.Location = new System.Drawing.Point(16, 128);
            this.RefreashHeightBT.Name = "RefreashHeightBT";
            this.RefreashHeightBT.Size = new System.Drawing.Size(200, 23);
            this.RefreashHeightBT.TabIndex = 28;
            this.RefreashHeightBT.Text = "Return to the equational height";
            this.RefreashHeightBT.Click += new System.EventHandler(this.RefreashHeightBT_Click);
            // 
            // ColumnSE
            // 
            this.ColumnSE.EditValue = new decimal(new int[] {
                                                                1,
                                                                0,
                                                                0,
                                                                0});
            this.ColumnSE.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ColumnSE.Location = new System.Drawing.Point(104, 32);
            this.ColumnSE.Name = "ColumnSE";
            this.ColumnSE.Properties.Appearance.Options.UseTextOptions = true;
            this.ColumnSE.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnSE.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.ColumnSE.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnSE.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.ColumnSE.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnSE.Properties.AutoHeight = false;
            this.ColumnSE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                           new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ColumnSE.Properties.Mask.EditMask = "d";
            this.ColumnSE.Properties.MaxValue = new decimal(new int[] {
                                                                          100,
                                                                          0,
                                                                          0,
                                                                          0});
            this.ColumnSE.Properties.MinValue = new decimal(new int[] {
                                                                          1,
                                                                          0,
                                                                          0,
                                                                          0});
            this.ColumnSE.Size = new System.Drawing.Size(112, 21);
            this.ColumnSE.TabIndex = 9;
            this.ColumnSE.EditValueChanged += new System.EventHandler(this.ColumnSE_EditValueChanged);
            // 
            // RowSE
            // 
            this.RowSE.EditValue = new decimal(new int[] {
                                                             1,
                                                             0,
                                                             0,
                                                             0});
            this.RowSE.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.RowSE.Location = new System.Drawing.Point(104, 64);
            this.RowSE.Name = "RowSE";
            this.RowSE.Properties.Appearance.Options.UseTextOptions = true;
            this.RowSE.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.RowSE.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.RowSE.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.RowSE.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.RowSE.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.RowSE.Properties.AutoHeight = false;
            this.RowSE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                           new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RowSE.Properties.Mask.EditMask = "d";
            this.RowSE.Properties.MaxValue = new decimal(new int[] {
                                                                        100,
                                                                        0,
                                                                        0,
                                                                        0});
            this.RowSE.Properties.MinValue = new decimal(new int[] {
                                                                       1,
                                                                       0,
                                                                       0,
                                                                       0});
            this.RowSE.Size = new System.Drawing.Size(112, 21);
            this.RowSE.TabIndex = 10;
            this.RowSE.EditValueChanged += new System.EventHandler(this.RowSE_EditValueChanged);
            // 
            // RowLB
            // 
            this.RowLB.Appearance.Options.UseTextOptions = true;
            this.RowLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.RowLB.Location = new System.Drawing.Point(16, 64);
            this.RowLB.Name = "RowLB";
            this.RowLB.Size = new System.Drawing.Size(80, 21);
            this.RowLB.TabIndex = 8;
            this.RowLB.Text = "資料行數";
            // 
            // RefreashWidthBT
            // 
            this.RefreashWidthBT.Location = new System.Drawing.Point(16, 96);
            this.RefreashWidthBT.Name = "RefreashWidthBT";
            this.RefreashWidthBT.Size = new System.Drawing.Size(200, 23);
            this.RefreashWidthBT.TabIndex = 8;
            this.RefreashWidthBT.Text = "Return to the equational width";
            this.RefreashWidthBT.Click += new System.EventHandler(this.RefreashWidthBT_Click);
            // 
            // ColumnLB
            // 
            this.ColumnLB.Appearance.Options.UseTextOptions = true;
            this.ColumnLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ColumnLB.Location = new System.Drawing.Point(16, 32);
            this.ColumnLB.Name = "ColumnLB";
            this.ColumnLB.Size = new System.Drawing.Size(80, 21);
            this.ColumnLB.TabIndex = 7;
            this.ColumnLB.Text = "Column Count";
            // 
            // LineColorLB
            // 
            this.LineColorLB.Appearance.Options.UseTextOptions = true;
            this.LineColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.LineColorLB.Location = new System.Drawing.Point(16, 40);
            this.LineColorLB.Name = "LineColorLB";
            this.LineColorLB.Size = new System.Drawing.Size(64, 21);
            this.LineColorLB.TabIndex = 11;
            this.LineColorLB.Text = "網格線顏色";
            // 
            // LineColorCB
            // 
            this.LineColorCB.Location = new System.Drawing.Point(88, 40);
            this.LineColorCB.Name = "LineColorCB";
            this.LineColorCB.SelectColor = System.Drawing.SystemColors.Control;
            this.LineColorCB.Size = new System.Drawing.Size(120, 21);
            this.LineColorCB.TabIndex = 25;
            this.LineColorCB.OnColorChanged += new System.EventHandler(this.LineColorCB_OnColorChanged);
            // 
            // BackColorLB
            // 
            this.BackColorLB.Appearance.Options.UseTextOptions = true;
            this.BackColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.BackColorLB.Location = new System.Drawing.Point(16, 80);
            this.BackColorLB.Name = "BackColorLB";
            this.BackColorLB.Size = new System.Drawing.Size(64, 21);
            this.BackColorLB.TabIndex = 29;
            this.BackColorLB.Text = "Back Color";
            // 
            // ColorGB
            // 
            this.ColorGB.Controls.Add(this.BackColorCB);
            this.ColorGB.Controls.Add(this.BackTransparentCK);
            this.ColorGB.Controls.Add(this.LineColorLB);
            this.ColorGB.Controls.Add(this.LineColorCB);
            this.ColorGB.Controls.Add(this.BackColorLB);
            this.ColorGB.Location = new System.Drawing.Point(248, 8);
            this.ColorGB.Name = "ColorGB";
            this.ColorGB.Size = new System.Drawing.Size(224, 160);
            this.ColorGB.TabIndex = 34;
            this.ColorGB.Text = "色彩";
            // 
            // BackColorCB
            // 
            this.BackColorCB.Location = new System.Drawing.Point(88, 80);
            this.BackColorCB.Name = "BackColorCB";
            this.BackColorCB.SelectColor = System.Drawing.SystemColors.Control;
            this.BackColorCB.Size = new System.Drawing.Size(120, 21);
            this.BackColorCB.TabIndex = 31;
            this.BackColorCB.OnColorChanged += new System.EventHandler(this.BackColorCB_OnColorChanged);
            // 
            // BackTransparentCK
            // 
            this.BackTransparentCK.Location = new System.Drawing.Point(88, 120);
            this.BackTransparentCK.Name = "BackTransparentCK";
            this.BackTransparentCK.Properties.Caption = "Back Transparent";
            this.BackTransparentCK.Size = new System.Drawing.Size(120, 19);
            this.BackTransparentCK.TabIndex = 30;
            this.BackTransparentCK.CheckedChanged += new System.EventHandler(this.BackTransparentCK_CheckedChanged);
            // 
            // View_TableGeneral
            // 
            this.Controls.Add(this.ColorGB);
            this.Controls.Add(this.ColumnGB);
            this.Name = "View_TableGeneral";
            this.Size = new System.Drawing.Size(480, 176);
            ColumnGB.EndInit();
            ColumnGB.ResumeLayout(false);
            ColumnSE.Properties.EndInit();
            RowSE.Properties.EndInit();
            ColorGB.EndInit();
            ColorGB.ResumeLayout(false);
            BackTransparentCK.Properties.EndInit();
            ResumeLayout(false);

		}
		#endregion

		#region InterFace
		public BaseComponent Component
		{
			get{return _Component;}
		}

		public void DataSource(IProject project,BaseComponent source,IDesignSurface ds)
		{
			_ds=ds;
			// Changing the source does not refresh the controls; UpdateData must be called
			// afterwards.
			if(_Component!=source)
			{
				this._Component=source;
			}
		}

		public void UpdateData()
		{
			BaseComponent source=_Component;
			// Setting control values below raises the change handlers. With the component cleared,
			// they return early instead of writing back or marking the project unsaved. The
			// component is restored afterwards.
			_Component=null;
			UpdateData(source);
			_Component=source;
		}

		public IDesignSurface ds
		{
			get{return _ds;}
		}
		#endregion

		#region method
		private void UpdateData(BaseComponent source)
		{
			if(source==null)
				return;
			// The source must be an SF_Table; otherwise table is null and the next line throws.
			SF_Table table=source as SF_Table;
			ColumnSE.Value=(decimal)table.PropTable.ColumnCount;
			RowSE.Value=(decimal)table.PropTable.RowCount;
			LineColorCB.SelectColor=table.PropTable.LineColor;
			BackColorCB.SelectColor=table.PropText.BackColor;
			BackTransparentCK.Checked=table.PropText.BackTransparent;
		}

		#endregion

		private void ColumnSE_EditValueChanged(object sender, System.EventArgs e)
		{
			if(_Component==null)
				return;
			SF_Table table=_Component as SF_Table;
			// The count is set together with the equal-size flag, so changing the count resizes
			// columns equally. The spin edit limits the value to 1 through 100.
			table.PropTable.ColumnCount=Convert.ToInt32(ColumnSE.Value);
			table.PropTable.IsEqualColumnSize=true;
			_ds.RedrawContent(true);
			// Without a project on the designer host, the unsaved flag is left untouched.
			if(this._Component.DesignerHost.Project!=null)
			{
				this._Component.DesignerHost.Project.ProjectSaved=false;
			}

		}

		private void RowSE_EditValueChanged(object sender, System.EventArgs e)
		{
			if(_Component==null)
				return;
			SF_Table table=_Component as SF_Table;
			table.PropTable.RowCount=Convert.ToInt32(RowSE.Value);
			table.PropTable.IsEqualRowSize=true;
			_ds.RedrawContent(true);
			if(this._Component.DesignerHost.Project!=null)
			{
				this._Component.DesignerHost.Project.ProjectSaved=false;
			}

		}

		/// <summary>
		/// Only the equal-size flag is set here; the column count stays the same.
		/// </summary>
		private void RefreashWidthBT_Click(object sender, System.EventArgs e)
		{
			if(_Component==null)
				return;
			SF_Table table=_Component as SF_Table;
			table.PropTable.IsEqualColumnSize=true;
			_ds.RedrawContent(true);
			if(this._Component.DesignerHost.Project!=null)
			{
				this._Component.DesignerHost.Project.ProjectSaved=false;
			}

		}

		/// <summary>
		/// This is the row counterpart of the width button: only the equal-row-size flag is set.
		/// </summary>
		private void RefreashHeightBT_Click(object sender, System.EventArgs e)
		{
			if(_Component==null)
				return;
			SF_Table table=_Component as SF_Table;
			table.PropTable.IsEqualRowSize=true;
			_ds.RedrawContent(true);
			if(this._Component.DesignerHost.Project!=null)
			{
				this._Component.DesignerHost.Project.ProjectSaved=false;
			}
		}

		private void LineColorCB_OnColorChanged(object sender, System.EventArgs e)
		{
			if(_Component==null)
				return;
			SF_Table table=_Component as SF_Table;
			table.PropTable.LineColor=LineColorCB.SelectColor;
			_ds.RedrawContent(true);
			if(this._Component.DesignerHost.Project!=null)
			{
				this._Component.DesignerHost.Project.ProjectSaved=false;
			}
		}

		private void BackColorCB_OnColorChanged(object sender, System.EventArgs e)
		{
			if(_Component==null)
				return;
			SF_Table table=_Component as SF_Table;
			table.PropText.BackColor=BackColorCB.SelectColor;
			_ds.RedrawContent(true);
			if(this._Component.DesignerHost.Project!=null)
			{
				this._Component.DesignerHost.Project.ProjectSaved=false;
			}
		}

		private void BackTransparentCK_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_Component==null)
				return;
			SF_Table table=_Component as SF_Table;
			table.PropText.BackTransparent=BackTransparentCK.Checked;
			_ds.RedrawContent(true);
			if(this._Component.DesignerHost.Project!=null)
			{
				this._Component.DesignerHost.Project.ProjectSaved=false;
			}
		}


		#region IRedrawAllContent 成員
		/// <summary>
		/// A UI language of en, for example, loads the resource base name
		/// "Vallera.DalmeRio.Component.SF_Table.Resource.en" from this assembly. A missing key
		/// yields a null caption.
		/// </summary>
		public void RedrawAllContent()
		{
			Vallera.DalmeRio.Service.IPropertyService _PropertyService=(Vallera.DalmeRio.Service.IPropertyService)ServiceManager.GetService("PropertyService");
			string FileName=ResourceSpace+ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm=new ResourceManager(FileName,this.GetType().Assembly);
			this.ColumnGB.Text=rm.GetString("Column");
			this.ColumnLB.Text=rm.GetString("ColumnCount");
			this.RowLB.Text=rm.GetString("RowCount");
			this.RefreashHeightBT.Text=rm.GetString("RefreashHeight");
			this.RefreashWidthBT.Text=rm.GetString("RefreashWidth");
			this.ColorGB.Text=rm.GetString("Color");
			this.LineColorLB.Text=rm.GetString("LineColor");
			this.BackColorLB.Text=rm.GetString("BackColor");
			this.BackTransparentCK.Text=rm.GetString("Transparent");
		}

		#endregion

	}
}
