/*
 * Property panel that edits the appearance of an SF_RecipeNumeric component: fore and back color,
 * text alignment, font and background transparency. DataSource stores the component and design
 * surface, and UpdateData copies the component's values into the editors. Each editor's change
 * handler writes its value back to the component, redraws the surface and marks the project
 * unsaved. The handlers use the surface stored by DataSource, so DataSource must run before any
 * edit. RedrawAllContent reloads the visible captions from a resource set chosen by the UI
 * language.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Xml.Serialization;

using DevExpress.XtraEditors;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Common;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Recipe 顯示控制項管理
	/// </summary>
	public class View_RecipeNumericApparel : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		/// <summary>
		/// Combined with the UI language name in RedrawAllContent to form the resource base name.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeNumeric.Resource.";

		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox sF_AlignComboBox1;
		private DevExpress.XtraEditors.CheckEdit TransparentCK;
		private Vallera.DalmeRio.UI.ColorButtonEx BackColorBT;
		private Vallera.DalmeRio.UI.ColorButtonEx ForeColorBT;
		private Common.FontControl fontControl1;
		/// <summary>
		/// Component being edited; while it is null, every change handler returns at once, which
		/// UpdateData relies on.
		/// </summary>
		private BaseComponent _Component = null;
		/// <summary>
		/// Surface redrawn after each edit; set only by DataSource.
		/// </summary>
		private Vallera.DalmeRio.Design.IDesignSurface _ds = null;
		

		/// <summary>
		/// 關鍵函式，先初始化
		/// 這個先執行
		/// </summary>
		public View_RecipeNumericApparel()
		{
			// 設計工具需要包含此呼叫。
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
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.TransparentCK = new DevExpress.XtraEditors.CheckEdit();
			this.fontControl1 = new Common.FontControl();
			this.sF_AlignComboBox1 = new DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox();
			this.BackColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.ForeColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TransparentCK.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.TransparentCK);
			this.groupControl1.Controls.Add(this.fontControl1);
			this.groupControl1.Controls.Add(this.sF_AlignComboBox1);
			this.groupControl1.Controls.Add(this.BackColorBT);
			this.groupControl1.Controls.Add(this.ForeColorBT);
			this.groupControl1.Controls.Add(this.labelControl4);
			this.groupControl1.Controls.Add(this.labelControl3);
			this.groupControl1.Controls.Add(this.labelControl2);
			this.groupControl1.Controls.Add(this.labelControl1);
			this.groupControl1.Location = new System.Drawing.Point(8, 8);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(208, 192);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "外觀";
			// 
			// TransparentCK
			// 
			this.TransparentCK.Location = new System.Drawing.Point(16, 160);
			this.TransparentCK.Name = "TransparentCK";
			// 
			// 
			// 
			this.TransparentCK.Properties.Caption = "Back Transparent";
			this.TransparentCK.Size = new System.Drawing.Size(176, 19);
			this.TransparentCK.TabIndex = 92;
			this.TransparentCK.CheckedChanged += new System.EventHandler(this.TransparentCK_CheckedChanged);
			// 
			// fontControl1
			// 
			this.fontControl1.Location = new System.Drawing.Point(88, 128);
			this.fontControl1.Name = "fontControl1";
			this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
			this.fontControl1.Size = new System.Drawing.Size(104, 21);
			this.fontControl1.TabIndex = 91;
			this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
			// 
			// sF_AlignComboBox1
			// 
			this.sF_AlignComboBox1.Location = new System.Drawing.Point(88, 96);
			this.sF_AlignComboBox1.Name = "sF_AlignComboBox1";
			this.sF_AlignComboBox1.Size = new System.Drawing.Size(104, 21);
			this.sF_AlignComboBox1.TabIndex = 24;
			this.sF_AlignComboBox1.Value = System.Drawing.ContentAlignment.TopLeft;
			this.sF_AlignComboBox1.ValueChanged += new System.EventHandler(this.sF_AlignComboBox1_ValueChanged);
			// 
			// BackColorBT
			// 
			this.BackColorBT.Location = new System.Drawing.Point(88, 64);
			this.BackColorBT.Name = "BackColorBT";
			this.BackColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.BackColorBT.Size = new System.Drawing.Size(104, 21);
			this.BackColorBT.TabIndex = 18;
			this.BackColorBT.OnColorChanged += new System.EventHandler(this.BackColorBT_OnColorChanged);
			// 
			// ForeColorBT
			// 
			this.ForeColorBT.Location = new System.Drawing.Point(88, 32);
			this.ForeColorBT.Name = "ForeColorBT";
			this.ForeColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.ForeColorBT.Size = new System.Drawing.Size(104, 21);
			this.ForeColorBT.TabIndex = 17;
			this.ForeColorBT.OnColorChanged += new System.EventHandler(this.ForeColorBT_OnColorChanged);
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl4.Location = new System.Drawing.Point(16, 128);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(64, 21);
			this.labelControl4.TabIndex = 3;
			this.labelControl4.Text = "Font";
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl3.Location = new System.Drawing.Point(16, 96);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(64, 21);
			this.labelControl3.TabIndex = 2;
			this.labelControl3.Text = "Text Align";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Location = new System.Drawing.Point(16, 64);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(64, 21);
			this.labelControl2.TabIndex = 1;
			this.labelControl2.Text = "Back Color";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(16, 32);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(64, 21);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Fore Color";
			// 
			// View_RecipeNumericApparel
			// 
			this.Controls.Add(this.groupControl1);
			this.Name = "View_RecipeNumericApparel";
			this.Size = new System.Drawing.Size(224, 208);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TransparentCK.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public BaseComponent Component
		{
			get
			{
				return _Component;
			}
		}

		/// <summary>
		/// 取得 DesignSurface物件
		/// </summary>
		public IDesignSurface ds
		{
			get
			{
				return _ds;
			}
		}

		/// <summary>
		/// 更新程式內的顯示資料
		/// </summary>
		public void UpdateData()
		{
            // The component is cleared while the editors are filled, so the change events raised
            // by those assignments hit the null guards and write nothing back, redraw nothing and
            // leave the project's saved flag alone.
            BaseComponent tmp_cmp = _Component;
            _Component = null;
            UpdateData(tmp_cmp);
            // Restored afterwards so that later user edits reach the component again.
            _Component = tmp_cmp;
		}

		/// <summary>
		/// 資料顯示
		/// </summary>
		public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
			_ds = ds;
			// DataSource does not refresh the editors itself; UpdateData has to be called after it
			// for them to show the new component.
			if(_Component != source)
			{
				_Component = source;
			}
		}

		/// <summary>
		/// 更新外觀
		/// </summary>
		/// <param name="source"></param>
		private void UpdateData(BaseComponent source)
		{
			// A null source leaves the editors showing whatever they held before.
			if(source == null)
			{
				return;
			}

			SF_RecipeNumeric c = source as SF_RecipeNumeric;

            // Stored colors are passed through ColorConvert with the component's ColorType before
            // display.
            ForeColorBT.SelectColor = ImageProcess.ColorConvert(c.PropTextColor.ForeColor, source.ColorType);
            BackColorBT.SelectColor = ImageProcess.ColorConvert(c.PropTextColor.BackColor, source.ColorType);
			sF_AlignComboBox1.Value = c.PropFont.Align;
			fontControl1.SelectFont = c.PropFont.Font;
			
			TransparentCK.Checked = c.PropTextColor.BackTransparent;
		}


		/// <summary>
		/// 選擇前景顏色後，就改變win圖的顏色
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ForeColorBT_OnColorChanged(object sender, EventArgs e)
		{
			if(_Component == null)
			{
				return;
			}
			SF_RecipeNumeric c = _Component as SF_RecipeNumeric;
            // The picked color is converted to the component's ColorType before it is stored.
            c.PropTextColor.ForeColor = ImageProcess.ColorConvert(ForeColorBT.SelectColor, _Component.ColorType);
            // Written back so the button shows the converted color rather than the raw pick.
            ForeColorBT.SelectColor = c.PropTextColor.ForeColor;
            _ds.RedrawContent(true);
            // The project may be null, so the unsaved mark is only set when a project exists.
            if(c.DesignerHost.Project != null)
            {
                c.DesignerHost.Project.ProjectSaved = false;
            }
		}

		/// <summary>
		/// win背景顏色改變
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BackColorBT_OnColorChanged(object sender, EventArgs e)
		{
			if(_Component == null)
			{
				return;
			}
			SF_RecipeNumeric c = _Component as SF_RecipeNumeric;
            // Same conversion and write-back as for the foreground color.
            c.PropTextColor.BackColor = ImageProcess.ColorConvert(BackColorBT.SelectColor, _Component.ColorType);
            BackColorBT.SelectColor = c.PropTextColor.BackColor;
            _ds.RedrawContent(true);
            if(c.DesignerHost.Project != null)
            {
                c.DesignerHost.Project.ProjectSaved = false;
            }
		}

		private void sF_AlignComboBox1_ValueChanged(object sender, EventArgs e)
		{
			if(_Component == null)
			{
				return;
			}
			SF_RecipeNumeric c = _Component as SF_RecipeNumeric;
			// Alignment is stored as chosen, with no conversion.
			c.PropFont.Align = sF_AlignComboBox1.Value;
			_ds.RedrawContent(true);
			if(c.DesignerHost.Project != null)
			{
				c.DesignerHost.Project.ProjectSaved = false;
			}
		}
		
		private void fontControl1_SelectFontChanged(object sender, EventArgs e)
		{
			if(_Component == null)
			{
				return;
			}
			SF_RecipeNumeric c = _Component as SF_RecipeNumeric;
			// The font object from the editor is assigned directly to the component.
			c.PropFont.Font = fontControl1.SelectFont;
			_ds.RedrawContent(true);
			if(c.DesignerHost.Project != null)
			{
				c.DesignerHost.Project.ProjectSaved = false;
			}
		}

		private void TransparentCK_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_Component == null)
			{
				return;
			}
			SF_RecipeNumeric c = _Component as SF_RecipeNumeric;
			// Only the flag is stored; the back color itself is kept.
			c.PropTextColor.BackTransparent = TransparentCK.Checked;
			_ds.RedrawContent(true);
			if(c.DesignerHost.Project != null)
			{
				c.DesignerHost.Project.ProjectSaved = false;
			}
		}
		#region 多國語系時可以更換語系
		/// <summary>
		/// 顯示語系
		/// </summary>
		public void RedrawAllContent()
		{
			Vallera.DalmeRio.Service.IPropertyService propertyService = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");

			// Each UI language has its own resource set in this assembly, named by this prefix
			// plus the language.
			string resourceSource = ResourceSpace + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( resourceSource, base.GetType().Assembly);

			// ResourceManager.GetString returns null for a missing key and throws when no resource
			// set is found for the name.
			this.groupControl1.Text =  resources.GetString("Apparel");
			this.labelControl1.Text = resources.GetString("ForeColor");
			this.labelControl2.Text = resources.GetString("BackColor");
			this.labelControl3.Text = resources.GetString("TextAlign");
			this.labelControl4.Text = resources.GetString("Font");
			this.TransparentCK.Text = resources.GetString("Transparent");
		}
		#endregion
	}
}
