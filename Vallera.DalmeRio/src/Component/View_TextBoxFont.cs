/*
 * Property panel for a text box's font, alignment, foreground and background colors and background
 * transparency. DataSource stores the component and design surface, and IAttributePanel.UpdateData
 * copies the component's values into the controls. Each control's change handler writes its value
 * back to the SF_TextBox, redraws the design surface and marks an attached project unsaved.
 * DataSource must come before edits, because the handlers use the stored surface. RedrawAllContent
 * relabels the controls from localized resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Common;


namespace Vallera.DalmeRio.Component
{
	public class View_TextBoxFont : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent {

		#region UI define

		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_TextBox.Resource.";

		private DevExpress.XtraEditors.GroupControl groupBox2;
		private DevExpress.XtraEditors.LabelControl label4;
		private DevExpress.XtraEditors.LabelControl label5;
		private DevExpress.XtraEditors.LabelControl label6;
		private DevExpress.XtraEditors.LabelControl label7;
		private DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox AlignComboBox1;
		private Vallera.DalmeRio.UI.ColorButtonEx	ForeCLB;
		private Vallera.DalmeRio.UI.ColorButtonEx	BackCLB;
		private DevExpress.XtraEditors.CheckEdit TransparentCK;
		private Common.FontControl fontControl1;

		#endregion UI define
		
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public View_TextBoxFont()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
			this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
			this.fontControl1 = new Common.FontControl();
			this.TransparentCK = new DevExpress.XtraEditors.CheckEdit();
			this.BackCLB = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.ForeCLB = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.AlignComboBox1 = new DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox();
			this.label7 = new DevExpress.XtraEditors.LabelControl();
			this.label6 = new DevExpress.XtraEditors.LabelControl();
			this.label5 = new DevExpress.XtraEditors.LabelControl();
			this.label4 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TransparentCK.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(245)), ((System.Byte)(241)));
			this.groupBox2.Appearance.Options.UseBackColor = true;
			this.groupBox2.Controls.Add(this.fontControl1);
			this.groupBox2.Controls.Add(this.TransparentCK);
			this.groupBox2.Controls.Add(this.BackCLB);
			this.groupBox2.Controls.Add(this.ForeCLB);
			this.groupBox2.Controls.Add(this.AlignComboBox1);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(238, 192);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.Text = "文字";
			// 
			// fontControl1
			// 
			this.fontControl1.Location = new System.Drawing.Point(105, 32);
			this.fontControl1.Name = "fontControl1";
			this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
			this.fontControl1.Size = new System.Drawing.Size(128, 24);
			this.fontControl1.TabIndex = 19;
			this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
			// 
			// TransparentCK
			// 
			this.TransparentCK.Location = new System.Drawing.Point(103, 158);
			this.TransparentCK.Name = "TransparentCK";
			this.TransparentCK.Properties.Caption = "Transparent";
			this.TransparentCK.Size = new System.Drawing.Size(128, 19);
			this.TransparentCK.TabIndex = 18;
			this.TransparentCK.CheckedChanged += new System.EventHandler(this.TransparentCK_CheckedChanged);
			// 
			// BackCLB
			// 
			this.BackCLB.Location = new System.Drawing.Point(105, 128);
			this.BackCLB.Name = "BackCLB";
			this.BackCLB.SelectColor = System.Drawing.SystemColors.Control;
			this.BackCLB.Size = new System.Drawing.Size(128, 24);
			this.BackCLB.TabIndex = 17;
			this.BackCLB.OnColorChanged += new System.EventHandler(this.BackCLB_OnColorChange);
			// 
			// ForeCLB
			// 
			this.ForeCLB.Location = new System.Drawing.Point(105, 96);
			this.ForeCLB.Name = "ForeCLB";
			this.ForeCLB.SelectColor = System.Drawing.SystemColors.Control;
			this.ForeCLB.Size = new System.Drawing.Size(128, 24);
			this.ForeCLB.TabIndex = 16;
			this.ForeCLB.OnColorChanged += new System.EventHandler(this.ForeCLB_OnColorChange);
			// 
			// AlignComboBox1
			// 
			this.AlignComboBox1.Location = new System.Drawing.Point(105, 64);
			this.AlignComboBox1.Name = "AlignComboBox1";
			this.AlignComboBox1.Size = new System.Drawing.Size(128, 24);
			this.AlignComboBox1.TabIndex = 7;
			this.AlignComboBox1.Value = System.Drawing.ContentAlignment.TopLeft;
			this.AlignComboBox1.ValueChanged += new System.EventHandler(this.AlignComboBox1_ValueChanged);
			// 
			// label7
			// 
			this.label7.Appearance.Options.UseTextOptions = true;
			this.label7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label7.Location = new System.Drawing.Point(8, 132);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(95, 14);
			this.label7.TabIndex = 4;
			this.label7.Text = "Background Color";
			// 
			// label6
			// 
			this.label6.Appearance.Options.UseTextOptions = true;
			this.label6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label6.Location = new System.Drawing.Point(8, 100);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(94, 14);
			this.label6.TabIndex = 3;
			this.label6.Text = "Foreground Color";
			// 
			// label5
			// 
			this.label5.Appearance.Options.UseTextOptions = true;
			this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label5.Location = new System.Drawing.Point(8, 68);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(55, 14);
			this.label5.TabIndex = 2;
			this.label5.Text = "Alignment";
			// 
			// label4
			// 
			this.label4.Appearance.Options.UseTextOptions = true;
			this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label4.Location = new System.Drawing.Point(8, 36);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(25, 14);
			this.label4.TabIndex = 1;
			this.label4.Text = "Font";
			// 
			// View_TextBoxFont
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.groupBox2);
			this.Name = "View_TextBoxFont";
			this.Size = new System.Drawing.Size(251, 208);
			((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TransparentCK.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#region IAttributePanel 成员
		public BaseComponent Component
		{
			get { return _Component; }
		}

		public IDesignSurface ds
		{
			get { return _ds; }
		}

		/// <summary>
		/// _Component is cleared while the controls are filled, so the change handlers return early
		/// instead of writing the loaded values back and marking the project unsaved. It is
		/// restored afterwards.
		/// </summary>
		void IAttributePanel.UpdateData()
		{
			BaseComponent com = _Component;
			_Component = null;
			UpdateData(com);
			_Component = com;
		}
		private BaseComponent _Component;
		private IDesignSurface _ds;
		#endregion

		#region Method

		public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
			_ds = ds;
			// This only records the component and does not refresh the controls, so UpdateData has
			// to be called to show its values.
			if ( _Component != source )
				_Component = source;
		}

		/// <summary>
		/// 显示当前属性
		/// </summary>
		/// <param name="source"></param>
		private void UpdateData(BaseComponent source)
		{
			if ( source == null) return;
			SF_TextBox tb = source as SF_TextBox;
			fontControl1.SelectFont =  tb.PropFont.Font;
			AlignComboBox1.Value = tb.PropFont.Align;
			// Stored colors are passed through ImageProcess.ColorConvert with the component's
			// ColorType before they are shown in the color buttons.
			ForeCLB.SelectColor = ImageProcess.ColorConvert(tb.PropTextBox.ObjectColor.ForeColor,tb.ColorType);
			BackCLB.SelectColor = ImageProcess.ColorConvert(tb.PropTextBox.ObjectColor.BackColor,tb.ColorType);
			TransparentCK.Checked = tb.PropTextBox.ObjectColor.BackTransparent;
		}
		#endregion
		
		#region Event

		private void fontControl1_SelectFontChanged(object sender , EventArgs e)
		{
			if ( _Component == null ) return;
			SF_TextBox tb = _Component as SF_TextBox;
			tb.PropFont.Font = fontControl1.SelectFont;
			_ds.RedrawContent(true);

			// The unsaved flag is set only when the component's designer host has a project, so a
			// component without a project is still redrawn but nothing is flagged.
			if ( _Component.DesignerHost.Project != null ) 
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void AlignComboBox1_ValueChanged(object sender , EventArgs e)
		{
			if ( _Component == null ) return;
			SF_TextBox tb = _Component as SF_TextBox;
			tb.PropFont.Align = AlignComboBox1.Value;
			_ds.RedrawContent(true);

			if ( _Component.DesignerHost.Project != null ) 
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void ForeCLB_OnColorChange(object sender , EventArgs e)
		{
			if ( _Component == null ) return;
            SF_TextBox com = _Component as SF_TextBox;
			// The picked color is converted to the component's ColorType before it is stored. The
			// next line copies the stored value back into the button, so the button shows the
			// converted color rather than the raw pick.
			com.PropTextBox.ObjectColor.ForeColor  =  ImageProcess.ColorConvert(ForeCLB.SelectColor,_Component.ColorType);
			ForeCLB.SelectColor = com.PropTextBox.ObjectColor.ForeColor;
			_ds.RedrawContent(true);
			if ( _Component.DesignerHost.Project != null ) 
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void BackCLB_OnColorChange(object sender , EventArgs e)
		{
			if ( _Component == null ) return;
            SF_TextBox com = _Component as SF_TextBox;
			com.PropTextBox.ObjectColor.BackColor = ImageProcess.ColorConvert(BackCLB.SelectColor , _Component.ColorType);
			BackCLB.SelectColor = com.PropTextBox.ObjectColor.BackColor;
			_ds.RedrawContent(true);

			if ( _Component.DesignerHost.Project != null ) 
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void TransparentCK_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( _Component == null ) return;
            SF_TextBox com = _Component as SF_TextBox;
			// Only the transparency flag changes here; the stored background color is left as it
			// is.
			com.PropTextBox.ObjectColor.BackTransparent = TransparentCK.Checked;
			_ds.RedrawContent(true);

			if ( _Component.DesignerHost.Project != null ) 
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		#endregion Event

		#region Redraw

		public void RedrawAllContent()
		{
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");

			// The resource set is the text box's constant prefix plus the UI language, and each
			// label is read by a fixed key such as "Font" or "BackColor".
			string ResName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager RM = new ResourceManager(ResName,GetType().Assembly);
			groupBox2.Text = RM.GetString("Text");
			label4.Text  = RM.GetString("Font");
			label5.Text  = RM.GetString("Alignment");
			label6.Text  = RM.GetString("ForeColor");
			label7.Text  = RM.GetString("BackColor");
			TransparentCK.Text = RM.GetString("BackTransparent");
		}

		#endregion Redraw
	}
}
