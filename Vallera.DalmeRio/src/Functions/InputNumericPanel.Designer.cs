namespace Vallera.DalmeRio.Functions
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Vallera.DalmeRio.Project;
    using Vallera.DalmeRio.Component;
    using Vallera.DalmeRio.Project.F7000;
    using System.Resources;
    using Vallera.DalmeRio.Service;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using Vallera.DalmeRio.Property;
    using Vallera.DalmeRio.UI;
    
    partial class InputNumericPanel : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
    {
        private ToolTip        toolTip1;
        public IProject Project;
        
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        PanelControl panel1;
        ComboBoxEdit comboBox2;
        ComboBoxEdit comboBox1;
        LabelControl label3;
        LabelControl label2;
        SF_SpinEdit sF_SpinEdit1;
        SF_SpinEdit sF_SpinEdit2;
        VarComboBox varComboBox3;
        VarComboBox varComboBox2;
        CheckEdit checkBox1;
        ComboBoxEdit comboBox4;
        ComboBoxEdit comboBox3;
        LabelControl label5;
        LabelControl label4;
        VarComboBox varComboBox1;
        LabelControl label1;
        ComboBoxEdit ScreenNoCB;
        ComboBoxEdit ActionCB;
        Label ScreenNoLB;
        Label ActionLB;
        private System.ComponentModel.IContainer components = null;
		
        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該公開 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The project events are unsubscribed so the project stops calling into a disposed
            // panel.
            if (disposing && (Project != null))
            {
                Project.InsertScreenEvent  -= Project_InsertScreenEvent;
                Project.RemoveScreenEvent  -= Project_RemoveScreenEvent;
                Project.PageCodeChanged    -= Project_PageCodeChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
        #region Windows Form 設計工具產生的程式碼
        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1           = new DevExpress.XtraEditors.PanelControl();
            this.comboBox2        = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBox1        = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3           = new DevExpress.XtraEditors.LabelControl();
            this.label2           = new DevExpress.XtraEditors.LabelControl();
            this.sF_SpinEdit1     = new Vallera.DalmeRio.UI.SF_SpinEdit();
            this.sF_SpinEdit2     = new Vallera.DalmeRio.UI.SF_SpinEdit();
            this.varComboBox2     = new VarComboBox();
            this.varComboBox3     = new VarComboBox();
            this.checkBox1        = new DevExpress.XtraEditors.CheckEdit();
            this.comboBox4        = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBox3        = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label5           = new DevExpress.XtraEditors.LabelControl();
            this.label4           = new DevExpress.XtraEditors.LabelControl();
            this.varComboBox1     = new VarComboBox();
            this.label1           = new DevExpress.XtraEditors.LabelControl();
            this.ScreenNoCB       = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ActionCB         = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ScreenNoLB       = new System.Windows.Forms.Label();
            this.ActionLB         = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenNoCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionCB.Properties)).BeginInit();
            this.SuspendLayout();
            
            // 
            // panel1
            // 
            this.panel1.Anchor      =  AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BorderStyle =  BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.comboBox2);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.sF_SpinEdit1);
            this.panel1.Controls.Add(this.sF_SpinEdit2);
            this.panel1.Controls.Add(this.varComboBox2);
            this.panel1.Controls.Add(this.varComboBox3);
            this.panel1.Location = new System.Drawing.Point(8, 192);
            this.panel1.Name     = "panel1";
            this.panel1.Size     = new System.Drawing.Size(296, 72);
            this.panel1.TabIndex = 31;
            this.panel1.Text     = "panelControl1";
            
            // 
            // comboBox2
            // 
            this.comboBox2.Location = new System.Drawing.Point(56, 40);
            this.comboBox2.Name     = "comboBox2";
            this.comboBox2.Properties.AutoHeight = false;
            this.comboBox2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox2.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.comboBox2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox2.Size      = new System.Drawing.Size(88, 21);
            this.comboBox2.TabIndex  = 20;
            this.comboBox2.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedValueChanged);
            
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(56, 8);
            this.comboBox1.Name     = "comboBox1";
            this.comboBox1.Properties.AutoHeight = false;
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox1.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox1.Size      = new System.Drawing.Size(88, 21);
            this.comboBox1.TabIndex  = 19;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label3.Location = new System.Drawing.Point(8, 40);
            this.label3.Name     = "label3";
            this.label3.Size     = new System.Drawing.Size(48, 21);
            this.label3.TabIndex = 18;
            this.label3.Text     = "Min.";
            
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name     = "label2";
            this.label2.Size     = new System.Drawing.Size(48, 21);
            this.label2.TabIndex = 17;
            this.label2.Text     = "Max.";
            
            // 
            // sF_SpinEdit1
            // 
            this.sF_SpinEdit1.Anchor        =  AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.sF_SpinEdit1.DecimalPlaces =  0;
            this.sF_SpinEdit1.Increment     =  1;
            this.sF_SpinEdit1.Location      =  new System.Drawing.Point(152, 8);
            this.sF_SpinEdit1.MaxValue      =  new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit1.MinValue      =  new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit1.Name          =  "sF_SpinEdit1";
            this.sF_SpinEdit1.ShowTooltips = true;
            this.sF_SpinEdit1.Size          =  new System.Drawing.Size(136, 21);
            this.sF_SpinEdit1.TabIndex      =  27;
            this.sF_SpinEdit1.Value         =  new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit1.ValueType     =  Vallera.DalmeRio.UI.SpinEditValueType.Decimal;
            this.sF_SpinEdit1.ValueChanged  += new System.EventHandler(this.sF_SpinEdit1_ValueChanged);
            
            // 
            // sF_SpinEdit2
            // 
            this.sF_SpinEdit2.Anchor        =  AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.sF_SpinEdit2.DecimalPlaces =  0;
            this.sF_SpinEdit2.Increment     =  1;
            this.sF_SpinEdit2.Location      =  new System.Drawing.Point(152, 40);
            this.sF_SpinEdit2.MaxValue      =  new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit2.MinValue      =  new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit2.Name          =  "sF_SpinEdit2";
            this.sF_SpinEdit2.ShowTooltips = true;
            this.sF_SpinEdit2.Size          =  new System.Drawing.Size(136, 21);
            this.sF_SpinEdit2.TabIndex      =  28;
            this.sF_SpinEdit2.Value         =  new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit2.ValueType     =  Vallera.DalmeRio.UI.SpinEditValueType.Decimal;
            this.sF_SpinEdit2.ValueChanged  += new System.EventHandler(this.sF_SpinEdit2_ValueChanged);
            
            // 
            // varComboBox2
            // 
            this.varComboBox2.Anchor         =  AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.varComboBox2.ChoiceVarId    =  new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox2.fArray         =  false;
            this.varComboBox2.fBool          =  false;
            this.varComboBox2.fByte          =  true;
            this.varComboBox2.fChar          =  true;
            this.varComboBox2.fDWord         =  true;
            this.varComboBox2.fFloat         =  true;
            this.varComboBox2.fInt           =  true;
            this.varComboBox2.fLong          =  true;
            this.varComboBox2.fString        =  false;
            this.varComboBox2.fWord          =  true;
            this.varComboBox2.Location       =  new System.Drawing.Point(152, 8);
            this.varComboBox2.Name           =  "varComboBox2";
            this.varComboBox2.Project        =  null;
            this.varComboBox2.Size           =  new System.Drawing.Size(136, 21);
            this.varComboBox2.TabIndex       =  21;
            this.varComboBox2.ChoiceChanged  +=  new System.EventHandler(this.varComboBox2_ChoiceChanged);
            
            // 
            // varComboBox3
            // 
            this.varComboBox3.Anchor         =  AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.varComboBox3.ChoiceVarId    =  new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox3.fArray         =  false;
            this.varComboBox3.fBool          =  false;
            this.varComboBox3.fByte          =  true;
            this.varComboBox3.fChar          =  true;
            this.varComboBox3.fDWord         =  true;
            this.varComboBox3.fFloat         =  true;
            this.varComboBox3.fInt           =  true;
            this.varComboBox3.fLong          =  true;
            this.varComboBox3.fString        =  false;
            this.varComboBox3.fWord          =  true;
            this.varComboBox3.Location       =  new System.Drawing.Point(152, 40);
            this.varComboBox3.Name           =  "varComboBox3";
            this.varComboBox3.Project        =  null;
            this.varComboBox3.Size           =  new System.Drawing.Size(136, 21);
            this.varComboBox3.TabIndex       =  22;
            this.varComboBox3.ChoiceChanged  +=  new System.EventHandler(this.varComboBox3_ChoiceChanged);
            
            // 
            // checkBox1
            // 
            this.checkBox1.EditValue         =  true;
            this.checkBox1.Location          =  new System.Drawing.Point(8, 168);
            this.checkBox1.Name              =  "checkBox1";
            this.checkBox1.Properties.Caption = "Limit";
            this.checkBox1.Size              =  new System.Drawing.Size(112, 19);
            this.checkBox1.TabIndex          =  30;
            this.checkBox1.CheckedChanged    +=  new System.EventHandler(this.checkBox1_CheckedChanged);
            
            // 
            // comboBox4
            // 
            this.comboBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox4.Location = new System.Drawing.Point(120, 72);
            this.comboBox4.Name     = "comboBox4";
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
            this.comboBox4.Size      = new System.Drawing.Size(176, 21);
            this.comboBox4.TabIndex  = 29;
            this.comboBox4.SelectedValueChanged += new System.EventHandler(this.comboBox4_SelectedValueChanged);
            
            // 
            // comboBox3
            // 
            this.comboBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox3.Location = new System.Drawing.Point(120, 40);
            this.comboBox3.Name     = "comboBox3";
            this.comboBox3.Properties.AutoHeight = false;
            this.comboBox3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox3.Properties.Items.AddRange(new object[] {
            "十進制",
            "十六進制"});
            this.comboBox3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox3.Size      = new System.Drawing.Size(176, 21);
            this.comboBox3.TabIndex  = 28;
            this.comboBox3.SelectedValueChanged += new System.EventHandler(this.comboBox3_SelectedValueChanged);
            
            // 
            // label5
            // 
            this.label5.Appearance.Options.UseTextOptions = true;
            this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label5.Location = new System.Drawing.Point(8, 72);
            this.label5.Name     = "label5";
            this.label5.Size     = new System.Drawing.Size(112, 21);
            this.label5.TabIndex = 27;
            this.label5.Text     = "小數點位數";
            
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label4.Location = new System.Drawing.Point(8, 40);
            this.label4.Name     = "label4";
            this.label4.Size     = new System.Drawing.Size(112, 21);
            this.label4.TabIndex = 26;
            this.label4.Text     = "格式";
            
            // 
            // varComboBox1
            // 
            this.varComboBox1.Anchor         =  AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.varComboBox1.ChoiceVarId    =  new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox1.fArray         =  false;
            this.varComboBox1.fBool          =  false;
            this.varComboBox1.fByte          =  true;
            this.varComboBox1.fChar          =  true;
            this.varComboBox1.fDWord         =  true;
            this.varComboBox1.fFloat         =  true;
            this.varComboBox1.fInt           =  true;
            this.varComboBox1.fLong          =  true;
            this.varComboBox1.fString        =  false;
            this.varComboBox1.fWord          =  true;
            this.varComboBox1.Location       =  new System.Drawing.Point(120, 8);
            this.varComboBox1.Name           =  "varComboBox1";
            this.varComboBox1.Project        =  null;
            this.varComboBox1.Size           =  new System.Drawing.Size(176, 21);
            this.varComboBox1.TabIndex       =  25;
            this.varComboBox1.ChoiceChanged  +=  new System.EventHandler(this.varComboBox1_ChoiceChanged);
            
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name     = "label1";
            this.label1.Size     = new System.Drawing.Size(112, 21);
            this.label1.TabIndex = 24;
            this.label1.Text     = "寫入變量";
          
            // 
            // ScreenNoCB
            // 
            this.ScreenNoCB.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ScreenNoCB.Location = new System.Drawing.Point(120, 136);
            this.ScreenNoCB.Name = "ScreenNoCB";
            this.ScreenNoCB.Properties.AutoHeight = false;
            this.ScreenNoCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ScreenNoCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ScreenNoCB.Size = new System.Drawing.Size(176, 21);
            this.ScreenNoCB.TabIndex = 35;
            this.ScreenNoCB.SelectedValueChanged += new System.EventHandler(this.ScreenNoCB_SelectedValueChanged);
            // 
            // ActionCB
            // 
            this.ActionCB.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ActionCB.Location = new System.Drawing.Point(120, 104);
            this.ActionCB.Name = "ActionCB";
            this.ActionCB.Properties.AutoHeight = false;
            this.ActionCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ActionCB.Properties.Items.AddRange(new object[] {
            "Default",
            "Window"});
            this.ActionCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ActionCB.Size = new System.Drawing.Size(176, 21);
            this.ActionCB.TabIndex = 34;
            this.ActionCB.SelectedValueChanged += new System.EventHandler(this.ActionCB_SelectedValueChanged);
            // 
            // ScreenNoLB
            // 
            this.ScreenNoLB.Location = new System.Drawing.Point(8, 136);
            this.ScreenNoLB.Name = "ScreenNoLB";
            this.ScreenNoLB.Size = new System.Drawing.Size(112, 21);
            this.ScreenNoLB.TabIndex = 33;
            this.ScreenNoLB.Text = "自訂鍵盤頁碼";
            this.ScreenNoLB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ActionLB
            // 
            this.ActionLB.Location = new System.Drawing.Point(8, 104);
            this.ActionLB.Name = "ActionLB";
            this.ActionLB.Size = new System.Drawing.Size(112, 21);
            this.ActionLB.TabIndex = 32;
            this.ActionLB.Text = "Action";
            this.ActionLB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            
            // 
            // InputNumericPanel
            // 
            this.Controls.Add(this.ScreenNoCB);
            this.Controls.Add(this.ActionCB);
            this.Controls.Add(this.ScreenNoLB);
            this.Controls.Add(this.ActionLB);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.varComboBox1);
            this.Controls.Add(this.label1);
            this.Name = "InputNumericPanel";
            this.Size = new System.Drawing.Size(296, 272);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenNoCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionCB.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
