/*
 * Shows a property-panel page for a recipe numeric component's range check: an enable switch, plus
 * fore color, back color and back transparency for values over the maximum and under the minimum,
 * with a hidden group choosing constant or variable bounds. DataSource stores the component and
 * design surface, and UpdateData then copies the component's PropRange into the controls. Each
 * control event writes its value back into PropRange and marks the project unsaved. The handlers
 * do nothing while _Component is null, and UpdateData clears it during loading so that filling the
 * controls does not write back into the component. RedrawAllContent reloads captions from a
 * resource set chosen by UI language.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraEditors;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Recipe數值型範圍設定檢視模組
	/// </summary>
	public class View_RecipeNumericRange : DevExpress.XtraEditors.XtraUserControl, IAttributePanel,IRedrawAllContent
	{//繼承自 XtraUserControl、IAttributePanel、IRedrawAllContent


        /// <summary>
        /// Base name of the caption resources; RedrawAllContent appends the current UI language to
        /// it to pick the resource set.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeNumeric.Resource.";
		private CheckEdit MaxBackTransparentCK;
		private ColorButtonEx MaxBackCB;
		private ColorButtonEx MaxForceCB;
		private LabelControl MaxBackColorLB;
		private LabelControl MaxForceColorLB;
		private CheckEdit RangeCK;
		private DevExpress.XtraEditors.ComboBoxEdit MaxCB;
		/// <summary>
		/// MaxNUD and MaxVarCB sit at the same location, and SetIndexModeElement shows only one of
		/// them at a time; MinNUD and MinVarCB are paired the same way.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit MaxNUD;
        private Vallera.DalmeRio.VarComboBox MaxVarCB;
        private CheckEdit MinBackTransparentCK;
        private LabelControl MinBackColorLB;
        private LabelControl MinForceColorLB;
        private DevExpress.XtraEditors.ComboBoxEdit MinCB;
        private Vallera.DalmeRio.VarComboBox MinVarCB;
        private DevExpress.XtraEditors.SpinEdit MinNUD;
        private Vallera.DalmeRio.UI.ColorButtonEx MinBackCB;
        private Vallera.DalmeRio.UI.ColorButtonEx MinForceCB;
		private GroupControl OverMaxGB;
		private GroupControl OverMinGB;
		private GroupControl SetGB;
		private LabelControl labelControl1;
		private LabelControl labelControl2;

		/// <summary>
		/// 必須的設計工具變數。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Component being edited; null until DataSource is called, and null again for the length
		/// of UpdateData so the change handlers skip writing back.
		/// </summary>
		private BaseComponent _Component = null;
        private IDesignSurface _ds=null;
        /// <summary>
        /// Variable manager of the component's project, fetched on each UpdateData; null when the
        /// designer host has no project.
        /// </summary>
        private VariableManager _vm;

		public View_RecipeNumericRange()
		{
			// 此為 Windows.Forms Form 設計工具支援之必要項
			InitializeComponent();
        }

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only a managed dispose releases the designer container; the base call runs in both
			// cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region 元件設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.SetGB = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.MaxCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.MaxVarCB = new Vallera.DalmeRio.VarComboBox();
            this.MaxNUD = new DevExpress.XtraEditors.SpinEdit();
            this.MinVarCB = new Vallera.DalmeRio.VarComboBox();
            this.MinCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.MinNUD = new DevExpress.XtraEditors.SpinEdit();
            this.OverMaxGB = new DevExpress.XtraEditors.GroupControl();
            this.MaxBackTransparentCK = new DevExpress.XtraEditors.CheckEdit();
            this.MaxBackCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MaxForceCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MaxBackColorLB = new DevExpress.XtraEditors.LabelControl();
            this.MaxForceColorLB = new DevExpress.XtraEditors.LabelControl();
            this.OverMinGB = new DevExpress.XtraEditors.GroupControl();
            this.MinBackTransparentCK = new DevExpress.XtraEditors.CheckEdit();
            this.MinBackCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MinForceCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MinBackColorLB = new DevExpress.XtraEditors.LabelControl();
            this.MinForceColorLB = new DevExpress.XtraEditors.LabelControl();
            this.RangeCK = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.SetGB)).BeginInit();
            this.SetGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverMaxGB)).BeginInit();
            this.OverMaxGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxBackTransparentCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverMinGB)).BeginInit();
            this.OverMinGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinBackTransparentCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeCK.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // SetGB
            // 
            this.SetGB.Controls.Add(this.labelControl2);
            this.SetGB.Controls.Add(this.labelControl1);
            this.SetGB.Controls.Add(this.MaxCB);
            this.SetGB.Controls.Add(this.MaxNUD);
            this.SetGB.Controls.Add(this.MinCB);
            this.SetGB.Controls.Add(this.MinNUD);
            this.SetGB.Controls.Add(this.MaxVarCB);
            this.SetGB.Controls.Add(this.MinVarCB);
            this.SetGB.Location = new System.Drawing.Point(8, 168);
            this.SetGB.Name = "SetGB";
            this.SetGB.Size = new System.Drawing.Size(424, 96);
            this.SetGB.TabIndex = 0;
            this.SetGB.Text = "欲留範圍設定(無顯示)";
            this.SetGB.Visible = false;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl2.Location = new System.Drawing.Point(216, 32);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(56, 21);
            this.labelControl2.TabIndex = 93;
            this.labelControl2.Text = "Minimum";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(16, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(56, 21);
            this.labelControl1.TabIndex = 92;
            this.labelControl1.Text = "Maximum";
            // 
            // MaxCB
            // 
            this.MaxCB.Location = new System.Drawing.Point(80, 32);
            this.MaxCB.Name = "MaxCB";
            this.MaxCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MaxCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.MaxCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.MaxCB.Size = new System.Drawing.Size(128, 21);
            this.MaxCB.TabIndex = 89;
            this.MaxCB.SelectedValueChanged += new System.EventHandler(this.MaxCB_SelectedValueChanged);
            // 
            // MaxVarCB
            // 
            this.MaxVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.MaxVarCB.fArray = false;
            this.MaxVarCB.fBool = false;
            this.MaxVarCB.fByte = true;
            this.MaxVarCB.fChar = true;
            this.MaxVarCB.fDWord = true;
            this.MaxVarCB.fFloat = true;
            this.MaxVarCB.fInt = true;
            this.MaxVarCB.fLong = true;
            this.MaxVarCB.fString = false;
            this.MaxVarCB.fWord = true;
            this.MaxVarCB.Location = new System.Drawing.Point(80, 64);
            this.MaxVarCB.Name = "MaxVarCB";
            this.MaxVarCB.Project = null;
            this.MaxVarCB.Size = new System.Drawing.Size(128, 21);
            this.MaxVarCB.TabIndex = 90;
            this.MaxVarCB.Visible = false;
            this.MaxVarCB.ChoiceChanged += new System.EventHandler(this.MaxVarCB_ChoiceChanged);
            // 
            // MaxNUD
            // 
            this.MaxNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MaxNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MaxNUD.Location = new System.Drawing.Point(80, 64);
            this.MaxNUD.Name = "MaxNUD";
            this.MaxNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.MaxNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MaxNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.MaxNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MaxNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.MaxNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MaxNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MaxNUD.Properties.Mask.EditMask = "d";
            this.MaxNUD.Size = new System.Drawing.Size(128, 21);
            this.MaxNUD.TabIndex = 91;
            this.MaxNUD.ValueChanged += new System.EventHandler(this.MaxNUD_ValueChanged);
            // 
            // MinVarCB
            // 
            this.MinVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.MinVarCB.fArray = false;
            this.MinVarCB.fBool = false;
            this.MinVarCB.fByte = true;
            this.MinVarCB.fChar = true;
            this.MinVarCB.fDWord = true;
            this.MinVarCB.fFloat = true;
            this.MinVarCB.fInt = true;
            this.MinVarCB.fLong = true;
            this.MinVarCB.fString = false;
            this.MinVarCB.fWord = true;
            this.MinVarCB.Location = new System.Drawing.Point(280, 64);
            this.MinVarCB.Name = "MinVarCB";
            this.MinVarCB.Project = null;
            this.MinVarCB.Size = new System.Drawing.Size(128, 21);
            this.MinVarCB.TabIndex = 90;
            this.MinVarCB.Visible = false;
            this.MinVarCB.ChoiceChanged += new System.EventHandler(this.MinVarCB_ChoiceChanged);
            // 
            // MinCB
            // 
            this.MinCB.Location = new System.Drawing.Point(280, 32);
            this.MinCB.Name = "MinCB";
            this.MinCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MinCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.MinCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.MinCB.Size = new System.Drawing.Size(128, 21);
            this.MinCB.TabIndex = 89;
            this.MinCB.SelectedValueChanged += new System.EventHandler(this.MinCB_SelectedValueChanged);
            // 
            // MinNUD
            // 
            this.MinNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MinNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MinNUD.Location = new System.Drawing.Point(280, 64);
            this.MinNUD.Name = "MinNUD";
            this.MinNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.MinNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MinNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.MinNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MinNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.MinNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MinNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MinNUD.Properties.Mask.EditMask = "d";
            this.MinNUD.Size = new System.Drawing.Size(128, 21);
            this.MinNUD.TabIndex = 91;
            this.MinNUD.Visible = false;
            this.MinNUD.ValueChanged += new System.EventHandler(this.MinNUD_ValueChanged);
            // 
            // OverMaxGB
            // 
            this.OverMaxGB.Controls.Add(this.MaxBackTransparentCK);
            this.OverMaxGB.Controls.Add(this.MaxBackCB);
            this.OverMaxGB.Controls.Add(this.MaxForceCB);
            this.OverMaxGB.Controls.Add(this.MaxBackColorLB);
            this.OverMaxGB.Controls.Add(this.MaxForceColorLB);
            this.OverMaxGB.Location = new System.Drawing.Point(8, 32);
            this.OverMaxGB.Name = "OverMaxGB";
            this.OverMaxGB.Size = new System.Drawing.Size(208, 128);
            this.OverMaxGB.TabIndex = 92;
            this.OverMaxGB.Text = "超出最大值";
            // 
            // MaxBackTransparentCK
            // 
            this.MaxBackTransparentCK.Location = new System.Drawing.Point(16, 96);
            this.MaxBackTransparentCK.Name = "MaxBackTransparentCK";
            this.MaxBackTransparentCK.Properties.Caption = "Back Transparent";
            this.MaxBackTransparentCK.Size = new System.Drawing.Size(176, 19);
            this.MaxBackTransparentCK.TabIndex = 18;
            this.MaxBackTransparentCK.CheckedChanged += new System.EventHandler(this.MaxBackTransparentCK_CheckedChanged);
            // 
            // MaxBackCB
            // 
            this.MaxBackCB.Location = new System.Drawing.Point(88, 64);
            this.MaxBackCB.Name = "MaxBackCB";
            this.MaxBackCB.SelectColor = System.Drawing.SystemColors.Control;
            this.MaxBackCB.Size = new System.Drawing.Size(104, 21);
            this.MaxBackCB.TabIndex = 17;
            this.MaxBackCB.OnColorChanged += new System.EventHandler(this.MaxBackCB_OnColorChanged);
            // 
            // MaxForceCB
            // 
            this.MaxForceCB.Location = new System.Drawing.Point(88, 32);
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
            this.MaxBackColorLB.Location = new System.Drawing.Point(16, 64);
            this.MaxBackColorLB.Name = "MaxBackColorLB";
            this.MaxBackColorLB.Size = new System.Drawing.Size(64, 21);
            this.MaxBackColorLB.TabIndex = 2;
            this.MaxBackColorLB.Text = "Back Color";
            // 
            // MaxForceColorLB
            // 
            this.MaxForceColorLB.Appearance.Options.UseTextOptions = true;
            this.MaxForceColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MaxForceColorLB.Location = new System.Drawing.Point(16, 32);
            this.MaxForceColorLB.Name = "MaxForceColorLB";
            this.MaxForceColorLB.Size = new System.Drawing.Size(64, 21);
            this.MaxForceColorLB.TabIndex = 1;
            this.MaxForceColorLB.Text = "Fore Color";
            // 
            // OverMinGB
            // 
            this.OverMinGB.Controls.Add(this.MinBackTransparentCK);
            this.OverMinGB.Controls.Add(this.MinBackCB);
            this.OverMinGB.Controls.Add(this.MinForceCB);
            this.OverMinGB.Controls.Add(this.MinBackColorLB);
            this.OverMinGB.Controls.Add(this.MinForceColorLB);
            this.OverMinGB.Location = new System.Drawing.Point(224, 32);
            this.OverMinGB.Name = "OverMinGB";
            this.OverMinGB.Size = new System.Drawing.Size(208, 128);
            this.OverMinGB.TabIndex = 92;
            this.OverMinGB.Text = "超出最小值";
            // 
            // MinBackTransparentCK
            // 
            this.MinBackTransparentCK.Location = new System.Drawing.Point(16, 96);
            this.MinBackTransparentCK.Name = "MinBackTransparentCK";
            this.MinBackTransparentCK.Properties.Caption = "Back Transparent";
            this.MinBackTransparentCK.Size = new System.Drawing.Size(176, 19);
            this.MinBackTransparentCK.TabIndex = 18;
            this.MinBackTransparentCK.CheckedChanged += new System.EventHandler(this.MinBackTransparentCK_CheckedChanged);
            // 
            // MinBackCB
            // 
            this.MinBackCB.Location = new System.Drawing.Point(88, 64);
            this.MinBackCB.Name = "MinBackCB";
            this.MinBackCB.SelectColor = System.Drawing.SystemColors.Control;
            this.MinBackCB.Size = new System.Drawing.Size(104, 21);
            this.MinBackCB.TabIndex = 17;
            this.MinBackCB.OnColorChanged += new System.EventHandler(this.MinBackCB_OnColorChanged);
            // 
            // MinForceCB
            // 
            this.MinForceCB.Location = new System.Drawing.Point(88, 32);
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
            this.MinBackColorLB.Location = new System.Drawing.Point(16, 64);
            this.MinBackColorLB.Name = "MinBackColorLB";
            this.MinBackColorLB.Size = new System.Drawing.Size(64, 21);
            this.MinBackColorLB.TabIndex = 2;
            this.MinBackColorLB.Text = "背景色";
            // 
            // MinForceColorLB
            // 
            this.MinForceColorLB.Appearance.Options.UseTextOptions = true;
            this.MinForceColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MinForceColorLB.Location = new System.Drawing.Point(16, 32);
            this.MinForceColorLB.Name = "MinForceColorLB";
            this.MinForceColorLB.Size = new System.Drawing.Size(64, 21);
            this.MinForceColorLB.TabIndex = 1;
            this.MinForceColorLB.Text = "前景色";
            // 
            // RangeCK
            // 
            this.RangeCK.EditValue = true;
            this.RangeCK.Location = new System.Drawing.Point(8, 8);
            this.RangeCK.Name = "RangeCK";
            this.RangeCK.Properties.Caption = "啟用";
            this.RangeCK.Size = new System.Drawing.Size(144, 19);
            this.RangeCK.TabIndex = 0;
            this.RangeCK.CheckedChanged += new System.EventHandler(this.RangeCK_CheckedChanged);
            // 
            // View_RecipeNumericRange
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.SetGB);
            this.Controls.Add(this.RangeCK);
            this.Controls.Add(this.OverMaxGB);
            this.Controls.Add(this.OverMinGB);
            this.Name = "View_RecipeNumericRange";
            this.Size = new System.Drawing.Size(440, 272);
            ((System.ComponentModel.ISupportInitialize)(this.SetGB)).EndInit();
            this.SetGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverMaxGB)).EndInit();
            this.OverMaxGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxBackTransparentCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverMinGB)).EndInit();
            this.OverMinGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MinBackTransparentCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeCK.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #region 實作 IAttributePanel
        /// <summary>
        /// The component currently attached through DataSource.
        /// </summary>
        public BaseComponent Component
        {
            get { return _Component; }
        }
        /// <summary>
        /// The design surface passed to DataSource.
        /// </summary>
        public IDesignSurface ds
        {
            get { return _ds; }
        }
        #endregion

        #region 實作 IAttribeNuPageConfig

        /// <summary>
        /// Hides _Component while the controls are filled, because setting their values raises the
        /// same events a user edit does. Without this, loading would write the values back and mark
        /// the project unsaved. The finally block restores the component even if loading throws.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent source = _Component;
            _Component = null;
            try
            {
                UpdateData(source);
            }
            finally
            {
                _Component = source;
            }
        }
        
        /// <summary>
        /// Only stores the references and does not refresh the controls; UpdateData has to be
        /// called afterwards for the panel to show the new component's values. The project argument
        /// is not stored.
        /// </summary>
        public void DataSource(IProject project ,BaseComponent source, IDesignSurface ds)
        {
             _ds = ds;
            if (_Component != source)
            {
                _Component = source;
            }
        }
        #endregion

        /// <summary>
        /// Sets the spin-edit bounds first and only then assigns Max_Constant and Min_Constant, so
        /// the stored values are applied within the limits for the current data format. It expects
        /// the source to be an SF_RecipeNumeric.
        /// </summary>
        private void UpdateData(BaseComponent source)
        {
            if (source == null)
                return;
            SF_RecipeNumeric target = source as SF_RecipeNumeric;
            _vm = source.DesignerHost.Project == null ? null : (VariableManager)source.DesignerHost.Project.GetManager("VariableManager");
            //更新最大最小值範圍
            SetNUDRange(target, MaxNUD);
            SetNUDRange(target, MinNUD);

            RangeCK.Checked = target.PropRange.IsUse;
            // The over-max and over-min color groups can be edited only while the range check is
            // in use.
            OverMaxGB.Enabled = OverMinGB.Enabled = target.PropRange.IsUse;

            // Index 0 is a constant and 1 is a variable, matching the combo items; assigning it
            // raises SelectedValueChanged, which shows the matching editor.
            MaxCB.SelectedIndex = target.PropRange.MaxType;
            MaxNUD.Value = target.PropRange.Max_Constant;
            // The variable pickers list variables of the current project from ProjectService, not
            // from the component's designer host.
            MaxVarCB.Project = ProjectService.Projects.CurrentProject;
            MaxVarCB.ChoiceVarId = target.PropRange.MaxVarID.ID;
            
            // Stored colors pass through ColorConvert with the component's ColorType, so the
            // buttons show them as that color type represents them.
            MaxForceCB.SelectColor = ImageProcess.ColorConvert(target.PropRange.MaxColorSet.ForeColor, source.ColorType);
            MaxBackCB.SelectColor = ImageProcess.ColorConvert(target.PropRange.MaxColorSet.BackColor, source.ColorType);
            MaxBackTransparentCK.Checked = target.PropRange.MaxColorSet.BackTransparent;
            
            MinCB.SelectedIndex = target.PropRange.MinType;
            MinNUD.Value = target.PropRange.Min_Constant;
            MinVarCB.Project = ProjectService.Projects.CurrentProject;          
            MinVarCB.ChoiceVarId = target.PropRange.MinVarID.ID;

            MinForceCB.SelectColor = ImageProcess.ColorConvert(target.PropRange.MinColoSet.ForeColor, source.ColorType);
            MinBackCB.SelectColor = ImageProcess.ColorConvert(target.PropRange.MinColoSet.BackColor, source.ColorType);
            MinBackTransparentCK.Checked = target.PropRange.MinColoSet.BackTransparent;
        }

		/// <summary>
		/// 根據資料法顯示模式更新最大最小值設定框
		/// </summary>
		/// <param name="num">數值元件</param>
		/// <param name="source">SpinEdit last</param>
        private void SetNUDRange(SF_RecipeNumeric num, SpinEdit source)
        {
            // Type codes 2, 3 and 4 are the unsigned 8, 16 and 32 bit types, and 130, 131 and 132
            // are their signed forms, as the comments below name them.
            int varTypeIndex = GetVarType(num);
            switch (num.PropRecipeNumeric.DataFormat)
            {
                // Formats not listed leave the spin-edit bounds unchanged.
                default:
                    break;
                case NumericDisplayType.UnsignDecimal://有號/ 無號 10 進位
                case NumericDisplayType.SignDecimal:
                    // In decimal display the bounds follow the variable's own signed or unsigned
                    // range; for example code 130 gives -128 to 127. Any other code falls through
                    // to the full decimal range.
                    if (varTypeIndex == 2)//"Uint8"
                    {
                        source.Properties.MaxValue = byte.MaxValue;
                        source.Properties.MinValue = byte.MinValue;
                    }
                    else if (varTypeIndex == 130)//"Int8"
                    {
                        source.Properties.MaxValue = sbyte.MaxValue;
                        source.Properties.MinValue = sbyte.MinValue;
                    }
                    else if (varTypeIndex == 3)//"Uint16"
                    {
                        source.Properties.MaxValue = ushort.MaxValue;
                        source.Properties.MinValue = ushort.MinValue;
                    }
                    else if (varTypeIndex == 131)//"Int16"
                    {
                        source.Properties.MaxValue = short.MaxValue;
                        source.Properties.MinValue = short.MinValue;
                    }
                    else if (varTypeIndex == 4)//"Uint32"
                    {
                        source.Properties.MaxValue = uint.MaxValue;
                        source.Properties.MinValue = uint.MinValue;
                    }
                    else if (varTypeIndex == 132)//"Int32"
                    {
                        source.Properties.MaxValue = int.MaxValue;
                        source.Properties.MinValue = int.MinValue;
                    }
                    else
                    {
                        source.Properties.MaxValue = decimal.MaxValue;
                        source.Properties.MinValue = decimal.MinValue;  
                    }
                    break;
                case NumericDisplayType.Octal://8 進位
                case NumericDisplayType.Hexadecimal://16 進位
                    // Octal and hex show the raw bit pattern, so a signed type uses the unsigned
                    // range of its width; for example code 131 (Int16) gives 0 to 65535. Other
                    // codes get the 32-bit unsigned range.
                    if (varTypeIndex == 2 || varTypeIndex == 130)
                    {
                        source.Properties.MaxValue = byte.MaxValue;
                        source.Properties.MinValue = byte.MinValue;
                    }
                    else if (varTypeIndex == 3 || varTypeIndex == 131)
                    {
                        source.Properties.MaxValue = ushort.MaxValue;
                        source.Properties.MinValue = ushort.MinValue;
                    }
                    else
                    {
                        source.Properties.MaxValue = uint.MaxValue;
                        source.Properties.MinValue = uint.MinValue;
                    }
                    break;
                case NumericDisplayType.BCD://BCD
                    // BCD stores one decimal digit per 4 bits, so 8 bits hold at most 99, 16 bits
                    // 9999 and 32 bits 99999999, all with a minimum of 0.
                    if (varTypeIndex == 2 || varTypeIndex == 130)
                    {
                        source.Properties.MaxValue = 99;
                        source.Properties.MinValue = byte.MinValue;
                    }
                    else if (varTypeIndex == 3 || varTypeIndex == 131)
                    {
                        source.Properties.MaxValue = 9999;
                        source.Properties.MinValue = ushort.MinValue;
                    }
                    else
                    {
                        source.Properties.MaxValue = 99999999;
                        source.Properties.MinValue = uint.MinValue;
                    }
                    break;
            }
        }
        /// <summary>
        /// 取得變數類型
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private int GetVarType(SF_RecipeNumeric num )
        {
            // Returns the variable's Type code, or -1 when no variable is found; with -1,
            // SetNUDRange takes the final else branch of each format.
            Variable variable = null;
            if (variable == null)
                return -1;
            else
                return variable.Type;
        }

        /// <summary>
        /// Selection 0 (constant) shows the spin edit and hides the variable picker; any other
        /// selection, including none (-1), shows the variable picker instead.
        /// </summary>
        private void SetIndexModeElement(DevExpress.XtraEditors.ComboBoxEdit ComboBox,Vallera.DalmeRio.VarComboBox VarCombo,
            DevExpress.XtraEditors.SpinEdit spin)
        {
            if (ComboBox.SelectedIndex == 0)
            {
                VarCombo.Visible = false;
                spin.Visible = true;
            }
            else
            {
                VarCombo.Visible = true;
                spin.Visible = false;
            }
        }

        #region 實作IRedrawAllContent
        /// <summary>
        /// Replaces each existing item with the resource string keyed by the prefix plus its index,
        /// for example "IndexMode0" and "IndexMode1" for the two items; the number of items does
        /// not change.
        /// </summary>
        private void SetComboBoxValue(ResourceManager manager, DevExpress.XtraEditors.ComboBoxEdit ComboBox,
            string SelectText)
        {
            for (int i = 0; i < ComboBox.Properties.Items.Count; i++)
            {
                string str = SelectText + i.ToString();
                ComboBox.Properties.Items[i] = manager.GetString(str);
            }
        }

        /// <summary>
        /// Reads captions for the current UI language; a missing key yields a null caption.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            string resource = ResourceSpace +
                ServiceManager.WorkbenchService.UiLanguage;

            // Resources are looked up in the assembly that holds this control.
            ResourceManager manager = new ResourceManager(resource, this.GetType().Assembly);
            RangeCK.Text = manager.GetString("Use");

            SetGB.Text = manager.GetString("RangeSet");
            OverMaxGB.Text = manager.GetString("OverMaxValue");
            OverMinGB.Text = manager.GetString("OverMinValue");

            labelControl1.Text = manager.GetString("MaxValue");
            labelControl2.Text = manager.GetString("MinValue");

            MaxForceColorLB.Text = MinForceColorLB.Text = manager.GetString("ForeColor");
            MaxBackColorLB.Text = MinBackColorLB.Text = manager.GetString("BackColor");
            MaxBackTransparentCK.Text = MinBackTransparentCK.Text = manager.GetString("Transparent");

            // Both bound-mode combos use the same keys, so their item lists always match.
            SetComboBoxValue(manager, MaxCB, "IndexMode");
            SetComboBoxValue(manager, MinCB, "IndexMode");

            
        }
        #endregion

        #region Range ==> Transparent
        /// <summary>
        /// The groups are enabled or disabled before the null check, so the UI follows the checkbox
        /// even while UpdateData is loading.
        /// </summary>
        private void RangeCK_CheckedChanged(object sender, EventArgs e)
        {
            OverMaxGB.Enabled = OverMinGB.Enabled = RangeCK.Checked;
            // Skips the write-back when no component is attached or while UpdateData is filling
            // the controls.
            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.IsUse = RangeCK.Checked;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Shows the matching editor before the null check, so the visible editor tracks the
        /// selection during loading as well.
        /// </summary>
        private void MaxCB_SelectedValueChanged(object sender, EventArgs e)
        {
            SetIndexModeElement(MaxCB, MaxVarCB, MaxNUD);

            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.MaxType = MaxCB.SelectedIndex;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Stores the spin value as the maximum constant; it is used when MaxType is 0.
        /// </summary>
        private void MaxNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.Max_Constant = MaxNUD.Value;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Stores both the ID and the display name of the chosen variable.
        /// </summary>
        private void MaxVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.MaxVarID.ID = MaxVarCB.ChoiceVarId;
            target.PropRange.MaxVarID.Name = MaxVarCB.ChoiceVarName;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Converts the picked color to the component's color type, stores it, and writes the
        /// converted color back to the button so the button shows what is stored.
        /// </summary>
        private void MaxForceCB_OnColorChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.MaxColorSet.ForeColor = ImageProcess.ColorConvert(MaxForceCB.SelectColor,_Component.ColorType);
            MaxForceCB.SelectColor = target.PropRange.MaxColorSet.ForeColor;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Same conversion and write-back as the fore color, for the over-max background.
        /// </summary>
        private void MaxBackCB_OnColorChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.MaxColorSet.BackColor = ImageProcess.ColorConvert(MaxBackCB.SelectColor, _Component.ColorType);
            MaxBackCB.SelectColor = target.PropRange.MaxColorSet.BackColor;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Stores whether the over-max background is drawn transparent.
        /// </summary>
        private void MaxBackTransparentCK_CheckedChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.MaxColorSet.BackTransparent = MaxBackTransparentCK.Checked;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }
        #endregion

        #region Min ==> Transparent
        /// <summary>
        /// Mirrors MaxCB_SelectedValueChanged for the lower bound: the editor is switched first,
        /// then MinType is stored.
        /// </summary>
        private void MinCB_SelectedValueChanged(object sender, EventArgs e)
        {
            SetIndexModeElement(MinCB, MinVarCB, MinNUD);

            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.MinType = MinCB.SelectedIndex;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Stores the spin value as the minimum constant; it is used when MinType is 0.
        /// </summary>
        private void MinNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.Min_Constant = MinNUD.Value;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Stores both the ID and the display name of the chosen variable for the lower bound.
        /// </summary>
        private void MinVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.MinVarID.ID = MinVarCB.ChoiceVarId;
            target.PropRange.MinVarID.Name = MinVarCB.ChoiceVarName;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Converts the picked color to the component's color type and writes the stored result
        /// back to the button, as on the maximum side.
        /// </summary>
        private void MinForceCB_OnColorChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.MinColoSet.ForeColor = ImageProcess.ColorConvert(MinForceCB.SelectColor, _Component.ColorType);
            MinForceCB.SelectColor = target.PropRange.MinColoSet.ForeColor;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Same conversion and write-back as the fore color, for the under-min background.
        /// </summary>
        private void MinBackCB_OnColorChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.MinColoSet.BackColor = ImageProcess.ColorConvert(MinBackCB.SelectColor, _Component.ColorType);
            MinBackCB.SelectColor = target.PropRange.MinColoSet.BackColor;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Stores whether the under-min background is drawn transparent, then marks the project
        /// unsaved when there is one.
        /// </summary>
        private void MinBackTransparentCK_CheckedChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_RecipeNumeric target = _Component as SF_RecipeNumeric;
            target.PropRange.MinColoSet.BackTransparent = MinBackTransparentCK.Checked;
            if (target.DesignerHost.Project != null)
                target.DesignerHost.Project.ProjectSaved = false;
        }
        #endregion

    }
}
