/*
 * Edits the off-state and on-state pictures of a designer component through two mirrored group
 * boxes. Each box has a preview, load and clear buttons, a stretch check box, and a transparency
 * check box with a color picker. DataSource must run first: it stores the component, design
 * surface and project, and fetches the two Prop_StaticPicture_2 objects that every handler then
 * changes in place. UpdateData copies those objects back into the controls. Handlers shared by
 * both boxes tell the states apart by the parent group box's Tag, "OFF" or "ON", and after an edit
 * they refresh the component, redraw the surface and signal a project change.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using DevExpress.XtraEditors;
using System.Resources;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// Attribute panel for a component that exposes "PropOffPicture" and "PropOnPicture"
    /// properties; RedrawAllContent relocalizes its captions.
    /// </summary>
    public class View_ButtonPicture : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent, IAttributePanel
    {
        private System.ComponentModel.IContainer components;

        #region init data
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        /// <summary>
        /// Off-state picture property of the edited component; handlers write to it directly, so
        /// changes take effect without a separate apply step.
        /// </summary>
        private Prop_StaticPicture_2 _OffPicture;
        private GroupControl groupBox1;
        private SimpleButton button1;
        private SimpleButton button2;
        private CheckEdit checkBox1;
        private CheckEdit checkBox2;
        private ColorButtonEx colorButton1;
        private SimpleButton simpleButton2;
        private GroupControl groupBox2;
        private ColorButtonEx colorButton2;
        private CheckEdit checkBox4;
        private CheckEdit checkBox3;
        private SimpleButton button4;
        private SimpleButton button3;
        private SimpleButton button5;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton3;
        private SF_PictureBox off_pictureBox;
        private SF_PictureBox on_pictureBox;
        private Prop_StaticPicture_2 _OnPicture;
        /// <summary>
        /// A null value makes every write-back handler return early; UpdateData relies on this to
        /// fill the controls without echoing the values back into the properties.
        /// </summary>
        private BaseComponent _component;
        private Design.IDesignSurface _ds;
        private Project.IProject _project;
        #endregion

        public View_ButtonPicture()
        {
            //
            // Windows.Forms Form 設計工具支援所需
            //
			InitializeComponent();
		}
        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region Windows Form 設計工具產生的程式碼
        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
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
        /// Pushes both picture properties into the controls, resolving each ImageID through the
        /// project's ImageManager; an id with no matching item shows an empty preview. Setting
        /// Checked and SelectColor raises the controls' change handlers, so this is reached through
        /// UpdateData, which suppresses them.
        /// </summary>
        private void InternalUpdate(BaseComponent source)
        {
            if (source == null)
                return;
            
            ImageManager imageManager = (ImageManager)_project.GetManager("ImageManager");
            ImageItem imageItem = imageManager.GetImageItem(_OffPicture.ImageID);
            if (imageItem != null)
                off_pictureBox.Image = imageItem.Image;
            else
                off_pictureBox.Image = null;

            // Any size mode other than Stretch leaves the box unchecked.
            checkBox1.Checked = _OffPicture.SizeMode == SizeModes.Stretch ? true : false;
            checkBox2.Checked = _OffPicture.UseTransparent;
            this.colorButton1.SelectColor = this._OffPicture.TransparentColor;

            imageItem = imageManager.GetImageItem(_OnPicture.ImageID);
            if (imageItem != null)
                on_pictureBox.Image = imageItem.Image;
            else
                on_pictureBox.Image = null;

            checkBox3.Checked = _OnPicture.SizeMode == SizeModes.Stretch ? true : false;
            checkBox4.Checked = _OnPicture.UseTransparent;
            this.colorButton2.SelectColor = this._OnPicture.TransparentColor;
        }

        #region IRedrawAllContent Members

        /// <summary>
        /// Reloads captions from a resource set whose base name ends with the current UI language,
        /// so calling it again after a language change retitles the panel; both groups share the
        /// same strings.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService propService = (IPropertyService)ServiceManager.GetService("PropertyService");
            string baseName = @"Vallera.DalmeRio.Component.SF_BitSwitch.Resource." + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager resource = new ResourceManager(baseName, this.GetType().Assembly);

            checkBox1.Text = resource.GetString("AutoStretch");
            checkBox2.Text = resource.GetString("UseTransparent");

            checkBox3.Text = resource.GetString("AutoStretch");
            checkBox4.Text = resource.GetString("UseTransparent");
            
            this.button5.Text = resource.GetString("Pattern");
            this.button1.Text = this.button3.Text = resource.GetString("Load");
            this.button2.Text = this.button4.Text = resource.GetString("Clear");
        }

        #endregion

        #region IAttributePanel Members

        public BaseComponent Component
        {
            get { return _component; }
        }

        public Design.IDesignSurface ds
        {
            get { return _ds; }
        }

        public Project.IProject Project
        {
            get { return _project; }
        }

        /// <summary>
        /// 更新資料
        /// </summary>
        public void UpdateData()
        {
            // The component is cleared while the controls are filled so their change handlers skip
            // the write-back, then restored so later user edits are saved again.
            BaseComponent component = this._component;
            this._component = null;
            this.InternalUpdate(component);
            this._component = component;
        }

        /// <summary>
        /// 資料源
        /// </summary>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            _ds = ds;
            _component = source;
            // The project is read from the component's designer host rather than from the project
            // argument.
            _project = source.DesignerHost.Project;
            this._OffPicture = (Prop_StaticPicture_2)source.GetProperty("PropOffPicture", typeof(Prop_StaticPicture_2));
            this._OnPicture = (Prop_StaticPicture_2)source.GetProperty("PropOnPicture", typeof(Prop_StaticPicture_2));

            // If either property is missing, the exception is thrown after _ds, _component and
            // both picture fields have already been assigned.
            if (this._OffPicture == null)
                throw new Exception(source.GetType().ToString() + " 無PropOffPicture屬性");

            if (this._OnPicture == null)
                throw new Exception(source.GetType().ToString() + " 無PropOnPicture屬性");
        }
        #endregion
        
        /// <summary>
        /// Shared by the Add buttons of both groups: opens the shared image picker preselected on
        /// the state's current image and, on OK, stores the chosen item's name as that state's
        /// ImageID.
        /// </summary>
        private void button1_Click_1(object sender, System.EventArgs e)
        {
            SimpleButton sb = sender as SimpleButton;
            Project.SelectImageForm form = SelectImageForm.Default;
            form.Project = _project;

            // The sender's parent group box Tag selects the state; the button's own Tag is not
            // consulted.
            if ((string)sb.Parent.Tag == "OFF")
                form.SelectedItem = _OffPicture.ImageID;
            else
                form.SelectedItem = _OnPicture.ImageID;
            
            if (form.ShowDialog(Form.ActiveForm) != DialogResult.OK)
                return;

            ImageManager imgMgr = (ImageManager)_project.GetManager("ImageManager");
            Project.ImageItem imgItem = imgMgr.GetImageItem(form.SelectedItem);

            // If the picked id does not resolve to an item, the property and preview stay
            // unchanged and no redraw happens.
            if (imgItem == null)
                return;

            if ((string)sb.Parent.Tag == "OFF")
            {
                this._OffPicture.ImageID = imgItem.Name;
                this.off_pictureBox.Image = imgItem.Image;
            }
            else
            {
                this._OnPicture.ImageID = imgItem.Name;
                this.on_pictureBox.Image = imgItem.Image;
            }

            // Refresh the component, redraw the design surface, then flag the project as changed;
            // the other handlers repeat this order.
            _component.Refresh();
            _ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
        }

        /// <summary>
        /// Shared Clear handler: sets the state's ImageID to null and empties its preview, leaving
        /// the transparency and size settings as they are.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            if (this._component == null)
                return;

            SimpleButton sb = sender as SimpleButton;

            if ((string)sb.Parent.Tag == "OFF")
            {
                _OffPicture.ImageID = null;
                this.off_pictureBox.Image = null;
            }
            else
            {
                _OnPicture.ImageID = null;
                this.on_pictureBox.Image = null;
            }

            _component.Refresh();
            _ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
        }

        /// <summary>
        /// Shared by both transparency check boxes; it enables the matching color button before the
        /// null check, so that enabling also follows values loaded by UpdateData.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckEdit cb = sender as CheckEdit;

            if ((string)cb.Parent.Tag == "OFF")
                this.colorButton1.Enabled = cb.Checked;
            else
                this.colorButton2.Enabled = cb.Checked;


            if (this._component == null)
                return;


            // Only a user change reaches this point and stores the flag.
            if ((string)cb.Parent.Tag == "OFF")
                _OffPicture.UseTransparent = cb.Checked;
            else
                _OnPicture.UseTransparent = cb.Checked;

            _component.Refresh();
            _ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
        }

        /// <summary>
        /// Picks the off-state transparent color by clicking the preview, only when an image is
        /// shown, transparency is checked and the image is a Bitmap.
        /// </summary>
        private void off_pictureBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this._component == null)
                return;

            if (this.off_pictureBox.Image == null)
                return;

            if (!checkBox2.Checked)
                return;

            if (!(this.off_pictureBox.Image is Bitmap))
                return;

            float l_Rate_X, l_Rate_Y;
            Point p = new Point(0, 0);

            Bitmap _bitmap = this.off_pictureBox.Image as Bitmap;//選中的透明圖片

            if (_bitmap == null)
                return;

            // The preview stretches the image, so control coordinates are scaled to bitmap pixels:
            // a 224x208 bitmap in the 112x104 box gives rates of 2, and a click at (10,5) samples
            // pixel (20,10).
            l_Rate_Y = ((float)_bitmap.Height / (float)this.off_pictureBox.Height);
            l_Rate_X = ((float)_bitmap.Width / (float)this.off_pictureBox.Width);
            p.X = (int)((float)e.X * l_Rate_X);
            p.Y = (int)((float)e.Y * l_Rate_Y);

            // Out-of-range points leave the color unchanged; the picked color updates both the
            // color button and the property.
            if (p.X >= 0 && p.X < _bitmap.Width && p.Y >= 0 && p.Y < _bitmap.Height)
            {
                this.colorButton1.SelectColor = _bitmap.GetPixel(p.X, p.Y);
                this._OffPicture.TransparentColor = _bitmap.GetPixel(p.X, p.Y);
                _component.Refresh();
                this.ds.RedrawContent(true);
            }

            // The project change is signalled even when no pixel was sampled.
            _component.DesignerHost.OnProjectChange();
        }

        /// <summary>
        /// Shared by both color buttons; each state reads its own group's button, and values set
        /// during UpdateData are ignored through the null component.
        /// </summary>
        private void colorButton1_OnColorChange(object sender, System.EventArgs e)
        {
            if (this._component == null)
                return;

            ColorButtonEx btn = sender as ColorButtonEx;

            if ((string)btn.Parent.Tag == "OFF")
                _OffPicture.TransparentColor = colorButton1.SelectColor;
            else
                _OnPicture.TransparentColor = colorButton2.SelectColor;

            _component.Refresh();
            _ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
        }

        /// <summary>
        /// Same pixel-picking steps as the off preview, using the on preview, checkBox4 and
        /// colorButton2.
        /// </summary>
        private void on_pictureBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this._component == null)
                return;

            if (this.on_pictureBox.Image == null)
                return;

            if (!checkBox4.Checked)
                return;

            if (!(this.on_pictureBox.Image is Bitmap))
                return;

            float l_Rate_X, l_Rate_Y;
            Point p = new Point(0, 0);
            Bitmap _bitmap = this.on_pictureBox.Image as Bitmap;//選中的透明圖片

            if (_bitmap == null)
                return;

            l_Rate_Y = ((float)_bitmap.Height / (float)this.on_pictureBox.Height);
            l_Rate_X = ((float)_bitmap.Width / (float)this.on_pictureBox.Width);
            p.X = (int)((float)e.X * l_Rate_X);
            p.Y = (int)((float)e.Y * l_Rate_Y);

            if (p.X >= 0 && p.X < _bitmap.Width && p.Y >= 0 && p.Y < _bitmap.Height)
            {
                this.colorButton2.SelectColor = _bitmap.GetPixel(p.X, p.Y);
                this._OnPicture.TransparentColor = _bitmap.GetPixel(p.X, p.Y);
                _component.Refresh();
                this.ds.RedrawContent(true);
            }

            _component.DesignerHost.OnProjectChange();
        }

        /// <summary>
        /// Applies a chosen state template: item 0 fills the off state and item 1 fills the on
        /// state, copying transparency settings and image but not size mode.
        /// </summary>
        private void button5_Click_1(object sender, System.EventArgs e)
        {
            GraphTemplate.GraphTemplateService gtservice = (GraphTemplate.GraphTemplateService)ServiceManager.GetService("GraphTemplateService");
            Project.ImageManager imageManager = (Project.ImageManager)this.Project.GetManager("ImageManager");
            DialogResult dr = gtservice.ShowSelectDialog(this);
            // A cancelled dialog or a template with no item list changes nothing.
            if (dr != DialogResult.OK || gtservice.GetSelectPattern().Items == null)
                return;

            GraphTemplate.Base.StateTemplate patt = gtservice.GetSelectPattern();
            // Template item 0 goes to the off state; item 1 goes to the on state. The loop
            // stops after index 1.
            for (int i = 0; i < patt.Items.Count; i++)
            {
                if (i > 1)
                    break;

                Prop_StaticPicture_2 sp;
                if (i == 0)
                    sp = _OffPicture;
                else
                    sp = _OnPicture;
                //- 單個更新
                sp.TransparentColor = patt.Items[i].TransparentColor;
                sp.UseTransparent = patt.Items[i].UseTransparent;
                //-

                if (patt.Items[i].Image != null)
                {
                    //查在project中有無此圖
                    Project.ImageItem imageItem = imageManager.GetImageItem_MD5(patt.Items[i].ImageMD5);
                    //無則建立
                    if (imageItem == null)
                    {
                        // Template images not already in the project, matched by MD5, are added
                        // under a free name: if "lamp.png" exists, "lamp_1.png" is tried, then
                        // "lamp_2.png", each built from the original name.
                        string newName = patt.Items[i].Name;
                        int conterIndex = 1;
                        while (imageManager.Exists(newName))
                        {
                            newName = Path.GetFileNameWithoutExtension(patt.Items[i].Name) + "_" + conterIndex + Path.GetExtension(patt.Items[i].Name);
                            conterIndex++;
                        }

                        // The new item keeps the template's image, stream and MD5, so a later
                        // template with the same image finds it by MD5 instead of adding it again.
                        imageItem = new Project.ImageItem(newName, patt.Items[i].Image, patt.Items[i].Stream, patt.Items[i].ImageMD5);
                        imageManager.Add(imageItem);
                    }

                    sp.ImageID = imageItem.Name;
                }
                else
                {
                    // A template item without an image clears that state's image.
                    sp.ImageID = null;
                }
            }

            //同步更新圖及其它所有非狀態屬性
            this.UpdateData();

            _component.Refresh();
            _ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
        }

        /// <summary>
        /// Shared stretch handler: checked maps to SizeModes.Stretch, unchecked to
        /// SizeModes.Normal.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this._component == null)
                return;

            CheckEdit cb = sender as CheckEdit;

            if ((string)cb.Parent.Tag == "OFF")
            {
                if (cb.Checked == true)
                    _OffPicture.SizeMode = SizeModes.Stretch;
                else
                    _OffPicture.SizeMode = SizeModes.Normal;
            }
            else
            {
                if (cb.Checked == true)
                    _OnPicture.SizeMode = SizeModes.Stretch;
                else
                    _OnPicture.SizeMode = SizeModes.Normal;
            }

            _component.Refresh();
            ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
        }

        //新增複製
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            if (this._component == null)
                return;

            // Copies every off-state setting to the on state; ImageID is a name, so both states
            // then refer to the same project image item.
            _OnPicture.ImageID = _OffPicture.ImageID;
            _OnPicture.IsUse = _OffPicture.IsUse;
            _OnPicture.TransparentColor = _OffPicture.TransparentColor;
            _OnPicture.UseTransparent = _OffPicture.UseTransparent;
            _OnPicture.SizeMode = _OffPicture.SizeMode;

            _component.Refresh();
            ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
            // Refreshes the controls afterwards so the on group shows the copied values; writes
            // are suppressed while it runs.
            this.UpdateData();
        }

        //新增複製
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (this._component == null)
                return;

            // Mirror of the "->" copy: the on-state settings overwrite the off state.
            _OffPicture.ImageID = _OnPicture.ImageID;
            _OffPicture.IsUse = _OnPicture.IsUse;
            _OffPicture.TransparentColor = _OnPicture.TransparentColor;
            _OffPicture.UseTransparent = _OnPicture.UseTransparent;
            _OffPicture.SizeMode = _OnPicture.SizeMode;

            _component.Refresh();
            ds.RedrawContent(true);
            _component.DesignerHost.OnProjectChange();
            this.UpdateData();
        }
    }
}
