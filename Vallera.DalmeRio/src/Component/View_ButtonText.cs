/*
 * Attribute panel that edits a two-state button component: its Off and On texts, their text
 * colors, a shared alignment and a per-language font. DataSource caches the component's
 * PropOffText, PropOnText and PropFonts objects. UpdateData copies their values into the controls.
 * Each change handler writes back into those cached objects, redraws the design surface and tells
 * the designer host that the project changed. Texts and fonts are stored at the project's current
 * language index, while colors and alignment are single values. While _component is null, every
 * handler returns without doing anything.
 */
using System;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// View_ButtonText 的摘要描述。
    /// </summary>
    public partial class View_ButtonText : DevExpress.XtraEditors.XtraUserControl,
            IRedrawAllContent,
            IAttributePanel,
            INotifyLanguageChanged
    {
        public View_ButtonText()
        {
            //
            // Windows Form 設計工具支援的必要項
            //
            InitializeComponent();
        }

        private System.Windows.Forms.FontDialog fontDialog1;
        /// <summary>
        /// These property objects are fetched in DataSource, and the handlers change them directly.
        /// </summary>
        private Prop_Text _OffText;
        private Prop_Text _OnText;
        private DevExpress.XtraEditors.LabelControl label5;
        private Common.FontControl fontControl1;
        private DevExpress.XtraEditors.LabelControl label4;
        private DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox sF_AlignComboBox1;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.LabelControl label3;
        private Vallera.DalmeRio.UI.ColorButtonEx colorButton1;
        private DevExpress.XtraEditors.MemoEdit textBox1;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private DevExpress.XtraEditors.MemoEdit textBox2;
        private Vallera.DalmeRio.UI.ColorButtonEx colorButton4;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private Prop_MultiFont _Fonts;
        private BaseComponent _component;
        private IDesignSurface _ds;

        /// <summary>
        /// Fills the controls from the cached property objects; source is used only to pick the
        /// language index. For example, with project LangIndex 2, textBox1 shows _OffText.Text[2]
        /// and fontControl1 shows _Fonts.Fonts[2].
        /// </summary>
        void InternalUpdate(BaseComponent source)
        {
            if (source == null)
                return;

            int li = GetLanguageIndex(source);
            sF_AlignComboBox1.Value = _Fonts.Align;
            colorButton1.SelectColor = _OffText.ForeColor;
            colorButton4.SelectColor = _OnText.ForeColor;

            textBox1.Text = _OffText.Text[li];
            textBox2.Text = _OnText.Text[li];
            fontControl1.SelectFont = _Fonts.Fonts[li];
        }

        #region IRedrawAllContent 成員

        /// <summary>
        /// Relabels the panel from a resource set chosen by the workbench UI language. label3 and
        /// label6 share the TextColor entry because each group box has its own color label.
        /// </summary>
        public void RedrawAllContent()
        {

            Vallera.DalmeRio.Service.IPropertyService propertyService = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
            string uiLanguage = Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            string baseName = "Vallera.DalmeRio.Component.SF_BitSwitch.Resource." + uiLanguage;
            System.Resources.ResourceManager resourceMan = new ResourceManager(baseName, this.GetType().Assembly);

            label5.Text = resourceMan.GetString("Font");
            label4.Text = resourceMan.GetString("TextAlign");
            label3.Text = resourceMan.GetString("TextColor");

            label6.Text = resourceMan.GetString("TextColor");

        }

        #endregion

        #region IAttributePanel 成員

        public BaseComponent Component
        {
            get { return _component; }
        }

        public IDesignSurface ds
        {
            get { return _ds; }
        }

        /// <summary>
        /// _component is cleared while the controls are filled, so that change handlers fired by
        /// those assignments return at once instead of writing the same values back and redrawing.
        /// It is restored afterwards.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent tempSource = _component;
            _component = null;
            InternalUpdate(tempSource);
            _component = tempSource;
        }

        /// <summary>
        /// Binds the panel to source and caches its three required property objects, throwing if
        /// any of them is missing. It does not fill the controls; UpdateData does that.
        /// </summary>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            _ds = ds;
            _component = source;
            _OffText = (Prop_Text)source.GetProperty("PropOffText", typeof(Prop_Text));
            _OnText = (Prop_Text)source.GetProperty("PropOnText", typeof(Prop_Text));
            _Fonts = (Prop_MultiFont)source.GetProperty("PropFonts", typeof(Prop_MultiFont));

            if (_OffText == null)
            {
                throw new Exception(source.GetType().ToString() + " 無PropOffText屬性");
            }

            if (_OnText == null)
            {
                throw new Exception(source.GetType().ToString() + " 無PropOnText屬性");
            }

            if (_Fonts == null)
            {
                throw new Exception(source.GetType().ToString() + " 無PropFonts屬性");
            }
        }

        #endregion

        private void colorButton1_OnColorChange(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            // The chosen color is converted to the component's color type and written back to the
            // button, so the button shows the value actually stored.
            _OffText.ForeColor = ImageProcess.ColorConvert(colorButton1.SelectColor, this.Component.ColorType); //設定文字色彩
            colorButton1.SelectColor = _OffText.ForeColor;
            // Each edit follows the same order: change the property, redraw the surface, then mark
            // the project changed, but only when a designer host exists.
            _ds.RedrawContent(true);
            if (_component.DesignerHost != null)
            {
                _component.DesignerHost.OnProjectChange();
            }
        }

        private void colorButton4_OnColorChange(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            _OnText.ForeColor = ImageProcess.ColorConvert(colorButton4.SelectColor, this.Component.ColorType); //設定文字色彩
            colorButton4.SelectColor = _OnText.ForeColor;
            _ds.RedrawContent(true);
            if (_component.DesignerHost != null)
            {
                _component.DesignerHost.OnProjectChange();
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            // Only the entry for the current language is overwritten; texts in other languages
            // keep their values.
            int li = GetLanguageIndex(_component);
            _OffText.Text[li] = textBox1.Text;

            _ds.RedrawContent(true);
            if (_component.DesignerHost != null)
            {
                _component.DesignerHost.OnProjectChange();
            }
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            int li = GetLanguageIndex(_component);
            _OnText.Text[li] = textBox2.Text;

            _ds.RedrawContent(true);
            if (_component.DesignerHost != null)
            {
                _component.DesignerHost.OnProjectChange();
            }
        }

        private void sF_AlignComboBox1_ValueChanged(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            int li = GetLanguageIndex(_component);
            // Alignment is one value shared by every language, unlike the per-language fonts.
            _Fonts.Align = sF_AlignComboBox1.Value;

            _ds.RedrawContent(true);
            if (_component.DesignerHost != null)
            {
                _component.DesignerHost.OnProjectChange();
            }

        }

        #region INotifyLanguageChanged 成員

        /// <summary>
        /// The refresh gets the language from the project through GetLanguageIndex, not from
        /// langIndex.
        /// </summary>
        public void OnLanguageChanged(int langIndex)
        {
            UpdateData();
        }

        #endregion

        private void fontControl1_SelectFontChanged(object sender, EventArgs e)
        {

            if (_component == null)
                return;

            int li = GetLanguageIndex(_component);
            _Fonts.Fonts[li] = fontControl1.SelectFont;

            _ds.RedrawContent(true);
            if (_component.DesignerHost != null)
            {
                _component.DesignerHost.OnProjectChange();
            }
        }

        /// <summary>
        /// Returns the project's current language index, or 0 when the component has no designer
        /// host or the host has no project.
        /// </summary>
        private int GetLanguageIndex(BaseComponent component)
        {
            int li = 0;//目前的語系
            if (component.DesignerHost != null && component.DesignerHost.Project != null)
            {
                li = component.DesignerHost.Project.LangIndex;
            }
            return li;
        }

        /// <summary>
        /// Copies the Off state's fore color, back color, transparency and current-language text
        /// onto the On state. It then calls UpdateData so the controls show the copied values
        /// without their handlers writing them back.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            int li = GetLanguageIndex(_component);

            _OnText.ForeColor = _OffText.ForeColor;
            _OnText.BackColor = _OffText.BackColor;
            _OnText.BackTransparent = _OffText.BackTransparent;
            _OnText.Text[li] = _OffText.Text[li];

            _ds.RedrawContent(true);
            if (_component.DesignerHost != null)
            {
                _component.DesignerHost.OnProjectChange();
            }

            UpdateData();
        }

        /// <summary>
        /// Mirror of simpleButton1_Click: copies the On state onto the Off state.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            int li = GetLanguageIndex(_component);

            _OffText.ForeColor = _OnText.ForeColor;
            _OffText.BackColor = _OnText.BackColor;
            _OffText.BackTransparent = _OnText.BackTransparent;
            _OffText.Text[li] = _OnText.Text[li];

            _ds.RedrawContent(true);
            if (_component.DesignerHost != null)
            {
                _component.DesignerHost.OnProjectChange();
            }

            UpdateData();
        }
    }
}
