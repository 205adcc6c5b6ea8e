/*
 * Appearance editor for a recipe text box on a design surface: its controls show and edit the
 * foreground and back colors, text alignment, per-language font and back transparency of the bound
 * SF_RecipeTextBox. DataSource binds the component, surface and project, and UpdateData then
 * copies the component's values into the controls. Each control's change handler writes its value
 * back to the component, redraws the surface and reports a project change. A project language
 * change reloads the controls, and RedrawAllContent relabels them from the resources for the
 * current UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using DalmeRio_UI;
using DalmeRio_UI.SF_AlignComboBox;

using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;


namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Appearance panel of the recipe text box.
	/// </summary>
	public class View_RecipeTextBoxApparel : DevExpress.XtraEditors.XtraUserControl,IAttributePanel,UI.IRedrawAllContent
	{
        /// <summary>
        /// Prefix of the resource base name; RedrawAllContent appends the workbench UI language to
        /// it to pick the resource set.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeTextBox.Resource.";


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private Vallera.DalmeRio.UI.ColorButtonEx BackCLB;
        private Vallera.DalmeRio.UI.ColorButtonEx ForeCLB;
        private SF_AlignComboBox AlignComboBox1;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private Common.FontControl fontControl1;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;

        /// <summary>
        /// Component being edited; while it is null every change handler returns at once, which
        /// UpdateData relies on.
        /// </summary>
        private BaseComponent _Component  = null;
        /// <summary>
        /// Surface redrawn after each edit; DataSource sets it on every call, even when the
        /// component is unchanged.
        /// </summary>
        private Design.IDesignSurface _ds = null;


        
        /// <summary>
        /// Project whose LanguageChanged event this panel is subscribed to; it is tracked so the
        /// handler can be detached when the source changes or the panel is disposed.
        /// </summary>
        private Project.IProject _project = null;
		public View_RecipeTextBoxApparel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Detached whether or not disposing is true, so the project no longer calls into a
            // disposed panel.
            if (_project != null)
            {
                _project.LanguageChanged -= _project_LanguageChanged;
                _project = null;
            }

			if( disposing )
			{
				if(components != null)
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
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.BackCLB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.ForeCLB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.AlignComboBox1 = new DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.fontControl1 = new Common.FontControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.BackCLB);
            this.groupControl1.Controls.Add(this.ForeCLB);
            this.groupControl1.Controls.Add(this.AlignComboBox1);
            this.groupControl1.Controls.Add(this.labelControl9);
            this.groupControl1.Controls.Add(this.fontControl1);
            this.groupControl1.Controls.Add(this.checkEdit1);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Location = new System.Drawing.Point(8, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(232, 192);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "外觀";
            // 
            // BackCLB
            // 
            this.BackCLB.Location = new System.Drawing.Point(88, 64);
            this.BackCLB.Name = "BackCLB";
            this.BackCLB.SelectColor = System.Drawing.SystemColors.Control;
            this.BackCLB.Size = new System.Drawing.Size(128, 21);
            this.BackCLB.TabIndex = 76;
            this.BackCLB.OnColorChanged += new System.EventHandler(this.BackCLB_OnColorChanged);
            // 
            // ForeCLB
            // 
            this.ForeCLB.Location = new System.Drawing.Point(88, 32);
            this.ForeCLB.Name = "ForeCLB";
            this.ForeCLB.SelectColor = System.Drawing.SystemColors.Control;
            this.ForeCLB.Size = new System.Drawing.Size(128, 21);
            this.ForeCLB.TabIndex = 75;
            this.ForeCLB.OnColorChanged += new System.EventHandler(this.ForeCLB_OnColorChanged);
            // 
            // AlignComboBox1
            // 
            this.AlignComboBox1.Location = new System.Drawing.Point(88, 96);
            this.AlignComboBox1.Name = "AlignComboBox1";
            this.AlignComboBox1.Size = new System.Drawing.Size(128, 21);
            this.AlignComboBox1.TabIndex = 74;
            this.AlignComboBox1.Value = System.Drawing.ContentAlignment.TopLeft;
            this.AlignComboBox1.ValueChanged += new System.EventHandler(this.AlignComboBox1_ValueChanged);
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl9.Location = new System.Drawing.Point(16, 96);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(64, 21);
            this.labelControl9.TabIndex = 73;
            this.labelControl9.Text = "Text Align";
            // 
            // fontControl1
            // 
            this.fontControl1.Location = new System.Drawing.Point(88, 128);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.fontControl1.Size = new System.Drawing.Size(128, 21);
            this.fontControl1.TabIndex = 72;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(88, 160);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.AutoHeight = false;
            this.checkEdit1.Properties.Caption = "Back Transparent";
            this.checkEdit1.Size = new System.Drawing.Size(128, 24);
            this.checkEdit1.TabIndex = 71;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl8.Location = new System.Drawing.Point(16, 64);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(64, 21);
            this.labelControl8.TabIndex = 70;
            this.labelControl8.Text = "Back Color";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl7.Location = new System.Drawing.Point(16, 32);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(64, 21);
            this.labelControl7.TabIndex = 69;
            this.labelControl7.Text = "前景色";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl6.Location = new System.Drawing.Point(16, 128);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(64, 21);
            this.labelControl6.TabIndex = 68;
            this.labelControl6.Text = "字型";
            // 
            // View_RecipeTextBoxApparel
            // 
            this.Controls.Add(this.groupControl1);
            this.Name = "View_RecipeTextBoxApparel";
            this.Size = new System.Drawing.Size(248, 208);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Component last bound through DataSource, or null before any binding.
        /// </summary>
        public BaseComponent Component
        {
            get
            {
                return _Component;
            }
        }

        public Design.IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }

        /// <summary>
        /// Clears _Component for the duration of the refresh, so setting the controls raises
        /// handlers that return early instead of writing the same values back, redrawing and
        /// flagging a project change. The field is restored afterwards.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent base_bak = _Component;
            _Component = null;
            UpdateData(base_bak);
            _Component = base_bak;
        }

        /// <summary>
        /// Only stores the binding and never fills the controls, so UpdateData must be called
        /// afterwards. Rebinding the same component only replaces the surface.
        /// </summary>
        public void DataSource(Project.IProject project, BaseComponent source, Design.IDesignSurface ds)
        {
            _ds = ds;
            if (this._Component != source)
            {
                this._Component = source;
                // A component without a designer host leaves the previous project subscription in
                // place.
                if (source.DesignerHost != null)
                {
                    if (_project != null)
                    {
                        _project.LanguageChanged -= _project_LanguageChanged;
                    }
                    _project = source.DesignerHost.Project;
                    _project.LanguageChanged += _project_LanguageChanged;
                }
            }
        }

        /// <summary>
        /// Picks the slot of PropFonts.Fonts for the project's current language, e.g. LangIndex 2
        /// selects Fonts[2]. Falls back to slot 0 when there is no designer host.
        /// </summary>
        private int GetLanguageIndex(BaseComponent source)
        {
            if (source.DesignerHost != null)
            {
                return source.DesignerHost.Project.LangIndex;
            }
            return 0;
        }

        private void UpdateData(BaseComponent source)
        {
            if (source == null) return;
            SF_RecipeTextBox s = source as SF_RecipeTextBox;
            int langIndex = GetLanguageIndex(source);

            // Stored colors are converted to the component's ColorType before display, so the
            // buttons show them as the component renders them.
            ForeCLB.SelectColor = ImageProcess.ColorConvert(s.PropTextColor.ForeColor, source.ColorType);
            BackCLB.SelectColor = ImageProcess.ColorConvert(s.PropTextColor.BackColor, source.ColorType);
            AlignComboBox1.Value = s.PropFonts.Align;
            fontControl1.SelectFont = s.PropFonts.Fonts[langIndex];
            checkEdit1.Checked = s.PropTextColor.BackTransparent;
        }

        private void ForeCLB_OnColorChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_RecipeTextBox source = _Component as SF_RecipeTextBox;

            // The picked color is converted to the component's ColorType and stored. The stored
            // result is then pushed back into the button so it matches what was kept.
            source.PropTextColor.ForeColor = ImageProcess.ColorConvert(ForeCLB.SelectColor, _Component.ColorType);
            ForeCLB.SelectColor = source.PropTextColor.ForeColor;
            _ds.RedrawContent(true);
            // Both the designer host and the project are checked for null, so each handler also
            // accepts a component that has no designer host.
            if (source.DesignerHost != null)
            {
                source.DesignerHost.OnProjectChange();
            }
        }

        private void BackCLB_OnColorChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_RecipeTextBox source = _Component as SF_RecipeTextBox;

            // Same conversion and write-back as the foreground color, applied to the back color.
            source.PropTextColor.BackColor = ImageProcess.ColorConvert(BackCLB.SelectColor, _Component.ColorType);
            BackCLB.SelectColor = source.PropTextColor.BackColor;
            _ds.RedrawContent(true);
            if (source.DesignerHost != null)
            {
                source.DesignerHost.OnProjectChange();
            }
        }

        private void AlignComboBox1_ValueChanged(object sender, System.EventArgs e)
        {
            if (_Component == null) return;
            SF_RecipeTextBox source = _Component as SF_RecipeTextBox;

            source.PropFonts.Align = AlignComboBox1.Value;
            _ds.RedrawContent(true);
            if (source.DesignerHost != null)
            {
                source.DesignerHost.OnProjectChange();
            }
        }

        private void fontControl1_SelectFontChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_RecipeTextBox source = _Component as SF_RecipeTextBox;
            int langIndex = GetLanguageIndex(source);
            // Only the current language's font slot is replaced; fonts for other languages stay as
            // they were.
            source.PropFonts.Fonts[langIndex] = fontControl1.SelectFont;
            _ds.RedrawContent(true);
            if (source.DesignerHost != null)
            {
                source.DesignerHost.OnProjectChange();
            }
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_RecipeTextBox source = _Component as SF_RecipeTextBox;

            // Changing transparency leaves BackColor untouched, so the stored color comes back
            // when the box is unchecked.
            source.PropTextColor.BackTransparent = checkEdit1.Checked;
            _ds.RedrawContent(true);
            if (source.DesignerHost != null)
            {
                source.DesignerHost.OnProjectChange();
            }
        }

        /// <summary>
        /// The font control shows one language slot, so after a language switch the controls are
        /// reloaded to show the new language's font.
        /// </summary>
        void _project_LanguageChanged(object sender, EventArgs e)
        {
            UpdateData();
        }


        public void RedrawAllContent()
        {
            Service.IPropertyService p = (Service.IPropertyService)Service.ServiceManager.GetService("PropertyService");
            // A missing resource set for this base name makes GetString throw
            // MissingManifestResourceException.
            string Resource = ResourceSpace + Service.ServiceManager.WorkbenchService.UiLanguage;

            System.Resources.ResourceManager resource = new System.Resources.ResourceManager(Resource, this.GetType().Assembly);
            groupControl1.Text = resource.GetString("Apparel");
            labelControl7.Text = resource.GetString("ForeColor");
            labelControl8.Text = resource.GetString("BackColor");
            labelControl9.Text = resource.GetString("Align");
            labelControl6.Text = resource.GetString("Font");
            checkEdit1.Text = resource.GetString("Transparent");
        }
	}
}
