/*
 * Provides a DevExpress property panel that edits one SF_Numeric component: its operation mode,
 * its read, write and write-notify variables, and its display format (number base, digit count,
 * decimal position, zero fill and star display). DataSource stores the component and the design
 * surface. UpdateData() then copies the component's values into the controls while _Component is
 * cleared, so the change handlers skip writing back during that fill. After that, each control's
 * handler writes its value straight into the component and clears the project's ProjectSaved flag.
 * When a numeric range is in use, changing the format or a variable clamps the range constants to
 * what the variable type and number base can hold, and RedrawAllContent reloads every caption from
 * resources for the current UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Summary description for View_General.
	/// </summary>
	public class View_General : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{
		/// <summary>
		/// Resource base-name prefix; RedrawAllContent appends the workbench UI language to it to
		/// pick the resource set.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_Numeric.Resource.";

		//--------------------------------------------
		// View 的元件
		//--------------------------------------------

		private DevExpress.XtraEditors.GroupControl TypeChoiceGB;
		private DevExpress.XtraEditors.ComboBoxEdit TypeChoiceCB;
		private DevExpress.XtraEditors.GroupControl VarGB;
		private Vallera.DalmeRio.VarComboBox WriteVarCB;
		private DevExpress.XtraEditors.LabelControl WriteLB;
		private Vallera.DalmeRio.VarComboBox ReadVarCB;
		private DevExpress.XtraEditors.LabelControl ReadLB;
		private DevExpress.XtraEditors.GroupControl StyleGB;
		/// <summary>
		/// Digit count, limited by the designer to 1..12; DotPosition is kept below it by the two
		/// value handlers.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit numLength;
		private DevExpress.XtraEditors.ComboBoxEdit FormatTypeCB;
		private DevExpress.XtraEditors.LabelControl DotSitLB;
		private DevExpress.XtraEditors.LabelControl LengthLB;
		private DevExpress.XtraEditors.LabelControl ShowTypeLB;
		private DevExpress.XtraEditors.CheckEdit FillzeroCK;
		/// <summary>
		/// Decimal position; the value handlers hold it strictly below numLength, so with a length
		/// of 1 the only value left is 0.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit DotPosition;
		/// <summary>
		/// Bound to PropNumeric.UseStarShow by checkEdit1_CheckedChanged and UpdateData.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit checkEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		/// <summary>
		/// Unlike the read and write pickers, the designer lets this picker offer bool variables.
		/// </summary>
		private Vallera.DalmeRio.VarComboBox NotifyVarCB;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//--------------------------------------------
		// Component 相關變數
		//--------------------------------------------

		private BaseComponent _Component;
		private IDesignSurface _ds;

		//--------------------------------------------
		// Public 相關變數
		//--------------------------------------------

		public View_General()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.TypeChoiceGB = new DevExpress.XtraEditors.GroupControl();
			this.TypeChoiceCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.VarGB = new DevExpress.XtraEditors.GroupControl();
			this.NotifyVarCB = new Vallera.DalmeRio.VarComboBox();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.WriteVarCB = new Vallera.DalmeRio.VarComboBox();
			this.WriteLB = new DevExpress.XtraEditors.LabelControl();
			this.ReadVarCB = new Vallera.DalmeRio.VarComboBox();
			this.ReadLB = new DevExpress.XtraEditors.LabelControl();
			this.StyleGB = new DevExpress.XtraEditors.GroupControl();
			this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
			this.FillzeroCK = new DevExpress.XtraEditors.CheckEdit();
			this.DotPosition = new DevExpress.XtraEditors.SpinEdit();
			this.numLength = new DevExpress.XtraEditors.SpinEdit();
			this.FormatTypeCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.DotSitLB = new DevExpress.XtraEditors.LabelControl();
			this.LengthLB = new DevExpress.XtraEditors.LabelControl();
			this.ShowTypeLB = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.TypeChoiceGB)).BeginInit();
			this.TypeChoiceGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TypeChoiceCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VarGB)).BeginInit();
			this.VarGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.StyleGB)).BeginInit();
			this.StyleGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FillzeroCK.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DotPosition.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLength.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FormatTypeCB.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// TypeChoiceGB
			// 
			this.TypeChoiceGB.Controls.Add(this.TypeChoiceCB);
			this.TypeChoiceGB.Location = new System.Drawing.Point(8, 8);
			this.TypeChoiceGB.Name = "TypeChoiceGB";
			this.TypeChoiceGB.Size = new System.Drawing.Size(224, 64);
			this.TypeChoiceGB.TabIndex = 28;
			this.TypeChoiceGB.Text = "操作模式";
			// 
			// TypeChoiceCB
			// 
			this.TypeChoiceCB.Location = new System.Drawing.Point(24, 32);
			this.TypeChoiceCB.Name = "TypeChoiceCB";
			this.TypeChoiceCB.Properties.AutoHeight = false;
			this.TypeChoiceCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.TypeChoiceCB.Properties.Items.AddRange(new object[] {
																		 "讀取",
																		 "讀取 / 寫入"});
			this.TypeChoiceCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.TypeChoiceCB.Size = new System.Drawing.Size(184, 24);
			this.TypeChoiceCB.TabIndex = 0;
			this.TypeChoiceCB.SelectedIndexChanged += new System.EventHandler(this.TypeChoice_SelectedIndexChanged);
			// 
			// VarGB
			// 
			this.VarGB.Controls.Add(this.NotifyVarCB);
			this.VarGB.Controls.Add(this.labelControl1);
			this.VarGB.Controls.Add(this.WriteVarCB);
			this.VarGB.Controls.Add(this.WriteLB);
			this.VarGB.Controls.Add(this.ReadVarCB);
			this.VarGB.Controls.Add(this.ReadLB);
			this.VarGB.Location = new System.Drawing.Point(8, 80);
			this.VarGB.Name = "VarGB";
			this.VarGB.Size = new System.Drawing.Size(224, 136);
			this.VarGB.TabIndex = 29;
			this.VarGB.Text = "變量";
			// 
			// NotifyVarCB
			// 
			this.NotifyVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.NotifyVarCB.fArray = false;
			this.NotifyVarCB.fBool = true;
			this.NotifyVarCB.fByte = true;
			this.NotifyVarCB.fChar = true;
			this.NotifyVarCB.fDWord = true;
			this.NotifyVarCB.fFloat = true;
			this.NotifyVarCB.fInt = true;
			this.NotifyVarCB.fLong = true;
			this.NotifyVarCB.fString = false;
			this.NotifyVarCB.fWord = true;
			this.NotifyVarCB.Location = new System.Drawing.Point(96, 96);
			this.NotifyVarCB.Name = "NotifyVarCB";
			this.NotifyVarCB.Project = null;
			this.NotifyVarCB.Size = new System.Drawing.Size(120, 24);
			this.NotifyVarCB.TabIndex = 7;
			this.NotifyVarCB.ChoiceChanged += new System.EventHandler(this.NotifyVarCB_ChoiceChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(16, 100);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(48, 14);
			this.labelControl1.TabIndex = 6;
			this.labelControl1.Text = "寫入通知";
			// 
			// WriteVarCB
			// 
			this.WriteVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.WriteVarCB.fArray = false;
			this.WriteVarCB.fBool = false;
			this.WriteVarCB.fByte = true;
			this.WriteVarCB.fChar = true;
			this.WriteVarCB.fDWord = true;
			this.WriteVarCB.fFloat = true;
			this.WriteVarCB.fInt = true;
			this.WriteVarCB.fLong = true;
			this.WriteVarCB.fString = false;
			this.WriteVarCB.fWord = true;
			this.WriteVarCB.Location = new System.Drawing.Point(96, 64);
			this.WriteVarCB.Name = "WriteVarCB";
			this.WriteVarCB.Project = null;
			this.WriteVarCB.Size = new System.Drawing.Size(120, 24);
			this.WriteVarCB.TabIndex = 5;
			this.WriteVarCB.ChoiceChanged += new System.EventHandler(this.WriteVarCB_ChoiceChanged);
			// 
			// WriteLB
			// 
			this.WriteLB.Appearance.Options.UseTextOptions = true;
			this.WriteLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.WriteLB.Location = new System.Drawing.Point(16, 68);
			this.WriteLB.Name = "WriteLB";
			this.WriteLB.Size = new System.Drawing.Size(24, 14);
			this.WriteLB.TabIndex = 4;
			this.WriteLB.Text = "寫入";
			// 
			// ReadVarCB
			// 
			this.ReadVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.ReadVarCB.fArray = false;
			this.ReadVarCB.fBool = false;
			this.ReadVarCB.fByte = true;
			this.ReadVarCB.fChar = true;
			this.ReadVarCB.fDWord = true;
			this.ReadVarCB.fFloat = true;
			this.ReadVarCB.fInt = true;
			this.ReadVarCB.fLong = true;
			this.ReadVarCB.fString = true;
			this.ReadVarCB.fWord = true;
			this.ReadVarCB.Location = new System.Drawing.Point(96, 32);
			this.ReadVarCB.Name = "ReadVarCB";
			this.ReadVarCB.Project = null;
			this.ReadVarCB.Size = new System.Drawing.Size(120, 24);
			this.ReadVarCB.TabIndex = 3;
			this.ReadVarCB.ChoiceChanged += new System.EventHandler(this.ReadVarCB_ChoiceChanged);
			// 
			// ReadLB
			// 
			this.ReadLB.Appearance.Options.UseTextOptions = true;
			this.ReadLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.ReadLB.Location = new System.Drawing.Point(16, 36);
			this.ReadLB.Name = "ReadLB";
			this.ReadLB.Size = new System.Drawing.Size(27, 14);
			this.ReadLB.TabIndex = 0;
			this.ReadLB.Text = "Read";
			// 
			// StyleGB
			// 
			this.StyleGB.Controls.Add(this.checkEdit1);
			this.StyleGB.Controls.Add(this.FillzeroCK);
			this.StyleGB.Controls.Add(this.DotPosition);
			this.StyleGB.Controls.Add(this.numLength);
			this.StyleGB.Controls.Add(this.FormatTypeCB);
			this.StyleGB.Controls.Add(this.DotSitLB);
			this.StyleGB.Controls.Add(this.LengthLB);
			this.StyleGB.Controls.Add(this.ShowTypeLB);
			this.StyleGB.Location = new System.Drawing.Point(240, 8);
			this.StyleGB.Name = "StyleGB";
			this.StyleGB.Size = new System.Drawing.Size(232, 208);
			this.StyleGB.TabIndex = 30;
			this.StyleGB.Text = "格式";
			// 
			// checkEdit1
			// 
			this.checkEdit1.Location = new System.Drawing.Point(104, 160);
			this.checkEdit1.Name = "checkEdit1";
			this.checkEdit1.Properties.Caption = "Use \"＊\" to show";
			this.checkEdit1.Size = new System.Drawing.Size(120, 19);
			this.checkEdit1.TabIndex = 8;
			this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
			// 
			// FillzeroCK
			// 
			this.FillzeroCK.Location = new System.Drawing.Point(104, 133);
			this.FillzeroCK.Name = "FillzeroCK";
			this.FillzeroCK.Properties.Caption = "高位補零";
			this.FillzeroCK.Size = new System.Drawing.Size(128, 19);
			this.FillzeroCK.TabIndex = 7;
			this.FillzeroCK.CheckedChanged += new System.EventHandler(this.FillzeroCK_CheckedChanged);
			// 
			// DotPosition
			// 
			this.DotPosition.EditValue = new decimal(new int[] {
																   0,
																   0,
																   0,
																   0});
			this.DotPosition.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.DotPosition.Location = new System.Drawing.Point(104, 96);
			this.DotPosition.Name = "DotPosition";
			this.DotPosition.Properties.Appearance.Options.UseTextOptions = true;
			this.DotPosition.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.DotPosition.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.DotPosition.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.DotPosition.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.DotPosition.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.DotPosition.Properties.AutoHeight = false;
			this.DotPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton()});
			this.DotPosition.Properties.Mask.EditMask = "d";
			this.DotPosition.Properties.MaxValue = new decimal(new int[] {
																			 100,
																			 0,
																			 0,
																			 0});
			this.DotPosition.Size = new System.Drawing.Size(112, 24);
			this.DotPosition.TabIndex = 6;
			this.DotPosition.ValueChanged += new System.EventHandler(this.DotPosition_ValueChanged);
			// 
			// numLength
			// 
			this.numLength.EditValue = new decimal(new int[] {
																 1,
																 0,
																 0,
																 0});
			this.numLength.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.numLength.Location = new System.Drawing.Point(104, 64);
			this.numLength.Name = "numLength";
			this.numLength.Properties.Appearance.Options.UseTextOptions = true;
			this.numLength.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.numLength.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.numLength.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.numLength.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.numLength.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.numLength.Properties.AutoHeight = false;
			this.numLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.numLength.Properties.Mask.EditMask = "d";
			this.numLength.Properties.MaxValue = new decimal(new int[] {
																		   12,
																		   0,
																		   0,
																		   0});
			this.numLength.Properties.MinValue = new decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   0});
			this.numLength.Size = new System.Drawing.Size(112, 24);
			this.numLength.TabIndex = 5;
			this.numLength.ValueChanged += new System.EventHandler(this.numLength_ValueChanged);
			// 
			// FormatTypeCB
			// 
			this.FormatTypeCB.Location = new System.Drawing.Point(104, 32);
			this.FormatTypeCB.Name = "FormatTypeCB";
			this.FormatTypeCB.Properties.AutoHeight = false;
			this.FormatTypeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.FormatTypeCB.Properties.Items.AddRange(new object[] {
																		 "十進制",
																		 "帶符號十進制",
																		 "八進制",
																		 "十六進制",
																		 "BCD碼"});
			this.FormatTypeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.FormatTypeCB.Size = new System.Drawing.Size(112, 24);
			this.FormatTypeCB.TabIndex = 4;
			this.FormatTypeCB.SelectedIndexChanged += new System.EventHandler(this.FormatTypeCB_SelectedIndexChanged);
			// 
			// DotSitLB
			// 
			this.DotSitLB.Appearance.Options.UseTextOptions = true;
			this.DotSitLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.DotSitLB.Location = new System.Drawing.Point(16, 102);
			this.DotSitLB.Name = "DotSitLB";
			this.DotSitLB.Size = new System.Drawing.Size(60, 14);
			this.DotSitLB.TabIndex = 3;
			this.DotSitLB.Text = "小數點位置";
			// 
			// LengthLB
			// 
			this.LengthLB.Appearance.Options.UseTextOptions = true;
			this.LengthLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.LengthLB.Location = new System.Drawing.Point(16, 70);
			this.LengthLB.Name = "LengthLB";
			this.LengthLB.Size = new System.Drawing.Size(76, 14);
			this.LengthLB.TabIndex = 2;
			this.LengthLB.Text = "Figure Length";
			// 
			// ShowTypeLB
			// 
			this.ShowTypeLB.Appearance.Options.UseTextOptions = true;
			this.ShowTypeLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.ShowTypeLB.Location = new System.Drawing.Point(16, 38);
			this.ShowTypeLB.Name = "ShowTypeLB";
			this.ShowTypeLB.Size = new System.Drawing.Size(48, 14);
			this.ShowTypeLB.TabIndex = 1;
			this.ShowTypeLB.Text = "顯示類型";
			// 
			// View_General
			// 
			this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Appearance.Options.UseFont = true;
			this.AutoScroll = true;
			this.Controls.Add(this.StyleGB);
			this.Controls.Add(this.VarGB);
			this.Controls.Add(this.TypeChoiceGB);
			this.Name = "View_General";
			this.Size = new System.Drawing.Size(480, 272);
			((System.ComponentModel.ISupportInitialize)(this.TypeChoiceGB)).EndInit();
			this.TypeChoiceGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TypeChoiceCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VarGB)).EndInit();
			this.VarGB.ResumeLayout(false);
			this.VarGB.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.StyleGB)).EndInit();
			this.StyleGB.ResumeLayout(false);
			this.StyleGB.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FillzeroCK.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DotPosition.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLength.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FormatTypeCB.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//---------------------------------------------- 
		// 實現 IAttributePanel
		//---------------------------------------------- 

		public BaseComponent Component
		{
			get { return _Component; }
		}

		/// <summary>
		/// Returns the surface passed to DataSource; the length and decimal handlers call
		/// RedrawContent on it, so DataSource must run before those controls change.
		/// </summary>
		public IDesignSurface ds 
		{
			get { return _ds; }
		}

		/// <summary>
		/// 強制更新
		/// </summary>
		public void UpdateData()
		{
			//--------------------------------------
			// 強制讓他進入 UpdateDate(component) 之中
			//--------------------------------------

			BaseComponent source = _Component;
			// With _Component null, every change handler returns before touching the component or
			// ProjectSaved, so setting the controls below does not write the same values back.
			// TypeChoice_SelectedIndexChanged still updates which pickers are enabled, because
			// that part runs before its null check.
			_Component = null;     
			UpdateData(source);
			// Restored only after the fill, so the user's later edits reach the component again.
			_Component = source;
		}
 
		/// <summary>
		/// 提供 View 與 Format 來源(Property 編輯區域)
		/// </summary>
		/// <param name="project">Project</param>
		/// <param name="Source">BaseComponent</param>
		/// <param name="ds">IDesignSurface</param>
		public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
			// 設定正確的 ds
			_ds = ds;
            
			// 下面編輯區的是不是同一個物件，如果不是，要重新設定 UI

			if (_Component != source)
				_Component = source;
			else
				return;
		}      

/// <summary>
/// 將 Component 的全體資訊更新至 View 上
/// </summary>
		private void UpdateData(BaseComponent source)
		{
			// Does nothing for a null component; a non-null one is treated as SF_Numeric.
			if (source == null) return;
			SF_Numeric target = source as SF_Numeric;

			//判斷類型
			if (target.PropNumeric.TypeChoice == NumericOperateMode.Read)
				TypeChoiceCB.SelectedIndex = 0;
			else 
				TypeChoiceCB.SelectedIndex = 1;

			//先指定project
			ReadVarCB.Project = ProjectService.Projects.CurrentProject;
			// The variable pickers are given the project before their IDs, matching the order
			// noted above.
			ReadVarCB.ChoiceVarId = target.PropReadTag.ID;
			WriteVarCB.Project = ProjectService.Projects.CurrentProject;
			WriteVarCB.ChoiceVarId = target.PropWriteTag.ID;
			NotifyVarCB.Project = ProjectService.Projects.CurrentProject;
			NotifyVarCB.ChoiceVarId = target.PropNotifyTag.ID;
			//格式類型
			FormatTypeCB.SelectedIndex = (int)target.PropNumeric.DisplayType;
			//長度
			numLength.Value = target.PropNumeric.NumericLength;
			//小數點
			DotPosition.Value = target.PropNumeric.DotSite;
			//補零
			FillzeroCK.Checked = target.PropNumeric.FillZero;
			//星號
			checkEdit1.Checked = target.PropNumeric.UseStarShow;
		}

		/// <summary>
		/// 取得變數的類型
		/// </summary>
		/// <param name="num">SF_Numeric</param>
		/// <returns>int (0x..)</returns>
		private int GetVarType(SF_Numeric num)
		{
			// Looks the variable up in the project's "VariableManager". The tag is chosen by the
			// mode picker, not by which picker changed: index 0 uses the read tag, and any other
			// index uses the write tag.
			VariableManager varmgr = (VariableManager)num.DesignerHost.Project.GetManager("VariableManager");
			Variable var = null;
			int ChoiceIndex = TypeChoiceCB.SelectedIndex;
			if (ChoiceIndex == 0)
			{
				var = varmgr.GetVariable(num.PropReadTag.ID);
			}
			else
			{
				var = varmgr.GetVariable(num.PropWriteTag.ID);
			}
			// A variable ID that is not found yields -1; Compare then falls through to its widest
			// range for each format.
			if (var == null) return -1;

			return var.Type;
		}

		/// <summary>
		/// Max_Constant and Min_Constant are each clamped into the range in one call. For a
		/// byte variable with Max_Constant 300 and Min_Constant -5, one call sets Max_Constant
		/// to 255 and Min_Constant to 0.
		/// </summary>
		private void CompareValue(SF_Numeric num, decimal MaxValue, decimal MinValue)
		{
			//若最大值超過可顯示範圍，調整為最大
			if (num.PropNumericRange.Max_Constant > MaxValue)
			{
				num.PropNumericRange.Max_Constant = MaxValue;
			}
			else if (num.PropNumericRange.Max_Constant < MinValue)
			{
				num.PropNumericRange.Max_Constant = MinValue;
			}
			// Min_Constant is checked on its own, after Max_Constant, so both ends land inside
			// [MinValue, MaxValue] even when both were out of range.
			if (num.PropNumericRange.Min_Constant > MaxValue)
			{
				num.PropNumericRange.Min_Constant = MaxValue;
			}
			else if (num.PropNumericRange.Min_Constant < MinValue)
			{
				num.PropNumericRange.Min_Constant = MinValue;
			}
		}

		private void Compare(SF_Numeric num)
		{
			int type = GetVarType(num);
			// Chooses the allowed range from the display format and the variable type code. A
			// display type that is not listed leaves the range constants unchanged.
			switch (num.PropNumeric.DisplayType)
			{
				case NumericDisplayType.UnsignDecimal:
				case NumericDisplayType.SignDecimal:
					// Each code is paired with the limits of the .NET integer type shown. Any
					// other code, including -1, gets the full decimal range; for example, code 131
					// with Max_Constant 40000 becomes 32767.
					if (type == 2) CompareValue(num, (decimal)Byte.MaxValue, (decimal)Byte.MinValue);
					else if (type == 130) CompareValue(num, (decimal)SByte.MaxValue, (decimal)SByte.MinValue);
					else if (type == 3) CompareValue(num, (decimal)UInt16.MaxValue, (decimal)UInt16.MinValue);
					else if (type == 131) CompareValue(num, (decimal)Int16.MaxValue, (decimal)Int16.MinValue);
					else if (type == 4) CompareValue(num, (decimal)UInt32.MaxValue, (decimal)UInt32.MinValue);
					else if (type == 132) CompareValue(num, (decimal)Int32.MaxValue, (decimal)Int32.MinValue);
					else CompareValue(num, Decimal.MaxValue, Decimal.MinValue);
					break;
				case NumericDisplayType.Octal:
				case NumericDisplayType.Hexadecimal:
					// Octal and hex show no sign, so the minimum is 0 and signed codes share the
					// unsigned width. For example, code 130 with Min_Constant -5 becomes 0 and
					// Max_Constant 300 becomes 255.
					if (type == 2 || type == 130) CompareValue(num, (decimal)0xFF, 0);
					else if (type == 3 || type == 131) CompareValue(num, (decimal)0xFFFF, 0);
					else CompareValue(num, (decimal)0xFFFFFFFF, 0);
					break;
				case NumericDisplayType.BCD:
					// BCD holds two decimal digits per byte, so 1, 2 and 4 bytes allow 99, 9999
					// and 99999999. For example, code 3 with Max_Constant 12345 becomes 9999.
					if (type == 2 || type == 130) CompareValue(num, 99m, 0);
					else if (type == 3 || type == 131) CompareValue(num, 9999m, 0);
					else CompareValue(num, 99999999m, 0);
					break;
			}
		}
		//---------------------------------------------- 
		// 處理 View 的 Event
		//---------------------------------------------- 

		private void TypeChoice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            
			// Read mode enables only the read picker; read/write enables all three. The enabled
			// state is set before the null check below, so it also follows UpdateData's fill.
			switch (TypeChoiceCB.SelectedIndex)
			{
				case 0: //讀取
					ReadVarCB.Enabled = true;
					WriteVarCB.Enabled = false;
					NotifyVarCB.Enabled = false;
					break;
				case 1: //讀/寫
				case 2: //寫
					ReadVarCB.Enabled = true;
					WriteVarCB.Enabled = true;
					NotifyVarCB.Enabled = true;
					break;
 
			}
			// Each label follows its picker's enabled state.
			WriteLB.Enabled = WriteVarCB.Enabled;
			labelControl1.Enabled = NotifyVarCB.Enabled;

			if (_Component == null)
				return;
            
			SF_Numeric target = _Component as SF_Numeric;
			switch (TypeChoiceCB.SelectedIndex)
			{
				case 0: //讀
					target.PropNumeric.TypeChoice = NumericOperateMode.Read;
					break;
				case 1: //讀/寫
					target.PropNumeric.TypeChoice = NumericOperateMode.ReadWrite;
					break;
				case 2: //寫
					target.PropNumeric.TypeChoice = NumericOperateMode.ReadWrite;
					break;
			}
			// Marks the project as changed; every handler below ends the same way.
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false; 

		}

		private void FormatTypeCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;

			SF_Numeric target = _Component as SF_Numeric;
			switch (FormatTypeCB.SelectedIndex)
			{
				case 0: //十進制
					target.PropNumeric.DisplayType = NumericDisplayType.UnsignDecimal;
					break;
				case 1: //帶符號十進制
					target.PropNumeric.DisplayType = NumericDisplayType.SignDecimal;
					break;
				case 2: //八進制
					target.PropNumeric.DisplayType = NumericDisplayType.Octal;
					break;
				case 3: //十六進制
					target.PropNumeric.DisplayType = NumericDisplayType.Hexadecimal;
					break;
				case 4: //BCD碼
					target.PropNumeric.DisplayType = NumericDisplayType.BCD;
					break;
			}
			// Clamping happens only when the range is switched on; otherwise the constants stay as
			// they are.
			if (target.PropNumericRange.IsUse)
			{
				Compare(target);
			}
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false; 
		}

		private void numLength_ValueChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;

			SF_Numeric target = _Component as SF_Numeric;
			target.PropNumeric.NumericLength = Convert.ToInt32(numLength.Value);
			// Shrinking the length pulls the decimal position down with it. For example, with
			// decimal position 4, lowering the length from 5 to 4 gives 4 <= 4, so the position
			// becomes 3.
			if (numLength.Value <= DotPosition.Value)
			{
				DotPosition.Value = Convert.ToInt32(numLength.Value) - 1;
				target.PropNumeric.DotSite = Convert.ToInt32(DotPosition.Value);
			}
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false; 
			// 要求 DesignSurface 重新畫
			_ds.RedrawContent(true);
		}

		private void DotPosition_ValueChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;

			SF_Numeric target = _Component as SF_Numeric;
			// Rejects any position at or past the length. For example, with a length of 4 and an
			// entry of 6, the control is reset to 3 and DotSite is stored as 3.
			if (DotPosition.Value < numLength.Value)
				target.PropNumeric.DotSite = Convert.ToInt32(DotPosition.Value);
			else
			{
				DotPosition.Value = Convert.ToInt32(numLength.Value) - 1;
				target.PropNumeric.DotSite = Convert.ToInt32(DotPosition.Value);
			}
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false; 
			// 要求 DesignSurface 重新畫
			_ds.RedrawContent(true);
		}

		private void FillzeroCK_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
	
			SF_Numeric target = _Component as SF_Numeric;
			target.PropNumeric.FillZero = FillzeroCK.Checked; 
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false; 
		}

		private void ReadVarCB_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
	
			SF_Numeric target = _Component as SF_Numeric;
			target.PropReadTag.ID = ReadVarCB.ChoiceVarId;
			target.PropReadTag.Name = ReadVarCB.ChoiceVarName;

			// 字串物件 不應該有格式設定
			bool isGUID = (GetVarType(target) == 15); 
			// The whole format group is enabled only when the type code from GetVarType is not 15.
			StyleGB.Enabled = (!isGUID);
			if (target.PropNumericRange.IsUse)
			{
				Compare(target);
			}
			if (_Component.DesignerHost.Project != null)
			_Component.DesignerHost.Project.ProjectSaved = false; 
		}

		private void WriteVarCB_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
	
			SF_Numeric target = _Component as SF_Numeric;
			target.PropWriteTag.ID = WriteVarCB.ChoiceVarId;
			target.PropWriteTag.Name = WriteVarCB.ChoiceVarName;
			// The write tag's type drives the clamp whenever the mode is not read-only, so the
			// range is re-checked after every write-variable change.
			if (target.PropNumericRange.IsUse)
			{
				Compare(target);
			}
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false; 
		}

		/// <summary>
		/// 寫入通知
		/// </summary>
		private void NotifyVarCB_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
	
			SF_Numeric target = _Component as SF_Numeric;
			// Only the tag ID and name are stored; no range check is tied to this variable.
			target.PropNotifyTag.ID = NotifyVarCB.ChoiceVarId;
			target.PropNotifyTag.Name = NotifyVarCB.ChoiceVarName;
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false; 
		}

		private void checkEdit1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_Component == null)
				return;
	
			SF_Numeric target = _Component as SF_Numeric;
			target.PropNumeric.UseStarShow = checkEdit1.Checked; 
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false; 
		}

		#region IRedrawAllContent 成員

		public void RedrawAllContent()
		{
			IPropertyService PropService = (IPropertyService)ServiceManager.GetService("PropertyService");
			// A missing resource set for the language would surface from the GetString calls
			// below, not here.
			string ResourcePath = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager(ResourcePath, this.GetType().Assembly);

			TypeChoiceGB.Text = rm.GetString("OperateMode");
			VarGB.Text = rm.GetString("Variable");
			ReadLB.Text = rm.GetString("Read");
			WriteLB.Text = rm.GetString("Write");
			StyleGB.Text = rm.GetString("Format");
			ShowTypeLB.Text = rm.GetString("FormatType");
			LengthLB.Text = rm.GetString("FigureLength");
			DotSitLB.Text = rm.GetString("DotSite");
			FillzeroCK.Text = rm.GetString("HighFillZero");
			checkEdit1.Text = rm.GetString("UseStarShow");
			labelControl1.Text = rm.GetString("Notify");
			// The selected index is saved before the item texts are replaced and set again
			// afterwards, so the shown mode stays the same and TypeChoice_SelectedIndexChanged
			// sees the same index.
			int index = TypeChoiceCB.SelectedIndex;
			TypeChoiceCB.Properties.Items[0] = rm.GetString("Read");
			TypeChoiceCB.Properties.Items[1] = rm.GetString("Read/Write");
			TypeChoiceCB.SelectedIndex = index;
			// Resource keys FormatType0 to FormatType4 fill the five format items in place, so
			// their order must stay matched to the DisplayType mapping.
			for (int i=0; i<5; i++)
			{
				string strName = "FormatType" + Convert.ToString(i);
				FormatTypeCB.Properties.Items[i] = rm.GetString(strName);
			}
		}

		#endregion
	}
}
