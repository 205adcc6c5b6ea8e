/*
 * Builds bit switch components and provides the property panel that edits a button's border style
 * and colours. SF_BitSwitchBuilder creates the component, checker, compiler, uncompiler and
 * toolbox bitmap, and seeds the component's fonts from the current project's languages.
 * View_ButtonBorder is bound to a component through DataSource, which loads its Prop_ButtonSurface
 * and six colour buttons; UpdateData then brings the style combo and preview up to date. Each edit
 * handler writes one value back to the surface, repaints the preview through DrawBorder, asks the
 * design surface to redraw and marks the project unsaved. DataSource must have run before any
 * handler fires, because the handlers use _ds and _Component.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;


namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// BitSwitch (BitButton) 組件建立器
	/// </summary>
	public class SF_BitSwitchBuilder : Vallera.DalmeRio.Component.ComponentBuilder
	{
		public SF_BitSwitchBuilder()
		{
		}

		/// <summary>
		/// Builds a fresh SF_BitSwitch; the classID argument is not consulted, so every call yields
		/// the same kind of component.
		/// </summary>
		public override BaseComponent CreateComponent(string classID)
		{
			SF_BitSwitch	comp = new SF_BitSwitch();
			// Get Project Font of all LangItem(primary key's vlaue is larger than 0)
			// and add to the component Font collection
			if(ProjectService.Projects.CurrentProject!=null)
			{
				LanguageManager languageManager = (LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");
				foreach(LngItem li in languageManager.GetAllLngItem())
				{
					// Entries with LngID 0 are skipped; every other entry's font is stored under
					// the entry's ID, replacing any font already at that key.
					if(li.LngID!=0)
						comp.PropFonts.Fonts[li.ID] = li.LngFont;
				}
			}
			// With no current project the component keeps whatever fonts its constructor gave it.
			return comp;
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new SF_BitSwitchChecked();
		}
		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_BitSwitchCompiler();
		}

		public override Image CreateImage(string classID)
		{
			System.IO.Stream stream;
			// GetManifestResourceStream returns null when no resource has this exact name, so the
			// name must match the embedded bitmap's namespace and file name.
			stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_BitSwitch.BitSwitch.bmp");
			// The stream is left open, which Image.FromStream needs for as long as the returned
			// image is used.
			return Image.FromStream(stream);
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_BitSwitchUncompiler();
		}
	}

	/// <summary>
	/// 按鈕外框設定的 UI
	/// </summary>
	public class View_ButtonBorder : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent, IAttributePanel
	{
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set by DataSource and compared there to skip rebinding when the same component is passed
        /// again.
        /// </summary>
        private BaseComponent _Component = null;
        /// <summary>
        /// The surface being edited; UpdateData sets it to null for a moment so the change handlers
        /// fired by its own updates return early instead of writing back.
        /// </summary>
        private Prop_ButtonSurface _propSurface = null;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.PictureEdit pictureBox1;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.LabelControl label3;
		private DevExpress.XtraEditors.LabelControl label4;
		private DevExpress.XtraEditors.LabelControl label5;
		private DevExpress.XtraEditors.LabelControl label6;
		private DevExpress.XtraEditors.LabelControl label7;
        /// <summary>
        /// Buttons 1 to 3 edit OffColor[0..2] and buttons 4 to 6 edit OnColor[0..2]; index 0 is the
        /// background row, 1 the Color 1 row, 2 the Color 2 row.
        /// </summary>
        private ColorButtonEx colorButton1;
        private ColorButtonEx colorButton4;
        private ColorButtonEx colorButton2;
        private ColorButtonEx colorButton5;
        private ColorButtonEx colorButton3;
        private ColorButtonEx colorButton6;
        /// <summary>
        /// Set on every DataSource call, even when the component is unchanged, and redrawn after
        /// each edit.
        /// </summary>
        private IDesignSurface _ds;

		public View_ButtonBorder()
		{
			InitializeComponent();
            // The preview bitmap must exist before DrawBorder runs, since DrawBorder paints into
            // it with Graphics.FromImage; it is sized after InitializeComponent has set the
            // picture to 104x104.
            this.pictureBox1.Image = new Bitmap(this.pictureBox1.Width, this.pictureBox1.Height);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The combo items are listed None, 1 to 6 so that a selected index equals the SurfaceType
		/// value written back to the surface.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox1 = new DevExpress.XtraEditors.PictureEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.colorButton6 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.colorButton3 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.colorButton5 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.colorButton2 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.colorButton4 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.colorButton1 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 14);
            this.label1.TabIndex = 16;
            this.label1.Text = "外框樣式";
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(80, 8);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox1.Properties.Items.AddRange(new object[] {
            "None",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox1.Size = new System.Drawing.Size(104, 21);
            this.comboBox1.TabIndex = 17;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(8, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 14);
            this.label2.TabIndex = 18;
            this.label2.Text = "外框樣式";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Location = new System.Drawing.Point(80, 40);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureBox1.Size = new System.Drawing.Size(104, 104);
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.colorButton6);
            this.panel1.Controls.Add(this.colorButton3);
            this.panel1.Controls.Add(this.colorButton5);
            this.panel1.Controls.Add(this.colorButton2);
            this.panel1.Controls.Add(this.colorButton4);
            this.panel1.Controls.Add(this.colorButton1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(192, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(328, 144);
            this.panel1.TabIndex = 20;
            // 
            // colorButton6
            // 
            this.colorButton6.Location = new System.Drawing.Point(221, 73);
            this.colorButton6.Name = "colorButton6";
            this.colorButton6.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton6.Size = new System.Drawing.Size(100, 24);
            this.colorButton6.TabIndex = 27;
            this.colorButton6.OnColorChanged += new System.EventHandler(this.colorButton6_OnColorChange);
            // 
            // colorButton3
            // 
            this.colorButton3.Location = new System.Drawing.Point(109, 73);
            this.colorButton3.Name = "colorButton3";
            this.colorButton3.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton3.Size = new System.Drawing.Size(100, 24);
            this.colorButton3.TabIndex = 26;
            this.colorButton3.OnColorChanged += new System.EventHandler(this.colorButton3_OnColorChange);
            // 
            // colorButton5
            // 
            this.colorButton5.Location = new System.Drawing.Point(221, 41);
            this.colorButton5.Name = "colorButton5";
            this.colorButton5.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton5.Size = new System.Drawing.Size(100, 24);
            this.colorButton5.TabIndex = 25;
            this.colorButton5.OnColorChanged += new System.EventHandler(this.colorButton5_OnColorChange);
            // 
            // colorButton2
            // 
            this.colorButton2.Location = new System.Drawing.Point(109, 41);
            this.colorButton2.Name = "colorButton2";
            this.colorButton2.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton2.Size = new System.Drawing.Size(100, 24);
            this.colorButton2.TabIndex = 24;
            this.colorButton2.OnColorChanged += new System.EventHandler(this.colorButton2_OnColorChange);
            // 
            // colorButton4
            // 
            this.colorButton4.Location = new System.Drawing.Point(221, 105);
            this.colorButton4.Name = "colorButton4";
            this.colorButton4.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton4.Size = new System.Drawing.Size(100, 24);
            this.colorButton4.TabIndex = 23;
            this.colorButton4.OnColorChanged += new System.EventHandler(this.colorButton4_OnColorChange);
            // 
            // colorButton1
            // 
            this.colorButton1.Location = new System.Drawing.Point(109, 105);
            this.colorButton1.Name = "colorButton1";
            this.colorButton1.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton1.Size = new System.Drawing.Size(100, 24);
            this.colorButton1.TabIndex = 22;
            this.colorButton1.OnColorChanged += new System.EventHandler(this.colorButton1_OnColorChange);
            // 
            // label7
            // 
            this.label7.Appearance.Options.UseTextOptions = true;
            this.label7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label7.Location = new System.Drawing.Point(225, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 14);
            this.label7.TabIndex = 21;
            this.label7.Text = "ON";
            // 
            // label6
            // 
            this.label6.Appearance.Options.UseTextOptions = true;
            this.label6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label6.Location = new System.Drawing.Point(113, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 14);
            this.label6.TabIndex = 20;
            this.label6.Text = "OFF";
            // 
            // label5
            // 
            this.label5.Appearance.Options.UseTextOptions = true;
            this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label5.Location = new System.Drawing.Point(8, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 14);
            this.label5.TabIndex = 19;
            this.label5.Text = "Color 2";
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label4.Location = new System.Drawing.Point(8, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 14);
            this.label4.TabIndex = 18;
            this.label4.Text = "Color 1";
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label3.Location = new System.Drawing.Point(8, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 14);
            this.label3.TabIndex = 17;
            this.label3.Text = "Background Color";
            // 
            // View_ButtonBorder
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Name = "View_ButtonBorder";
            this.Size = new System.Drawing.Size(526, 152);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        private void InternalUpdate(Prop_ButtonSurface source)
		{
			if(source == null)
				return;
			// Setting SelectedIndex raises the combo's change events, which also update the colour
			// panel's visibility for the new style.
			this.comboBox1.SelectedIndex = source.SurfaceType;
			DrawBorder(source);
		}

        #region "IRedrawAllContent"
        public void RedrawAllContent()
        {
            IPropertyService _propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            // The resource base name ends in the current UI language, so switching languages picks
            // a different resource set.
            string sourceMessage = "Vallera.DalmeRio.Component.SF_BitSwitch.Resource."+ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(sourceMessage, this.GetType().Assembly);

            this.label1.Text = rm.GetString("Style");
            this.label2.Text = rm.GetString("View");
            this.label3.Text = rm.GetString("BackColor");
            this.label4.Text = rm.GetString("Color1");
            this.label5.Text = rm.GetString("Color2");
            // Replacing the item texts can disturb the selection, so the index is saved first and
            // restored after the loop; the keys run Border_0 to Border_6 for the seven items.
            int selectedIndex = this.comboBox1.SelectedIndex;
            for (int x = 0; x < this.comboBox1.Properties.Items.Count; x++)
                this.comboBox1.Properties.Items[x] = rm.GetString("Border_" + x);
            this.comboBox1.SelectedIndex = selectedIndex;
        }

        #endregion

        public BaseComponent Component
        {
            get { return _Component; }
        }

        #region "IAttributePanel"
        public IDesignSurface ds
        {
            get { return _ds; }
        }

        public void UpdateData()
        {
            // Clearing _propSurface during InternalUpdate makes comboBox1_SelectionChangeCommitted
            // return early when SelectedIndex is set, so loading a value does not write it back or
            // mark the project unsaved.
            Prop_ButtonSurface surface = _propSurface;
            _propSurface = null;
            this.InternalUpdate(surface);
            _propSurface = surface;
        }

        public void DataSource(Project.IProject project, BaseComponent source,IDesignSurface ds)
        {
            _ds = ds;
            // Rebinding the same component is skipped, so the colour buttons keep their current
            // values until a different component arrives.
            if (_Component == source)
                return;
            _Component = source;
            // The surface is not drawn here; the combo and preview are refreshed only when
            // UpdateData is called.
            this._propSurface = (Prop_ButtonSurface) this._Component.GetProperty("PropSurface", typeof(Prop_ButtonSurface));
            colorButton1.SelectColor = _propSurface.OffColor[0];
            colorButton2.SelectColor = _propSurface.OffColor[1];
            colorButton3.SelectColor = _propSurface.OffColor[2];
            colorButton4.SelectColor = _propSurface.OnColor[0];
            colorButton5.SelectColor = _propSurface.OnColor[1];
            colorButton6.SelectColor = _propSurface.OnColor[2];
        }
        #endregion

        /// <summary>
        /// Paints the preview for the surface's current ButtonState: state 0 uses OffColor, any
        /// other value uses OnColor.
        /// </summary>
        private void DrawBorder(Prop_ButtonSurface source)
		{
			System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(this.pictureBox1.Image);
			graphics.Clear(this.BackColor);
			// The border is inset 10 pixels on each side; with the 104x104 picture the rectangle
			// is (10, 10, 84, 84).
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(10, 10, this.pictureBox1.Width-20, this.pictureBox1.Height-20);
			System.Drawing.Brush brush;
			// Style 0 (None) gets no background fill, and only the border routine draws.
			if(source.SurfaceType > 0)
			{
				if(source.ButtonState == 0)
					brush = new SolidBrush(source.OffColor[0]);
				else
					brush = new SolidBrush(source.OnColor[0]);
				graphics.FillRectangle(brush,10,10,this.pictureBox1.Width-20,this.pictureBox1.Height-20);
				brush.Dispose();
			}
			System.Drawing.Color[] colorarray;
			// The chosen colour set is copied into a new array so the border routine gets its own
			// array, not the surface's.
			if(source.ButtonState == 0)
			{
				colorarray = new Color[source.OffColor.Length];
				source.OffColor.CopyTo(colorarray,0);
			}
			else
			{
				colorarray = new Color[source.OnColor.Length];
				source.OnColor.CopyTo(colorarray,0);
			}
			// Convert.ToBoolean turns ButtonState into pressed (nonzero) or released (0).
			DrawButtonBorder.DrawBorder(graphics, source.SurfaceType, rect, Convert.ToBoolean(source.ButtonState), colorarray);
			graphics.Dispose();
			this.pictureBox1.Invalidate();
		}

        // UI 操作接口 ----------------------------------------------
        private void comboBox1_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Wired to SelectedValueChanged; returns while UpdateData is loading the combo.
            if (this._propSurface == null)
                return;
            this._propSurface.SurfaceType = this.comboBox1.SelectedIndex;
            this.DrawBorder(this._propSurface);
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this._propSurface == null)
                return;
            // Pressing on the preview shows the ON state, and the component itself is refreshed
            // too so the design surface shows the pressed look.
            this._propSurface.ButtonState = 1;
            this.DrawBorder(this._propSurface);
            this._Component.Refresh();
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this._propSurface == null)
                return;
            // Releasing restores the OFF state, so the preview shows ON only while the mouse
            // button is held.
            this._propSurface.ButtonState = 0;
            this.DrawBorder(this._propSurface);
            this._Component.Refresh();
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void colorButton1_OnColorChange(object sender, System.EventArgs e)
        {
            if (this._propSurface == null)
                return;
            // The picked colour goes through ImageProcess.ColorConvert with the component's
            // ColorType before it is stored.
            this._propSurface.OffColor[0] = 
                ImageProcess.ColorConvert(this.colorButton1.SelectColor, this.Component.ColorType);
            this.DrawBorder(this._propSurface);
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }
        private void colorButton2_OnColorChange(object sender, System.EventArgs e)
        {
            if (this._propSurface == null)
                return;
            this._propSurface.OffColor[1]=
                ImageProcess.ColorConvert(this.colorButton2.SelectColor, this.Component.ColorType);
            this.DrawBorder(this._propSurface);
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }
        private void colorButton3_OnColorChange(object sender, System.EventArgs e)
        {
            if (this._propSurface == null)
                return;
            this._propSurface.OffColor[2] =
                ImageProcess.ColorConvert(this.colorButton3.SelectColor, this.Component.ColorType);
            // The converted colour is pushed back into the button, so the button shows the value
            // actually stored.
            this.colorButton3.SelectColor = this._propSurface.OffColor[2];
            this.DrawBorder(this._propSurface);
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }
        private void colorButton4_OnColorChange(object sender, System.EventArgs e)
        {
            if (this._propSurface == null)
                return;
            this._propSurface.OnColor[0] = 
                 ImageProcess.ColorConvert(this.colorButton4.SelectColor, this.Component.ColorType);
            this.colorButton4.SelectColor = this._propSurface.OnColor[0];
            this.DrawBorder(this._propSurface);
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }
        private void colorButton5_OnColorChange(object sender, System.EventArgs e)
        {
            if (this._propSurface == null)
                return;
            this._propSurface.OnColor [1]=
                ImageProcess.ColorConvert(this.colorButton5.SelectColor, this.Component.ColorType);
            this.colorButton5.SelectColor = this._propSurface.OnColor[1];
            this.DrawBorder(this._propSurface);
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }
        private void colorButton6_OnColorChange(object sender, System.EventArgs e)
        {
            if (this._propSurface == null)
                return;
            this._propSurface.OnColor[2]=
                ImageProcess.ColorConvert(this.colorButton6.SelectColor, this.Component.ColorType);
            this.colorButton6.SelectColor = this._propSurface.OnColor[2];
            this.DrawBorder(this._propSurface);
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 (None) hides the whole colour panel; index 1 hides the Color 2 row (label5
            // and buttons 3 and 6); every other style shows all rows.
            if (this.comboBox1.SelectedIndex == 0)
            {
                this.panel1.Visible = false;
            }
            else if (this.comboBox1.SelectedIndex == 1)
            {
                this.panel1.Visible = true;
                this.label5.Visible = false;
                this.colorButton3.Visible = false;
                this.colorButton6.Visible = false;
            }
            else
            {
                this.panel1.Visible = true;
                this.label5.Visible = true;
                this.colorButton3.Visible = true;
                this.colorButton6.Visible = true;
            }
            // Runs even when only UpdateData changed the selection, so loading a component can
            // also mark the project unsaved.
            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }

	}
}
