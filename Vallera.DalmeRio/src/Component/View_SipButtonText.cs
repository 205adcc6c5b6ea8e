/*
 * Provides a property panel for editing a button component's text in its Off and On states, along
 * with one alignment and a per-language font. DataSource must run first: it looks up the
 * component's PropOffText, PropOnText and PropFonts properties by name and keeps them. UpdateData
 * then fills the controls from those properties for the project's current language. Each change
 * handler writes into the shared property objects, redraws the design surface and marks the
 * project unsaved. The arrow buttons copy one state's text settings onto the other.
 */
namespace Vallera.DalmeRio.Component {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Vallera.DalmeRio.Design;
	using Vallera.DalmeRio.Property;
	using Vallera.DalmeRio.Project;
	using System.Resources;
	using Vallera.DalmeRio.Service;
	using Vallera.DalmeRio.UI;

	public class View_SipButtonText : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent , IAttributePanel , INotifyLanguageChanged
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.FontDialog fontDialog1;
		/// <summary>
		/// Off-state text properties of the bound component; every handler writes straight into
		/// this object.
		/// </summary>
		private Vallera.DalmeRio.Property.Prop_Text _OffText;
		private Vallera.DalmeRio.Property.Prop_Text _OnText;
		private DevExpress.XtraEditors.LabelControl label5;
		private Common.FontControl fontControl1;
		private DevExpress.XtraEditors.LabelControl label4;
		private DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox sF_AlignComboBox1;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private Vallera.DalmeRio.UI.ColorButtonEx colorButton1;
		private DevExpress.XtraEditors.LabelControl label3;
		private DevExpress.XtraEditors.MemoEdit textBox1;
		private DevExpress.XtraEditors.GroupControl groupBox2;
		private DevExpress.XtraEditors.MemoEdit textBox2;
		private Vallera.DalmeRio.UI.ColorButtonEx colorButton4;
		private DevExpress.XtraEditors.LabelControl label6;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		/// <summary>
		/// Holds one font per language in Fonts and a single Align value shared by all languages.
		/// </summary>
		private Vallera.DalmeRio.Property.Prop_MultiFont _Fonts;
		private BaseComponent _component;
		private Vallera.DalmeRio.Design.IDesignSurface _ds;

		public View_SipButtonText()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region 元件程式碼

		private void InitializeComponent()
		{
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.fontControl1 = new Common.FontControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.sF_AlignComboBox1 = new DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.textBox1 = new DevExpress.XtraEditors.MemoEdit();
            this.colorButton1 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.textBox2 = new DevExpress.XtraEditors.MemoEdit();
            this.colorButton4 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Appearance.Options.UseTextOptions = true;
            this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label5.Location = new System.Drawing.Point(8, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 24);
            this.label5.TabIndex = 22;
            this.label5.Text = "Font";
            // 
            // fontControl1
            // 
            this.fontControl1.Location = new System.Drawing.Point(48, 8);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.fontControl1.Size = new System.Drawing.Size(168, 22);
            this.fontControl1.TabIndex = 23;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label4.Location = new System.Drawing.Point(224, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 24);
            this.label4.TabIndex = 24;
            this.label4.Text = "對齊";
            // 
            // sF_AlignComboBox1
            // 
            this.sF_AlignComboBox1.Location = new System.Drawing.Point(296, 8);
            this.sF_AlignComboBox1.Name = "sF_AlignComboBox1";
            this.sF_AlignComboBox1.Size = new System.Drawing.Size(136, 22);
            this.sF_AlignComboBox1.TabIndex = 25;
            this.sF_AlignComboBox1.Value = System.Drawing.ContentAlignment.TopLeft;
            this.sF_AlignComboBox1.ValueChanged += new System.EventHandler(this.sF_AlignComboBox1_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.colorButton1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(8, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(208, 176);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.Text = "Off";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(16, 64);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(176, 96);
            this.textBox1.TabIndex = 25;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // colorButton1
            // 
            this.colorButton1.Location = new System.Drawing.Point(80, 32);
            this.colorButton1.Name = "colorButton1";
            this.colorButton1.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton1.Size = new System.Drawing.Size(112, 24);
            this.colorButton1.TabIndex = 24;
            this.colorButton1.OnColorChanged += new System.EventHandler(this.colorButton1_OnColorChange);
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label3.Location = new System.Drawing.Point(16, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 24);
            this.label3.TabIndex = 23;
            this.label3.Text = "文字色彩";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Controls.Add(this.colorButton4);
            this.groupBox2.Location = new System.Drawing.Point(256, 40);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(208, 176);
            this.groupBox2.TabIndex = 27;
            this.groupBox2.Text = "On";
            // 
            // label6
            // 
            this.label6.Appearance.Options.UseTextOptions = true;
            this.label6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label6.Location = new System.Drawing.Point(16, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 24);
            this.label6.TabIndex = 26;
            this.label6.Text = "文字色彩";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(16, 64);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(176, 96);
            this.textBox2.TabIndex = 25;
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // colorButton4
            // 
            this.colorButton4.Location = new System.Drawing.Point(80, 32);
            this.colorButton4.Name = "colorButton4";
            this.colorButton4.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton4.Size = new System.Drawing.Size(112, 24);
            this.colorButton4.TabIndex = 24;
            this.colorButton4.OnColorChanged += new System.EventHandler(this.colorButton4_OnColorChange);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(216, 88);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(40, 24);
            this.simpleButton1.TabIndex = 28;
            this.simpleButton1.Text = "->";
            this.simpleButton1.ToolTip = "Copy";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(216, 136);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(40, 24);
            this.simpleButton2.TabIndex = 29;
            this.simpleButton2.Text = "<-";
            this.simpleButton2.ToolTip = "Copy";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // View_ButtonText
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.sF_AlignComboBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.fontControl1);
            this.Controls.Add(this.label5);
            this.Name = "View_ButtonText";
            this.Size = new System.Drawing.Size(472, 224);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBox2.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reads only the cached property objects, not source itself, so DataSource must already
		/// have bound them. Text and font come from the current language's entry, while alignment
		/// and both colors have no per-language entry.
		/// </summary>
		private void InternalUpdate(BaseComponent source)
		{
			if(source == null)
				return;

			int langIndex = this.GetLanguageIndex(source);

			this.sF_AlignComboBox1.Value= this._Fonts.Align;
			this.colorButton1.SelectColor = this._OffText.ForeColor;
			this.colorButton4.SelectColor = this._OnText.ForeColor;
			this.textBox1.Text = this._OffText.Text[langIndex];
			this.textBox2.Text = this._OnText.Text[langIndex];
            this.fontControl1.SelectFont = this._Fonts.Fonts[langIndex];
		}

		/// <summary>
		/// Relabels the controls from a resource set named after the current UI language; both
		/// color labels use the TextColor key.
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string resource = "Vallera.DalmeRio.Component.SF_BSipButton.Resource." + ServiceManager.WorkbenchService.UiLanguage;

			ResourceManager resManager = new ResourceManager(resource,GetType().Assembly);
			this.label5.Text = resManager.GetString("Font");
			this.label4.Text = resManager.GetString("TextAlign");
			this.label3.Text = resManager.GetString("TextColor");
			this.label6.Text = resManager.GetString("TextColor");
		}

		public BaseComponent Component
		{
			get
			{
				return this._component;
			}
		}

		public IDesignSurface ds
		{
			get
			{
				return this._ds;
			}
		}

		/// <summary>
		/// Clearing _component while the controls are set makes every change handler return early,
		/// so a refresh writes nothing back and leaves the project's saved flag alone.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent tempSource = this._component;
			this._component = null;
			this.InternalUpdate(tempSource);
			this._component = tempSource;
		}

		/// <summary>
		/// Each lookup asks for a property by name and type. A missing one throws with the
		/// component's type name in the message, so binding the wrong kind of component fails here.
		/// This method does not fill the controls; UpdateData must follow.
		/// </summary>
		public void DataSource(IProject project,BaseComponent source,Vallera.DalmeRio.Design.IDesignSurface ds)
		{
			this._ds = ds;
			this._component = source;
			this._OffText = (Prop_Text)source.GetProperty("PropOffText",typeof(Prop_Text));
			this._OnText = (Prop_Text)source.GetProperty("PropOnText",typeof(Prop_Text));
			this._Fonts = (Prop_MultiFont)source.GetProperty("PropFonts",typeof(Prop_MultiFont));

			if(this._OffText==null)
				throw new Exception(source.GetType().ToString()+ " 無PropOffText屬性");
			if(this._OnText==null)
				throw new Exception(source.GetType().ToString()+ " 無PropOnText屬性");
			if(this._Fonts==null)
				throw new Exception(source.GetType().ToString()+ " 無PropFonts屬性");
		}

		private void colorButton1_OnColorChange(object sender, System.EventArgs e)
		{
			if(this._component==null)
				return;
			
			// The picked color is converted to the component's color type and then pushed back
			// into the button, so the button shows the stored value rather than the raw pick.
			this._OffText.ForeColor = ImageProcess.ColorConvert(this.colorButton1.SelectColor,this.Component.ColorType);
			this.colorButton1.SelectColor = this._OffText.ForeColor;
			this._ds.RedrawContent(true);
			if (this._component.DesignerHost.Project != null)
			{
				this._component.DesignerHost.Project.ProjectSaved =false;
			}

		}

		private void colorButton4_OnColorChange(object sender, System.EventArgs e)
		{
			if(this._component==null)
				return;

			this._OnText.ForeColor = ImageProcess.ColorConvert(this.colorButton4.SelectColor,this.Component.ColorType);
			this.colorButton4.SelectColor = this._OnText.ForeColor;
			this._ds.RedrawContent(true);

			if (this._component.DesignerHost.Project != null)
			{
				this._component.DesignerHost.Project.ProjectSaved =false;
			}
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			if(this._component==null)
				return;

			int langIndex = this.GetLanguageIndex(this._component);
			// Writes only the current language's slot and leaves the Off text of other languages
			// untouched.
			this._OffText.Text[langIndex] = this.textBox1.Text;
			this._ds.RedrawContent(true);

			if (this._component.DesignerHost.Project != null)
			{
				this._component.DesignerHost.Project.ProjectSaved =false;
			}

		}

		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
			if(this._component==null)
				return;

			int langIndex = this.GetLanguageIndex(this._component);
			this._OnText.Text[langIndex] = this.textBox2.Text;
			this._ds.RedrawContent(true);

			if (this._component.DesignerHost.Project != null)
			{
				this._component.DesignerHost.Project.ProjectSaved =false;
			}
		}

		private void sF_AlignComboBox1_ValueChanged(object sender, System.EventArgs e)
		{
			if(this._component==null)
				return;

			int langIndex = this.GetLanguageIndex(this._component);
			// Alignment is a single value on the font property, so a change applies to every
			// language.
			this._Fonts.Align = this.sF_AlignComboBox1.Value;
			this._ds.RedrawContent(true);
			if (this._component.DesignerHost.Project != null)
			{
				this._component.DesignerHost.Project.ProjectSaved =false;
			}
		}

		/// <summary>
		/// The passed index is not used; UpdateData reads the index again from the component's
		/// project through GetLanguageIndex.
		/// </summary>
		public void OnLanguageChanged(int langIndex)
		{
			this.UpdateData();		
		}

		private void fontControl1_SelectFontChanged(object sender, EventArgs e)
		{
			if(this._component==null)
				return;

			int langIndex = this.GetLanguageIndex(this._component);
            this._Fonts.Fonts[langIndex] = this.fontControl1.SelectFont;
			this._ds.RedrawContent(true);
			if (this._component.DesignerHost.Project != null)
			{
				this._component.DesignerHost.Project.ProjectSaved =false;
			}
		}

		/// <summary>
		/// Falls back to 0 when the component has no designer host or the host has no project, so
		/// text and font edits then go to the first language entry.
		/// </summary>
		private int GetLanguageIndex(BaseComponent component)
		{
			int langIndex = 0;
			if (component.DesignerHost != null)
			{
				if (component.DesignerHost.Project != null)
					langIndex = component.DesignerHost.Project.LangIndex;
			}
			return langIndex;
		}

		/// <summary>
		/// Copies the Off state onto the On state. Colors and background transparency are copied
		/// whole, but text only for the current language: with LangIndex 2, only Text[2] is copied.
		/// UpdateData then shows the copied values in the On controls.
		/// </summary>
		private void simpleButton1_Click(object sender, EventArgs e)
		{
			if (this._component == null)
				return;
			int langIndex = this.GetLanguageIndex(this._component);

			this._OnText.ForeColor = this._OffText.ForeColor;
			this._OnText.BackColor = this._OffText.BackColor;
			this._OnText.BackTransparent = this._OffText.BackTransparent;
			this._OnText.Text[langIndex] = this._OffText.Text[langIndex];

			this._ds.RedrawContent(true);
			if (this._component.DesignerHost.Project != null)
			{
				this._component.DesignerHost.Project.ProjectSaved = false;
			}

			this.UpdateData();
		}

		/// <summary>
		/// Mirrors the copy above, from the On state onto the Off state.
		/// </summary>
		private void simpleButton2_Click(object sender, EventArgs e)
		{
			if (this._component == null)
				return;
			int langIndex = this.GetLanguageIndex(this._component);

			this._OffText.ForeColor = this._OnText.ForeColor;
			this._OffText.BackColor = this._OnText.BackColor;
			this._OffText.BackTransparent = this._OnText.BackTransparent;
			this._OffText.Text[langIndex] = this._OnText.Text[langIndex];

			this._ds.RedrawContent(true);
			if (this._component.DesignerHost.Project != null)
			{
				this._component.DesignerHost.Project.ProjectSaved = false;
			}

			this.UpdateData();
		}
  }
}
