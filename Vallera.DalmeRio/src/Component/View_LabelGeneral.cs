/*
 * Property panel for a label component's general look: text, font, foreground and background
 * colour, transparent background and alignment. DataSource binds the panel to a component and
 * design surface and subscribes to the project's LanguageChanged. UpdateData copies the label's
 * values into the controls. Each control's change handler writes its new value back, redraws the
 * surface and marks the project unsaved. Text and font are per-language arrays indexed by the
 * current project's LangIndex, so a language switch reloads the controls. Dispose unsubscribes
 * from the project.
 */
#region 命名空间

using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

#endregion
namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// View_LabelGeneral 的摘要说明。
	/// </summary>
	public class View_LabelGeneral : XtraUserControl,IRedrawAllContent, IAttributePanel
	{
		#region 成员（绑定对象）
		private System.ComponentModel.Container components;
		private Common.FontControl fontControl1;
		private DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox alignComboBox1;
		private Vallera.DalmeRio.UI.ColorButtonEx colorButton1;
		private Vallera.DalmeRio.UI.ColorButtonEx colorButton2;
		private DevExpress.XtraEditors.CheckEdit checkBox1;
		private DevExpress.XtraEditors.MemoEdit textBox1;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.LabelControl label3;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.LabelControl label4;
		private System.Windows.Forms.FontDialog fontDialog1;

		//绑定对象
		private Service.IPropertyService _ps;
		/// <summary>
		/// Project whose LanguageChanged this panel subscribed to, kept so Dispose can unsubscribe.
		/// </summary>
		private Project.IProject _project;
		#endregion

		#region 事件处理
		private void fontControl1_SelectFontChanged(object sender, EventArgs e)
		{
			// Handlers ignore changes while no component is bound, and also while UpdateData fills
			// the controls, since it clears _Component for that time.
			if (_Component == null) return;

			int index = ProjectService.Projects.CurrentProject.LangIndex;

			SF_Label label = _Component as SF_Label;
			// Only the current language's font changes; other languages keep their own entries.
			label.PropFonts.Fonts[index] = fontControl1.SelectFont;
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			if (_Component == null) return;

			SF_Label label = _Component as SF_Label;
			int index = ProjectService.Projects.CurrentProject.LangIndex;
			label.PropText.Text[index] = textBox1.Text;
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void colorButton1_OnColorChange(object sender, EventArgs e)
		{
			if (_Component == null) return;

			SF_Label label = _Component as SF_Label;
			// The chosen colour is converted to the component's colour type and then shown back in
			// the button, so the user sees the colour actually stored.
			label.PropText.ForeColor = ImageProcess.ColorConvert(colorButton1.SelectColor, Component.ColorType);
			colorButton1.SelectColor = label.PropText.ForeColor;
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void colorButton2_OnColorChange(object sender, EventArgs e)
		{
			if (_Component == null) return;

			SF_Label label = _Component as SF_Label;
			label.PropText.BackColor = ImageProcess.ColorConvert(colorButton2.SelectColor, this.Component.ColorType);
			colorButton2.SelectColor = label.PropText.BackColor;
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			if (_Component == null) return;

			SF_Label label = _Component as SF_Label;

			label.PropText.BackTransparent = checkBox1.Checked;

			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		/// <summary>
		/// Every layout pass reloads the localized captions, which picks up a changed UI language.
		/// </summary>
		private void LabelFont_Layout(object sender, LayoutEventArgs e)
		{
			RedrawAllContent();
		}

		private void _project_LanguageChanged(object sender, EventArgs e)
		{
			UpdateData();
		}
		#endregion

		public View_LabelGeneral()
		{
			// 该调用是 Windows.Forms 设计器所必需的。
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unhooks from LanguageChanged so the project no longer references this panel; this
			// runs whether or not disposing is true.
			if (_project != null)
			{
				_project.LanguageChanged -= new EventHandler(_project_LanguageChanged);
				_project = null;
			}
			if( disposing )
				if (components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			this.label4 = new DevExpress.XtraEditors.LabelControl();
			this.checkBox1 = new DevExpress.XtraEditors.CheckEdit();
			this.textBox1 = new DevExpress.XtraEditors.MemoEdit();
			this.colorButton2 = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.colorButton1 = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.alignComboBox1 = new DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox();
			this.fontControl1 = new Common.FontControl();
			((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Appearance.Options.UseTextOptions = true;
			this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(25, 14);
			this.label1.TabIndex = 20;
			this.label1.Text = "Font";
			// 
			// label3
			// 
			this.label3.Appearance.Options.UseTextOptions = true;
			this.label3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label3.Location = new System.Drawing.Point(379, 12);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 14);
			this.label3.TabIndex = 22;
			this.label3.Text = "Alignment";
			// 
			// label2
			// 
			this.label2.Appearance.Options.UseTextOptions = true;
			this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label2.Location = new System.Drawing.Point(8, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(94, 14);
			this.label2.TabIndex = 24;
			this.label2.Text = "Foreground Color";
			// 
			// label4
			// 
			this.label4.Appearance.Options.UseTextOptions = true;
			this.label4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label4.Location = new System.Drawing.Point(223, 45);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(95, 14);
			this.label4.TabIndex = 25;
			this.label4.Text = "Background Color";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(438, 42);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Properties.Caption = "Transparent";
			this.checkBox1.Size = new System.Drawing.Size(104, 19);
			this.checkBox1.TabIndex = 1;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.textBox1.Location = new System.Drawing.Point(8, 72);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(536, 200);
			this.textBox1.TabIndex = 0;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// colorButton2
			// 
			this.colorButton2.Location = new System.Drawing.Point(321, 40);
			this.colorButton2.Name = "colorButton2";
			this.colorButton2.SelectColor = System.Drawing.SystemColors.Control;
			this.colorButton2.Size = new System.Drawing.Size(104, 24);
			this.colorButton2.TabIndex = 27;
			this.colorButton2.OnColorChanged += new System.EventHandler(this.colorButton2_OnColorChange);
			// 
			// colorButton1
			// 
			this.colorButton1.Location = new System.Drawing.Point(107, 40);
			this.colorButton1.Name = "colorButton1";
			this.colorButton1.SelectColor = System.Drawing.SystemColors.Control;
			this.colorButton1.Size = new System.Drawing.Size(104, 24);
			this.colorButton1.TabIndex = 26;
			this.colorButton1.OnColorChanged += new System.EventHandler(this.colorButton1_OnColorChange);
			// 
			// alignComboBox1
			// 
			this.alignComboBox1.Location = new System.Drawing.Point(440, 8);
			this.alignComboBox1.Name = "alignComboBox1";
			this.alignComboBox1.Size = new System.Drawing.Size(104, 22);
			this.alignComboBox1.TabIndex = 23;
			this.alignComboBox1.Value = System.Drawing.ContentAlignment.TopLeft;
			this.alignComboBox1.ValueChanged += new System.EventHandler(this.alignComboBox1_ValueChanged);
			// 
			// fontControl1
			// 
			this.fontControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fontControl1.Location = new System.Drawing.Point(107, 8);
			this.fontControl1.Name = "fontControl1";
			this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
			this.fontControl1.Size = new System.Drawing.Size(245, 22);
			this.fontControl1.TabIndex = 21;
			this.fontControl1.SelectFontChanged += new System.EventHandler(fontControl1_SelectFontChanged);
			// 
			// View_LabelGeneral
			// 
			this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Appearance.Options.UseFont = true;
			this.AutoScroll = true;
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.colorButton2);
			this.Controls.Add(this.colorButton1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.alignComboBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.fontControl1);
			this.Controls.Add(this.label1);
			this.Name = "View_LabelGeneral";
			this.Size = new System.Drawing.Size(552, 280);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.LabelFont_Layout);
			((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region IRedrawAllContent（重绘界面）
		/// <summary>
		/// Captions are read from the resource set for the current UI language; a key absent from
		/// that set gives a null caption.
		/// </summary>
		public void RedrawAllContent()
		{
			_ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string strRES = "Vallera.DalmeRio.Component."
				+ ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager(strRES, this.GetType().Assembly);
			label1.Text = rm.GetString("Font");
			label2.Text = rm.GetString("ForeColor");
			label4.Text = rm.GetString("BackColor");
			checkBox1.Text = rm.GetString("BcTransparent");
			label3.Text = rm.GetString("TextAlign");
		}
		#endregion

		#region IAttributePanel（数据接口）
		private BaseComponent _Component = null;
		public BaseComponent Component
		{
			get{return _Component;}
		}

		private Vallera.DalmeRio.Design.IDesignSurface _ds = null;
		public Vallera.DalmeRio.Design.IDesignSurface ds
		{
			get {return _ds;}
		}

		/// <summary>
		/// 强制更新数据
		/// </summary>
		public void UpdateData()
		{
			// _Component is cleared while the controls are filled, so the change events they raise
			// return early instead of writing the same values back and marking the project
			// unsaved. It is restored afterwards.
			BaseComponent bak_BaseComponent = _Component;
			_Component = null;
			UpdateData(bak_BaseComponent);
			_Component = bak_BaseComponent;
		}
		private void UpdateData(BaseComponent source)
		{
			// Nothing to show until DataSource has bound a component.
			if (source == null)
				return;

			SF_Label label = source as SF_Label;

			int index = ProjectService.Projects.CurrentProject.LangIndex;


			colorButton1.SelectColor = label.PropText.ForeColor;
			colorButton2.SelectColor = label.PropText.BackColor;
			checkBox1.Checked = label.PropText.BackTransparent;

			textBox1.Text = label.PropText.Text[index];
			alignComboBox1.Value = label.PropFonts.Align;
			fontControl1.SelectFont = label.PropFonts.Fonts[index];
		}

		public void DataSource(Project.IProject project, BaseComponent source, IDesignSurface ds)
		{
			_ds = ds;
			// Rebinding happens only for a different component, so repeated calls with the same
			// component do not subscribe to LanguageChanged again; the design surface is replaced
			// on every call.
			if (_Component != source)
			{
				_Component = source;
				if (source.DesignerHost != null)
				{
					_project = source.DesignerHost.Project;
					_project.LanguageChanged += new EventHandler(_project_LanguageChanged);
				}
			}
		}
		#endregion

		private void alignComboBox1_ValueChanged(object sender, EventArgs e)
		{
			if (_Component == null) return;

			int index = ProjectService.Projects.CurrentProject.LangIndex;
			SF_Label label = _Component as SF_Label;
			// Alignment is one value shared by all languages, unlike the per-language text and
			// fonts.
			label.PropFonts.Align = alignComboBox1.Value;
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}
	}
}
