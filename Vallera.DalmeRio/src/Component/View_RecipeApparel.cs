/*
 * Designer property panel for a recipe view component, with editors for column widths, the font,
 * text colors and selection colors. DataSource attaches the component and the design surface, and
 * subscribes to the project's LanguageChanged event. UpdateData copies the component's values into
 * the editors. Each editor's change event writes its value back to the component, redraws the
 * design surface and, when the component has a host, reports a project change. RedrawAllContent
 * reloads the captions from a resource set chosen by the UI language.
 */
namespace Vallera.DalmeRio.Component 
{
	using System;
	using System.Drawing;
	using System.Resources;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Vallera.DalmeRio.UI;
	using Vallera.DalmeRio.Service;
  using Vallera.DalmeRio.Design;
  using Vallera.DalmeRio.Project;
	using Vallera.DalmeRio.Component;
  
  /// <summary>
  /// View_RecipeApparel ªºÂ£­±±¨î¶µ¡C
  /// </summary>
  public class View_RecipeApparel : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, Vallera.DalmeRio.UI.IRedrawAllContent
  {
		#region ArgCalculate
		/// <summary>
		/// Base resource name. RedrawAllContent appends the current UI language to it.
		/// </summary>
		const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeView.Resource.";
		#endregion
    /// <summary>
    /// ¥²»Ý­nªº³]­p¬ÛÃö¤Á¤À¼Æ¾Ú¡C
    /// </summary>
    private System.ComponentModel.Container components;

    private DevExpress.XtraEditors.GroupControl ChoiceGB;
    private Vallera.DalmeRio.UI.ColorButtonEx SBColorBT;
    private Vallera.DalmeRio.UI.ColorButtonEx SFColorBT;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.GroupControl MainGB;
    private Vallera.DalmeRio.UI.ColorButtonEx TBColorBT;
    private Vallera.DalmeRio.UI.ColorButtonEx TFColorBT;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.LabelControl labelControl9;
    private DevExpress.XtraEditors.SpinEdit DataNUD;
    private DevExpress.XtraEditors.SpinEdit TitleNUD;
    private DevExpress.XtraEditors.LabelControl labelControl5;
    private DevExpress.XtraEditors.LabelControl labelControl6;
    private DevExpress.XtraEditors.GroupControl ColumnGB;
    private Common.FontControl fontControl1;
	/// <summary>
	/// The component being edited. While it is null, every change handler returns at once and
	/// writes nothing.
	/// </summary>
	private BaseComponent _Component;
	/// <summary>
	/// Design surface supplied by DataSource. Each change handler redraws it.
	/// </summary>
	private IDesignSurface _ds;
	/// <summary>
	/// Project whose LanguageChanged event this panel listens to. It is kept so the handler can be
	/// removed later.
	/// </summary>
	private IProject _project;

		#region ²£¥Í¤§¤u¨ã²Õ¥Nºt
    /// <summary>
    /// .ctor
    /// </summary>
    public View_RecipeApparel()
    {
      //
      // Windows Form ³]­p¤u¨ãÀÇ¤¤©ó¨é½I¥s¡C
      //
      InitializeComponent();
    }
		#endregion

		#region ²M°£ªº¤u§@¶µ
    /// <summary>
    /// ²M°£¥ô¦ó¥Î¨ìªº¸ê·½¡C
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
        // Unsubscribing lets the project stop holding a reference to this panel through its event.
        if(_project != null)
        {
          _project.LanguageChanged -= new EventHandler(_project_LanguageChanged);
          _project = null;
        }
      }
			base.Dispose(disposing);
	}
		#endregion 

	#region Component Designer generated code
    /// <summary>
    /// ³]­pÀ£¤O¤¤©Ò»Ý­nªº¤u§@¶µ - ¤£­n­×§ï
    /// ¥H¤U¤èªk¤º®e
    /// </summary>
    private void InitializeComponent()
    {
			this.ChoiceGB = new DevExpress.XtraEditors.GroupControl();
			this.SBColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.SFColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.MainGB = new DevExpress.XtraEditors.GroupControl();
			this.TBColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.TFColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.ColumnGB = new DevExpress.XtraEditors.GroupControl();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.DataNUD = new DevExpress.XtraEditors.SpinEdit();
			this.TitleNUD = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.fontControl1 = new Common.FontControl();
			((System.ComponentModel.ISupportInitialize)(this.ChoiceGB)).BeginInit();
			this.ChoiceGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MainGB)).BeginInit();
			this.MainGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ColumnGB)).BeginInit();
			this.ColumnGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TitleNUD.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// ChoiceGB
			// 
			this.ChoiceGB.Controls.Add(this.SBColorBT);
			this.ChoiceGB.Controls.Add(this.SFColorBT);
			this.ChoiceGB.Controls.Add(this.labelControl1);
			this.ChoiceGB.Controls.Add(this.labelControl2);
			this.ChoiceGB.Location = new System.Drawing.Point(448, 8);
			this.ChoiceGB.Name = "ChoiceGB";
			this.ChoiceGB.Size = new System.Drawing.Size(200, 128);
			this.ChoiceGB.TabIndex = 75;
			this.ChoiceGB.Text = "選取";
			// 
			// SBColorBT
			// 
			this.SBColorBT.Location = new System.Drawing.Point(80, 88);
			this.SBColorBT.Name = "SBColorBT";
			this.SBColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.SBColorBT.Size = new System.Drawing.Size(104, 21);
			this.SBColorBT.TabIndex = 17;
			this.SBColorBT.OnColorChanged += new System.EventHandler(this.SBColorBT_OnColorChange);
			// 
			// SFColorBT
			// 
			this.SFColorBT.Location = new System.Drawing.Point(80, 40);
			this.SFColorBT.Name = "SFColorBT";
			this.SFColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.SFColorBT.Size = new System.Drawing.Size(104, 21);
			this.SFColorBT.TabIndex = 16;
			this.SFColorBT.OnColorChanged += new System.EventHandler(this.SFColorBT_OnColorChange);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(16, 88);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(64, 21);
			this.labelControl1.TabIndex = 2;
			this.labelControl1.Text = "Back Color";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Location = new System.Drawing.Point(16, 40);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(64, 21);
			this.labelControl2.TabIndex = 1;
			this.labelControl2.Text = "Fore Color";
			// 
			// MainGB
			// 
			this.MainGB.Controls.Add(this.TBColorBT);
			this.MainGB.Controls.Add(this.TFColorBT);
			this.MainGB.Controls.Add(this.labelControl3);
			this.MainGB.Controls.Add(this.labelControl4);
			this.MainGB.Location = new System.Drawing.Point(240, 8);
			this.MainGB.Name = "MainGB";
			this.MainGB.Size = new System.Drawing.Size(200, 128);
			this.MainGB.TabIndex = 74;
			this.MainGB.Text = "本文";
			// 
			// TBColorBT
			// 
			this.TBColorBT.Location = new System.Drawing.Point(80, 88);
			this.TBColorBT.Name = "TBColorBT";
			this.TBColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.TBColorBT.Size = new System.Drawing.Size(104, 21);
			this.TBColorBT.TabIndex = 17;
			this.TBColorBT.OnColorChanged += new System.EventHandler(this.TBColorBT_OnColorChange);
			// 
			// TFColorBT
			// 
			this.TFColorBT.Location = new System.Drawing.Point(80, 40);
			this.TFColorBT.Name = "TFColorBT";
			this.TFColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.TFColorBT.Size = new System.Drawing.Size(104, 21);
			this.TFColorBT.TabIndex = 16;
			this.TFColorBT.OnColorChanged += new System.EventHandler(this.TFColorBT_OnColorChange);
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl3.Location = new System.Drawing.Point(16, 88);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(64, 21);
			this.labelControl3.TabIndex = 2;
			this.labelControl3.Text = "Back Color";
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl4.Location = new System.Drawing.Point(16, 40);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(64, 21);
			this.labelControl4.TabIndex = 1;
			this.labelControl4.Text = "Fore Color";
			// 
			// ColumnGB
			// 
			this.ColumnGB.Controls.Add(this.labelControl9);
			this.ColumnGB.Controls.Add(this.DataNUD);
			this.ColumnGB.Controls.Add(this.TitleNUD);
			this.ColumnGB.Controls.Add(this.labelControl5);
			this.ColumnGB.Controls.Add(this.labelControl6);
			this.ColumnGB.Controls.Add(this.fontControl1);
			this.ColumnGB.Location = new System.Drawing.Point(8, 8);
			this.ColumnGB.Name = "ColumnGB";
			this.ColumnGB.Size = new System.Drawing.Size(224, 128);
			this.ColumnGB.TabIndex = 76;
			this.ColumnGB.Text = "欄位";
			// 
			// labelControl9
			// 
			this.labelControl9.Appearance.Options.UseTextOptions = true;
			this.labelControl9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl9.Location = new System.Drawing.Point(16, 96);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(72, 21);
			this.labelControl9.TabIndex = 91;
			this.labelControl9.Text = "字型";
			// 
			// DataNUD
			// 
			this.DataNUD.EditValue = new decimal(new int[] {
                                                       0,
                                                       0,
                                                       0,
                                                       0});
			this.DataNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.DataNUD.Location = new System.Drawing.Point(88, 64);
			this.DataNUD.Name = "DataNUD";
			this.DataNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.DataNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.DataNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.DataNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.DataNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.DataNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.DataNUD.Properties.AutoHeight = false;
			this.DataNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                        new DevExpress.XtraEditors.Controls.EditorButton()});
			this.DataNUD.Properties.Mask.EditMask = "d";
			this.DataNUD.Size = new System.Drawing.Size(120, 21);
			this.DataNUD.TabIndex = 89;
			this.DataNUD.ValueChanged += new System.EventHandler(this.DataNUD_ValueChanged);
			// 
			// TitleNUD
			// 
			this.TitleNUD.EditValue = new decimal(new int[] {
                                                        0,
                                                        0,
                                                        0,
                                                        0});
			this.TitleNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.TitleNUD.Location = new System.Drawing.Point(88, 32);
			this.TitleNUD.Name = "TitleNUD";
			this.TitleNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.TitleNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.TitleNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.TitleNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.TitleNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.TitleNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.TitleNUD.Properties.AutoHeight = false;
			this.TitleNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                       new DevExpress.XtraEditors.Controls.EditorButton()});
			this.TitleNUD.Properties.Mask.EditMask = "d";
			this.TitleNUD.Size = new System.Drawing.Size(120, 21);
			this.TitleNUD.TabIndex = 88;
			this.TitleNUD.ValueChanged += new System.EventHandler(this.TitleNUD_ValueChanged);
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl5.Location = new System.Drawing.Point(16, 64);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(72, 21);
			this.labelControl5.TabIndex = 87;
			this.labelControl5.Text = "Data Width";
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Options.UseTextOptions = true;
			this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl6.Location = new System.Drawing.Point(16, 32);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(72, 21);
			this.labelControl6.TabIndex = 86;
			this.labelControl6.Text = "Title Width";
			// 
			// fontControl1
			// 
			this.fontControl1.Location = new System.Drawing.Point(88, 96);
			this.fontControl1.Name = "fontControl1";
			this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
			this.fontControl1.Size = new System.Drawing.Size(120, 21);
			this.fontControl1.TabIndex = 90;
			this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
			// 
			// View_RecipeApparel
			// 
			this.Controls.Add(this.ColumnGB);
			this.Controls.Add(this.ChoiceGB);
			this.Controls.Add(this.MainGB);
			this.Name = "View_RecipeApparel";
			this.Size = new System.Drawing.Size(656, 144);
			((System.ComponentModel.ISupportInitialize)(this.ChoiceGB)).EndInit();
			this.ChoiceGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MainGB)).EndInit();
			this.MainGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ColumnGB)).EndInit();
			this.ColumnGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DataNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TitleNUD.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	#region Public Route
		/// <summary>ç³å¥ç¨</summary>
		public BaseComponent Component 
		{
			get {return _Component;}
		}
		/// <summary>æ´æ°</summary>
		public void UpdateData()
		{
			// The component is cleared while the editors are filled, so the change events raised
			// by setting their values return early instead of writing back and redrawing. It is
			// restored afterwards.
			BaseComponent c = _Component;
			_Component = null;
			UpdateData(c);
			_Component = c;
		}
		/// <summary>è®æ´æ°æ¾å·¥ä½ç¯å¢</summary>
    
    public IDesignSurface ds
    {
      get{ return _ds; }
    }

    /// <summary>è¨­å®å¥ç¨</summary>
    /// <param name="project"></param>
    /// <param name="source"></param>
    /// <param name="ds"></param>
    public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
    {
      // The surface is replaced on every call, even when the component is the same one.
      _ds = ds;
		// Reattaching the same component changes nothing else. This method does not fill the
		// editors; UpdateData does that.
		if(_Component != source)
		{
			_Component = source;
			// The old subscription is removed before a new project is taken, so only one
			// subscription is held at a time.
			if (_project != null)
			{
				_project.LanguageChanged -= new EventHandler(_project_LanguageChanged);
				_project = null;
			}
			if (source.DesignerHost != null)
			{
				_project = source.DesignerHost.Project;
				// The handler is added each time a new component with a host is attached; the
				// previous subscription is removed first, so only one is held at a time.
				_project.LanguageChanged += new EventHandler(_project_LanguageChanged);
			}
		}
	}

		/// <summary>
		/// Uses the hosting project's LangIndex, or 0 when the component has no host.
		/// </summary>
		private int GetLanguageIndex(BaseComponent source)
		{
			if (source.DesignerHost != null)
			{
				return source.DesignerHost.Project.LangIndex;
			}

			return 0;
		}
	#endregion
	#region UpdateData
		/// <summary>
		/// Copies the component's values into the editors. A null component leaves them unchanged.
		/// </summary>
		void UpdateData(BaseComponent source)
		{
			if(source == null)
				return;
			SF_RecipeView Recipe = source as SF_RecipeView;
			int index = GetLanguageIndex(source);

			// The maximum is raised to int.MaxValue before the value is set, so any stored width
			// is within the editor's range.
			TitleNUD.Properties.MaxValue = (decimal)int.MaxValue;
			TitleNUD.Value = (decimal)Recipe.PropRecipeView.ColumnTitleWidth;
			DataNUD.Properties.MaxValue = (decimal)int.MaxValue;
			DataNUD.Value = (decimal)Recipe.PropRecipeView.ColumnValueWidth;
			// Shows the font for the current language. With LangIndex 2, Fonts[2] is shown.
			fontControl1.SelectFont = Recipe.PropFonts.Fonts[index];
			TBColorBT.SelectColor = Recipe.PropRecipeView.TextColor.BackColor;
			TFColorBT.SelectColor = Recipe.PropRecipeView.TextColor.ForeColor;
			SBColorBT.SelectColor = Recipe.PropRecipeView.SelectColor.BackColor;
			SFColorBT.SelectColor = Recipe.PropRecipeView.SelectColor.ForeColor;
		}
	#endregion
	#region Event
	#region Data Bound
		private void TitleNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null)
				return;

			SF_RecipeView View = _Component as SF_RecipeView;
			// The editor's mask is "d", so the value is whole and converts directly to an int
			// width.
			View.PropRecipeView.ColumnTitleWidth = Convert.ToInt32(TitleNUD.Value);
			_ds.RedrawContent(true);
			// A component attached without a host has no project to mark.
			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}
		}

		private void DataNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null)
				return;

			SF_RecipeView View = _Component as SF_RecipeView;

			View.PropRecipeView.ColumnValueWidth = Convert.ToInt32(DataNUD.Value);
			_ds.RedrawContent(true);

			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}
		}

		private void fontControl1_SelectFontChanged(object sender, System.EventArgs e)
		{
			if(_Component == null)
				return;

			SF_RecipeView View = _Component as SF_RecipeView;
			int index = GetLanguageIndex(_Component);
			// Only the font slot for the current language is replaced; the fonts for other
			// languages keep their values.
			View.PropFonts.Fonts[index] = fontControl1.SelectFont;
			_ds.RedrawContent(true);
			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}
		}

		private void TFColorBT_OnColorChange(object sender, System.EventArgs e)
		{
			if(_Component == null)
				return;

			SF_RecipeView View = _Component as SF_RecipeView;
			// The picked color is converted for the component's color type and then shown on the
			// button again, so the button displays the stored color rather than the raw pick.
			View.PropRecipeView.TextColor.ForeColor = ImageProcess.ColorConvert(TFColorBT.SelectColor, _Component.ColorType);
			this.TFColorBT.SelectColor = View.PropRecipeView.TextColor.ForeColor;

			_ds.RedrawContent(true);
			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}
		}

		private void TBColorBT_OnColorChange(object sender, System.EventArgs e)
		{
			if(_Component == null)
				return;

			SF_RecipeView View = _Component as SF_RecipeView;
			// The same convert-and-show-back step as the fore color, applied to the text back
			// color.
			View.PropRecipeView.TextColor.BackColor = ImageProcess.ColorConvert(TBColorBT.SelectColor, _Component.ColorType);
			this.TBColorBT.SelectColor = View.PropRecipeView.TextColor.BackColor;

			_ds.RedrawContent(true);
			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}
		}

		private void SFColorBT_OnColorChange(object sender, System.EventArgs e)
		{
			if(_Component == null)
				return;


			SF_RecipeView View = _Component as SF_RecipeView;
			// Selection colors follow the same convert-and-show-back step as the text colors.
			View.PropRecipeView.SelectColor.ForeColor = ImageProcess.ColorConvert(SFColorBT.SelectColor, _Component.ColorType);
			this.SFColorBT.SelectColor = View.PropRecipeView.SelectColor.ForeColor;

			_ds.RedrawContent(true);

			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}
		}

		private void SBColorBT_OnColorChange(object sender, System.EventArgs e)
		{
			if(_Component == null)
				return;

			SF_RecipeView View = _Component as SF_RecipeView;
			View.PropRecipeView.SelectColor.BackColor = ImageProcess.ColorConvert(SBColorBT.SelectColor, _Component.ColorType);
			this.SBColorBT.SelectColor = View.PropRecipeView.SelectColor.BackColor;

			_ds.RedrawContent(true);

			if (_Component.DesignerHost != null)
			{
				_Component.DesignerHost.OnProjectChange();
			}
		}
		/// <summary>
		/// A language change re-fills the editors, so the font editor shows the slot for the new
		/// language index.
		/// </summary>
		private void _project_LanguageChanged(object sender, EventArgs e)
		{

			this.UpdateData();
		}
		#endregion
    #endregion

#region Interface Title
    /* Interface Title */
    public void RedrawAllContent()
    {
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			// The resource set name is the base name plus the UI language string.
			string res_name = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager resources = new ResourceManager(res_name, this.GetType().Assembly);

			ColumnGB.Text = resources.GetString("Column");
			MainGB.Text = resources.GetString("Main");
			ChoiceGB.Text = resources.GetString("Select");
			labelControl6.Text = resources.GetString("ColumnLB1");
			labelControl5.Text = resources.GetString("ColumnLB0");
			labelControl9.Text = resources.GetString("Font");
			// The text and selection groups share the same two color captions.
			labelControl1.Text = labelControl3.Text = resources.GetString("Color0");
			labelControl2.Text = labelControl4.Text = resources.GetString("Color1");
    }
	#endregion
  }
}
