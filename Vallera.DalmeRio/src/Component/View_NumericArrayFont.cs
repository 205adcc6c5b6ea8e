/*
 * An attribute panel that edits an SF_NumericArray's font, alignment, text colors and background
 * transparency. DataSource binds the component and design surface. UpdateData fills the controls
 * from the component. Each change handler writes one control's value back, redraws the design
 * surface and marks the project unsaved. RedrawAllContent reloads the captions from resources for
 * the UI language.
 */
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using System;
using System.Resources;
using System.Drawing;

namespace Vallera.DalmeRio.Component
{
    public class View_NumericArrayFont : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, Vallera.DalmeRio.UI.IRedrawAllContent
    {
        private DevExpress.XtraEditors.GroupControl FontGB;
        private CheckEdit BackTransparentCK;
        private Vallera.DalmeRio.UI.ColorButtonEx TextBackColorBT;
        private LabelControl BackColorLB;
        private Vallera.DalmeRio.UI.ColorButtonEx TextForeColorBT;
        private LabelControl ForceColorLB;
        private DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox sF_AlignComboBox1;
        private LabelControl AlignmentLB;
        private Common.FontControl fontControl1;
        private LabelControl FontLB;
        private System.ComponentModel.Container components = null;

        public View_NumericArrayFont()
        {
            // 此為 Windows Form 設計工具所需的呼叫。
            InitializeComponent();
        }

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the designer component container; a finalizer call
            // skips it.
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
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.FontGB = new DevExpress.XtraEditors.GroupControl();
            this.BackTransparentCK = new DevExpress.XtraEditors.CheckEdit();
            this.TextBackColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.BackColorLB = new DevExpress.XtraEditors.LabelControl();
            this.TextForeColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.ForceColorLB = new DevExpress.XtraEditors.LabelControl();
            this.sF_AlignComboBox1 = new DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox();
            this.AlignmentLB = new DevExpress.XtraEditors.LabelControl();
            this.fontControl1 = new Common.FontControl();
            this.FontLB = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.FontGB)).BeginInit();
            this.FontGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BackTransparentCK.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // FontGB
            // 
            this.FontGB.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(247)), ((byte)(245)), ((byte)(241)));
            this.FontGB.Appearance.Options.UseBackColor = true;
            this.FontGB.Controls.Add(this.BackTransparentCK);
            this.FontGB.Controls.Add(this.TextBackColorBT);
            this.FontGB.Controls.Add(this.BackColorLB);
            this.FontGB.Controls.Add(this.TextForeColorBT);
            this.FontGB.Controls.Add(this.ForceColorLB);
            this.FontGB.Controls.Add(this.sF_AlignComboBox1);
            this.FontGB.Controls.Add(this.AlignmentLB);
            this.FontGB.Controls.Add(this.fontControl1);
            this.FontGB.Controls.Add(this.FontLB);
            this.FontGB.Location = new System.Drawing.Point(8, 8);
            this.FontGB.Name = "FontGB";
            this.FontGB.Size = new System.Drawing.Size(256, 192);
            this.FontGB.TabIndex = 22;
            this.FontGB.Text = "Font";
            // 
            // BackTransparentCK
            // 
            this.BackTransparentCK.Location = new System.Drawing.Point(114, 168);
            this.BackTransparentCK.Name = "BackTransparentCK";
            this.BackTransparentCK.Properties.Caption = "Transparent";
            this.BackTransparentCK.Size = new System.Drawing.Size(139, 19);
            this.BackTransparentCK.TabIndex = 25;
            this.BackTransparentCK.CheckedChanged += new System.EventHandler(this.BackTransparentCK_CheckedChanged);
            // 
            // TextBackColorBT
            // 
            this.TextBackColorBT.Location = new System.Drawing.Point(116, 128);
            this.TextBackColorBT.Name = "TextBackColorBT";
            this.TextBackColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.TextBackColorBT.Size = new System.Drawing.Size(137, 21);
            this.TextBackColorBT.TabIndex = 24;
            this.TextBackColorBT.OnColorChanged += new System.EventHandler(this.TextBackColorBT_OnColorChanged);
            // 
            // BackColorLB
            // 
            this.BackColorLB.Appearance.Options.UseTextOptions = true;
            this.BackColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.BackColorLB.Location = new System.Drawing.Point(16, 133);
            this.BackColorLB.Name = "BackColorLB";
            this.BackColorLB.Size = new System.Drawing.Size(95, 14);
            this.BackColorLB.TabIndex = 23;
            this.BackColorLB.Text = "Background Color";
            // 
            // TextForeColorBT
            // 
            this.TextForeColorBT.Location = new System.Drawing.Point(116, 96);
            this.TextForeColorBT.Name = "TextForeColorBT";
            this.TextForeColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.TextForeColorBT.Size = new System.Drawing.Size(137, 21);
            this.TextForeColorBT.TabIndex = 22;
            this.TextForeColorBT.OnColorChanged += new System.EventHandler(this.TextForeColorBT_OnColorChanged);
            // 
            // ForceColorLB
            // 
            this.ForceColorLB.Appearance.Options.UseTextOptions = true;
            this.ForceColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ForceColorLB.Location = new System.Drawing.Point(16, 101);
            this.ForceColorLB.Name = "ForceColorLB";
            this.ForceColorLB.Size = new System.Drawing.Size(94, 14);
            this.ForceColorLB.TabIndex = 21;
            this.ForceColorLB.Text = "Foreground Color";
            // 
            // sF_AlignComboBox1
            // 
            this.sF_AlignComboBox1.Location = new System.Drawing.Point(116, 64);
            this.sF_AlignComboBox1.Name = "sF_AlignComboBox1";
            this.sF_AlignComboBox1.Size = new System.Drawing.Size(137, 21);
            this.sF_AlignComboBox1.TabIndex = 20;
            this.sF_AlignComboBox1.Value = System.Drawing.ContentAlignment.TopLeft;
            this.sF_AlignComboBox1.ValueChanged += new System.EventHandler(this.sF_AlignComboBox1_ValueChanged);
            // 
            // AlignmentLB
            // 
            this.AlignmentLB.Appearance.Options.UseTextOptions = true;
            this.AlignmentLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.AlignmentLB.Location = new System.Drawing.Point(16, 69);
            this.AlignmentLB.Name = "AlignmentLB";
            this.AlignmentLB.Size = new System.Drawing.Size(55, 14);
            this.AlignmentLB.TabIndex = 19;
            this.AlignmentLB.Text = "Alignment";
            // 
            // fontControl1
            // 
            this.fontControl1.Location = new System.Drawing.Point(116, 32);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.fontControl1.Size = new System.Drawing.Size(137, 21);
            this.fontControl1.TabIndex = 18;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // FontLB
            // 
            this.FontLB.Appearance.Options.UseTextOptions = true;
            this.FontLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FontLB.Location = new System.Drawing.Point(16, 37);
            this.FontLB.Name = "FontLB";
            this.FontLB.Size = new System.Drawing.Size(25, 14);
            this.FontLB.TabIndex = 0;
            this.FontLB.Text = "Font";
            // 
            // View_NumericArrayFont
            // 
            this.Controls.Add(this.FontGB);
            this.Name = "View_NumericArrayFont";
            this.Size = new System.Drawing.Size(272, 208);
            ((System.ComponentModel.ISupportInitialize)(this.FontGB)).EndInit();
            this.FontGB.ResumeLayout(false);
            this.FontGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BackTransparentCK.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Property
        /// <summary>
        /// Stays null until DataSource is called. Every change handler does nothing while it is
        /// null.
        /// </summary>
        private BaseComponent _Component = null;
        public BaseComponent Component
        {
            get { return _Component; }
        }
        #endregion

        #region Interface IAttributePanel
        /// <summary>
        /// 取得資料.
        /// </summary>
        /// <param name="source"></param>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            // The design surface is updated on every call, but the component is replaced only when
            // a different one is passed.
            _ds = ds;
            if (_Component != source)
            {
                _Component = source;
            }
        }

        /// <summary>
        /// 更新資料.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent source = _Component;
            // Setting the controls raises their change events. Clearing _Component first makes
            // those handlers return early instead of writing the same values back and marking the
            // project unsaved.
            _Component = null;
            UpdateData(source);
            // The component is restored after the controls are filled, so later user edits reach
            // it again.
            _Component = source;
        }

        IDesignSurface _ds = null;
        public Vallera.DalmeRio.Design.IDesignSurface ds { get { return _ds; } }
        #endregion

        private void UpdateData(BaseComponent source)
        {
            if (source == null)
            {
                return;
            }

            // The source is expected to be an SF_NumericArray; its PropFont and PropText supply
            // every control value.
            SF_NumericArray m = source as SF_NumericArray;

            //Font
            fontControl1.SelectFont = m.PropFont.Font;
            sF_AlignComboBox1.Value = m.PropFont.Align;

            //Text
            TextForeColorBT.SelectColor = m.PropText.ForeColor;
            TextBackColorBT.SelectColor = m.PropText.BackColor;
            BackTransparentCK.Checked = m.PropText.BackTransparent;

        }


        private void fontControl1_SelectFontChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_NumericArray m = _Component as SF_NumericArray;
            m.PropFont.Font = fontControl1.SelectFont;
            // Redrawing needs the design surface from DataSource; the change is then shown at once
            // on the design surface.
            _ds.RedrawContent(true);
            // Any edit marks the project unsaved, unless the designer host has no project.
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

            SF_NumericArray m = _Component as SF_NumericArray;
            m.PropFont.Align = sF_AlignComboBox1.Value;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void TextForeColorBT_OnColorChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_NumericArray m = _Component as SF_NumericArray;
            // The chosen color is converted to the component's color type and shown back in the
            // button, so the panel shows the color actually stored. Setting SelectColor again may
            // raise this event once more with the converted value.
            m.PropText.ForeColor = ImageProcess.ColorConvert(TextForeColorBT.SelectColor, m.ColorType);
            TextForeColorBT.SelectColor = m.PropText.ForeColor;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void TextBackColorBT_OnColorChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_NumericArray m = _Component as SF_NumericArray;
            // Same conversion and write-back as for the foreground color, applied to the text
            // background.
            m.PropText.BackColor = ImageProcess.ColorConvert(TextBackColorBT.SelectColor, m.ColorType);
            TextBackColorBT.SelectColor = m.PropText.BackColor;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void BackTransparentCK_CheckedChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_NumericArray m = _Component as SF_NumericArray;
            // When true, DrawText-style painting skips filling the text background.
            m.PropText.BackTransparent = BackTransparentCK.Checked;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        #region IRedrawAllContent Members

        public void RedrawAllContent()
        {
            const string ResourceSpace = "Vallera.DalmeRio.Component.SF_NumericArray.Resource.";
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            // The resource set is named by ResourceSpace plus the current UI language, so captions
            // follow the language of the workbench.
            string resourceName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager rm = new ResourceManager(resourceName, this.GetType().Assembly);

            this.FontGB.Text = rm.GetString("Font");

            this.FontLB.Text = rm.GetString("FontStyle");
            this.AlignmentLB.Text = rm.GetString("Alignment");

            this.ForceColorLB.Text = rm.GetString("ForeColor");
            this.BackColorLB.Text = rm.GetString("BackColor");
            // The transparency check box caption is set from the "Transparent" resource entry; the
            // other captions above come from their own entries.
            this.BackTransparentCK.Text = rm.GetString("Transparent");
        }

        #endregion
    }
}
