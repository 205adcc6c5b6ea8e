/*
 * Property panel for editing a date-display component in the designer. DataSource binds the panel
 * to a component and a design surface. UpdateData copies the component's colours, transparency,
 * alignment, date format and font into the controls, and RedrawAllContent loads localised
 * captions. Each control's change handler writes its value back to the bound component, redraws
 * the surface and marks the project unsaved. UpdateData detaches the component while it fills the
 * controls, so those handlers ignore the values it sets.
 */
namespace Vallera.DalmeRio.Component
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using Vallera.DalmeRio;
    using Vallera.DalmeRio.Design;
    using Vallera.DalmeRio.Service;
    using Vallera.DalmeRio.UI;
    using DalmeRio_UI.SF_AlignComboBox;
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// View_DisplayDate 的摘要描述。
    /// </summary>
    public class View_DisplayDate : XtraUserControl,IRedrawAllContent,IAttributePanel
    {
        private IPropertyService _ps = null;
        private System.ComponentModel.Container components = null;
        private GroupControl groupBox1;
        private LabelControl label4;
        private ComboBoxEdit comboBox2;
        private LabelControl label3;
        private SF_AlignComboBox sF_AlignComboBox1;
        private LabelControl levelUI4;
        private LabelControl levelUI3;
        private ColorButtonEx colorButton1;
        private ColorButtonEx colorButton2;
        private LabelControl levelUI1;
        private Common.FontControl fontControl1;
        private CheckEdit checkBox1;
        private FontDialog fontDialog1;
        private Vallera.DalmeRio.Component.BaseComponent _Component;
        private IDesignSurface _ds;

        /// <summary>
        /// Builds the panel layout and wires each editor's change event to its handler below. The
        /// format combo's entry index is what gets stored as PropDataFormat, and its text editor is
        /// disabled so only the three listed entries can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.fontDialog1 = new FontDialog();
            this.groupBox1 = new GroupControl();
            this.checkBox1 = new CheckEdit();
            this.fontControl1 = new Common.FontControl();
            this.levelUI1 = new LabelControl();
            this.colorButton2 = new ColorButtonEx();
            this.colorButton1 = new ColorButtonEx();
            this.levelUI3 = new LabelControl();
            this.levelUI4 = new LabelControl();
            this.sF_AlignComboBox1 = new SF_AlignComboBox();
            this.label3 = new LabelControl();
            this.comboBox2 = new ComboBoxEdit();
            this.label4 = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox2.Properties)).BeginInit();
            base.SuspendLayout();
            this.groupBox1.Appearance.BackColor = Color.FromArgb(0xf7, 0xf5, 0xf1);
            this.groupBox1.Appearance.Options.UseBackColor = true;
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.fontControl1);
            this.groupBox1.Controls.Add(this.levelUI1);
            this.groupBox1.Controls.Add(this.colorButton2);
            this.groupBox1.Controls.Add(this.colorButton1);
            this.groupBox1.Controls.Add(this.levelUI3);
            this.groupBox1.Controls.Add(this.levelUI4);
            this.groupBox1.Controls.Add(this.sF_AlignComboBox1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboBox2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x1a8, 0x80);
            this.groupBox1.TabIndex = 0x16;
            this.groupBox1.Text = "General";
            this.checkBox1.Location = new Point(0xcf, 0x61);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Properties.Caption = "Transparent";
            this.checkBox1.Size = new Size(0x68, 0x13);
            this.checkBox1.TabIndex = 0x1d;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            this.fontControl1.Location = new Point(0x47, 0x60);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new Font("Courier New", 12f);
            this.fontControl1.Size = new Size(130, 0x16);
            this.fontControl1.TabIndex = 0x1c;
            this.fontControl1.SelectFontChanged += new EventHandler(this.fontControl1_SelectFontChanged);
            this.levelUI1.Appearance.Options.UseTextOptions = true;
            this.levelUI1.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.levelUI1.Location = new Point(7, 100);
            this.levelUI1.Name = "levelUI1";
            this.levelUI1.Size = new Size(0x19, 14);
            this.levelUI1.TabIndex = 0x1b;
            this.levelUI1.Text = "Font";
            this.colorButton2.Location = new Point(0x130, 0x40);
            this.colorButton2.Name = "colorButton2";
            this.colorButton2.SelectColor = SystemColors.Control;
            this.colorButton2.Size = new Size(0x68, 0x18);
            this.colorButton2.TabIndex = 0x1a;
            this.colorButton2.OnColorChanged += new EventHandler(this.colorButton2_OnColorChange);
            this.colorButton1.Location = new Point(0x130, 0x20);
            this.colorButton1.Name = "colorButton1";
            this.colorButton1.SelectColor = SystemColors.Control;
            this.colorButton1.Size = new Size(0x68, 0x18);
            this.colorButton1.TabIndex = 0x19;
            this.colorButton1.Load += new EventHandler(this.colorFrmDark_Load);
            this.colorButton1.OnColorChanged += new EventHandler(this.colorButton1_OnColorChange);
            this.levelUI3.Appearance.Options.UseTextOptions = true;
            this.levelUI3.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.levelUI3.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.levelUI3.Location = new Point(0xcf, 0x44);
            this.levelUI3.Name = "levelUI3";
            this.levelUI3.Size = new Size(0x5f, 14);
            this.levelUI3.TabIndex = 0x18;
            this.levelUI3.Text = "Background Color";
            this.levelUI4.Appearance.Options.UseTextOptions = true;
            this.levelUI4.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.levelUI4.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.levelUI4.Location = new Point(0xcf, 0x24);
            this.levelUI4.Name = "levelUI4";
            this.levelUI4.Size = new Size(0x5e, 14);
            this.levelUI4.TabIndex = 0x17;
            this.levelUI4.Text = "Foreground Color";
            this.sF_AlignComboBox1.Location = new Point(0x47, 0x40);
            this.sF_AlignComboBox1.Name = "sF_AlignComboBox1";
            this.sF_AlignComboBox1.Size = new Size(130, 0x18);
            this.sF_AlignComboBox1.TabIndex = 0x16;
            this.sF_AlignComboBox1.Value = ContentAlignment.TopLeft;
            this.sF_AlignComboBox1.ValueChanged += new EventHandler(this.sF_AlignComboBox1_ValueChanged);
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.label3.Location = new Point(7, 0x44);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x37, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "Alignment";
            this.comboBox2.Location = new Point(0x47, 0x20);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Properties.AutoHeight = false;
            this.comboBox2.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.comboBox2.Properties.Items.AddRange(new object[] { "yyyy/mm/dd", "dd/mm/yyyy", "mm/dd/yyyy" });
            this.comboBox2.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboBox2.Size = new Size(130, 0x18);
            this.comboBox2.TabIndex = 1;
            this.comboBox2.SelectedIndexChanged += new EventHandler(this.comboBox2_SelectedIndexChanged);
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.label4.Location = new Point(7, 0x24);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x26, 14);
            this.label4.TabIndex = 0;
            this.label4.Text = "Format";
            this.AutoScroll = true;
            base.Controls.Add(this.groupBox1);
            base.Name = "View_DisplayDate";
            base.Size = new Size(440, 0x90);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox2.Properties)).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public View_DisplayDate()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 重新繪製畫面
        /// </summary>
        public void RedrawAllContent()
        {
            // The resource set is named by appending the workbench UI language to the base name,
            // so each UI language needs its own embedded resource containing these keys. The
            // property service is fetched here as well.
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            string ResourcePath = "Vallera.DalmeRio.Component.SF_DisplayDate.Resource." + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager rm = new ResourceManager(ResourcePath, this.GetType().Assembly);
            this.groupBox1.Text = rm.GetString("Generally");
            this.levelUI1.Text = rm.GetString("Font");
            this.levelUI4.Text = rm.GetString("ForeColor");
            this.levelUI3.Text = rm.GetString("BackColor");
            this.checkBox1.Text = rm.GetString("BcTransparent");

            this.label4.Text = rm.GetString("DisplayFormat");
            this.label3.Text = rm.GetString("TextAlign");
        }
        /// <summary>
        /// 元件
        /// </summary>
        public BaseComponent Component
        {
            get
            {
                return _Component;
            }
        }
        /// <summary>
        /// 設計畫面
        /// </summary>
        public IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }

        public void UpdateData()
        {
            // _Component is nulled while the controls are filled. Each change handler fired by
            // setting a control therefore returns at once, instead of writing the same value back
            // and marking the project unsaved. The component is restored afterwards.
            BaseComponent tempComponent = _Component;
            _Component = null;
            UpdateData(tempComponent);
            _Component = tempComponent;
        }

        private void UpdateData(BaseComponent source)
        {
            // Nothing is shown when no component is bound.
            if (source == null)
            {
                return;
            }
            SF_DisplayDate displayDate = source as SF_DisplayDate;

            this.colorButton1.SelectColor = displayDate.PropStaticText.ForeColor;
            this.colorButton2.SelectColor = displayDate.PropStaticText.BackColor;
            this.checkBox1.Checked = displayDate.PropStaticText.BackTransparent;
            this.sF_AlignComboBox1.Value = displayDate.PropFont.Align;
            // The stored format index is used as the combo index directly: 0 selects yyyy/mm/dd, 1
            // dd/mm/yyyy and 2 mm/dd/yyyy.
            this.comboBox2.SelectedIndex = displayDate.PropDataFormat;
            this.fontControl1.SelectFont = displayDate.PropFont.Font;
        }

        /// <summary>
        /// 資料來源設定
        /// </summary>
        /// <param name="source">來源元件</param>
        /// <param name="ds">目前使用的畫布</param>
        public void DataSource(Vallera.DalmeRio.Project.IProject project, BaseComponent source, IDesignSurface ds)
        {            
            // Only stores the surface and the component; the controls are not refreshed here,
            // which is UpdateData's job.
            _ds = ds;
            if (_Component != source)
            {
                _Component = source;
            }            
        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void colorButton1_OnColorChange(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_DisplayDate sdt = _Component as SF_DisplayDate;
            // The picked colour is converted to the component's colour depth and written back to
            // the button, so the button shows the colour actually stored.
            sdt.PropStaticText.ForeColor = ImageProcess.ColorConvert(this.colorButton1.SelectColor, this.Component.ColorType);
            this.colorButton1.SelectColor = sdt.PropStaticText.ForeColor;

            // Every handler follows the same sequence: update the component, redraw the design
            // surface, then flag the project as unsaved when the host has one.
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void colorButton2_OnColorChange(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_DisplayDate sdt = _Component as SF_DisplayDate;
            // Same conversion as the foreground colour: the background is reduced to the
            // component's colour depth before being shown again on the button.
            sdt.PropStaticText.BackColor = ImageProcess.ColorConvert(this.colorButton2.SelectColor, this.Component.ColorType);
            this.colorButton2.SelectColor = sdt.PropStaticText.BackColor;

            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_DisplayDate sdt = _Component as SF_DisplayDate;
            sdt.PropStaticText.BackTransparent = this.checkBox1.Checked;

            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_DisplayDate sdt = _Component as SF_DisplayDate;
            // The selected entry index becomes PropDataFormat; UpdateData performs the reverse
            // mapping.
            sdt.PropDataFormat = this.comboBox2.SelectedIndex;

            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void sF_AlignComboBox1_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_DisplayDate sdt = _Component as SF_DisplayDate;
            // The alignment value from the combo is stored on the component's font property, which
            // carries both the font and its alignment.
            sdt.PropFont.Align = this.sF_AlignComboBox1.Value;

            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void fontControl1_SelectFontChanged(object sender, EventArgs e)
        {
            // Like the other handlers, this returns early while UpdateData is filling the
            // controls, because _Component is null during that time.
            if (_Component == null)
            {
                return;
            }

            SF_DisplayDate sdt = _Component as SF_DisplayDate;
            sdt.PropFont.Font = this.fontControl1.SelectFont;

            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void colorFrmDark_Load(object sender, EventArgs e)
        {

        }
    }
}
