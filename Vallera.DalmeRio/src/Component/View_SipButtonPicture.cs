/*
 * Edits the Off and On picture settings of a design component in a two-panel editor, where each
 * panel shows an image, a stretch check box, a transparency check box and a transparent-colour
 * button. DataSource binds the panel to a component and fetches its PropOffPicture and
 * PropOnPicture properties, and UpdateData then copies those properties into the controls. The
 * handlers are shared by both panels and tell Off from On by the parent group box's Tag. They
 * write each change into the matching property, then refresh the component, redraw the design
 * surface and signal a project change. Images are resolved by ID through the project's
 * ImageManager, and a state template can fill both states at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	public class View_SipButtonPicture : DevExpress.XtraEditors.XtraUserControl,Vallera.DalmeRio.UI.IRedrawAllContent,IAttributePanel
	{
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Bound by DataSource and null until then; _OnPicture below is its counterpart for the On
		/// state.
		/// </summary>
		private Vallera.DalmeRio.Property.Prop_StaticPicture_2 _OffPicture;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.SimpleButton button1;
		private DevExpress.XtraEditors.SimpleButton button2;
		private DevExpress.XtraEditors.CheckEdit checkBox1;
		private DevExpress.XtraEditors.CheckEdit checkBox2;
		private Vallera.DalmeRio.UI.ColorButtonEx colorButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.GroupControl groupBox2;
		private Vallera.DalmeRio.UI.ColorButtonEx colorButton2;
		private DevExpress.XtraEditors.CheckEdit checkBox4;
		private DevExpress.XtraEditors.CheckEdit checkBox3;
		private DevExpress.XtraEditors.SimpleButton button4;
		private DevExpress.XtraEditors.SimpleButton button3;
		private DevExpress.XtraEditors.SimpleButton button5;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton3; 
		private Vallera.DalmeRio.UI.SF_PictureBox off_pictureBox;
		private Vallera.DalmeRio.UI.SF_PictureBox on_pictureBox;
		private Vallera.DalmeRio.Property.Prop_StaticPicture_2 _OnPicture;
		/// <summary>
		/// Also serves as a "bound and live" flag: most handlers return when it is null, and
		/// UpdateData clears it while filling the controls.
		/// </summary>
		private BaseComponent _component=null;
		private Vallera.DalmeRio.Design.IDesignSurface _ds=null;
		private Vallera.DalmeRio.Project.IProject _project=null;
		
		public View_SipButtonPicture()
		{
			//
			// Windows Form 設計工具支援的必要項
			//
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

		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
               System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(View_ButtonPicture));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.button5 = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.colorButton1 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.checkBox2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkBox1 = new DevExpress.XtraEditors.CheckEdit();
            this.button2 = new DevExpress.XtraEditors.SimpleButton();
            this.button1 = new DevExpress.XtraEditors.SimpleButton();
            this.off_pictureBox = new Vallera.DalmeRio.UI.SF_PictureBox();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.colorButton2 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.checkBox4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkBox3 = new DevExpress.XtraEditors.CheckEdit();
            this.button4 = new DevExpress.XtraEditors.SimpleButton();
            this.button3 = new DevExpress.XtraEditors.SimpleButton();
            this.on_pictureBox = new Vallera.DalmeRio.UI.SF_PictureBox();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox3.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Image Files (*.BMP;*.JPG;*.JPEG;*.JPE;*.GIF)|*.BMP;*.JPG;*.JPEG;*.JPE;*.GIF)";
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(8, 8);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(96, 32);
            this.button5.TabIndex = 8;
            this.button5.Text = "Template...";
            this.button5.Click += new System.EventHandler(this.button5_Click_1);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.colorButton1);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.off_pictureBox);
            this.groupBox1.Location = new System.Drawing.Point(8, 48);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 176);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.Tag = "OFF";
            this.groupBox1.Text = "Off";
            // 
            // colorButton1
            // 
            this.colorButton1.Enabled = false;
            this.colorButton1.Location = new System.Drawing.Point(152, 104);
            this.colorButton1.Name = "colorButton1";
            this.colorButton1.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton1.Size = new System.Drawing.Size(104, 24);
            this.colorButton1.TabIndex = 16;
            this.colorButton1.OnColorChanged += new System.EventHandler(this.colorButton1_OnColorChange);
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(136, 72);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Properties.Caption = "使用透明色";
            this.checkBox2.Size = new System.Drawing.Size(120, 19);
            this.checkBox2.TabIndex = 4;
            this.checkBox2.Tag = "Off";
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(136, 40);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Properties.Caption = "自動縮放";
            this.checkBox1.Size = new System.Drawing.Size(120, 19);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Tag = "Off";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(72, 144);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(56, 24);
            this.button2.TabIndex = 2;
            this.button2.Tag = "Off";
            this.button2.Text = "Cancel";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(16, 144);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 24);
            this.button1.TabIndex = 1;
            this.button1.Tag = "Off";
            this.button1.Text = "Add";
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // off_pictureBox
            // 
            this.off_pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.off_pictureBox.FixedScale = false;
            this.off_pictureBox.Location = new System.Drawing.Point(16, 32);
            this.off_pictureBox.Name = "off_pictureBox";
            this.off_pictureBox.Size = new System.Drawing.Size(112, 104);
            this.off_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.off_pictureBox.TabIndex = 32;
            this.off_pictureBox.TabStop = false;
            this.off_pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.off_pictureBox_MouseUp);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(16, 144);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(56, 24);
            this.simpleButton2.TabIndex = 17;
            this.simpleButton2.Text = "Add";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.colorButton2);
            this.groupBox2.Controls.Add(this.checkBox4);
            this.groupBox2.Controls.Add(this.checkBox3);
            this.groupBox2.Controls.Add(this.button4);
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Controls.Add(this.on_pictureBox);
            this.groupBox2.Location = new System.Drawing.Point(320, 48);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(272, 176);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.Tag = "ON";
            this.groupBox2.Text = "On";
            // 
            // colorButton2
            // 
            this.colorButton2.Enabled = false;
            this.colorButton2.Location = new System.Drawing.Point(152, 104);
            this.colorButton2.Name = "colorButton2";
            this.colorButton2.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton2.Size = new System.Drawing.Size(104, 24);
            this.colorButton2.TabIndex = 16;
            this.colorButton2.OnColorChanged += new System.EventHandler(this.colorButton1_OnColorChange);
            // 
            // checkBox4
            // 
            this.checkBox4.Location = new System.Drawing.Point(136, 72);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Properties.Caption = "使用透明色";
            this.checkBox4.Size = new System.Drawing.Size(120, 19);
            this.checkBox4.TabIndex = 4;
            this.checkBox4.Tag = "Off";
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(136, 40);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Properties.Caption = "自動縮放";
            this.checkBox3.Size = new System.Drawing.Size(120, 19);
            this.checkBox3.TabIndex = 3;
            this.checkBox3.Tag = "Off";
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(72, 144);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(56, 24);
            this.button4.TabIndex = 2;
            this.button4.Tag = "Off";
            this.button4.Text = "Cancel";
            this.button4.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(16, 144);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(56, 24);
            this.button3.TabIndex = 1;
            this.button3.Tag = "Off";
            this.button3.Text = "Add";
            this.button3.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // on_pictureBox
            // 
            this.on_pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.on_pictureBox.FixedScale = false;
            this.on_pictureBox.Location = new System.Drawing.Point(16, 32);
            this.on_pictureBox.Name = "on_pictureBox";
            this.on_pictureBox.Size = new System.Drawing.Size(112, 104);
            this.on_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.on_pictureBox.TabIndex = 33;
            this.on_pictureBox.TabStop = false;
            this.on_pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.on_pictureBox_MouseUp);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(280, 136);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(40, 24);
            this.simpleButton1.TabIndex = 31;
            this.simpleButton1.Text = "<-";
            this.simpleButton1.ToolTip = "Copy";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(280, 88);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(40, 24);
            this.simpleButton3.TabIndex = 30;
            this.simpleButton3.Text = "->";
            this.simpleButton3.ToolTip = "Copy";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // View_ButtonPicture
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button5);
            this.Name = "View_ButtonPicture";
            this.Size = new System.Drawing.Size(616, 232);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkBox2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkBox4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox3.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Fills both panels from the bound properties. Each ImageID is looked up in the
        /// ImageManager, and a missing or unknown ID shows no image. Only Stretch checks the
        /// auto-stretch box. It reads _project and both picture properties, so DataSource must have
        /// run first.
        /// </summary>
        private void InternalUpdate(BaseComponent source)
        {

            // A null source means nothing is bound yet, so the controls keep their current state.
            if (source == null)
            {
                return;
            }
            // The same lookup serves both states, so the manager is fetched once and the item
            // variable is reused for the On picture.
            Vallera.DalmeRio.Project.ImageManager manager = (Vallera.DalmeRio.Project.ImageManager)_project.GetManager("ImageManager");
            Vallera.DalmeRio.Project.ImageItem item = manager.GetImageItem(_OffPicture.ImageID);
            if (item != null)
            {
                off_pictureBox.Image = item.Image;
            }
            else
            {
                off_pictureBox.Image = null;
            }
            checkBox1.Checked = _OffPicture.SizeMode == Property.SizeModes.Stretch;
            checkBox2.Checked = _OffPicture.UseTransparent;
            colorButton1.SelectColor = _OffPicture.TransparentColor;

            item = manager.GetImageItem(_OnPicture.ImageID);
            if (item != null)
            {
                on_pictureBox.Image = item.Image;
            }
            else
            {
                on_pictureBox.Image = null;
            }
            checkBox3.Checked = _OnPicture.SizeMode == Property.SizeModes.Stretch;
            checkBox4.Checked = _OnPicture.UseTransparent;
            colorButton2.SelectColor = _OnPicture.TransparentColor;

        }
		#region IRedrawAllContent 成員

		/// <summary>
		/// Relabels the check boxes and buttons from a resource set whose base name ends with the
		/// workbench UI language, loaded from this control's assembly; the Load and Clear texts are
		/// shared by the matching buttons of both panels.
		/// </summary>
		public void RedrawAllContent()
		{
            IPropertyService propServ = (IPropertyService)ServiceManager.GetService("PropertyService");
	
            string resourceName = "Vallera.DalmeRio.Component.SF_BSipButton.Resource." + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager resManager = new ResourceManager(resourceName, this.GetType().Assembly);

            checkBox1.Text = resManager.GetString("AutoStretch");
            checkBox2.Text = resManager.GetString("UseTransparent");
            checkBox3.Text = resManager.GetString("AutoStretch");
            checkBox4.Text = resManager.GetString("UseTransparent");
            button5.Text = resManager.GetString("Pattern");
            button1.Text = button3.Text = resManager.GetString("Load");
            button2.Text = button4.Text = resManager.GetString("Clear");

		}

		#endregion
		
		#region IAttributePanel 成員

		public BaseComponent Component
		{
			get
			{
				return _component;
			}
		}

		public Vallera.DalmeRio.Design.IDesignSurface ds
		{
			get
			{
				return _ds;
			}
		}

		public Vallera.DalmeRio.Project.IProject Project
		{
			get
			{
				return _project;
			}
		}
		#endregion

		/// <summary>
		/// Setting Checked and SelectColor in InternalUpdate raises the CheckedChanged and
		/// OnColorChanged handlers. Clearing _component first makes those handlers return before
		/// they write back into the properties or redraw. The original reference is restored
		/// afterwards.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent keepComponent = _component;
            _component = null;
			InternalUpdate(keepComponent);
			_component = keepComponent;
		}
		/// <summary>
		/// Binds the panel and must run before UpdateData or any handler. The project is taken from
		/// the source's designer host. It does not fill the controls; UpdateData does that. It
		/// throws when the component lacks either picture property, and the message names the
		/// component's type.
		/// </summary>
		public void DataSource(Vallera.DalmeRio.Project.IProject project,BaseComponent source,Vallera.DalmeRio.Design.IDesignSurface ds)
		{
			_ds = ds;
            _component = source;                                               
			_project = source.DesignerHost.Project;
	        _OffPicture=(Property.Prop_StaticPicture_2)source.GetProperty("PropOffPicture",typeof(Property.Prop_StaticPicture_2));
            _OnPicture = (Property.Prop_StaticPicture_2)source.GetProperty("PropOnPicture", typeof(Property.Prop_StaticPicture_2));

            if (_OffPicture == null)
            {
                throw new Exception(source.GetType().ToString() + " 無PropOffPicture屬性");
            }

            if (_OnPicture == null)
            {
                throw new Exception(source.GetType().ToString() + " 無PropOnPicture屬性");
            }



        }

		/// <summary>
		/// Shared by the Add buttons of both panels. A parent group box Tag of "OFF" selects the
		/// Off picture, and any other tag selects the On picture. The shared SelectImageForm
		/// instance opens with the state's current image ID preselected.
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
            DevExpress.XtraEditors.SimpleButton button = sender as DevExpress.XtraEditors.SimpleButton;
			Vallera.DalmeRio.Project.SelectImageForm selectImageForm = Vallera.DalmeRio.Project.SelectImageForm.Default;
			selectImageForm.Project = _project;
            if ((string)button.Parent.Tag == "OFF")
            {
                selectImageForm.SelectedItem = _OffPicture.ImageID;
            }
            else
            {
                selectImageForm.SelectedItem = _OnPicture.ImageID;
            }


			// Cancelling the dialog leaves the property and the preview unchanged.
			if(selectImageForm.ShowDialog(Form.ActiveForm) != DialogResult.OK)
				return;

			Vallera.DalmeRio.Project.ImageManager manager =(Vallera.DalmeRio.Project.ImageManager)_project.GetManager("ImageManager");
			// The item's Name is stored as the ImageID, which InternalUpdate later resolves back
			// through GetImageItem.
			Vallera.DalmeRio.Project.ImageItem item = manager.GetImageItem(selectImageForm.SelectedItem);
			if(item == null)
				return;

            if ((string)button.Parent.Tag == "OFF")
            {
                _OffPicture.ImageID = item.Name;
                off_pictureBox.Image = item.Image;
            }
            else
            {
                _OnPicture.ImageID = item.Name;
                on_pictureBox.Image = item.Image;
            }

            // Every edit in this control ends with the same three steps: refresh the component,
            // redraw the design surface, then mark the project changed.
            _component.Refresh();
			_ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();

		}

		/// <summary>
		/// Clears one state's image by nulling its ImageID, so InternalUpdate will show no image
		/// for it; that state's transparency and size settings are kept.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			if(_component == null)
				return;
             DevExpress.XtraEditors.SimpleButton button = sender as DevExpress.XtraEditors.SimpleButton;

            if ((string)button.Parent.Tag == "OFF")
            {
                _OffPicture.ImageID = null;
                off_pictureBox.Image = null; 
            }
            else
            {
                _OnPicture.ImageID = null;
                on_pictureBox.Image = null; 
            }

            _component.Refresh();
			_ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
		}

		/// <summary>
		/// The colour button is enabled or disabled before the null check, so it still follows the
		/// box while UpdateData fills the controls with _component cleared.
		/// </summary>
		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
            DevExpress.XtraEditors.CheckEdit checkBox = sender as DevExpress.XtraEditors.CheckEdit;
            if ((string)checkBox.Parent.Tag == "OFF")
            {
                colorButton1.Enabled = checkBox.Checked;
            }
            else
            {
                colorButton2.Enabled = checkBox.Checked;
            }
			if(_component == null)
				return;
            if ((string)checkBox.Parent.Tag == "OFF")
            {
                _OffPicture.UseTransparent = checkBox.Checked;
            }
            else
            {
                _OnPicture.UseTransparent = checkBox.Checked;
            }

            _component.Refresh();
			_ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
		}

        /// <summary>
        /// Picks the Off transparent colour by clicking the preview. This works only when an image
        /// is shown, transparency is switched on and the image is a Bitmap.
        /// </summary>
        private void off_pictureBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_component == null)
                return;
            if (off_pictureBox.Image == null)
                return;
            if (checkBox2.Checked == false)
                return;
            if (off_pictureBox.Image is System.Drawing.Bitmap == false)
                return;
            float wurate, hrate;
            Point pt = new Point(0, 0);

            System.Drawing.Bitmap bmp = off_pictureBox.Image as System.Drawing.Bitmap;
            if (bmp == null)
                return;

            // The preview stretches the image, so the click is scaled by the image-to-control
            // ratios. For example, a 224x208 bitmap in the 112x104 box gives 2.0 on each axis, and
            // a click at (10, 20) reads pixel (20, 40).
            hrate = (float)bmp.Height / (float)off_pictureBox.Height;
            wurate = (float)bmp.Width / (float)off_pictureBox.Width;

            pt.X = (int)(e.X * wurate);
            pt.Y = (int)(e.Y * hrate);

            // A mouse-up released outside the box gives coordinates off the image, and GetPixel
            // would throw on those.
            if (pt.X >= 0 && pt.X < bmp.Width
                && pt.Y >= 0 && pt.Y < bmp.Height)
            {
                colorButton1.SelectColor = bmp.GetPixel(pt.X, pt.Y);
                _OffPicture.TransparentColor = bmp.GetPixel(pt.X, pt.Y);
                _component.Refresh();
                ds.RedrawContent(true);

            }
            // The project is marked changed even when the click fell outside the image.
            _component.DesignerHost.OnProjectChange();
        }

        /// <summary>
        /// Serves both colour buttons. The parent Tag picks the state, and the colour is read from
        /// that state's named button rather than from the sender.
        /// </summary>
        private void colorButton1_OnColorChange(object sender, System.EventArgs e)
        {
            if (_component == null)
                return;
            Vallera.DalmeRio.UI.ColorButtonEx colorButton = sender as Vallera.DalmeRio.UI.ColorButtonEx;
            if ((string)colorButton.Parent.Tag == "OFF")
            {
                _OffPicture.TransparentColor = colorButton1.SelectColor;
            }
            else
            {
                _OnPicture.TransparentColor = colorButton2.SelectColor;
            }

            _component.Refresh();
            _ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
        }

        /// <summary>
        /// Mirrors off_pictureBox_MouseUp for the On state; it is guarded by checkBox4 and writes
        /// to colorButton2 and _OnPicture.
        /// </summary>
        private void on_pictureBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_component == null)
                return;
            if (on_pictureBox.Image == null)
                return;
            if (checkBox4.Checked == false)
                return;
            if (on_pictureBox.Image is System.Drawing.Bitmap == false)
                return;
            float wurate, hrate;
            Point pt = new Point(0, 0);

            System.Drawing.Bitmap bmp = on_pictureBox.Image as System.Drawing.Bitmap;
            if (bmp == null)
                return;

            hrate = (float)bmp.Height / (float)on_pictureBox.Height;
            wurate = (float)bmp.Width / (float)on_pictureBox.Width;

            pt.X = (int)(e.X * wurate);
            pt.Y = (int)(e.Y * hrate);

            if (pt.X >= 0 && pt.X < bmp.Width
                && pt.Y >= 0 && pt.Y < bmp.Height)
            {
                colorButton2.SelectColor = bmp.GetPixel(pt.X, pt.Y);
                _OnPicture.TransparentColor = bmp.GetPixel(pt.X, pt.Y);
                _component.Refresh();
                ds.RedrawContent(true);

            }
            _component.DesignerHost.OnProjectChange();
        }

        /// <summary>
        /// Applies a chosen state template. Its first item sets the Off picture and its second sets
        /// the On picture; with a single item, the On picture is left alone. Transparency settings
        /// and the image are copied, and SizeMode is not touched.
        /// </summary>
        private void button5_Click_1(object sender, System.EventArgs e)
        {
            DalmeRio.GraphTemplate.GraphTemplateService showTemplateService = (DalmeRio.GraphTemplate.GraphTemplateService)ServiceManager.GetService("GraphTemplateService");
            Vallera.DalmeRio.Project.ImageManager imageManager = (Vallera.DalmeRio.Project.ImageManager)this.Project.GetManager("ImageManager");

            DialogResult result = showTemplateService.ShowSelectDialog(this);
            if (result != DialogResult.OK)
            {
                return;
            }

            // A template with no item list is ignored, leaving both pictures as they were.
            if (showTemplateService.GetSelectPattern().Items == null)
            {
                return;
            }

            int langIndex = 0;

            if (this.Project != null)
            {
                langIndex = this.Project.LangIndex;
            }

            DalmeRio.GraphTemplate.Base.StateTemplate stateTemplate = showTemplateService.GetSelectPattern();
            // Item 0 fills the Off state and item 1 fills the On state; the loop stops after
            // that.
            for (int i = 0; i < stateTemplate.Items.Count; i++)
            {
                if (i > 1)
                {
                    break;
                }
                Property.Prop_StaticPicture_2 picture;
                if (i == 0)
                {
                    picture = this._OffPicture;
                }
                else
                {
                    picture = this._OnPicture;
                }
                picture.TransparentColor = stateTemplate.Items[i].TransparentColor;
                picture.UseTransparent = stateTemplate.Items[i].UseTransparent;
                // A template item without an image clears that state's ImageID.
                if (stateTemplate.Items[i].Image != null)
                {
                    // Images are matched by MD5, so an image already in the project is reused
                    // instead of being added a second time.
                    Vallera.DalmeRio.Project.ImageItem imageItem = imageManager.GetImageItem_MD5(stateTemplate.Items[i].ImageMD5);
                    if (imageItem == null)
                    {//建立影像表資料
                        string imageName = stateTemplate.Items[i].Name;
                        int index = 1;
                        // On a name clash, a counter is inserted before the extension. For
                        // example, if "lamp.png" and "lamp_1.png" both exist, the new item is
                        // named "lamp_2.png".
                        while (imageManager.Exists(imageName) == true)
                        {
                            imageName = Path.GetFileNameWithoutExtension(stateTemplate.Items[i].Name) + "_" + index + Path.GetExtension(stateTemplate.Items[i].Name);
                            index++;
                        }
                        imageItem = new Vallera.DalmeRio.Project.ImageItem(imageName, stateTemplate.Items[i].Image, stateTemplate.Items[i].Stream, stateTemplate.Items[i].ImageMD5);
                        imageManager.Add(imageItem);
                    }
                    picture.ImageID = imageItem.Name;
                }
                else
                {
                    picture.ImageID = null;
                }

            }

            // Reloads the controls from the updated properties before the component and surface
            // are redrawn.
            UpdateData();
            _component.Refresh();
            ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
        }

        /// <summary>
        /// Shared by both auto-stretch boxes for the state chosen by the parent Tag: checked sets
        /// Stretch and unchecked sets Normal, matching the test InternalUpdate uses to tick the
        /// box.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_component == null)
				return;
            DevExpress.XtraEditors.CheckEdit checkBox = sender as DevExpress.XtraEditors.CheckEdit;
            if ((string)checkBox.Parent.Tag == "OFF")
            {
                if (checkBox.Checked == true)
                {
                    _OffPicture.SizeMode = Property.SizeModes.Stretch;
                }
                else
                {
                    _OffPicture.SizeMode = Property.SizeModes.Normal;
                }
            }
            else
            {
                if (checkBox.Checked == true)
                {
                    _OnPicture.SizeMode = Property.SizeModes.Stretch;
                }
                else
                {
                    _OnPicture.SizeMode = Property.SizeModes.Normal;
                }
            }
			_component.Refresh();
			ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
		}

        /// <summary>
        /// The "-&gt;" button copies all five Off settings, including IsUse, onto the On picture,
        /// then reloads the controls so the On panel shows them.
        /// </summary>
        private void simpleButton3_Click(object sender, System.EventArgs e)
        {
            if (_component == null)
                return;
            _OnPicture.ImageID = this._OffPicture.ImageID;
            _OnPicture.IsUse = this._OffPicture.IsUse;
            _OnPicture.TransparentColor = this._OffPicture.TransparentColor;
            _OnPicture.UseTransparent = this._OffPicture.UseTransparent;
            _OnPicture.SizeMode = this._OffPicture.SizeMode;
            _component.Refresh();
            ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
            this.UpdateData();
        }

        /// <summary>
        /// The "&lt;-" button does the same copy in the other direction, from On onto Off.
        /// </summary>
        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            if (_component == null)
                return;
            _OffPicture.ImageID = this._OnPicture.ImageID;
            _OffPicture.IsUse = this._OnPicture.IsUse;
            _OffPicture.TransparentColor = this._OnPicture.TransparentColor;
            _OffPicture.UseTransparent = this._OnPicture.UseTransparent;
            _OffPicture.SizeMode = this._OnPicture.SizeMode;
            _component.Refresh();
            ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
            this.UpdateData();
        }		

	}
}
