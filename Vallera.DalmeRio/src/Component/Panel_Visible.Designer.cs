using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Component
{
    public class Panel_Visible : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
    {
        private Vallera.DalmeRio.Service.IPropertyService _ps = null;
        private Vallera.DalmeRio.Property.Prop_Visible _propVisible;

        private string comment = "";

        public Vallera.DalmeRio.Property.Prop_Visible PropVisible
        {
            get
            {
                return _propVisible;
            }
            set
            {
                if (_propVisible != value)
                {
                    _propVisible = value;

                    ValueUpdate();
                }
            }
        }

        private DevExpress.XtraEditors.CheckEdit chVisible;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.GroupControl gbVisState;
        private DevExpress.XtraEditors.CheckEdit radFalse;
        private DevExpress.XtraEditors.CheckEdit radTrue;
        private DevExpress.XtraEditors.SpinEdit numMax;
        private DevExpress.XtraEditors.SpinEdit numMin;
        private Vallera.DalmeRio.VarComboBox varComboBox1;
        private DevExpress.XtraEditors.LabelControl label20;
        private DevExpress.XtraEditors.LabelControl label19;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private System.ComponentModel.IContainer components = null;

        public Panel_Visible()
		{
            InitializeComponent();
           

            numMin.Properties.MaxValue = Int64.MaxValue;
            numMin.Properties.MinValue = Int64.MinValue;
            numMax.Properties.MaxValue = Int64.MaxValue;
            numMax.Properties.MinValue = Int64.MinValue;
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.chVisible = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.gbVisState = new DevExpress.XtraEditors.GroupControl();
            this.radFalse = new DevExpress.XtraEditors.CheckEdit();
            this.radTrue = new DevExpress.XtraEditors.CheckEdit();
            this.numMax = new DevExpress.XtraEditors.SpinEdit();
            this.numMin = new DevExpress.XtraEditors.SpinEdit();
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.label20 = new DevExpress.XtraEditors.LabelControl();
            this.label19 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbVisState)).BeginInit();
            this.gbVisState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radFalse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTrue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chVisible
            // 
            this.chVisible.Location = new System.Drawing.Point(0, 0);
            this.chVisible.Name = "chVisible";
            // 
            // chVisible.Properties
            // 
            this.chVisible.Properties.Caption = "啟用";
            this.chVisible.Size = new System.Drawing.Size(144, 19);
            this.chVisible.TabIndex = 24;
            this.chVisible.CheckedChanged += new System.EventHandler(this.chVisible_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.panel1.Appearance.Options.UseBackColor = true;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.gbVisState);
            this.panel1.Controls.Add(this.numMax);
            this.panel1.Controls.Add(this.numMin);
            this.panel1.Controls.Add(this.varComboBox1);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(352, 152);
            this.panel1.TabIndex = 25;
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(8, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 14);
            this.label2.TabIndex = 7;
            // 
            // gbVisState
            // 
            this.gbVisState.Controls.Add(this.radFalse);
            this.gbVisState.Controls.Add(this.radTrue);
            this.gbVisState.Location = new System.Drawing.Point(232, 16);
            this.gbVisState.Name = "gbVisState";
            this.gbVisState.Size = new System.Drawing.Size(104, 88);
            this.gbVisState.TabIndex = 6;
            this.gbVisState.Text = "狀態";
            // 
            // radFalse
            // 
            this.radFalse.Location = new System.Drawing.Point(16, 56);
            this.radFalse.Name = "radFalse";
            // 
            // radFalse.Properties
            // 
            this.radFalse.Properties.Caption = "隱藏";
            this.radFalse.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radFalse.Properties.RadioGroupIndex = 0;
            this.radFalse.Size = new System.Drawing.Size(75, 19);
            this.radFalse.TabIndex = 1;
            this.radFalse.TabStop = false;
            // 
            // radTrue
            // 
            this.radTrue.EditValue = true;
            this.radTrue.Location = new System.Drawing.Point(16, 32);
            this.radTrue.Name = "radTrue";
            // 
            // radTrue.Properties
            // 
            this.radTrue.Properties.Caption = "顯示";
            this.radTrue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radTrue.Properties.RadioGroupIndex = 0;
            this.radTrue.Size = new System.Drawing.Size(75, 19);
            this.radTrue.TabIndex = 0;
            this.radTrue.CheckedChanged += new System.EventHandler(this.radTrue_CheckedChanged);
            // 
            // numMax
            // 
            this.numMax.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numMax.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.numMax.Location = new System.Drawing.Point(80, 80);
            this.numMax.Name = "numMax";
            // 
            // numMax.Properties
            // 
            this.numMax.Properties.Appearance.Options.UseTextOptions = true;
            this.numMax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numMax.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.numMax.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numMax.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.numMax.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numMax.Properties.AutoHeight = false;
            this.numMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numMax.Properties.Mask.EditMask = "d";
            this.numMax.Properties.MaxValue = new decimal(new int[] {
            -2147483648,
            0,
            0,
            0});
            this.numMax.Properties.MinValue = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numMax.Size = new System.Drawing.Size(136, 24);
            this.numMax.TabIndex = 5;
            this.numMax.ValueChanged += new System.EventHandler(this.numMax_ValueChanged);
            // 
            // numMin
            // 
            this.numMin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numMin.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.numMin.Location = new System.Drawing.Point(80, 48);
            this.numMin.Name = "numMin";
            // 
            // numMin.Properties
            // 
            this.numMin.Properties.Appearance.Options.UseTextOptions = true;
            this.numMin.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numMin.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.numMin.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numMin.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.numMin.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numMin.Properties.AutoHeight = false;
            this.numMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numMin.Properties.Mask.EditMask = "d";
            this.numMin.Properties.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numMin.Properties.MinValue = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numMin.Size = new System.Drawing.Size(136, 24);
            this.numMin.TabIndex = 4;
            this.numMin.ValueChanged += new System.EventHandler(this.numMin_ValueChanged);
            // 
            // varComboBox1
            // 
            this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox1.fArray = false;
            this.varComboBox1.fBool = true;
            this.varComboBox1.fByte = true;
            this.varComboBox1.fChar = true;
            this.varComboBox1.fDWord = true;
            this.varComboBox1.fFloat = false;
            this.varComboBox1.fInt = true;
            this.varComboBox1.fLong = true;
            this.varComboBox1.fString = false;
            this.varComboBox1.fWord = true;
            this.varComboBox1.Location = new System.Drawing.Point(80, 16);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(136, 24);
            this.varComboBox1.TabIndex = 3;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // label20
            // 
            this.label20.Appearance.Options.UseTextOptions = true;
            this.label20.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label20.Location = new System.Drawing.Point(16, 85);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(36, 14);
            this.label20.TabIndex = 2;
            this.label20.Text = "結束值";
            // 
            // label19
            // 
            this.label19.Appearance.Options.UseTextOptions = true;
            this.label19.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label19.Location = new System.Drawing.Point(16, 53);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(36, 14);
            this.label19.TabIndex = 1;
            this.label19.Text = "起始值";
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(16, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "變量";
            // 
            // Panel_Visible
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chVisible);
            this.Name = "Panel_Visible";
            this.Size = new System.Drawing.Size(352, 176);
            ((System.ComponentModel.ISupportInitialize)(this.chVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbVisState)).EndInit();
            this.gbVisState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radFalse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTrue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        private Int32 GetVariableType(IProject project, Guid id)
        {
            if ((project == null) || (id == Guid.Empty))
            {
                return 0;
            }

            VariableManager varMgr = (VariableManager)project.GetManager("VariableManager");
            Variable var = (Variable)varMgr.GetVariable(id);

            if (var == null)
            {
                return 0;
            }
            else
            {
                return var.Type;
            }
        }

        private void InitialSpinEdit(DevExpress.XtraEditors.SpinEdit spin, Int32 type)
        {
            spin.Enabled = true;
            switch (type)
            {
                //BOOL
                case (Int32)DataTypes.Bit:
                    spin.Properties.MinValue = new decimal(0);
                    spin.Properties.MaxValue = new decimal(1);
                    break;
                //UCHAR
                case (Int32)DataTypes.Byte:
                    spin.Properties.MinValue = new decimal(0);
                    spin.Properties.MaxValue = (decimal)Byte.MaxValue;
                    break;
                //CHAR
                case (Int32)DataTypes.Char:
                    spin.Properties.MinValue = (decimal)SByte.MinValue;
                    spin.Properties.MaxValue = (decimal)SByte.MaxValue;
                    break;
                //USHORT
                case (Int32)DataTypes.Word:
                    spin.Properties.MinValue = new decimal(0);
                    spin.Properties.MaxValue = new decimal(UInt16.MaxValue);
                    break;
                //SHORT
                case (Int32)DataTypes.Int:
                    spin.Properties.MinValue = new decimal(Int16.MinValue);
                    spin.Properties.MaxValue = new decimal(Int16.MaxValue);
                    break;
                //ULONG
                case (Int32)DataTypes.DWord:
                    spin.Properties.MinValue = new decimal(0);
                    spin.Properties.MaxValue = new decimal(UInt32.MaxValue);
                    break;
                //LONG
                case (Int32)DataTypes.Long:
                    spin.Properties.MinValue = new decimal(Int32.MinValue);
                    spin.Properties.MaxValue = new decimal(Int32.MaxValue);
                    break;
                //FLOAT
                case (Int32)DataTypes.Float:
                    spin.Properties.MinValue = new decimal(0);
                    spin.Properties.MaxValue = new decimal(0);
                    break;
                default:
                    spin.Properties.MinValue = new decimal(0);
                    spin.Properties.MaxValue = new decimal(0);
                    spin.Enabled = false;
                    break;
            }
        }        

        public void UpdateComment(Prop_Visible source)
        {
            if (source == null)
            {
                return;
            }

            if (source.Visible)
            {
                this.label2.Text = String.Format(comment, source.MinValue, "Value", source.MaxValue, this.radTrue.Text);                
            }
            else
            {
                this.label2.Text = String.Format(comment, source.MinValue, "Value", source.MaxValue, this.radFalse.Text);
            }
        }

        public void ValueUpdate()
        {
            Prop_Visible tmp = _propVisible;
            _propVisible = null;
            ValueUpdate(tmp);
            _propVisible = tmp;
        }

        private void ValueUpdate(Prop_Visible source)
        {
            if (source == null)
            {
                return;
            }

            radTrue.Checked = source.Visible;
            radFalse.Checked = !source.Visible;

            chVisible.Checked = source.IsUse;
            panel1.Enabled = source.IsUse;

            this.varComboBox1.Project = ProjectService.Projects.CurrentProject;
            this.varComboBox1.ChoiceVarId = source.Tag.ID;
            Int32 type = GetVariableType(this.varComboBox1.Project, source.Tag.ID);
            InitialSpinEdit(this.numMin, type);
            InitialSpinEdit(this.numMax, type);
            this.numMin.Value = source.MinValue;
            this.numMax.Value = source.MaxValue;

            UpdateComment(source);
        }        

        private void chVisible_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_propVisible == null)
            {
                return;
            }

            _propVisible.IsUse = chVisible.Checked;
            panel1.Enabled = chVisible.Checked;
        }        

        private void numMin_ValueChanged(object sender, System.EventArgs e)
        {
            if (_propVisible == null)
            {
                return;
            }

            _propVisible.MinValue = numMin.Value;

            if (_propVisible.MinValue > _propVisible.MaxValue)
            {
                numMin.Value = _propVisible.MaxValue;
                _propVisible.MinValue = numMin.Value;
            }
            UpdateComment(_propVisible);
        }

        private void numMax_ValueChanged(object sender, System.EventArgs e)
        {
            if (_propVisible == null)
            {
                return;
            }

            _propVisible.MaxValue = numMax.Value;

            if (_propVisible.MaxValue < _propVisible.MinValue)
            {
                numMax.Value = _propVisible.MinValue;
                _propVisible.MaxValue = numMax.Value;
            }
            UpdateComment(_propVisible);
        }       

        private void radTrue_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_propVisible == null)
            {
                return;
            }

            if (radTrue.Checked)
                _propVisible.Visible = true;
            else
                _propVisible.Visible = false;

            UpdateComment(_propVisible);
        }

        public void RedrawAllContent()
        {
            _ps = (Vallera.DalmeRio.Service.IPropertyService)ServiceManager.GetService("PropertyService");

            ResourceManager resources = new ResourceManager("Vallera.DalmeRio.Component." + ServiceManager.WorkbenchService.UiLanguage, this.GetType().Assembly);
                        
            this.label1.Text = resources.GetString("Variable");            
            this.label19.Text = resources.GetString("StartValue");
            this.label20.Text = resources.GetString("EndValue");
            
            this.chVisible.Text = resources.GetString("StartUsing");
            this.gbVisState.Text = resources.GetString("ComponentState");
            this.radFalse.Text = resources.GetString("Hide");
            this.radTrue.Text = resources.GetString("Display");

            this.comment = resources.GetString("Visible_Comment");
            this.UpdateComment(_propVisible);
        }

        private String GetString(String name)
        {
            string lang = ServiceManager.WorkbenchService.UiLanguage;
            string resKey = "Component." + lang;
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(resKey, this.GetType().Assembly);

            return resources.GetString(name);
        }

        private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propVisible == null)
            {
                return;
            }

            _propVisible.Tag.ID = varComboBox1.ChoiceVarId;
            _propVisible.Tag.Name = varComboBox1.ChoiceVarName;
            Int32 type = GetVariableType(this.varComboBox1.Project, _propVisible.Tag.ID);
            InitialSpinEdit(this.numMin, type);
            InitialSpinEdit(this.numMax, type);
        }
    }
}
