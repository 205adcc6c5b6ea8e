using System;
using System.Windows.Forms;
using System.Drawing;
using Vallera.DalmeRio.Service;
namespace Vallera.DalmeRio.Component
{
    partial class View_Rectangle
    {

        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private Vallera.DalmeRio.Service.IPropertyService _ps;
        private System.ComponentModel.IContainer components = null;
        private Panel_Pen lineSegment1;
        private Panel_Brush fillAttribute1;
        private DevExpress.XtraEditors.SpinEdit num_cutWidth;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit num_cutHeight;
        private DevExpress.XtraEditors.GroupControl sF_GroupBox5;
        private DevExpress.XtraEditors.GroupControl gb_Adjust;
        private DevExpress.XtraEditors.LabelControl label17;
        private DevExpress.XtraEditors.LabelControl label21;
        private DevExpress.XtraEditors.LabelControl label22;
        private ImageList imageList1;
        private DevExpress.XtraEditors.ImageComboBoxEdit cb_Rectangle;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(View_Rectangle));
            this.sF_GroupBox5 = new DevExpress.XtraEditors.GroupControl();
            this.gb_Adjust = new DevExpress.XtraEditors.GroupControl();
            this.num_cutHeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.num_cutWidth = new DevExpress.XtraEditors.SpinEdit();
            this.label17 = new DevExpress.XtraEditors.LabelControl();
            this.label21 = new DevExpress.XtraEditors.LabelControl();
            this.label22 = new DevExpress.XtraEditors.LabelControl();
            this.cb_Rectangle = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageList1 = new ImageList(this.components);
            this.lineSegment1 = new Vallera.DalmeRio.Component.Panel_Pen();
            this.fillAttribute1 = new Vallera.DalmeRio.Component.Panel_Brush();
            ((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox5)).BeginInit();
            this.sF_GroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gb_Adjust)).BeginInit();
            this.gb_Adjust.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_cutHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_cutWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Rectangle.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sF_GroupBox5
            // 
            this.sF_GroupBox5.Controls.Add(this.gb_Adjust);
            this.sF_GroupBox5.Controls.Add(this.label22);
            this.sF_GroupBox5.Controls.Add(this.cb_Rectangle);
            this.sF_GroupBox5.Location = new System.Drawing.Point(8, 144);
            this.sF_GroupBox5.Name = "sF_GroupBox5";
            this.sF_GroupBox5.Size = new System.Drawing.Size(225, 168);
            this.sF_GroupBox5.TabIndex = 17;
            this.sF_GroupBox5.Text = "Rectangle";
            // 
            // gb_Adjust
            // 
            this.gb_Adjust.Controls.Add(this.num_cutHeight);
            this.gb_Adjust.Controls.Add(this.labelControl5);
            this.gb_Adjust.Controls.Add(this.labelControl4);
            this.gb_Adjust.Controls.Add(this.num_cutWidth);
            this.gb_Adjust.Controls.Add(this.label17);
            this.gb_Adjust.Controls.Add(this.label21);
            this.gb_Adjust.Location = new System.Drawing.Point(8, 64);
            this.gb_Adjust.Name = "gb_Adjust";
            this.gb_Adjust.Size = new System.Drawing.Size(212, 96);
            this.gb_Adjust.TabIndex = 26;
            this.gb_Adjust.Text = "調整";
            // 
            // num_cutHeight
            // 
            this.num_cutHeight.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.num_cutHeight.Location = new System.Drawing.Point(99, 64);
            this.num_cutHeight.Name = "num_cutHeight";
            this.num_cutHeight.Properties.Appearance.Options.UseTextOptions = true;
            this.num_cutHeight.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.num_cutHeight.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.num_cutHeight.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.num_cutHeight.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.num_cutHeight.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.num_cutHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.num_cutHeight.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.num_cutHeight.Size = new System.Drawing.Size(88, 21);
            this.num_cutHeight.TabIndex = 24;
            this.num_cutHeight.ValueChanged += new System.EventHandler(this.num_cutHeight_ValueChanged);
            this.num_cutHeight.Leave += new System.EventHandler(this.num_cutHeight_ValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl5.Location = new System.Drawing.Point(195, 68);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(12, 14);
            this.labelControl5.TabIndex = 23;
            this.labelControl5.Text = "%";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl4.Location = new System.Drawing.Point(195, 36);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(12, 14);
            this.labelControl4.TabIndex = 22;
            this.labelControl4.Text = "%";
            // 
            // num_cutWidth
            // 
            this.num_cutWidth.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.num_cutWidth.Location = new System.Drawing.Point(99, 32);
            this.num_cutWidth.Name = "num_cutWidth";
            this.num_cutWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.num_cutWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.num_cutWidth.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.num_cutWidth.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.num_cutWidth.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.num_cutWidth.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.num_cutWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.num_cutWidth.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.num_cutWidth.Size = new System.Drawing.Size(88, 21);
            this.num_cutWidth.TabIndex = 21;
            this.num_cutWidth.ValueChanged += new System.EventHandler(this.num_cutWidth_ValueChanged);
            this.num_cutWidth.Leave += new System.EventHandler(this.num_cutWidth_ValueChanged);
            // 
            // label17
            // 
            this.label17.Appearance.Options.UseTextOptions = true;
            this.label17.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label17.Location = new System.Drawing.Point(16, 68);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(24, 14);
            this.label17.TabIndex = 20;
            this.label17.Text = "高度";
            // 
            // label21
            // 
            this.label21.Appearance.Options.UseTextOptions = true;
            this.label21.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label21.Location = new System.Drawing.Point(16, 36);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(24, 14);
            this.label21.TabIndex = 19;
            this.label21.Text = "寬度";
            // 
            // label22
            // 
            this.label22.Appearance.Options.UseTextOptions = true;
            this.label22.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label22.Location = new System.Drawing.Point(8, 35);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(38, 14);
            this.label22.TabIndex = 18;
            this.label22.Text = "Variety";
            // 
            // cb_Rectangle
            // 
            this.cb_Rectangle.Location = new System.Drawing.Point(116, 31);
            this.cb_Rectangle.Name = "cb_Rectangle";
            this.cb_Rectangle.Properties.AutoHeight = false;
            this.cb_Rectangle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Rectangle.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("方形", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("斜切", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("直切", 2, 2)});
            this.cb_Rectangle.Properties.SmallImages = this.imageList1;
            this.cb_Rectangle.Size = new System.Drawing.Size(104, 24);
            this.cb_Rectangle.TabIndex = 18;
            this.cb_Rectangle.SelectedIndexChanged += new System.EventHandler(this.cb_Rectangle_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // lineSegment1
            // 
            this.lineSegment1.Location = new System.Drawing.Point(8, 8);
            this.lineSegment1.Name = "lineSegment1";
            this.lineSegment1.PropPen = null;
            this.lineSegment1.Size = new System.Drawing.Size(225, 128);
            this.lineSegment1.TabIndex = 15;
            this.lineSegment1.DataChanged += new System.EventHandler(this.lineSegment1_DataChanged);
            // 
            // fillAttribute1
            // 
            this.fillAttribute1.Location = new System.Drawing.Point(234, 8);
            this.fillAttribute1.Name = "fillAttribute1";
            this.fillAttribute1.PropBrush = null;
            this.fillAttribute1.Size = new System.Drawing.Size(230, 128);
            this.fillAttribute1.TabIndex = 14;
            this.fillAttribute1.DataChanged += new System.EventHandler(this.fillAttribute1_DataChanged);
            // 
            // View_Rectangle
            // 
            this.Appearance.Font = new Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.sF_GroupBox5);
            this.Controls.Add(this.lineSegment1);
            this.Controls.Add(this.fillAttribute1);
            this.Name = "View_Rectangle";
            this.Size = new System.Drawing.Size(472, 320);
            ((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox5)).EndInit();
            this.sF_GroupBox5.ResumeLayout(false);
            this.sF_GroupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gb_Adjust)).EndInit();
            this.gb_Adjust.ResumeLayout(false);
            this.gb_Adjust.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_cutHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_cutWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Rectangle.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public void RedrawAllContent()
        {
            _ps = (IPropertyService)Service.ServiceManager.GetService("PropertyService");

            string UiLanguage = Service.ServiceManager.WorkbenchService.UiLanguage;

            string strListName = "Vallera.DalmeRio.Component." + UiLanguage;

            System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(strListName, this.GetType().Assembly);

            sF_GroupBox5.Text = resourceManager.GetString("Rectangle");
            label22.Text = resourceManager.GetString("Kind");

            gb_Adjust.Text = resourceManager.GetString("Adjust");
            label17.Text = resourceManager.GetString("Height");
            label21.Text = resourceManager.GetString("Width");
            _tmpRecWord[0] = resourceManager.GetString("right-angled rectangle");
            _tmpRecWord[1] = resourceManager.GetString("round  rectangle");
            _tmpRecWord[2] = resourceManager.GetString("cut  rectangle");

            DevExpress.XtraEditors.Controls.ImageComboBoxItem cb = cb_Rectangle.Properties.Items[0];
            cb.Description = resourceManager.GetString("right-angled rectangle").Trim();
            cb = cb_Rectangle.Properties.Items[1];
            cb.Description = resourceManager.GetString("round  rectangle").Trim();
            cb = cb_Rectangle.Properties.Items[2];
            cb.Description = resourceManager.GetString("cut  rectangle").Trim();

            lineSegment1.RedrawAllContent();
            fillAttribute1.RedrawAllContent();
        }
        public BaseComponent Component
        {
            get { return _Component; }
        }

        public Design.IDesignSurface ds
        {
            get { return _ds; }
        }

        private string[] _tmpRecWord = new string[3];
        private string spc = "  ";

        private BaseComponent _Component;

        private Design.IDesignSurface _ds;

        private System.Drawing.Drawing2D.GraphicsPath _CutRecGp;

        private System.Drawing.Drawing2D.GraphicsPath _ArcRecGp;

        /// <summary>
        /// 顯示 component 的屬性
        /// </summary>
        public void UpdateData()
        {
            BaseComponent tmp = _Component;

            _Component = null;
            UpdateData(tmp);
            _Component = tmp;
        }

        private void UpdateData(BaseComponent source)
        {
            if (source == null) return;

            SF_Rectangle component = source as SF_Rectangle;
            //-----------------------------------------------------
            lineSegment1.ValueUpdate();
            fillAttribute1.ValueUpdate();
            cb_Rectangle.SelectedIndex = component.PropRectangle.RectangleType;
            if (component.PropRectangle.RectangleType == 0)
            {
                gb_Adjust.Enabled = false;
            }
            else
            {
                gb_Adjust.Enabled = true;
            }

            num_cutWidth.Value = component.PropRectangle.Width;
            num_cutHeight.Value = component.PropRectangle.Height;
            //-----------------------------------------------------

        }

        public void DataSource(Project.IProject project, BaseComponent source, Design.IDesignSurface ds)
        {
            _ds = ds;
            if (_Component != source)
            {
                _Component = source;
                lineSegment1.Component = source;
                fillAttribute1.Component = source;

                lineSegment1.PropPen = (Property.Prop_Pen)source.GetProperty("PropPen", typeof(Property.Prop_Pen));
                fillAttribute1.PropBrush = (Property.Prop_Brush)source.GetProperty("PropBrush", typeof(Property.Prop_Brush));
            }
        }

        private void cb_Rectangle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_Component == null) return;
            SF_Rectangle component = _Component as SF_Rectangle;

            if (cb_Rectangle.SelectedIndex == 0)
            {
                gb_Adjust.Enabled = false;
            }
            else
            {
                gb_Adjust.Enabled = true;
            }

            component.PropRectangle.RectangleType = cb_Rectangle.SelectedIndex;

            ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void num_cutWidth_ValueChanged(object sender, System.EventArgs e)
        {
            if (_Component == null) return;
            SF_Rectangle component = _Component as SF_Rectangle;

            component.PropRectangle.Width = Convert.ToInt32(num_cutWidth.Value);

            ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void num_cutHeight_ValueChanged(object sender, System.EventArgs e)
        {
            if (_Component == null) return;
            SF_Rectangle component = _Component as SF_Rectangle;
            component.PropRectangle.Height = Convert.ToInt32(num_cutHeight.Value);

            ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void cb_Rectangle_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            if (e.Index == -1) return;
            e.DrawBackground();

            RectangleKind(e.Index, e);

            Font font = new Font(FontFamily.GenericSerif, 9, FontStyle.Regular);
            e.Graphics.DrawString(_tmpRecWord[e.Index], font, Brushes.Black,
                new System.Drawing.RectangleF(e.Bounds.X + 15, e.Bounds.Y,
                    e.Bounds.Width, e.Bounds.Height)
                );

        }

        private void RectangleKind(int kind, System.Windows.Forms.DrawItemEventArgs e)
        {
            Pen pen1 = new Pen(Color.Black);
            switch (kind)
            {
                case 0:
                    Rectangle rect = new Rectangle(e.Bounds.Left + 3, e.Bounds.Top + 2,
                        e.Bounds.Size.Height - 1, e.Bounds.Size.Height - 3);
                    e.Graphics.DrawRectangle(pen1, rect);
                    break;
                case 1:
                    CountArcRecIcon(e);
                    e.Graphics.DrawPath(pen1, _ArcRecGp);
                    break;
                case 2:
                    CountCutRecIcon(e);
                    e.Graphics.DrawPath(pen1, _CutRecGp);
                    break;
                default:
                    break;
            }
        }

        private void CountCutRecIcon(System.Windows.Forms.DrawItemEventArgs e)
        {
            Rectangle rect = new Rectangle(e.Bounds.Left + 3, e.Bounds.Top + 2,
                e.Bounds.Size.Height - 5, e.Bounds.Size.Height - 7);
            _CutRecGp = new System.Drawing.Drawing2D.GraphicsPath();
            _CutRecGp.AddArc(rect, 180, 90);
            _CutRecGp.AddArc(e.Bounds.Left + 8, e.Bounds.Top + 2,
                e.Bounds.Size.Height - 5, e.Bounds.Size.Height - 7, 270, 90);
            _CutRecGp.AddArc(e.Bounds.Left + 8, e.Bounds.Top + 2,
                e.Bounds.Size.Height - 5, e.Bounds.Size.Height - 7, 0, 90);
            _CutRecGp.AddArc(rect, -270, 90);
        }

        private void CountArcRecIcon(System.Windows.Forms.DrawItemEventArgs e)
        {
            Rectangle rect = new Rectangle(e.Bounds.Left + 3, e.Bounds.Top + 2,
                e.Bounds.Size.Height - 4, e.Bounds.Size.Height - 6);
            _ArcRecGp = new System.Drawing.Drawing2D.GraphicsPath();
            _ArcRecGp.AddArc(rect, 180, 90);
            _ArcRecGp.AddArc(e.Bounds.Left + 8, e.Bounds.Top + 2,
                e.Bounds.Size.Height - 4, e.Bounds.Size.Height - 6, 270, 90);
            _ArcRecGp.AddArc(e.Bounds.Left + 8, e.Bounds.Top + 2,
                e.Bounds.Size.Height - 4, e.Bounds.Size.Height - 6, 0, 90);
            _ArcRecGp.AddArc(rect, -270, 90);
        }

        private void lineSegment1_DataChanged(object sender, EventArgs e)
        {
            //設計區顯示
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void fillAttribute1_DataChanged(object sender, EventArgs e)
        {
            //設計區顯示
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

    }
}
