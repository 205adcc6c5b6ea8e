/*
 * A small editor that lets the user enter either a constant in a spin edit or a variable in a
 * VarComboBox. A two-item image combo chooses between them. Both editors sit at the same spot, so
 * the selection only toggles which one is visible, and then raises ValueTypeChanged. The Project
 * property passes straight through to the variable combo.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// ConstantVarBox 的摘要描述。
	/// </summary>
	public class ConstantVarBox : DevExpress.XtraEditors.XtraUserControl
	{
		private Vallera.DalmeRio.VarComboBox varComboBox1;
		private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit1;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// While true, OnValueTypeChanged raises nothing.
        /// </summary>
        private bool _update = false;
        private int _selectType;
        private Vallera.DalmeRio.Project.IProject _project;
        private Vallera.DalmeRio.UI.SF_SpinEdit sF_SpinEdit1;
        private Guid _varID = Guid.Empty;

        public event EventHandler ValueTypeChanged;
        public event EventHandler VariableChanged;
        public event EventHandler ConstantChanged;

        /// <summary>
        /// Exposes the inner editors so callers read and set values on them directly.
        /// </summary>
        public VarComboBox VarComboBox
        {
            get { return this.varComboBox1; }
        }

        public Vallera.DalmeRio.UI.SF_SpinEdit SpinEdit
        {
            get { return this.sF_SpinEdit1; }
        }

        /// <summary>
        /// Reads as null when the combo box is absent, and a set is then ignored.
        /// </summary>
        public Vallera.DalmeRio.Project.IProject Project
        {
            get { 
                if(this.varComboBox1!=null)
                    return this.varComboBox1.Project;
                return null;
            }
            set { 
                if(this.varComboBox1!=null)
                    this.varComboBox1.Project = value; ;
            }
        }
		public ConstantVarBox()
		{
			InitializeComponent();
			// Sets the initial visibility; nothing is subscribed to ValueTypeChanged yet.
			imageComboBoxEdit1_SelectedIndexChanged(this, EventArgs.Empty);
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConstantVarBox));
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.imageComboBoxEdit1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.sF_SpinEdit1 = new Vallera.DalmeRio.UI.SF_SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // varComboBox1
            // 
            this.varComboBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox1.fArray = false;
            this.varComboBox1.fBool = true;
            this.varComboBox1.fByte = true;
            this.varComboBox1.fChar = true;
            this.varComboBox1.fDWord = true;
            this.varComboBox1.fFloat = true;
            this.varComboBox1.fInt = true;
            this.varComboBox1.fLong = true;
            this.varComboBox1.fString = false;
            this.varComboBox1.fWord = true;
            this.varComboBox1.Location = new System.Drawing.Point(44, 0);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(152, 24);
            this.varComboBox1.TabIndex = 0;
            // 
            // imageComboBoxEdit1
            // 
            this.imageComboBoxEdit1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.imageComboBoxEdit1.EditValue = 1;
            this.imageComboBoxEdit1.Location = new System.Drawing.Point(0, 0);
            this.imageComboBoxEdit1.Name = "imageComboBoxEdit1";
            this.imageComboBoxEdit1.Properties.AutoHeight = false;
            this.imageComboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageComboBoxEdit1.Properties.Items.AddRange(new object[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1)});
            this.imageComboBoxEdit1.Properties.LargeImages = this.imageCollection1;
            this.imageComboBoxEdit1.Size = new System.Drawing.Size(44, 24);
            this.imageComboBoxEdit1.TabIndex = 4;
            this.imageComboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.imageComboBoxEdit1_SelectedIndexChanged);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(20, 16);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // sF_SpinEdit1
            // 
            this.sF_SpinEdit1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.sF_SpinEdit1.DecimalPlaces = 0;
            this.sF_SpinEdit1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sF_SpinEdit1.Location = new System.Drawing.Point(44, 0);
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
            this.sF_SpinEdit1.Size = new System.Drawing.Size(152, 24);
            this.sF_SpinEdit1.TabIndex = 5;
            this.sF_SpinEdit1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sF_SpinEdit1.ValueType = Vallera.DalmeRio.UI.SpinEditValueType.Decimal;
            // 
            // ConstantVarBox
            // 
            this.Controls.Add(this.sF_SpinEdit1);
            this.Controls.Add(this.imageComboBoxEdit1);
            this.Controls.Add(this.varComboBox1);
            this.Name = "ConstantVarBox";
            this.Size = new System.Drawing.Size(196, 24);
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private void OnValueTypeChanged()
        {
            if (!_update)
            {
                if (ValueTypeChanged != null)
                {
                    ValueTypeChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Index 0 shows the constant spin edit. Any other index, including -1 when nothing is
        /// selected, shows the variable combo. The event is raised after the visibility change.
        /// </summary>
        private void imageComboBoxEdit1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.imageComboBoxEdit1.SelectedIndex == 0)
            {
                this.varComboBox1.Visible = false;
                this.sF_SpinEdit1.Visible = true;
            }
            else
            {
                this.varComboBox1.Visible = true;
                this.sF_SpinEdit1.Visible = false;
            }
            this.OnValueTypeChanged();
        }
	}
}
