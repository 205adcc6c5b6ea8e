/*
 * Edits the value-range settings of an SF_NumericArray component: whether the range is used,
 * whether each bound comes from a constant or a variable, the constant values and chosen
 * variables, and the foreground, background and transparency colors for values above the maximum
 * or below the minimum. The host passes in the component and design surface through DataSource,
 * then calls UpdateData to copy the component's PropNumericRange into the editors. Each change
 * handler writes its editor's value back to the component and marks the project unsaved.
 * UpdateData clears _Component while it loads, so the change events raised by its own assignments
 * return early instead of writing back. RedrawAllContent reloads the captions from a resource set
 * chosen by the UI language.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using DevExpress.XtraEditors;

using Vallera.DalmeRio.Component;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project.F7000;
using System.ComponentModel.Design;
using System.Xml.Serialization;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// View_NumericArrayRange ªº摘要說明。
	/// </summary>
	public class View_NumericArrayRange : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{
		/// <summary>
		/// Base resource name; RedrawAllContent appends the current UI language to it to pick the
		/// resource set.
		/// </summary>
		const string ResourceSpace = "Vallera.DalmeRio.Component.SF_NumericArray.Resource.";
		#region private member
		private DevExpress.XtraEditors.CheckEdit RangeCK;
		private DevExpress.XtraEditors.ComboBoxEdit MaxRangeCB;
		/// <summary>
		/// Variable picker for the upper bound, shown instead of MaxValueCB when the bound type
		/// index is not 0.
		/// </summary>
		private Vallera.DalmeRio.VarComboBox MaxRangeVarCB;
		private DevExpress.XtraEditors.GroupControl MaxGB;
		private DevExpress.XtraEditors.CheckEdit MaxBackTransparentCK;
		private Vallera.DalmeRio.UI.ColorButtonEx MaxBackCB;
		private Vallera.DalmeRio.UI.ColorButtonEx MaxForceCB;
		private DevExpress.XtraEditors.LabelControl MaxBackColorLB;
		private DevExpress.XtraEditors.LabelControl MaxForceColorLB;
		private DevExpress.XtraEditors.GroupControl MinGB;
		private DevExpress.XtraEditors.CheckEdit MinBackTransparentCK;
		private Vallera.DalmeRio.UI.ColorButtonEx MinBackCB;
		private Vallera.DalmeRio.UI.ColorButtonEx MinForceCB;
		private DevExpress.XtraEditors.LabelControl MinBackColorLB;
		private DevExpress.XtraEditors.LabelControl MinForceColorLB;
		private DevExpress.XtraEditors.ComboBoxEdit MinRangeCB;
		private Vallera.DalmeRio.VarComboBox MinRangeVarCB;
		private DevExpress.XtraEditors.GroupControl RangeGB;
		private DevExpress.XtraEditors.GroupControl MinSetGB;
		private DevExpress.XtraEditors.GroupControl MaxSetGB;
		/// <summary>
		/// Constant editor for the lower bound; SetNUDRange sets its radix and limits from the tag
		/// variable's type.
		/// </summary>
		private Vallera.DalmeRio.UI.SF_SpinEdit MinValueCB;
		private Vallera.DalmeRio.UI.SF_SpinEdit MaxValueCB;
		#endregion
		
		#region Common property

		/// <summary>
		/// 存放要供元件屬性編輯的元件集合相關屬性值。
		/// </summary>
		private BaseComponent _Component;
		/// <summary>
		/// 目前作業的螢幕編輯元件。
		/// </summary>
		private IDesignSurface _ds;

		#endregion
		#region Private method

		/// <summary>
		/// 必要的設計工具變數。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 建構式
		/// </summary>
		public View_NumericArrayRange()
		{
			// 此為 Windows.Forms Form 設計工具所必須的呼叫
			InitializeComponent();
		}
		
		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call (disposing true) releases the designer container; the
			// base class is released in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region 元件設計工具產生的程式碼

		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent() {
            this.RangeCK = new DevExpress.XtraEditors.CheckEdit();
            this.RangeGB = new DevExpress.XtraEditors.GroupControl();
            this.MinGB = new DevExpress.XtraEditors.GroupControl();
            this.MinBackTransparentCK = new DevExpress.XtraEditors.CheckEdit();
            this.MinBackCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MinForceCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MinBackColorLB = new DevExpress.XtraEditors.LabelControl();
            this.MinForceColorLB = new DevExpress.XtraEditors.LabelControl();
            this.MaxGB = new DevExpress.XtraEditors.GroupControl();
            this.MaxBackTransparentCK = new DevExpress.XtraEditors.CheckEdit();
            this.MaxBackCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MaxForceCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MaxBackColorLB = new DevExpress.XtraEditors.LabelControl();
            this.MaxForceColorLB = new DevExpress.XtraEditors.LabelControl();
            this.MinSetGB = new DevExpress.XtraEditors.GroupControl();
            this.MinRangeCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.MinValueCB = new Vallera.DalmeRio.UI.SF_SpinEdit();
            this.MinRangeVarCB = new Vallera.DalmeRio.VarComboBox();
            this.MaxSetGB = new DevExpress.XtraEditors.GroupControl();
            this.MaxRangeCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.MaxValueCB = new Vallera.DalmeRio.UI.SF_SpinEdit();
            this.MaxRangeVarCB = new Vallera.DalmeRio.VarComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.RangeCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeGB)).BeginInit();
            this.RangeGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinGB)).BeginInit();
            this.MinGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinBackTransparentCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxGB)).BeginInit();
            this.MaxGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxBackTransparentCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinSetGB)).BeginInit();
            this.MinSetGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxSetGB)).BeginInit();
            this.MaxSetGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeCB.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // RangeCK
            // 
            this.RangeCK.EditValue = true;
            this.RangeCK.Location = new System.Drawing.Point(8, 8);
            this.RangeCK.Name = "RangeCK";
            this.RangeCK.Properties.Caption = "啟用";
            this.RangeCK.Size = new System.Drawing.Size(144, 19);
            this.RangeCK.TabIndex = 1;
            this.RangeCK.CheckedChanged += new System.EventHandler(this.RangeCK_CheckedChanged);
            // 
            // RangeGB
            // 
            this.RangeGB.Controls.Add(this.MinGB);
            this.RangeGB.Controls.Add(this.MaxGB);
            this.RangeGB.Controls.Add(this.MinSetGB);
            this.RangeGB.Controls.Add(this.MaxSetGB);
            this.RangeGB.Location = new System.Drawing.Point(8, 32);
            this.RangeGB.Name = "RangeGB";
            this.RangeGB.Size = new System.Drawing.Size(552, 248);
            this.RangeGB.TabIndex = 2;
            this.RangeGB.Text = "範圍設定";
            // 
            // MinGB
            // 
            this.MinGB.Controls.Add(this.MinBackTransparentCK);
            this.MinGB.Controls.Add(this.MinBackCB);
            this.MinGB.Controls.Add(this.MinForceCB);
            this.MinGB.Controls.Add(this.MinBackColorLB);
            this.MinGB.Controls.Add(this.MinForceColorLB);
            this.MinGB.Location = new System.Drawing.Point(192, 136);
            this.MinGB.Name = "MinGB";
            this.MinGB.Size = new System.Drawing.Size(344, 96);
            this.MinGB.TabIndex = 5;
            this.MinGB.Text = "Below Min. Value";
            // 
            // MinBackTransparentCK
            // 
            this.MinBackTransparentCK.Location = new System.Drawing.Point(251, 48);
            this.MinBackTransparentCK.Name = "MinBackTransparentCK";
            this.MinBackTransparentCK.Properties.Caption = "Transparent";
            this.MinBackTransparentCK.Size = new System.Drawing.Size(92, 19);
            this.MinBackTransparentCK.TabIndex = 18;
            this.MinBackTransparentCK.CheckedChanged += new System.EventHandler(this.MinBackTransparentCK_CheckedChanged);
            // 
            // MinBackCB
            // 
            this.MinBackCB.Location = new System.Drawing.Point(126, 64);
            this.MinBackCB.Name = "MinBackCB";
            this.MinBackCB.SelectColor = System.Drawing.SystemColors.Control;
            this.MinBackCB.Size = new System.Drawing.Size(104, 21);
            this.MinBackCB.TabIndex = 17;
            this.MinBackCB.OnColorChanged += new System.EventHandler(this.MinBackCB_OnColorChanged);
            // 
            // MinForceCB
            // 
            this.MinForceCB.Location = new System.Drawing.Point(126, 32);
            this.MinForceCB.Name = "MinForceCB";
            this.MinForceCB.SelectColor = System.Drawing.SystemColors.Control;
            this.MinForceCB.Size = new System.Drawing.Size(104, 21);
            this.MinForceCB.TabIndex = 16;
            this.MinForceCB.OnColorChanged += new System.EventHandler(this.MinForceCB_OnColorChanged);
            // 
            // MinBackColorLB
            // 
            this.MinBackColorLB.Appearance.Options.UseTextOptions = true;
            this.MinBackColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MinBackColorLB.Location = new System.Drawing.Point(16, 69);
            this.MinBackColorLB.Name = "MinBackColorLB";
            this.MinBackColorLB.Size = new System.Drawing.Size(95, 14);
            this.MinBackColorLB.TabIndex = 2;
            this.MinBackColorLB.Text = "Background Color";
            // 
            // MinForceColorLB
            // 
            this.MinForceColorLB.Appearance.Options.UseTextOptions = true;
            this.MinForceColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MinForceColorLB.Location = new System.Drawing.Point(16, 37);
            this.MinForceColorLB.Name = "MinForceColorLB";
            this.MinForceColorLB.Size = new System.Drawing.Size(94, 14);
            this.MinForceColorLB.TabIndex = 1;
            this.MinForceColorLB.Text = "Foreground Color";
            // 
            // MaxGB
            // 
            this.MaxGB.Controls.Add(this.MaxBackTransparentCK);
            this.MaxGB.Controls.Add(this.MaxBackCB);
            this.MaxGB.Controls.Add(this.MaxForceCB);
            this.MaxGB.Controls.Add(this.MaxBackColorLB);
            this.MaxGB.Controls.Add(this.MaxForceColorLB);
            this.MaxGB.Location = new System.Drawing.Point(192, 32);
            this.MaxGB.Name = "MaxGB";
            this.MaxGB.Size = new System.Drawing.Size(344, 96);
            this.MaxGB.TabIndex = 4;
            this.MaxGB.Text = "Exceed Max Value";
            // 
            // MaxBackTransparentCK
            // 
            this.MaxBackTransparentCK.Location = new System.Drawing.Point(251, 48);
            this.MaxBackTransparentCK.Name = "MaxBackTransparentCK";
            this.MaxBackTransparentCK.Properties.Caption = "Transparent";
            this.MaxBackTransparentCK.Size = new System.Drawing.Size(92, 19);
            this.MaxBackTransparentCK.TabIndex = 18;
            this.MaxBackTransparentCK.CheckedChanged += new System.EventHandler(this.MaxBackTransparentCK_CheckedChanged);
            // 
            // MaxBackCB
            // 
            this.MaxBackCB.Location = new System.Drawing.Point(126, 64);
            this.MaxBackCB.Name = "MaxBackCB";
            this.MaxBackCB.SelectColor = System.Drawing.SystemColors.Control;
            this.MaxBackCB.Size = new System.Drawing.Size(104, 21);
            this.MaxBackCB.TabIndex = 17;
            this.MaxBackCB.OnColorChanged += new System.EventHandler(this.MaxBackCB_OnColorChanged);
            // 
            // MaxForceCB
            // 
            this.MaxForceCB.Location = new System.Drawing.Point(126, 32);
            this.MaxForceCB.Name = "MaxForceCB";
            this.MaxForceCB.SelectColor = System.Drawing.SystemColors.Control;
            this.MaxForceCB.Size = new System.Drawing.Size(104, 21);
            this.MaxForceCB.TabIndex = 16;
            this.MaxForceCB.OnColorChanged += new System.EventHandler(this.MaxForceCB_OnColorChanged);
            // 
            // MaxBackColorLB
            // 
            this.MaxBackColorLB.Appearance.Options.UseTextOptions = true;
            this.MaxBackColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MaxBackColorLB.Location = new System.Drawing.Point(16, 69);
            this.MaxBackColorLB.Name = "MaxBackColorLB";
            this.MaxBackColorLB.Size = new System.Drawing.Size(95, 14);
            this.MaxBackColorLB.TabIndex = 2;
            this.MaxBackColorLB.Text = "Background Color";
            // 
            // MaxForceColorLB
            // 
            this.MaxForceColorLB.Appearance.Options.UseTextOptions = true;
            this.MaxForceColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MaxForceColorLB.Location = new System.Drawing.Point(16, 37);
            this.MaxForceColorLB.Name = "MaxForceColorLB";
            this.MaxForceColorLB.Size = new System.Drawing.Size(94, 14);
            this.MaxForceColorLB.TabIndex = 1;
            this.MaxForceColorLB.Text = "Foreground Color";
            // 
            // MinSetGB
            // 
            this.MinSetGB.Controls.Add(this.MinRangeCB);
            this.MinSetGB.Controls.Add(this.MinValueCB);
            this.MinSetGB.Controls.Add(this.MinRangeVarCB);
            this.MinSetGB.Location = new System.Drawing.Point(16, 136);
            this.MinSetGB.Name = "MinSetGB";
            this.MinSetGB.Size = new System.Drawing.Size(168, 96);
            this.MinSetGB.TabIndex = 1;
            this.MinSetGB.Text = "Minimum";
            // 
            // MinRangeCB
            // 
            this.MinRangeCB.Location = new System.Drawing.Point(16, 32);
            this.MinRangeCB.Name = "MinRangeCB";
            this.MinRangeCB.Properties.AutoHeight = false;
            this.MinRangeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MinRangeCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變數"});
            this.MinRangeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.MinRangeCB.Size = new System.Drawing.Size(136, 21);
            this.MinRangeCB.TabIndex = 27;
            this.MinRangeCB.SelectedValueChanged += new System.EventHandler(this.MinRangeCB_SelectedValueChanged);
            // 
            // MinValueCB
            // 
            this.MinValueCB.DecimalPlaces = 0;
            this.MinValueCB.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.MinValueCB.Location = new System.Drawing.Point(16, 64);
            this.MinValueCB.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MinValueCB.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MinValueCB.Name = "MinValueCB";
            this.MinValueCB.ShowTooltips = true;
            this.MinValueCB.Size = new System.Drawing.Size(136, 21);
            this.MinValueCB.TabIndex = 29;
            this.MinValueCB.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MinValueCB.ValueType = Vallera.DalmeRio.UI.SpinEditValueType.Decimal;
            this.MinValueCB.ParseEditorValueError += new System.EventHandler(this.MaxValueCB_ParseEditorValueError);
            this.MinValueCB.ValueChanged += new System.EventHandler(this.MinValueCB_ValueChanged);
            // 
            // MinRangeVarCB
            // 
            this.MinRangeVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.MinRangeVarCB.fArray = false;
            this.MinRangeVarCB.fBool = false;
            this.MinRangeVarCB.fByte = true;
            this.MinRangeVarCB.fChar = true;
            this.MinRangeVarCB.fDWord = true;
            this.MinRangeVarCB.fFloat = true;
            this.MinRangeVarCB.fInt = true;
            this.MinRangeVarCB.fLong = true;
            this.MinRangeVarCB.fString = false;
            this.MinRangeVarCB.fWord = true;
            this.MinRangeVarCB.Location = new System.Drawing.Point(16, 64);
            this.MinRangeVarCB.Name = "MinRangeVarCB";
            this.MinRangeVarCB.Project = null;
            this.MinRangeVarCB.Size = new System.Drawing.Size(136, 21);
            this.MinRangeVarCB.TabIndex = 28;
            this.MinRangeVarCB.ChoiceChanged += new System.EventHandler(this.MinRangeVarCB_ChoiceChanged);
            // 
            // MaxSetGB
            // 
            this.MaxSetGB.Controls.Add(this.MaxRangeCB);
            this.MaxSetGB.Controls.Add(this.MaxValueCB);
            this.MaxSetGB.Controls.Add(this.MaxRangeVarCB);
            this.MaxSetGB.Location = new System.Drawing.Point(16, 32);
            this.MaxSetGB.Name = "MaxSetGB";
            this.MaxSetGB.Size = new System.Drawing.Size(168, 96);
            this.MaxSetGB.TabIndex = 0;
            this.MaxSetGB.Text = "Maximum";
            // 
            // MaxRangeCB
            // 
            this.MaxRangeCB.Location = new System.Drawing.Point(16, 32);
            this.MaxRangeCB.Name = "MaxRangeCB";
            this.MaxRangeCB.Properties.AutoHeight = false;
            this.MaxRangeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MaxRangeCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變數"});
            this.MaxRangeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.MaxRangeCB.Size = new System.Drawing.Size(136, 21);
            this.MaxRangeCB.TabIndex = 26;
            this.MaxRangeCB.SelectedValueChanged += new System.EventHandler(this.MaxRangeCB_SelectedValueChanged);
            // 
            // MaxValueCB
            // 
            this.MaxValueCB.DecimalPlaces = 0;
            this.MaxValueCB.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.MaxValueCB.Location = new System.Drawing.Point(16, 64);
            this.MaxValueCB.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MaxValueCB.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MaxValueCB.Name = "MaxValueCB";
            this.MaxValueCB.ShowTooltips = true;
            this.MaxValueCB.Size = new System.Drawing.Size(136, 21);
            this.MaxValueCB.TabIndex = 28;
            this.MaxValueCB.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MaxValueCB.ValueType = Vallera.DalmeRio.UI.SpinEditValueType.Decimal;
            this.MaxValueCB.ParseEditorValueError += new System.EventHandler(this.MaxValueCB_ParseEditorValueError);
            this.MaxValueCB.ValueChanged += new System.EventHandler(this.MaxValueCB_ValueChanged);
            // 
            // MaxRangeVarCB
            // 
            this.MaxRangeVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.MaxRangeVarCB.fArray = false;
            this.MaxRangeVarCB.fBool = false;
            this.MaxRangeVarCB.fByte = true;
            this.MaxRangeVarCB.fChar = true;
            this.MaxRangeVarCB.fDWord = true;
            this.MaxRangeVarCB.fFloat = true;
            this.MaxRangeVarCB.fInt = true;
            this.MaxRangeVarCB.fLong = true;
            this.MaxRangeVarCB.fString = false;
            this.MaxRangeVarCB.fWord = true;
            this.MaxRangeVarCB.Location = new System.Drawing.Point(16, 64);
            this.MaxRangeVarCB.Name = "MaxRangeVarCB";
            this.MaxRangeVarCB.Project = null;
            this.MaxRangeVarCB.Size = new System.Drawing.Size(136, 21);
            this.MaxRangeVarCB.TabIndex = 27;
            this.MaxRangeVarCB.ChoiceChanged += new System.EventHandler(this.MaxRangeVarCB_ChoiceChanged);
            // 
            // View_NumericArrayRange
            // 
            this.Controls.Add(this.RangeGB);
            this.Controls.Add(this.RangeCK);
            this.Name = "View_NumericArrayRange";
            this.Size = new System.Drawing.Size(568, 288);
            ((System.ComponentModel.ISupportInitialize)(this.RangeCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeGB)).EndInit();
            this.RangeGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MinGB)).EndInit();
            this.MinGB.ResumeLayout(false);
            this.MinGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinBackTransparentCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxGB)).EndInit();
            this.MaxGB.ResumeLayout(false);
            this.MaxGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxBackTransparentCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinSetGB)).EndInit();
            this.MinSetGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxSetGB)).EndInit();
            this.MaxSetGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeCB.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Implement of IAttributePanel
		/// <summary>
		/// 取得被編輯的元件屬性，傳回給激活屬性編輯器值。
		/// </summary>
		public BaseComponent Component
		{
			// Returns null while UpdateData() is loading the editors, because _Component is
			// cleared for that time.
			get
			{
				return _Component;
			}
		}
		/// <summary>
		/// 由激活屬性編輯器呼叫，傳送元件屬性給屬性編輯元件。
		/// </summary>
		/// <param name="source"></param>
		public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
			// Only stores the surface and component; the editors are not filled until UpdateData()
			// is called. The project argument is not kept, since UpdateData takes the current
			// project from ProjectService.
			_ds = ds;
			// 裝入資料源。
			if (_Component != source)
			{
				_Component = source;
			}
		}

		/// <summary>
		/// 屬性編輯器啟用時(VisibleChanged==ture)需重載此屬性資料。
		/// </summary>
		public void UpdateData()
		{
			// Clearing _Component first makes every change handler fired by the editor assignments
			// return at its null check, so loading does not write back or mark the project
			// unsaved; restoring it afterwards re-enables write-back.
			BaseComponent source = _Component;
			_Component = null;
			UpdateData(source);
			_Component = source;
		}
		#endregion

		#region 屬性介面使用變數

		public IDesignSurface ds
		{
			get
			{
				return _ds;
			}
		}
		#endregion

		#region 手動新增共用函式

		/// <summary>
		///  將編輯器的資料來源設定到各編輯器。
		/// </summary>
		private void UpdateData(BaseComponent source)
		{
			// With no component the editors keep their previous contents.
			if (source == null)
			{
				return;
			}

			//設定資料

			SF_NumericArray array = source as SF_NumericArray;

			// Source is expected to be an SF_NumericArray. Limits are set before the stored
			// constants are assigned below, because the designer leaves both spin editors with
			// MinValue and MaxValue of 0.
			SetNUDRange(array, MaxValueCB);
			SetNUDRange(array, MinValueCB);

			// Assigning Checked raises RangeCK_CheckedChanged, which still enables or disables
			// RangeGB even though _Component is null here; likewise the SelectedIndex assignments
			// toggle the constant and variable editors.
			RangeCK.Checked = array.PropNumericRange.IsUse;
			//最大值範圍
			MaxRangeCB.SelectedIndex = array.PropNumericRange.MaxType;
			MaxValueCB.Value = array.PropNumericRange.Max_Constant;
			// The variable list comes from the current project in ProjectService, not from the
			// project passed to DataSource.
			MaxRangeVarCB.Project = ProjectService.Projects.CurrentProject;
			MaxRangeVarCB.ChoiceVarId = array.PropNumericRange.MaxVarID.ID;
			//最大值範圍文字顏色
			MaxForceCB.SelectColor = array.PropNumericRange.MaxColorSet.ForeColor;
			MaxBackCB.SelectColor = array.PropNumericRange.MaxColorSet.BackColor;
			// The lower bound's colors are read from the separate MinColoSet below.
			MaxBackTransparentCK.Checked = array.PropNumericRange.MaxColorSet.BackTransparent;

			//最小值範圍
			MinRangeCB.SelectedIndex = array.PropNumericRange.MinType;
			MinValueCB.Value = array.PropNumericRange.Min_Constant;
			MinRangeVarCB.Project = ProjectService.Projects.CurrentProject;
			MinRangeVarCB.ChoiceVarId = array.PropNumericRange.MinVarID.ID;
			//最小值範圍文字顏色
			MinForceCB.SelectColor = array.PropNumericRange.MinColoSet.ForeColor;
			MinBackCB.SelectColor = array.PropNumericRange.MinColoSet.BackColor;
			MinBackTransparentCK.Checked = array.PropNumericRange.MinColoSet.BackTransparent;
		}
		/// <summary>
		/// 設定羅克文編輯器上下限值
		/// </summary>
		/// <param name="array"></param>
		/// <param name="source"></param>
		private void SetNUDRange(SF_NumericArray array, SF_SpinEdit source)
		{
			// Type is -1 when no project is open or the tag variable is not found; -1 then
			// falls into the widest branch of each format below.
			IProject tagProject = array.DesignerHost.Project;
			Variable tagVar = (tagProject == null) ? null : ((VariableManager)tagProject.GetManager("VariableManager")).GetVariable(array.PropNumericArray.PropTag.ID);
			int type = (tagVar == null) ? -1 : tagVar.Type;
			// Chooses the radix the spin editor parses and shows; any other display type leaves
			// the previous ValueType in place.
			NumericDisplayType numericType = array.PropNumericArray.DisplayType;
			switch (numericType)
			{
				case NumericDisplayType.UnsignDecimal:
				case NumericDisplayType.SignDecimal:
				case NumericDisplayType.BCD:					
					source.ValueType = SpinEditValueType.Decimal;
					break;
				case NumericDisplayType.Octal:
					source.ValueType = SpinEditValueType.Octal;
					break;
				case NumericDisplayType.Hexadecimal:
					source.ValueType = SpinEditValueType.Hexadecimal;
					break;
				default:
					break;
			}

			// Chooses limits from the display type and the tag's data type. Example: SignDecimal
			// with an Int tag gives -32768..32767, while Hexadecimal with a Char tag gives 0..255
			// because octal and hex are shown unsigned.
			switch (array.PropNumericArray.DisplayType)
			{
				case NumericDisplayType.UnsignDecimal:
				case NumericDisplayType.SignDecimal:
					if ((type == (int)DataTypes.Byte))
					{
						source.MaxValue = 255;
						source.MinValue = 0;
					}
					else if ((type == (int)DataTypes.Char))
					{
						source.MaxValue = 127;
						source.MinValue = -128;
					}
					else if ((type == (int)DataTypes.Word))
					{
						source.MaxValue = 65535;
						source.MinValue = 0;
					}
					else if ((type == (int)DataTypes.Int))
					{
						source.MaxValue = 32767;
						source.MinValue = -32768;
					}
					else if ((type == (int)DataTypes.DWord))
					{
						// 0xFFFFFFFF is 4294967295, the largest unsigned 32-bit value.
						source.MaxValue = 0xFFFFFFFF;
						source.MinValue = 0;
					}
					else if ((type == (int)DataTypes.Long))
					{
						source.MaxValue = 0x7FFFFFFF;
						// -0x7FFFFFFF-1 is -2147483648, the smallest signed 32-bit value.
						source.MinValue = -0x7FFFFFFF-1;
					}
					else//float
					{
						// Float, and also -1 when the tag is missing, get the full decimal range.
						source.MaxValue = Decimal.MaxValue;
						source.MinValue = Decimal.MinValue;
					}
					break;
				case NumericDisplayType.Octal:
				case NumericDisplayType.Hexadecimal:
					if (type == (int)DataTypes.Byte || type == (int)DataTypes.Char)
					{
						source.MaxValue = 255;
						source.MinValue = 0;
					}
					else if (type == (int)DataTypes.Word || type == (int)DataTypes.Int)
					{
						source.MaxValue = 65535;
						source.MinValue = 0;
					}
					else
					{
						// Covers DWord, Long, Float and -1 alike, all limited to 32 unsigned bits.
						source.MaxValue = 0xFFFFFFFF;
						source.MinValue = 0;
					}
					break;
				// BCD stores one decimal digit per 4 bits, so 8 bits hold 2 digits (99), 16 bits
				// hold 4 (9999) and 32 bits hold 8 (99999999).
				case NumericDisplayType.BCD:
					if (type == (int)DataTypes.Byte || type == (int)DataTypes.Char)
					{
						source.MaxValue = 99;
						source.MinValue = 0;
					}
					else if (type == (int)DataTypes.Word || type == (int)DataTypes.Int)
					{
						source.MaxValue = 9999;
						source.MinValue = 0;
					}
					else
					{
						source.MaxValue = 99999999;
						source.MinValue = 0;
					}
					break;
				default:
					break;
			}
		}

        /// <summary>
        /// 依該 Component 變數 VarTag 取得變數型態。
        /// </summary>
        /// <param name="VarTag"></param>
        private int GetVarType(Guid VarTag)
        {
 			// Returns -1 when there is no component or the variable ID is not found in the
 			// project's VariableManager.
 			if (_Component == null)
				return -1;
 			
 			VariableManager vm = (VariableManager)_Component.DesignerHost.Project.GetManager("VariableManager");
 			Variable var = vm.GetVariable(VarTag);
 			if (var == null)
				return -1;

            return var.Type;
        }

		/// <summary>
		/// 設定顯示上下限輸入欄位
		/// </summary>
		/// <param name="TypeIndex"></param>
		/// <param name="spinEdit"></param>
		/// <param name="VarCB"></param>
		private void SetRangeTypeElement(int TypeIndex,SF_SpinEdit spinEdit,VarComboBox VarCB)
		{
			// Index 0 shows the constant spin editor; any other index, including -1 for no
			// selection, shows the variable picker in the same spot.
			if (TypeIndex == 0)//常數
			{
				spinEdit.Visible = true;
				VarCB.Visible = false;
			}
			else//變數
			{
				spinEdit.Visible = false;
				VarCB.Visible = true;
			}
		}

		/// <summary>
		/// 設定 ComboBoxEdit 值
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="edit"></param>
		private void SetTypeComboBoxValue(System.Resources.ResourceManager manager,DevExpress.XtraEditors.ComboBoxEdit edit)
		{
			// The selected index is saved and restored so the selection is kept when the item
			// texts are replaced.
			int selectIndex = edit.SelectedIndex;
			for (int i = 0; i < edit.Properties.Items.Count; i++)
			{
				
				// Items are looked up as Format0, Format1, and so on, by position, so item 0 stays
				// the constant choice and item 1 the variable choice.
				string ResourceID = "Format" + i.ToString();
				edit.Properties.Items[i] = (object)manager.GetString(ResourceID);
			}
			edit.SelectedIndex = selectIndex;
		}

		#endregion

		#region 元件事件
		private void RangeCK_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs before the null check so the range group follows the checkbox even while
			// UpdateData is loading.
			this.RangeGB.Enabled  = this.RangeCK.Checked;
			if (this._Component == null)
				return;
			SF_NumericArray array = this._Component as SF_NumericArray;
			array.PropNumericRange.IsUse = this.RangeCK.Checked;
			// Setting ProjectSaved to false marks the project as having unsaved changes; with no
			// project open only the component is updated.
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MaxRangeCB_SelectedValueChanged(object sender, System.EventArgs e)
		{
			SetRangeTypeElement(this.MaxRangeCB.SelectedIndex, this.MaxValueCB, this.MaxRangeVarCB);
			if (this._Component == null)
				return;
			SF_NumericArray array = this._Component as SF_NumericArray;
			// The stored type is the combo index: 0 for constant, 1 for variable.
			array.PropNumericRange.MaxType = this.MaxRangeCB.SelectedIndex;
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MaxValueCB_ValueChanged(object sender, System.EventArgs e)
		{
			if (this._Component == null)
				return;
			SF_NumericArray array = this._Component as SF_NumericArray;
			array.PropNumericRange.Max_Constant = this.MaxValueCB.Value;
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MaxRangeVarCB_ChoiceChanged(object sender, EventArgs e)
		{
			if (this._Component == null)
				return;
			SF_NumericArray array = this._Component as SF_NumericArray;
			// Both the variable's ID and its name are copied onto the bound.
			array.PropNumericRange.MaxVarID.ID = this.MaxRangeVarCB.ChoiceVarId;
			array.PropNumericRange.MaxVarID.Name = this.MaxRangeVarCB.ChoiceVarName;
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MaxForceCB_OnColorChanged(object sender, EventArgs e)
		{
			if (this._Component == null)
				return;

			SF_NumericArray numtric = this._Component as SF_NumericArray;
			// The picked color is converted for the component's ColorType, and the converted color
			// is put back on the button so the button shows what is actually stored.
			numtric.PropNumericRange.MaxColorSet.ForeColor = ImageProcess.ColorConvert(MaxForceCB.SelectColor,numtric.ColorType);
			MaxForceCB.SelectColor = numtric.PropNumericRange.MaxColorSet.ForeColor;
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MaxBackCB_OnColorChanged(object sender, EventArgs e)
		{
			if (this._Component == null)
				return;

			SF_NumericArray numtric = this._Component as SF_NumericArray;
			numtric.PropNumericRange.MaxColorSet.BackColor = ImageProcess.ColorConvert(MaxBackCB.SelectColor,numtric.ColorType);
			MaxBackCB.SelectColor = numtric.PropNumericRange.MaxColorSet.BackColor;
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MaxBackTransparentCK_CheckedChanged(object sender, EventArgs e)
		{
			if (this._Component == null)
				return;

			SF_NumericArray numtric = this._Component as SF_NumericArray;
			// Only the flag is stored; the chosen background color is kept as it is.
			numtric.PropNumericRange.MaxColorSet.BackTransparent = MaxBackTransparentCK.Checked;
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MinRangeCB_SelectedValueChanged(object sender, System.EventArgs e)
		{
			SetRangeTypeElement(this.MinRangeCB.SelectedIndex, this.MinValueCB, this.MinRangeVarCB);
			if (this._Component == null)
				return;
			SF_NumericArray array = this._Component as SF_NumericArray;
			// Same index rule as the upper bound: 0 for constant, 1 for variable.
			array.PropNumericRange.MinType = this.MinRangeCB.SelectedIndex;
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MinValueCB_ValueChanged(object sender, System.EventArgs e)
		{
			if (this._Component == null)
				return;
			SF_NumericArray array = this._Component as SF_NumericArray;
			array.PropNumericRange.Min_Constant = this.MinValueCB.Value;
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MinRangeVarCB_ChoiceChanged(object sender, EventArgs e)
		{
			if (this._Component == null)
				return;
			SF_NumericArray array = this._Component as SF_NumericArray;
			array.PropNumericRange.MinVarID.ID = this.MinRangeVarCB.ChoiceVarId;
			array.PropNumericRange.MinVarID.Name = this.MinRangeVarCB.ChoiceVarName;
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MinForceCB_OnColorChanged(object sender, EventArgs e)
		{
			if (this._Component == null)
				return;

			SF_NumericArray numtric = this._Component as SF_NumericArray;
			// Same conversion and write-back to the button as for the upper bound's colors.
			numtric.PropNumericRange.MinColoSet.ForeColor = ImageProcess.ColorConvert(MinForceCB.SelectColor,numtric.ColorType);
			MinForceCB.SelectColor = numtric.PropNumericRange.MinColoSet.ForeColor;
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MinBackCB_OnColorChanged(object sender, EventArgs e)
		{
			if (this._Component == null)
				return;

			SF_NumericArray numtric = this._Component as SF_NumericArray;
			numtric.PropNumericRange.MinColoSet.BackColor = ImageProcess.ColorConvert(MinBackCB.SelectColor,numtric.ColorType);
			MinBackCB.SelectColor = numtric.PropNumericRange.MinColoSet.BackColor;
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MinBackTransparentCK_CheckedChanged(object sender, EventArgs e)
		{
			if (this._Component == null)
				return;

			SF_NumericArray numtric = this._Component as SF_NumericArray;
			// Stores the lower bound's background transparency flag, leaving its color untouched.
			numtric.PropNumericRange.MinColoSet.BackTransparent = MinBackTransparentCK.Checked;
			if (this._Component.DesignerHost.Project != null)
				this._Component.DesignerHost.Project.ProjectSaved = false;
		}
		/// <summary>
		/// Both spin editors raise this on a parse failure; the message text is fixed and is not
		/// taken from the language resources.
		/// </summary>
		private void MaxValueCB_ParseEditorValueError(object sender, System.EventArgs e)
		{
			DevExpress.XtraEditors.XtraMessageBox.Show(this.FindForm(), "value is wrong", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		#endregion

		#region IRedrawAllContent 成員
		/// <summary>
		/// 重新描繪語言
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			// The resource set name is ResourceSpace followed by the UI language string, loaded
			// from this control's assembly.
			string resource = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager manager = new System.Resources.ResourceManager(resource, this.GetType().Assembly);
			//設定範圍
			this.RangeCK.Text = manager.GetString("Use");
			// Captions set at design time are overwritten here for the chosen language.
			this.RangeGB.Text = manager.GetString("Range");
			//最大值範圍
			this.MaxSetGB.Text = manager.GetString("MaxRange");
			this.MaxGB.Text = manager.GetString("OverMax");
			//最大值範圍文字顏色
			this.MaxForceColorLB.Text = manager.GetString("ForeColor");
			this.MaxBackColorLB.Text = manager.GetString("BackColor");
			// The lower bound's labels below use the same resource keys as the upper bound's.
			this.MaxBackTransparentCK.Text = manager.GetString("Transparent");
			//邊界值類別
			SetTypeComboBoxValue(manager, this.MaxRangeCB);

			//最小值範圍
			this.MinSetGB.Text = manager.GetString("MinRange");
			// Group captions differ between bounds: MinRange and OverMin here versus MaxRange and
			// OverMax above.
			this.MinGB.Text = manager.GetString("OverMin");
			//最小值範圍文字顏色
			this.MinForceColorLB.Text = manager.GetString("ForeColor");
			this.MinBackColorLB.Text = manager.GetString("BackColor");
			this.MinBackTransparentCK.Text = manager.GetString("Transparent");
			//邊界值類別
			SetTypeComboBoxValue(manager, this.MinRangeCB);

		}

		#endregion

	}
}
