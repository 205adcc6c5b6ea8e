/*
 * A property panel for an SF_Picture component. It shows the image for the project's current
 * language, an auto-scale switch, a transparency switch with its colour, and the alignment.
 * DataSource binds the panel to a component and subscribes to the project's LanguageChanged event.
 * UpdateData copies the component's values into the controls. Each control handler writes back to
 * the component, refreshes it, redraws the design surface and then marks the project changed or
 * unsaved. Image ids are stored per language index, and the captions are reloaded from localized
 * resources on every layout pass.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio.Component
{
	public class View_PictureGeneral : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent, IAttributePanel
	{
		private IPropertyService _ps = null;
		/// <summary>
		/// Set by DataSource only when the component has a designer host. The image lookups in
		/// UpdateData and the button handlers go through it.
		/// </summary>
		private IProject _project = null;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ImageList imageList1;
		private DevExpress.XtraEditors.SimpleButton button1;
		private DevExpress.XtraEditors.SimpleButton button3;
		private DevExpress.XtraEditors.CheckEdit chSize;
		private DevExpress.XtraEditors.CheckEdit chSwitch;
		private Vallera.DalmeRio.UI.ColorButtonEx colorButton1;
		private DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox sF_AlignComboBox1;
		private SF_PictureBox pictureBox1;
	
		private System.ComponentModel.IContainer components;

		private string _Resource = "CHT";

		/// <summary>
		/// The component being edited. While it is null, the control handlers return without
		/// touching any component.
		/// </summary>
		private BaseComponent _Component = null;
		private IDesignSurface _ds;

		public View_PictureGeneral()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unsubscribes from the project event whether or not disposing is true, so the project
			// no longer holds a handler on this panel.
			if (this._project != null)
			{
				this._project.LanguageChanged -= new EventHandler(this.Project_LanguageChanged);
				this._project = null;
			}

			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(View_PictureGeneral));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.button1 = new DevExpress.XtraEditors.SimpleButton();
			this.button3 = new DevExpress.XtraEditors.SimpleButton();
			this.chSize = new DevExpress.XtraEditors.CheckEdit();
			this.chSwitch = new DevExpress.XtraEditors.CheckEdit();
			this.colorButton1 = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.sF_AlignComboBox1 = new DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox();
			this.pictureBox1 = new Vallera.DalmeRio.UI.SF_PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.chSize.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chSwitch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Image Files (*.BMP;*.JPG;*.JPEG;*.JPE;*.GIF)|*.BMP;*.JPG;*.JPEG;*.JPE;*.GIF)";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(8, 144);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(89, 24);
			this.button1.TabIndex = 12;
			this.button1.Text = "Add";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(96, 144);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(89, 24);
			this.button3.TabIndex = 13;
			this.button3.Text = "Cancel";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// chSize
			// 
			this.chSize.Location = new System.Drawing.Point(192, 8);
			this.chSize.Name = "chSize";
			this.chSize.Properties.Caption = "自動縮放";
			this.chSize.Size = new System.Drawing.Size(120, 19);
			this.chSize.TabIndex = 14;
			this.chSize.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// chSwitch
			// 
			this.chSwitch.Location = new System.Drawing.Point(192, 40);
			this.chSwitch.Name = "chSwitch";
			this.chSwitch.Properties.Caption = "Transparent";
			this.chSwitch.Size = new System.Drawing.Size(120, 19);
			this.chSwitch.TabIndex = 15;
			this.chSwitch.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// colorButton1
			// 
			this.colorButton1.Location = new System.Drawing.Point(320, 40);
			this.colorButton1.Name = "colorButton1";
			this.colorButton1.SelectColor = System.Drawing.SystemColors.Control;
			this.colorButton1.Size = new System.Drawing.Size(112, 21);
			this.colorButton1.TabIndex = 16;
			this.colorButton1.OnColorChanged += new System.EventHandler(this.colorButton1_OnColorChange);
			// 
			// sF_AlignComboBox1
			// 
			this.sF_AlignComboBox1.Location = new System.Drawing.Point(320, 8);
			this.sF_AlignComboBox1.Name = "sF_AlignComboBox1";
			this.sF_AlignComboBox1.Size = new System.Drawing.Size(112, 21);
			this.sF_AlignComboBox1.TabIndex = 26;
			this.sF_AlignComboBox1.Value = System.Drawing.ContentAlignment.BottomCenter;
			this.sF_AlignComboBox1.ValueChanged += new System.EventHandler(this.sF_AlignComboBox1_ValueChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.FixedScale = false;
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(176, 136);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 35;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
			// 
			// View_PictureGeneral
			// 
			this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Appearance.Options.UseFont = true;
			this.AutoScroll = true;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.sF_AlignComboBox1);
			this.Controls.Add(this.colorButton1);
			this.Controls.Add(this.chSwitch);
			this.Controls.Add(this.chSize);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button1);
			this.Name = "View_PictureGeneral";
			this.Size = new System.Drawing.Size(440, 192);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SetPicture_Layout);
			((System.ComponentModel.ISupportInitialize)(this.chSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chSwitch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region IRedrawContent 成員

		/// <summary>
		/// Called on every layout pass. It replaces the designer captions with strings from the
		/// SF_Picture resource set for the current UI language.
		/// </summary>
		public void RedrawAllContent()
		{
			_ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string lang = "Vallera.DalmeRio.Component.SF_Picture.Resource." + (string) ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager res = new ResourceManager(lang, this.GetType().Assembly);
			this.chSize.Text = res.GetString("AutoSize");
			this.chSwitch.Text = res.GetString("UsingTrans");
			this.button1.Text = res.GetString("Add");
			this.button3.Text = res.GetString("Cancel");
		}
		#endregion

		#region IAttributePanel
		public BaseComponent Component 
		{
			get { return _Component; }
		}

		public IDesignSurface ds 
		{
			get { return _ds; }
		}

		/// <summary>
		/// Clears _Component while loading. Setting the control values raises their change events,
		/// and those handlers then return early, so loading does not write the values back or mark
		/// the project unsaved.
		/// </summary>
		public void UpdateData()
		{
			// 通知刷新資料
			BaseComponent com = this._Component;
			this._Component = null;	
			UpdateData(com);
			this._Component = com;
		}

		private void UpdateData(BaseComponent source)
		{
			if(source == null) return;
			
			SF_Picture p = source as SF_Picture;
			// Any size mode other than Normal shows as auto-scaled.
			if(p.PropImage2.SizeMode == Property.SizeModes.Normal)
			{
				this.chSize.Checked = false;
			}
			else
			{
				this.chSize.Checked = true;
			}

			// Falls back to language index 0 when the component has no designer host.
			int index = 0;
			if(p.DesignerHost != null)
			{
				index = p.DesignerHost.Project.LangIndex;
			}

			this.chSwitch.Checked = p.PropImage2.UseTransparent;
			this.colorButton1.SelectColor = p.PropImage2.TransparentColor;
			this.colorButton1.Enabled = this.chSwitch.Checked;
			this.sF_AlignComboBox1.Value = p.PropAlign;
			// The preview is cleared when this language has no image id, or when the image manager
			// does not know the id.
			if (p.PropImage2.ImageID[index] != null)
			{
				ImageManager im = (ImageManager) this._project.GetManager("ImageManager");
				ImageItem ii = im.GetImageItem(p.PropImage2.ImageID[index]);
				if(ii != null)
				{
					pictureBox1.Image = ii.Image;
				}
				else
				{
					pictureBox1.Image = null;
				}
			}
			else
			{
				pictureBox1.Image = null;
			}		
		}

		/// <summary>
		/// Rebinds only when a different component arrives. It does not fill the controls;
		/// UpdateData does that.
		/// </summary>
		public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
			this._ds = ds;
			if (this._Component != source)
			{
				this._Component = source;
				

				if(source.DesignerHost != null)
				{
					this._project = source.DesignerHost.Project;
					source.DesignerHost.Project.LanguageChanged += new EventHandler(Project_LanguageChanged);
				}
			}
		}

		#endregion //End IAttributePanel

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Uses the current project's language index, so the chosen image applies to that
			// language only.
			int index = ProjectService.Projects.CurrentProject.LangIndex;

			SF_Picture comp = _Component as SF_Picture;

			SelectImageForm dialog = SelectImageForm.Default;
			dialog.Project = this._project;
			dialog.SelectedItem = comp.PropImage2.ImageID[index];
			// Cancelling the dialog, or picking an item the image manager cannot find, leaves the
			// component unchanged.
			if (dialog.ShowDialog(Form.ActiveForm)!= DialogResult.OK) return;

			ImageManager im = (ImageManager) this._project.GetManager("ImageManager");
			ImageItem ii = im.GetImageItem(dialog.SelectedItem);
			if (ii == null) return;

			pictureBox1.Image = ii.Image;
			// The image is stored by its item name under the language index.
			comp.PropImage2.ImageID[index] = ii.Name;
			comp.Refresh();
			ds.RedrawContent(true);
			_Component.DesignerHost.OnProjectChange();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			if(_Component == null) return;

			SF_Picture comp = _Component as SF_Picture;
			pictureBox1.Image = null;
			int index = ProjectService.Projects.CurrentProject.LangIndex;
			// Clears the image only for the current language. Other languages keep theirs.
			comp.PropImage2.ImageID[index] = null;
			comp.Refresh();
			ds.RedrawContent(true);
			_Component.DesignerHost.OnProjectChange();
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Alignment can be edited only when auto-scaling is off. This line runs before the
			// null check, so it also applies while UpdateData is loading values.
			this.sF_AlignComboBox1.Enabled = !this.chSize.Checked;
			if(_Component == null) return;

			SF_Picture comp = _Component as SF_Picture;
			if(this.chSize.Checked)
			{
				comp.PropImage2.SizeMode = Property.SizeModes.Stretch;
			}
			else
			{
				comp.PropImage2.SizeMode = Property.SizeModes.Normal;
			}
			comp.Refresh();
			ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) return;

			SF_Picture comp = _Component as SF_Picture;
			comp.PropImage2.UseTransparent = this.chSwitch.Checked;
			this.colorButton1.Enabled = this.chSwitch.Checked;
			comp.Refresh();
			this.ds.RedrawContent(true);	
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		/// <summary>
		/// Picks the transparent colour from the clicked pixel, but only when the component is
		/// bound, transparency is on and the preview holds a Bitmap.
		/// </summary>
		private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(_Component == null) return;
			if(this.pictureBox1.Image == null) return;
			if(!this.chSwitch.Checked) return; 
			if(!(this.pictureBox1.Image is Bitmap)) return;

			SF_Picture pbox = _Component as SF_Picture;

			Point p = new Point(0,0);
			Bitmap bitmap = (Bitmap) pictureBox1.Image;

			float hr;
			float wr;

			// The preview stretches the image, so click positions are scaled by the
			// bitmap-to-preview ratio. For example, a 352x272 bitmap in a 176x136 preview gives a
			// ratio of 2, and a click at (10, 20) reads pixel (20, 40).
			hr = (float)bitmap.Height / this.pictureBox1.Height;
			wr = (float)bitmap.Width / this.pictureBox1.Width; 

			p.X = (int)(e.X * wr);
			p.Y = (int)(e.Y * hr);

			// Keeps GetPixel inside the bitmap. Even a click that falls outside it still marks the
			// project unsaved below.
			if(p.X >= 0 && p.X < bitmap.Width && p.Y >= 0 && p.Y < bitmap.Height)
			{
				this.colorButton1.SelectColor = bitmap.GetPixel(p.X, p.Y);
				pbox.PropImage2.TransparentColor = bitmap.GetPixel(p.X, p.Y);
				pbox.Refresh();
				this.ds.RedrawContent(true);						
			}

			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		private void SetPicture_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			RedrawAllContent();
		}

		/// <summary>
		/// Reloads the panel on a language change, so the preview shows that language's image.
		/// </summary>
		private void Project_LanguageChanged(object sender, EventArgs e)
		{
			UpdateData();
		}

		private void colorButton1_OnColorChange(object sender, System.EventArgs e)
		{
			if(_Component == null) return;

			SF_Picture c = _Component as SF_Picture;
			// A colour chosen by hand replaces any colour picked from the preview.
			c.PropImage2.TransparentColor = this.colorButton1.SelectColor;
			c.Refresh();
			this.ds.RedrawContent(true);	
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		private void sF_AlignComboBox1_ValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) return;

			SF_Picture c = _Component as SF_Picture;
			// Alignment edits take effect on the component immediately, followed by a redraw.
			c.PropAlign = this.sF_AlignComboBox1.Value;
			c.Refresh();
			this.ds.RedrawContent(true);	
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}
	}
}
