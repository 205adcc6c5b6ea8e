using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component.Buttons
{
	/// <summary>
	/// Summary description for InputNumericPanel.
	/// </summary>
	public class InputNumericPanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
        private Vallera.DalmeRio.Service.IPropertyService _ps;
		private System.ComponentModel.IContainer components;
		private ToolTip toolTip1;
		private VariableManager _vm = null;
		private FunInputNumeric _propFunction = null;
		private DevExpress.XtraEditors.LabelControl label1;
        private Vallera.DalmeRio.VarComboBox varComboBox1;
		private DevExpress.XtraEditors.LabelControl label4;
		private DevExpress.XtraEditors.LabelControl label5;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox3;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox4;
		private DevExpress.XtraEditors.CheckEdit checkBox1;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.LabelControl label3;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox2;
        private Vallera.DalmeRio.VarComboBox varComboBox2;
        private Vallera.DalmeRio.VarComboBox varComboBox3;
        private SF_SpinEdit sF_SpinEdit2;
        private SF_SpinEdit sF_SpinEdit1;
        private DevExpress.XtraEditors.ComboBoxEdit ScreenNoCB;
        private DevExpress.XtraEditors.ComboBoxEdit ActionCB;
        private Label ScreenNoLB;
        private Label ActionLB;
        public Vallera.DalmeRio.Project.IProject Project; //当前项目

		#region 产生一个简支灯属性包

		public FunInputNumeric PropFunction
		{
			get
			{
				return _propFunction;
			}
			set
			{
				if(_propFunction==value)
				{
					return ;
				}
				// The field is cleared while the controls load, so every change handler fired by
				// setting a control returns early. This keeps half-loaded values from being
				// written back and keeps the project from being marked unsaved.
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction=value;

			}
		}
		#endregion


		public InputNumericPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			

		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{
			// The project events are unsubscribed so the project stops calling into a disposed
			// panel.
			if( disposing )
			{
                if (this.Project != null)
                {
                    this.Project.InsertScreenEvent -= new InsertScreenEventHandler(Project_InsertScreenEvent);
                    this.Project.RemoveScreenEvent -= new RemoveScreenEventHandler(Project_RemoveScreenEvent);
                    this.Project.PageCodeChanged -= new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(Project_PageCodeChanged);
                }
				if (components != null) 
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
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.comboBox3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBox4 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkBox1 = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sF_SpinEdit2 = new Vallera.DalmeRio.UI.SF_SpinEdit();
            this.sF_SpinEdit1 = new Vallera.DalmeRio.UI.SF_SpinEdit();
            this.varComboBox3 = new Vallera.DalmeRio.VarComboBox();
            this.varComboBox2 = new Vallera.DalmeRio.VarComboBox();
            this.comboBox2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.ScreenNoCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ActionCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ScreenNoLB = new System.Windows.Forms.Label();
            this.ActionLB = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenNoCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionCB.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(0, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 14);
            this.label1.TabIndex = 16;
            this.label1.Text = "寫入變量";
            // 
            // varComboBox1
            // 
            this.varComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox1.fArray = false;
            this.varComboBox1.fBool = false;
            this.varComboBox1.fByte = true;
            this.varComboBox1.fChar = true;
            this.varComboBox1.fDWord = true;
            this.varComboBox1.fFloat = true;
            this.varComboBox1.fInt = true;
            this.varComboBox1.fLong = true;
            this.varComboBox1.fString = false;
            this.varComboBox1.fWord = true;
            this.varComboBox1.Location = new System.Drawing.Point(112, 0);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(168, 24);
            this.varComboBox1.TabIndex = 17;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label4.Location = new System.Drawing.Point(0, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 14);
            this.label4.TabIndex = 18;
            this.label4.Text = "格式";
            // 
            // label5
            // 
            this.label5.Appearance.Options.UseTextOptions = true;
            this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label5.Location = new System.Drawing.Point(0, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 19;
            this.label5.Text = "小數點位數";
            // 
            // comboBox3
            // 
            this.comboBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox3.Location = new System.Drawing.Point(112, 32);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Properties.AutoHeight = false;
            this.comboBox3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox3.Properties.Items.AddRange(new object[] {
            "十進制",
            "十六進制"});
            this.comboBox3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox3.Size = new System.Drawing.Size(168, 24);
            this.comboBox3.TabIndex = 20;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectionChangeCommitted);
            // 
            // comboBox4
            // 
            this.comboBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox4.Location = new System.Drawing.Point(112, 64);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Properties.AutoHeight = false;
            this.comboBox4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox4.Properties.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11"});
            this.comboBox4.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox4.Size = new System.Drawing.Size(168, 24);
            this.comboBox4.TabIndex = 21;
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectionChangeCommitted);
            // 
            // checkBox1
            // 
            this.checkBox1.EditValue = true;
            this.checkBox1.Location = new System.Drawing.Point(0, 160);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Properties.Caption = "Limit";
            this.checkBox1.Size = new System.Drawing.Size(112, 19);
            this.checkBox1.TabIndex = 22;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sF_SpinEdit2);
            this.panel1.Controls.Add(this.sF_SpinEdit1);
            this.panel1.Controls.Add(this.varComboBox3);
            this.panel1.Controls.Add(this.varComboBox2);
            this.panel1.Controls.Add(this.comboBox2);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(0, 184);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(284, 72);
            this.panel1.TabIndex = 23;
            // 
            // sF_SpinEdit2
            // 
            this.sF_SpinEdit2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sF_SpinEdit2.DecimalPlaces = 0;
            this.sF_SpinEdit2.Increment = 1;
            this.sF_SpinEdit2.Location = new System.Drawing.Point(152, 40);
            this.sF_SpinEdit2.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit2.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit2.Name = "sF_SpinEdit2";
            this.sF_SpinEdit2.ShowTooltips = true;
            this.sF_SpinEdit2.Size = new System.Drawing.Size(128, 24);
            this.sF_SpinEdit2.TabIndex = 28;
            this.sF_SpinEdit2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit2.ValueType = Vallera.DalmeRio.UI.SpinEditValueType.Decimal;
            this.sF_SpinEdit2.ValueChanged += new System.EventHandler(this.nudMin_ValueChanged);
            // 
            // sF_SpinEdit1
            // 
            this.sF_SpinEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sF_SpinEdit1.DecimalPlaces = 0;
            this.sF_SpinEdit1.Increment = 1;
            this.sF_SpinEdit1.Location = new System.Drawing.Point(152, 8);
            this.sF_SpinEdit1.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit1.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit1.Name = "sF_SpinEdit1";
            this.sF_SpinEdit1.ShowTooltips = true;
            this.sF_SpinEdit1.Size = new System.Drawing.Size(128, 24);
            this.sF_SpinEdit1.TabIndex = 27;
            this.sF_SpinEdit1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit1.ValueType = Vallera.DalmeRio.UI.SpinEditValueType.Decimal;
            this.sF_SpinEdit1.ValueChanged += new System.EventHandler(this.nudMax_ValueChanged);
            // 
            // varComboBox3
            // 
            this.varComboBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.varComboBox3.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox3.fArray = false;
            this.varComboBox3.fBool = false;
            this.varComboBox3.fByte = true;
            this.varComboBox3.fChar = true;
            this.varComboBox3.fDWord = true;
            this.varComboBox3.fFloat = true;
            this.varComboBox3.fInt = true;
            this.varComboBox3.fLong = true;
            this.varComboBox3.fString = false;
            this.varComboBox3.fWord = true;
            this.varComboBox3.Location = new System.Drawing.Point(152, 40);
            this.varComboBox3.Name = "varComboBox3";
            this.varComboBox3.Project = null;
            this.varComboBox3.Size = new System.Drawing.Size(128, 24);
            this.varComboBox3.TabIndex = 22;
            this.varComboBox3.ChoiceChanged += new System.EventHandler(this.varComboBox3_ChoiceChanged);
            // 
            // varComboBox2
            // 
            this.varComboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.varComboBox2.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox2.fArray = false;
            this.varComboBox2.fBool = false;
            this.varComboBox2.fByte = true;
            this.varComboBox2.fChar = true;
            this.varComboBox2.fDWord = true;
            this.varComboBox2.fFloat = true;
            this.varComboBox2.fInt = true;
            this.varComboBox2.fLong = true;
            this.varComboBox2.fString = false;
            this.varComboBox2.fWord = true;
            this.varComboBox2.Location = new System.Drawing.Point(152, 8);
            this.varComboBox2.Name = "varComboBox2";
            this.varComboBox2.Project = null;
            this.varComboBox2.Size = new System.Drawing.Size(128, 24);
            this.varComboBox2.TabIndex = 21;
            this.varComboBox2.ChoiceChanged += new System.EventHandler(this.varComboBox2_ChoiceChanged);
            // 
            // comboBox2
            // 
            this.comboBox2.Location = new System.Drawing.Point(56, 40);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Properties.AutoHeight = false;
            this.comboBox2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox2.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.comboBox2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox2.Size = new System.Drawing.Size(88, 24);
            this.comboBox2.TabIndex = 20;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectionChangeCommitted);
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(56, 8);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.AutoHeight = false;
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox1.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox1.Size = new System.Drawing.Size(88, 24);
            this.comboBox1.TabIndex = 19;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label3.Location = new System.Drawing.Point(8, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 14);
            this.label3.TabIndex = 18;
            this.label3.Text = "Min.";
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 14);
            this.label2.TabIndex = 17;
            this.label2.Text = "Max.";
            // 
            // ScreenNoCB
            // 
            this.ScreenNoCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ScreenNoCB.Location = new System.Drawing.Point(112, 128);
            this.ScreenNoCB.Name = "ScreenNoCB";
            this.ScreenNoCB.Properties.AutoHeight = false;
            this.ScreenNoCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ScreenNoCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ScreenNoCB.Size = new System.Drawing.Size(168, 24);
            this.ScreenNoCB.TabIndex = 9;
            this.ScreenNoCB.SelectedValueChanged += new System.EventHandler(this.ScreenNoCB_SelectedValueChanged);
            // 
            // ActionCB
            // 
            this.ActionCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionCB.Location = new System.Drawing.Point(112, 96);
            this.ActionCB.Name = "ActionCB";
            this.ActionCB.Properties.AutoHeight = false;
            this.ActionCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ActionCB.Properties.Items.AddRange(new object[] {
            "Default",
            "Window"});
            this.ActionCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ActionCB.Size = new System.Drawing.Size(168, 24);
            this.ActionCB.TabIndex = 8;
            this.ActionCB.SelectedValueChanged += new System.EventHandler(this.ActionCB_SelectedValueChanged);
            // 
            // ScreenNoLB
            // 
            this.ScreenNoLB.Location = new System.Drawing.Point(0, 128);
            this.ScreenNoLB.Name = "ScreenNoLB";
            this.ScreenNoLB.Size = new System.Drawing.Size(112, 24);
            this.ScreenNoLB.TabIndex = 7;
            this.ScreenNoLB.Text = "自訂鍵盤頁碼";
            this.ScreenNoLB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ActionLB
            // 
            this.ActionLB.Location = new System.Drawing.Point(0, 96);
            this.ActionLB.Name = "ActionLB";
            this.ActionLB.Size = new System.Drawing.Size(112, 24);
            this.ActionLB.TabIndex = 6;
            this.ActionLB.Text = "Action";
            this.ActionLB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InputNumericPanel
            // 
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.varComboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.ScreenNoCB);
            this.Controls.Add(this.ActionCB);
            this.Controls.Add(this.ScreenNoLB);
            this.Controls.Add(this.ActionLB);
            this.Name = "InputNumericPanel";
            this.Size = new System.Drawing.Size(304, 264);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenNoCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionCB.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


		#region 更新画面数据
		/// <summary>
		/// 更新画面数据
		/// </summary>
		private void Intenal_UpdateData(FunInputNumeric data)
		{
			if(data==null)
			{
				return;
			}
            // Project must already be set before PropFunction or UpdateData is called, because the
            // manager and the screen list are read from it here.
            _vm = (VariableManager)this.Project.GetManager("VariableManager");
            this.varComboBox1.Project = this.Project;
            this.varComboBox2.Project = this.Project;
            this.varComboBox3.Project = this.Project;
			//初始化画面
			comboBox1.SelectedIndex=data.MaxValueType;
			comboBox2.SelectedIndex=data.MinValueType;
			comboBox3.SelectedIndex=data.NumericFormat;
			comboBox4.SelectedIndex=data.PointPosition;
            varComboBox1.ChoiceVarId = data.PropWriteTag.ID;
            varComboBox2.ChoiceVarId = data.MaxValueTag.ID;
            varComboBox3.ChoiceVarId = data.MinValueTag.ID;
            // If the write variable is not found, type 0 is used, which matches no listed code. In
            // decimal format that falls to the UInt32 range.
            Variable var = _vm.GetVariable(data.PropWriteTag.ID);
            if (var == null)
            {
                InitialRang(data, 0, this.sF_SpinEdit1);
                InitialRang(data, 0, this.sF_SpinEdit2);
            }
            else
            {
                InitialRang(data, var.Type, this.sF_SpinEdit1);
                InitialRang(data, var.Type, this.sF_SpinEdit2);
            }
            // The ranges, value type and decimal places are applied to the spin edits before their
            // values are loaded.
            this.sF_SpinEdit1.Value=data.MaxValueConstant;
            this.sF_SpinEdit2.Value = data.MinValueConstant;
			checkBox1.Checked=data.UseLimit;
            // The stored Action is used directly as a list index, so the KeyboardAction values
            // must follow the order of ActionCB's items.
            this.ActionCB.SelectedIndex = (int)data.Keyboard.Action;
            SetScreenPage(this.Project.Screens, data.Keyboard.ScreenNo);
            // These project subscriptions are removed first, so each refresh leaves one copy, and
            // removed again in Dispose.
            this.Project.InsertScreenEvent -= new InsertScreenEventHandler(Project_InsertScreenEvent);
            this.Project.RemoveScreenEvent -= new RemoveScreenEventHandler(Project_RemoveScreenEvent);
            this.Project.PageCodeChanged -= new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(Project_PageCodeChanged);
            this.Project.InsertScreenEvent += new InsertScreenEventHandler(Project_InsertScreenEvent);
            this.Project.RemoveScreenEvent += new RemoveScreenEventHandler(Project_RemoveScreenEvent);
            this.Project.PageCodeChanged += new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(Project_PageCodeChanged);
		}

		#endregion

        public void UpdateData()
        {
            // This reloads the current function with the same null guard the PropFunction setter
            // uses. After a new write variable is chosen, the spin-edit ranges are recomputed for
            // that variable's type.
            FunInputNumeric p = _propFunction;
            _propFunction = null;
            Intenal_UpdateData(p);
            _propFunction = p;
        }
        private void SetScreenPage(ScreenCollection Screens, int CheckPage)
        {
            // The selection is dropped before the list is rebuilt. The ScreenNoCB handler ignores
            // a null selection, so Keyboard.ScreenNo is not overwritten during the rebuild.
            this.ScreenNoCB.SelectedItem = null;
            this.ScreenNoCB.Properties.Items.Clear();
            foreach (BaseScreen screen in Screens)
            {
                if (screen.ScreenType == ScreenTypes.Dialog)
                {
                    // Only keyboard-type screens are listed, and their page codes are stored as
                    // ints. Both the Contains check and the cast in
                    // ScreenNoCB_SelectedValueChanged rely on that.
                    this.ScreenNoCB.Properties.Items.Add(screen.PageCode);
                }
            }
            // A page that no longer exists, or has no keyboard screen, leaves the box with no
            // selection. The stored ScreenNo is then left unchanged.
            if (this.ScreenNoCB.Properties.Items.Contains(CheckPage))
            {
                this.ScreenNoCB.SelectedItem = CheckPage;
            }
        }
        private void InitialRang(FunInputNumeric data, int type, SF_SpinEdit source)
        {
            // Format 0 (decimal) uses an unsigned value type and format 1 uses a signed one. Other
            // values leave the value type as it was.
            switch (data.NumericFormat)
            {
                case 0:
                    source.ValueType = SpinEditValueType.Decimal;
                    break;
                case 1:
                    source.ValueType = SpinEditValueType.Decimal;
                    break;
            }
            switch (data.NumericFormat)
            {
                // In decimal format, types 130, 131 and 132 get signed ranges, and types 2, 3 and
                // 4 get the unsigned ranges of the same width. Any other type gets 0 to
                // 4294967295.
                case 0:
                    {
                        if (type == 2)
                        {
                            source.MaxValue = byte.MaxValue;
                            source.MinValue = byte.MinValue;
                        }
                        else if (type == 130)
                        {
                            source.MaxValue = sbyte.MaxValue;
                            source.MinValue = sbyte.MinValue;
                        }
                        else if (type == 3)
                        {
                            source.MaxValue = UInt16.MaxValue;
                            source.MinValue = UInt16.MinValue;
                        }
                        else if (type == 131)
                        {
                            source.MaxValue = Int16.MaxValue;
                            source.MinValue = Int16.MinValue;
                        }
                        else if (type == 4)
                        {
                            source.MaxValue = UInt32.MaxValue;
                            source.MinValue = UInt32.MinValue;
                        }
                        else if (type == 132)
                        {
                            source.MaxValue = Int32.MaxValue;
                            source.MinValue = Int32.MinValue;
                        }
                        else
                        {
                            source.MaxValue = UInt32.MaxValue;
                            source.MinValue = UInt32.MinValue;
                        }
                    }
                    break;
                case 1:
                    {
                        // In hexadecimal format, each signed type shares the unsigned range of its
                        // width. For example, both 2 and 130 give 0 to 255.
                        if (type == 2 || type == 130)
                        {
                            source.MaxValue = byte.MaxValue;
                            source.MinValue = byte.MinValue;
                        }
                        else if (type == 3 || type == 131)
                        {
                            source.MaxValue = UInt16.MaxValue;
                            source.MinValue = UInt16.MinValue;
                        }
                        else
                        {
                            source.MaxValue = UInt32.MaxValue;//0xFFFFFFFF
                            source.MinValue = UInt32.MinValue;
                        }
                    }
                    break;
            }
            // The decimal places always follow PointPosition, which is 0 to 11 from comboBox4.
            source.DecimalPlaces = data.PointPosition;
        }
        /// <summary>
        /// This clamps a value into the spin edit's range. With a range of 0 to 255, an input of
        /// 300 becomes 255 and an input of -5 becomes 0.
        /// </summary>
        private decimal CheckValue(decimal value, DevExpress.XtraEditors.SpinEdit source)
        {
            if (value > source.Properties.MaxValue)
            {
                value = source.Properties.MaxValue;
            }
            else if (value < source.Properties.MinValue)
            {
                value = source.Properties.MinValue;
            }
            return value;
        }
		#region UI事件

		private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
		{
            if (_propFunction == null)
			{
				return;
			}
            // The whole panel is reloaded so the limit ranges match the newly chosen variable's
            // type.
            _propFunction.PropWriteTag.ID =  varComboBox1.ChoiceVarId;
            this.UpdateData();
			if(this.Project!=null)
			{
				this.Project.ProjectSaved=false;
			}
		}

		private void nudMax_ValueChanged(object sender, EventArgs e)
		{
			if(_propFunction==null)
			{
				return;
			}
			_propFunction.MaxValueConstant=this.sF_SpinEdit1.Value;
			if(this.Project!=null)
			{
				this.Project.ProjectSaved=false;
			}
		}

		private void nudMin_ValueChanged(object sender, EventArgs e)
		{
			if(_propFunction==null)
			{
				return;
			}
			_propFunction.MinValueConstant=this.sF_SpinEdit2.Value;
			if(this.Project!=null)
			{
				this.Project.ProjectSaved=false;
			}
		}

        private void varComboBox2_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propFunction == null)
            {
                return;
            }
            _propFunction.MaxValueTag.ID = this.varComboBox2.ChoiceVarId;
            if (this.Project != null)
            {
                this.Project.ProjectSaved = false;
            }
        }

        private void varComboBox3_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propFunction == null)
            {
                return;
            }
            _propFunction.MinValueTag.ID = this.varComboBox3.ChoiceVarId;
            if (this.Project != null)
            {
                this.Project.ProjectSaved = false;
            }
        }

		private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Visibility is switched before the null check so the panel also looks right while
			// data is loading. Index 0 shows the constant spin edit and index 1 shows the variable
			// picker.
			varComboBox2.Visible = (comboBox1.SelectedIndex==1);
			sF_SpinEdit1.Visible = (comboBox1.SelectedIndex==0);
			if(_propFunction == null)
			{
				return;
			}
			_propFunction.MaxValueType=comboBox1.SelectedIndex;
			if(this.Project!=null)
			{
				this.Project.ProjectSaved = false;
			}
		}

		private void comboBox2_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// This uses the same index rule as the maximum box: 0 is a constant and 1 is a
			// variable.
			varComboBox3.Visible = (comboBox2.SelectedIndex==1);
			sF_SpinEdit2.Visible = (comboBox2.SelectedIndex==0);
			if(_propFunction==null)
			{
				return;
			}
			_propFunction.MinValueType=comboBox2.SelectedIndex;
			if(this.Project!=null)
			{
				this.Project.ProjectSaved = false;
			}
		}

		private void comboBox3_SelectionChangeCommitted(object sender, EventArgs e)
		{
            if (_propFunction == null)
            {
                return;
            }
			_propFunction.NumericFormat =  comboBox3.SelectedIndex;
            // The value type is switched here, and the min/max ranges are recalculated for the
            // write variable's type; a constant outside the new range is clamped and stored.
            if (_propFunction.NumericFormat == 0)
            {
                this.sF_SpinEdit1.ValueType = SpinEditValueType.Decimal;
                this.sF_SpinEdit2.ValueType = SpinEditValueType.Decimal;
            }
            else
            {
                this.sF_SpinEdit1.ValueType = SpinEditValueType.Decimal;
                this.sF_SpinEdit2.ValueType = SpinEditValueType.Decimal;
            }
            Variable var = _vm.GetVariable(_propFunction.PropWriteTag.ID);
            InitialRang(_propFunction, var == null ? 0 : var.Type, this.sF_SpinEdit1);
            InitialRang(_propFunction, var == null ? 0 : var.Type, this.sF_SpinEdit2);
			if(this.Project!=null)
			{
				this.Project.ProjectSaved = false;
			}
		}

		private void comboBox4_SelectionChangeCommitted(object sender, EventArgs e)
		{
            if (_propFunction == null)
            {
                return;
            }
			_propFunction.PointPosition =  comboBox4.SelectedIndex;
            // Both limit editors always use the same decimal places as the stored PointPosition.
            this.sF_SpinEdit1.DecimalPlaces = _propFunction.PointPosition;
            this.sF_SpinEdit2.DecimalPlaces = _propFunction.PointPosition;
			if(this.Project!=null)
			{
				this.Project.ProjectSaved = false;
			}
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			// The limit panel is enabled or disabled even during loading, so it always follows the
			// check box.
			panel1.Enabled = checkBox1.Checked;
			if(_propFunction==null)
			{
				return;
			}
			_propFunction.UseLimit=checkBox1.Checked;
			if(this.Project!=null)
			{
				this.Project.ProjectSaved=false;
			}
		}
        private void ActionCB_SelectedValueChanged(object sender, EventArgs e)
        {
            // Index 1 ("Window") is the only action that uses a custom keyboard screen, so only
            // then can a page be chosen.
            if (this.ActionCB.SelectedIndex == 1)
            {
                this.ScreenNoLB.Enabled = this.ScreenNoCB.Enabled = true;
            }
            else
            {
                this.ScreenNoLB.Enabled = this.ScreenNoCB.Enabled = false;
            }
            if (_propFunction == null)
            {
                return;
            }
            _propFunction.Keyboard.Action = (KeyboardAction)this.ActionCB.SelectedIndex;
            if (this.Project != null)
            {
                this.Project.ProjectSaved = false;
            }
        }

        private void ScreenNoCB_SelectedValueChanged(object sender, EventArgs e)
        {
            // A null selection comes from clearing or rebuilding the list. Skipping it keeps the
            // saved screen number.
            if (_propFunction == null || this.ScreenNoCB.SelectedItem == null)
            {
                return;
            }
            _propFunction.Keyboard.ScreenNo = (int)this.ScreenNoCB.SelectedItem;
            if (this.Project != null)
            {
                this.Project.ProjectSaved = false;
            }
        }

        private void Project_InsertScreenEvent(object sender, BaseScreen screen)
        {
            // Page 0 is used when nothing is selected. The selection is restored only if the page
            // still appears in the rebuilt list.
            int checkPage = 0;
            if (this.ScreenNoCB.SelectedIndex != -1)
            {
                checkPage = (int)this.ScreenNoCB.SelectedItem;
            }
            SetScreenPage(this.Project.Screens, checkPage);
        }

        private void Project_RemoveScreenEvent(object sender, BaseScreen screen)
        {
            // This keeps the current page selected after a screen is removed, if that page still
            // exists.
            int checkPage = 0;
            if (this.ScreenNoCB.SelectedIndex != -1)
            {
                checkPage = (int)this.ScreenNoCB.SelectedItem;
            }
            SetScreenPage(this.Project.Screens, checkPage);
        }

        private void Project_PageCodeChanged(object sender, int oldCode, int newCode)
        {
            // The list is rebuilt after a page code changes, and the previously selected code is
            // kept only if it is still listed.
            int checkPage = 0;
            if (this.ScreenNoCB.SelectedIndex != -1)
            {
                checkPage = (int)this.ScreenNoCB.SelectedItem;
            }
            SetScreenPage(this.Project.Screens, checkPage);
        }
		#endregion

        #region Resource
        public void RedrawAllContent()
        {
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            // The resource base name is built from the workbench UI language. The resources are
            // looked up in the assembly that contains SetValuePanel.
            string resource = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager rm = new ResourceManager(resource, typeof(SetValuePanel).Assembly);
            this.label1.Text = rm.GetString("15_WriteTag");
            this.label4.Text = rm.GetString("15_Format");
            this.label5.Text = rm.GetString("15_Point");
            this.label2.Text = rm.GetString("15_Max");
            this.label3.Text = rm.GetString("15_Min");
            this.checkBox1.Text = rm.GetString("15_Limit");
            this.label5.Text = rm.GetString("15_Point");
            // Replacing item texts may disturb the selection, so the index is saved first and put
            // back afterwards.
            int index = this.comboBox1.SelectedIndex;
            this.comboBox1.Properties.Items[0] = (rm.GetString("15_Numeric"));
            this.comboBox1.Properties.Items[1] = (rm.GetString("15_Variable"));
            this.comboBox1.SelectedIndex = index;
            index = this.comboBox2.SelectedIndex;
            this.comboBox2.Properties.Items[0] = (rm.GetString("15_Numeric"));
            this.comboBox2.Properties.Items[1] = (rm.GetString("15_Variable"));
            this.comboBox2.SelectedIndex = index;
            index = this.comboBox3.SelectedIndex;
            this.comboBox3.Properties.Items[0] = (rm.GetString("15_Dec"));
            this.comboBox3.Properties.Items[1] = (rm.GetString("15_Hex"));
            this.comboBox3.SelectedIndex = index;
            this.ActionLB.Text = rm.GetString("15_Action");
            this.ScreenNoLB.Text = rm.GetString("15_ScreenNo");
            // ActionCB is rebuilt with the same number of items, so the keys run from
            // 15_ActionType0 to count - 1 and the saved index stays valid.
            int itemCount = this.ActionCB.Properties.Items.Count;
            index = this.ActionCB.SelectedIndex;
            this.ActionCB.Properties.Items.Clear();
            for (int i = 0; i < itemCount; i++)
            {
                this.ActionCB.Properties.Items.Add(rm.GetString("15_ActionType" + i.ToString()));
            }
            this.ActionCB.SelectedIndex = index;
        }
        #endregion
    }
}
