/*
 * Edits the appearance of an SF_RecipeComboBox: the text and choice-text fore and back colors,
 * plus a font kept per project language. DataSource binds the component, design surface and
 * project, and UpdateData copies the component's values into the editors. Each editor's change
 * handler converts the picked color to the component's ColorType, stores it, shows the stored
 * value back in its button, redraws the design surface and tells the designer host the project
 * changed. A project language change re-reads the values, and RedrawAllContent relabels the panel
 * from a resource set chosen by UI language.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;

using DevExpress.XtraEditors;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component
{
	public class View_ComboBoxApparel : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{
        /// <summary>
        /// Base name prefix for the label resources; RedrawAllContent appends the current UI
        /// language to it to pick the resource set.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeComboBox.Resource.";

		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Vallera.DalmeRio.UI.ColorButtonEx TBColorBT;
		private Vallera.DalmeRio.UI.ColorButtonEx TFColorBT;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private Vallera.DalmeRio.UI.ColorButtonEx SBColorBT;
		private Vallera.DalmeRio.UI.ColorButtonEx SFColorBT;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.GroupControl ApperalGB;
        private Common.FontControl fontControl1;

		public View_ComboBoxApparel()
		{
			// 此為 Windows.Forms Form 設計工具支援所必須的呼叫
			InitializeComponent();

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
				// The project's event holds a reference to this panel, so the handler is removed
				// here as well as when the bound component changes.
				if (_project != null)
				{
					_project.LanguageChanged -= new System.EventHandler(this._project_LanguageChanged);
				}
			}
			base.Dispose( disposing );
		}

        #region 元件設計工具產生的程式碼
        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ApperalGB = new DevExpress.XtraEditors.GroupControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.TBColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.TFColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.SBColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.SFColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.fontControl1 = new Common.FontControl();
            ((System.ComponentModel.ISupportInitialize)(this.ApperalGB)).BeginInit();
            this.ApperalGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // ApperalGB
            // 
            this.ApperalGB.Controls.Add(this.labelControl5);
            this.ApperalGB.Controls.Add(this.TBColorBT);
            this.ApperalGB.Controls.Add(this.TFColorBT);
            this.ApperalGB.Controls.Add(this.labelControl3);
            this.ApperalGB.Controls.Add(this.labelControl4);
            this.ApperalGB.Controls.Add(this.SBColorBT);
            this.ApperalGB.Controls.Add(this.labelControl2);
            this.ApperalGB.Controls.Add(this.labelControl1);
            this.ApperalGB.Controls.Add(this.SFColorBT);
            this.ApperalGB.Controls.Add(this.fontControl1);
            this.ApperalGB.Location = new System.Drawing.Point(8, 8);
            this.ApperalGB.Name = "ApperalGB";
            this.ApperalGB.Size = new System.Drawing.Size(264, 192);
            this.ApperalGB.TabIndex = 78;
            this.ApperalGB.Text = "本文";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl5.Location = new System.Drawing.Point(16, 160);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(96, 21);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "Font";
            // 
            // TBColorBT
            // 
            this.TBColorBT.Location = new System.Drawing.Point(120, 64);
            this.TBColorBT.Name = "TBColorBT";
            this.TBColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.TBColorBT.Size = new System.Drawing.Size(128, 21);
            this.TBColorBT.TabIndex = 17;
            this.TBColorBT.OnColorChanged += new System.EventHandler(this.TBColorBT_OnColorChange);
            // 
            // TFColorBT
            // 
            this.TFColorBT.Location = new System.Drawing.Point(120, 32);
            this.TFColorBT.Name = "TFColorBT";
            this.TFColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.TFColorBT.Size = new System.Drawing.Size(128, 21);
            this.TFColorBT.TabIndex = 16;
            this.TFColorBT.OnColorChanged += new System.EventHandler(this.TFColorBT_OnColorChange);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl3.Location = new System.Drawing.Point(16, 64);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(96, 21);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Text Back Color";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl4.Location = new System.Drawing.Point(16, 32);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(96, 21);
            this.labelControl4.TabIndex = 1;
            this.labelControl4.Text = "Text Fore Color";
            // 
            // SBColorBT
            // 
            this.SBColorBT.Location = new System.Drawing.Point(120, 128);
            this.SBColorBT.Name = "SBColorBT";
            this.SBColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.SBColorBT.Size = new System.Drawing.Size(128, 21);
            this.SBColorBT.TabIndex = 17;
            this.SBColorBT.OnColorChanged += new System.EventHandler(this.SBColorBT_OnColorChange);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl2.Location = new System.Drawing.Point(16, 96);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(96, 21);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Select Fore Color";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl1.Location = new System.Drawing.Point(16, 128);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(96, 21);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Select Back Color";
            // 
            // SFColorBT
            // 
            this.SFColorBT.Location = new System.Drawing.Point(120, 96);
            this.SFColorBT.Name = "SFColorBT";
            this.SFColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.SFColorBT.Size = new System.Drawing.Size(128, 21);
            this.SFColorBT.TabIndex = 16;
            this.SFColorBT.OnColorChanged += new System.EventHandler(this.SFColorBT_OnColorChange);
            // 
            // fontControl1
            // 
            this.fontControl1.Location = new System.Drawing.Point(120, 160);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.fontControl1.Size = new System.Drawing.Size(128, 21);
            this.fontControl1.TabIndex = 85;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // View_ComboBoxApparel
            // 
            this.Controls.Add(this.ApperalGB);
            this.Name = "View_ComboBoxApparel";
            this.Size = new System.Drawing.Size(280, 208);
            ((System.ComponentModel.ISupportInitialize)(this.ApperalGB)).EndInit();
            this.ApperalGB.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		#region IAttributePanel 成員
        private BaseComponent _Component;
        private IDesignSurface _ds;
        private Vallera.DalmeRio.Project.IProject _project;
        /// <summary>
        /// Returns null while UpdateData is refreshing the editors.
        /// </summary>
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
        /// _Component is cleared around the refresh so that any color or font handler fired by
        /// setting an editor's value returns at once instead of writing that value back into the
        /// component.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent source = _Component;
            _Component = null;
            UpdateData(source);
            _Component = source;
        }
        /// <summary>
        /// Only binds the component; the editors are filled by UpdateData. _ds is replaced on every
        /// call, but the language subscription is swapped only when a different component arrives,
        /// so calling it again with the same component does not subscribe twice.
        /// </summary>
        public void DataSource(Vallera.DalmeRio.Project.IProject project, BaseComponent source,
            IDesignSurface ds)
        {
            _ds = ds;
            if (_Component != source)
            {
                _Component = source;
                if (_project != null)
                {
                    // A freshly built delegate still removes the earlier one, because delegates
                    // compare equal by target and method.
                    _project.LanguageChanged -= new System.EventHandler(this._project_LanguageChanged);
                }
                // When the new component has no designer host, no language subscription is made.
                if (source.DesignerHost != null)
                {
                    _project = source.DesignerHost.Project;
                    _project.LanguageChanged += new System.EventHandler(this._project_LanguageChanged);
                }
            }
        }
        #endregion

        /// <summary>
        /// Index into PropFonts.Fonts: the project's current language, or slot 0 when the component
        /// has no designer host.
        /// </summary>
        private int GetLanguageIndex(BaseComponent source)
        {
            if (source.DesignerHost != null)
            {
                return source.DesignerHost.Project.LangIndex;
            }
            return 0;
        }
		/// <summary>
		/// Returns without action on null; otherwise the source is used as an SF_RecipeComboBox.
		/// </summary>
		private void UpdateData(BaseComponent source)
		{
			if(source == null) return;

            SF_RecipeComboBox comboBox = source as SF_RecipeComboBox;
            int langIndex = GetLanguageIndex(source);
            TFColorBT.SelectColor = comboBox.PropComboBox.Text.ForeColor;
            TBColorBT.SelectColor = comboBox.PropComboBox.Text.BackColor;

            SFColorBT.SelectColor = comboBox.PropComboBox.ChoiceText.ForeColor;
            SBColorBT.SelectColor = comboBox.PropComboBox.ChoiceText.BackColor;

            // Shows only the font for the current language slot.
            fontControl1.SelectFont = comboBox.PropFonts.Fonts[langIndex];
        }

        private void TFColorBT_OnColorChange(object sender, System.EventArgs e)
        {
            if (_Component == null) return;
            SF_RecipeComboBox comboBox = _Component as SF_RecipeComboBox;
            // The picked color is passed through ColorConvert with the component's ColorType
            // before it is stored.
            comboBox.PropComboBox.Text.ForeColor = ImageProcess.ColorConvert(TFColorBT.SelectColor,
                _Component.ColorType);
            // Echoes the stored, converted color, so the button shows what the component will
            // actually draw.
            TFColorBT.SelectColor = comboBox.PropComboBox.Text.ForeColor;
            // The surface is redrawn before the designer host is notified; a component without a
            // host still redraws but raises no project change.
            _ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }
        private void TBColorBT_OnColorChange(object sender, System.EventArgs e)
        {
            if (_Component == null) return;
            SF_RecipeComboBox comboBox = _Component as SF_RecipeComboBox;

            // Same convert, store, echo, redraw and notify order as the fore color handler,
            // applied to the text background.
            comboBox.PropComboBox.Text.BackColor = ImageProcess.ColorConvert(TBColorBT.SelectColor,
                _Component.ColorType);
            TBColorBT.SelectColor = comboBox.PropComboBox.Text.BackColor;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }

        private void SFColorBT_OnColorChange(object sender, System.EventArgs e)
        {
            if (_Component == null) return;
            SF_RecipeComboBox comboBox = _Component as SF_RecipeComboBox;
            // Choice text is a separate appearance from Text; these two handlers write only its
            // colors.
            comboBox.PropComboBox.ChoiceText.ForeColor = ImageProcess.ColorConvert(SFColorBT.SelectColor,
                _Component.ColorType);
            SFColorBT.SelectColor = comboBox.PropComboBox.ChoiceText.ForeColor;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }
        private void SBColorBT_OnColorChange(object sender, System.EventArgs e)
        {
            if (_Component == null) return;
            SF_RecipeComboBox comboBox = _Component as SF_RecipeComboBox;
            comboBox.PropComboBox.ChoiceText.BackColor = ImageProcess.ColorConvert(SBColorBT.SelectColor,
                _Component.ColorType);
            SBColorBT.SelectColor = comboBox.PropComboBox.ChoiceText.BackColor;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }

        private void fontControl1_SelectFontChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;

            int langIndex = GetLanguageIndex(_Component);
            SF_RecipeComboBox comboBox = _Component as SF_RecipeComboBox;
            // Only the current language's slot changes; with langIndex 1, Fonts[1] is replaced and
            // the other slots keep their fonts.
            comboBox.PropFonts.Fonts[langIndex] = fontControl1.SelectFont;
            _ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
                _Component.DesignerHost.OnProjectChange();
        }

        #region Implement RedrawAllContent interface
        /// <summary>
        /// Re-reading on a language change makes the font editor show the newly selected language's
        /// font.
        /// </summary>
        private void _project_LanguageChanged(object sender, EventArgs e)
        {
            UpdateData();
        }
        
        public void RedrawAllContent()
        {
            Vallera.DalmeRio.Service.IPropertyService propertyService = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
            // The resource base name is the prefix plus the workbench UI language, loaded from
            // this control's assembly.
            string resxFile = ResourceSpace + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager resx = new
                System.Resources.ResourceManager(resxFile, base.GetType().Assembly);

            // Keys are looked up exactly as written, including the "Apperal" spelling, so renaming
            // a key here requires the same change in the resources.
            ApperalGB.Text = resx.GetString("Apperal");
            labelControl4.Text = resx.GetString("TextForeColor");
            labelControl3.Text = resx.GetString("TextBackColor");
            labelControl2.Text = resx.GetString("SelectForeColor");
            labelControl1.Text = resx.GetString("SelectBackColor");
            labelControl5.Text = resx.GetString("Font");
        }
        #endregion
    }
}
