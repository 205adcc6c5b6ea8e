/*
 * Property panel for a time-display component in the designer. It shows the component's colors,
 * transparency, time format, alignment and font in editor controls, and writes each edit straight
 * back to the component. DataSource binds a component and a design surface. UpdateData copies the
 * component's values into the controls, and each change handler writes the new value, redraws the
 * surface and marks the project unsaved. RedrawAllContent reloads the captions from a resource set
 * for the current UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Data;
using System.Text;
using System.Resources;
using DevExpress.XtraEditors.Controls;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component
{
    public class View_DisplayTime : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent, IAttributePanel
	{
		private Service.IPropertyService _ps;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.ComponentModel.Container components = null;        

		private BaseComponent _Component = null;
        private IDesignSurface _ds;

        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.CheckEdit checkBox1;
        private Common.FontControl fontControl1;
        private DevExpress.XtraEditors.LabelControl label5;
        private ColorButtonEx colorButton2;
        private ColorButtonEx colorButton1;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label2;
        private DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox sF_AlignComboBox1;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox2;
        private DevExpress.XtraEditors.LabelControl label4;
        private string _Resource = "CHT";

		//-------------------------------------------------------------------//
		public View_DisplayTime()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The designer container is disposed only on an explicit Dispose. The base call then
		/// releases the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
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
        #region 组件设计器生成的代码
		

		/// <summary>
		/// The format combo lists "HH:MM" at index 0 and "HH:MM:SS" at index 1. Its selected index
		/// is stored directly as PropTimeFormat, so reordering the items changes the stored value.
		/// </summary>
		private void InitializeComponent()
        {
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkBox1 = new DevExpress.XtraEditors.CheckEdit();
            this.fontControl1 = new Common.FontControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.colorButton2 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.colorButton1 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.sF_AlignComboBox1 = new DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBox2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.groupBox1.Appearance.Options.UseBackColor = true;
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.fontControl1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.colorButton2);
            this.groupBox1.Controls.Add(this.colorButton1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.sF_AlignComboBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBox2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(424, 128);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.Text = "General";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(199, 101);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Properties.Caption = "Transparent";
            this.checkBox1.Size = new System.Drawing.Size(104, 19);
            this.checkBox1.TabIndex = 40;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // fontControl1
            // 
            this.fontControl1.Location = new System.Drawing.Point(69, 98);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.fontControl1.Size = new System.Drawing.Size(112, 24);
            this.fontControl1.TabIndex = 39;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // label5
            // 
            this.label5.Appearance.Options.UseTextOptions = true;
            this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label5.Location = new System.Drawing.Point(8, 103);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 14);
            this.label5.TabIndex = 38;
            this.label5.Text = "Font";
            // 
            // colorButton2
            // 
            this.colorButton2.Location = new System.Drawing.Point(304, 64);
            this.colorButton2.Name = "colorButton2";
            this.colorButton2.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton2.Size = new System.Drawing.Size(104, 24);
            this.colorButton2.TabIndex = 37;
            this.colorButton2.OnColorChanged += new System.EventHandler(this.colorButton2_OnColorChange);
            // 
            // colorButton1
            // 
            this.colorButton1.Location = new System.Drawing.Point(304, 32);
            this.colorButton1.Name = "colorButton1";
            this.colorButton1.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton1.Size = new System.Drawing.Size(104, 24);
            this.colorButton1.TabIndex = 36;
            this.colorButton1.OnColorChanged += new System.EventHandler(this.colorButton1_OnColorChange);
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label3.Location = new System.Drawing.Point(201, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 14);
            this.label3.TabIndex = 35;
            this.label3.Text = "Background Color";
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(201, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 14);
            this.label2.TabIndex = 34;
            this.label2.Text = "Foreground Color";
            // 
            // sF_AlignComboBox1
            // 
            this.sF_AlignComboBox1.Location = new System.Drawing.Point(69, 64);
            this.sF_AlignComboBox1.Name = "sF_AlignComboBox1";
            this.sF_AlignComboBox1.Size = new System.Drawing.Size(112, 24);
            this.sF_AlignComboBox1.TabIndex = 33;
            this.sF_AlignComboBox1.Value = System.Drawing.ContentAlignment.TopLeft;
            this.sF_AlignComboBox1.ValueChanged += new System.EventHandler(this.sF_AlignComboBox1_ValueChanged);
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(8, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 32;
            this.label1.Text = "Alignment";
            // 
            // comboBox2
            // 
            this.comboBox2.Location = new System.Drawing.Point(69, 32);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Properties.AutoHeight = false;
            this.comboBox2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox2.Properties.Items.AddRange(new object[] {
            "HH:MM",
            "HH:MM:SS"});
            this.comboBox2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox2.Size = new System.Drawing.Size(112, 24);
            this.comboBox2.TabIndex = 31;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label4.Location = new System.Drawing.Point(8, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 14);
            this.label4.TabIndex = 30;
            this.label4.Text = "Format";
            // 
            // View_DisplayTime
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Location = new System.Drawing.Point(0, 8);
            this.Name = "View_DisplayTime";
            this.Size = new System.Drawing.Size(440, 144);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox2.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Fetches the property service again on each call, then sets every caption by key from the
        /// resource set named after the UI language.
        /// </summary>
        public void RedrawAllContent()
		{
			_ps = (Service.IPropertyService)Service.ServiceManager.GetService("PropertyService");
			string ResourceSpace = "Vallera.DalmeRio.Component.SF_DisplayTime.Resource." + Service.ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager res = new ResourceManager(ResourceSpace, GetType().Assembly);
			groupBox1.Text = res.GetString("Generally");
			label5.Text = res.GetString("Font");
			label2.Text = res.GetString("ForeColor");
			label3.Text = res.GetString("BackColor");
			checkBox1.Text = res.GetString("BcTransparent");
			label4.Text = res.GetString("DisplayFormat");
			label1.Text = res.GetString("TextAlign");
		}

        #region IAttributePanel 成员

        public BaseComponent Component
        {
            get
            {
                return _Component;
            }
        }

        public IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }

        /// <summary>
        /// Sets _Component to null while the controls are filled, so every change handler returns
        /// early. This stops the values being loaded from being written back, redrawing the surface
        /// or marking the project unsaved. The component is restored afterwards. Before DataSource
        /// has bound a component, this does nothing.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent TempCmp = _Component;
            _Component = null;
            UpdateData(TempCmp);
            _Component = TempCmp;
        }

        /// <summary>
        /// The source is expected to be an SF_DisplayTime. Any other type makes displayTime null and the
        /// first property read throws.
        /// </summary>
        private void UpdateData(BaseComponent source)
        {
            // Called with null when no component is bound, in which case the controls keep their
            // current values.
            if (source == null) return;
            SF_DisplayTime displayTime = source as SF_DisplayTime;
            colorButton1.SelectColor = displayTime.PropStaticText.ForeColor;
            colorButton2.SelectColor = displayTime.PropStaticText.BackColor;
            checkBox1.Checked = displayTime.PropStaticText.BackTransparent;
            sF_AlignComboBox1.Value = displayTime.PropFont.Align;
            comboBox2.SelectedIndex = displayTime.PropTimeFormat;
            fontControl1.SelectFont = displayTime.PropFont.Font;
        }

        /// <summary>
        /// Only stores the surface and the component and does not fill the controls. The panel
        /// shows the new component's values only after UpdateData runs.
        /// </summary>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            _ds = ds;
            if (_Component != source)
            {
                _Component = source;
            }
        }
        #endregion

        #region 消息处理

        /// <summary>
        /// The picked color is converted with the component's ColorType before it is stored.
        /// RedrawContent(true) then shows it, and the project is flagged unsaved only when the
        /// designer host has a project.
        /// </summary>
        private void colorButton1_OnColorChange(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_DisplayTime displayTime = _Component as SF_DisplayTime;
            displayTime.PropStaticText.ForeColor = ImageProcess.ColorConvert(colorButton1.SelectColor, Component.ColorType);
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Same path as the foreground handler, but for the background color.
        /// </summary>
        private void colorButton2_OnColorChange(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_DisplayTime displayTime = _Component as SF_DisplayTime;
            displayTime.PropStaticText.BackColor = ImageProcess.ColorConvert(colorButton2.SelectColor, Component.ColorType);
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        /// <summary>
        /// A checked box stores a transparent background. The background color is still kept.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_DisplayTime displayTime = _Component as SF_DisplayTime;
            displayTime.PropStaticText.BackTransparent = checkBox1.Checked;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Stores the raw index, so 0 means "HH:MM" and 1 means "HH:MM:SS".
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_DisplayTime displayTime = _Component as SF_DisplayTime;
            displayTime.PropTimeFormat = comboBox2.SelectedIndex;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// The alignment is stored in the font settings, which the compiler later writes as an
        /// integer.
        /// </summary>
        private void sF_AlignComboBox1_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_DisplayTime displayTime = _Component as SF_DisplayTime;
            displayTime.PropFont.Align = sF_AlignComboBox1.Value;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// The new font is also what the compiler registers in the resource data for this
        /// component.
        /// </summary>
        private void fontControl1_SelectFontChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_DisplayTime displayTime = _Component as SF_DisplayTime;
            displayTime.PropFont.Font = fontControl1.SelectFont;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        #endregion
    
    }
}
