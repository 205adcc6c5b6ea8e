/*
 * Property panel for circle-dial components in the designer. DataSource binds it to a component
 * and a design surface, and UpdateData copies the dial settings into the editors: read variable,
 * needle color, major and minor scale, scale color and orientation. Each editor's change handler
 * writes its value back into the component's PropCircleDial, asks the design surface to redraw,
 * and marks the project unsaved. DataSource must run before any handler fires, since the handlers
 * use the stored surface. RedrawAllContent reloads the visible texts from a resource set chosen by
 * the UI language.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using DevExpress.XtraEditors;

using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// 　　创艺控件编辑器
    /// </summary>
    public class View_CircleDialGeneral : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, Vallera.DalmeRio.UI.IRedrawAllContent
    {
        /// <summary>
        /// Base name of the localized resources; RedrawAllContent appends the current UI language
        /// to it to get the full resource name.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_CircleDial.Resource.";

        #region 内部控件声明
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolTip toolTip1;
        #endregion

        #region 窗体控件声明

        private DevExpress.XtraEditors.GroupControl GeneralGB;
        private DevExpress.XtraEditors.LabelControl label1;
        private VarComboBox varComboBox1;
        private Panel_Brush panel_Brush1;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton button2;
        private DevExpress.XtraEditors.ComboBoxEdit PositionCB;
        private Vallera.DalmeRio.UI.ColorButtonEx NeedleColorBT;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label6;
        private Vallera.DalmeRio.UI.ColorButtonEx ColorCB;
        private DevExpress.XtraEditors.SpinEdit MainScaleNUD;
        private DevExpress.XtraEditors.SpinEdit DeputyScaleNUD;
        private DevExpress.XtraEditors.GroupControl MeterGB;
        private System.ComponentModel.IContainer components;

        #endregion

        #region 构造函数

        public View_CircleDialGeneral()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The components container owns imageList1 and toolTip1, so disposing it releases both
        /// with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region load
        /// <summary>
        /// Component being edited. Every handler except panel_Brush1_DataChanged tests it for null
        /// and then skips writing, redrawing and marking the project unsaved.
        /// </summary>
        private BaseComponent _Component;
        public BaseComponent Component
        {
            get { return _Component; }
        }
        /// <summary>
        /// Design surface asked to redraw after each edit; only DataSource assigns it.
        /// </summary>
        private IDesignSurface _ds;
        public IDesignSurface ds
        {
            get { return this._ds; }
        }

        /// <summary>
        /// Clears _Component while the editors are filled, then restores it. Setting editor values
        /// raises their change events, and the handlers then find null and return, so loading does
        /// not write back or mark the project unsaved.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent source = this._Component;
            this._Component = null;
            UpdateData(source);
            this._Component = source;
        }
        #endregion

        #region 数据修改
        /// <summary>
        /// Stores the surface and component and gives the brush panel the component and its
        /// "PropBrush" property. It does not fill the dial editors; UpdateData does that.
        /// </summary>
        public void DataSource(IProject project, BaseComponent source,IDesignSurface ds)
        {
            this._ds = ds;            
            if (this._Component != source)
            {
                this._Component = source;
            }

            panel_Brush1.Component = source;
            panel_Brush1.PropBrush = (Prop_Brush)source.GetProperty("PropBrush", typeof(Prop_Brush));
        }
        
        /// <summary>
        /// Returns on null. Otherwise it casts with "as", so the panel code below expects source to
        /// be an SF_CircleDial. The variable combo gets the current project before its selected
        /// variable id is set.
        /// </summary>
        void UpdateData(BaseComponent source)
        { 
            if(source == null)
                return;
            SF_CircleDial panel = source as SF_CircleDial;

            this.varComboBox1.Project = ProjectService.Projects.CurrentProject;
            this.varComboBox1.ChoiceVarId = panel.PropCircleDial.Read.ID;
            this.NeedleColorBT.SelectColor = panel.PropCircleDial.NeedleColor;
            this.MainScaleNUD.Value = panel.PropCircleDial.MainScale;
            this.DeputyScaleNUD.Value = panel.PropCircleDial.DeputyScale;
            this.ColorCB.SelectColor = panel.PropCircleDial.ScaleColor;

            // Refreshes the brush panel from the PropBrush handed over in DataSource.
            this.panel_Brush1.ValueUpdate();
            // Maps Up, Right, Down, Left to indices 0 to 3, the inverse of
            // PositionCB_SelectedIndexChanged; the two mappings must change together. Any other
            // direction value leaves the current selection as it was.
            switch (panel.PropCircleDial.MeterDirection)
            {
                case Directions.Up:
                    this.PositionCB.SelectedIndex = 0;
                    break;
                case Directions.Right:
                    this.PositionCB.SelectedIndex = 1;
                    break;
                case Directions.Down:
                    this.PositionCB.SelectedIndex = 2;
                    break;
                case Directions.Left:
                    this.PositionCB.SelectedIndex = 3;
                    break;
            }
            // Full-circle dials hide the orientation label and combo. Every other source shows
            // them again, so a panel reused for another component gets the right visibility each
            // time.
            if (source is SF_FullCircleDial)
            {
                this.label3.Visible = false;
                this.PositionCB.Visible = false;
            }
            else
            {
                this.label3.Visible = true;
                this.PositionCB.Visible = true;
            }
        }

        #endregion

        #region 控件事件处理函数

        private void View_CircleDialGeneral_Layout(object sender, LayoutEventArgs e)
        {

        }
        /// <summary>
        /// 刻度样式改变事件
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Opens MeterStyle modally over the owning form. Only an OK result copies its start
            // and slant angles into the dial; any other result changes nothing.
            if (this._Component == null)
                return;
            SF_CircleDial panel = this._Component as SF_CircleDial;
            MeterStyle ms = new MeterStyle();
            ms.Component = this._Component;
            DialogResult rst = ms.ShowDialog(this.FindForm());
            if (rst != DialogResult.OK)
                return;
            panel.PropCircleDial.StartAngle = ms.StartAngle;
            panel.PropCircleDial.SlantAngle = ms.SlantAngle;
            _ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Writes both the id and the name of the Read binding, so the two stay in step with the
        /// combo's choice.
        /// </summary>
        private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;
            SF_CircleDial panel = this._Component as SF_CircleDial;
            panel.PropCircleDial.Read.ID = varComboBox1.ChoiceVarId;
            panel.PropCircleDial.Read.Name = varComboBox1.ChoiceVarName;
            _ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
        /// <summary>
        /// 仪表朝向
        /// </summary>
        private void PositionCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;
            SF_CircleDial panel = this._Component as SF_CircleDial;
            // Index 0 to 3 maps to Up, Right, Down, Left. Any other index, such as -1, leaves the
            // direction unchanged but still redraws and marks the project unsaved.
            switch (PositionCB.SelectedIndex)
            {
                case 0:
                    panel.PropCircleDial.MeterDirection = Directions.Up;
                    break;
                case 1:
                    panel.PropCircleDial.MeterDirection = Directions.Right;
                    break;
                case 2:
                    panel.PropCircleDial.MeterDirection = Directions.Down;
                    break;
                case 3:
                    panel.PropCircleDial.MeterDirection = Directions.Left;
                    break;
            }            
            _ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
        /// <summary>
        /// 指示针表针颜色修改
        /// </summary>
        private void NeedleColorBT_OnColorChange(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;
            SF_CircleDial panel = this._Component as SF_CircleDial;
            // The chosen color is passed through ColorConvert with the component's ColorType. The
            // converted value is put back on the button and stored, so what is shown matches what
            // is saved.
            NeedleColorBT.SelectColor = ImageProcess.ColorConvert(NeedleColorBT.SelectColor, this.Component.ColorType);
            panel.PropCircleDial.NeedleColor = NeedleColorBT.SelectColor;
            _ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
        /// <summary>
        /// 主刻度修改
        /// </summary>
        private void MainScaleNUD_ValueChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;
            SF_CircleDial panel = this._Component as SF_CircleDial;
            // Convert.ToInt32 on a decimal rounds half to even, so 2.5 becomes 2 and 3.5 becomes
            // 4. The "d" edit mask normally keeps the value whole.
            panel.PropCircleDial.MainScale = Convert.ToInt32(MainScaleNUD.Value);
            _ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
        /// <summary>
        /// 次刻度修改
        /// </summary>
        private void DeputyScaleNUD_ValueChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;
            SF_CircleDial panel = this._Component as SF_CircleDial;
            // Same conversion and rounding as the major scale, stored into DeputyScale.
            panel.PropCircleDial.DeputyScale = Convert.ToInt32(DeputyScaleNUD.Value);
            _ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
        /// <summary>
        /// 刻度颜色修改
        /// </summary>
        private void ColorCB_OnColorChange(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;
            SF_CircleDial panel = this._Component as SF_CircleDial;
            // Same conversion as the needle color, applied to the scale color.
            ColorCB.SelectColor = ImageProcess.ColorConvert(ColorCB.SelectColor,this.Component.ColorType);
            panel.PropCircleDial.ScaleColor = ColorCB.SelectColor;
            _ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            } 
        }
        /// <summary>
        /// The brush panel changes the brush property itself, so this handler only redraws and
        /// marks the project unsaved.
        /// </summary>
        private void panel_Brush1_DataChanged(object sender, EventArgs e)
        {
            _ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
        #endregion

        #region 界面语言本地化

        public void RedrawAllContent()
        {
            IPropertyService PropertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            // For example, the base name plus a language value forms the full name that
            // ResourceManager looks up in this control's assembly.
            string ResourceLocate = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager ResourceMg = new ResourceManager(ResourceLocate, this.GetType().Assembly);

            this.GeneralGB.Text = ResourceMg.GetString("General");
            this.label1.Text = ResourceMg.GetString("Read");
            this.MeterGB.Text = ResourceMg.GetString("Meter");
            this.toolTip1.SetToolTip(this.button2, ResourceMg.GetString("StyleChoice"));
            // Labels in MeterGB receive keys counting down from "Label6" in their Controls order,
            // which is the Add order in InitializeComponent: label6, label5, label4, label2,
            // label3, label7. So label2 gets "Label3", label3 gets "Label2" and label7 gets
            // "Label1". Changing the Add order changes which text each label shows.
            int lable = 6;
            string lablestring;
            foreach (System.Windows.Forms.Control control in this.MeterGB.Controls)
            {
                if (control is LabelControl)
                {
                    lablestring = "Label" + System.Convert.ToString(lable);
                    control.Text = ResourceMg.GetString(lablestring);
                    lable--;
                }
                if (control is ComboBoxEdit)
                {
                    // The selected index is saved before the four items are rebuilt from keys
                    // "Poistion1" to "Poistion4" (spelled as the resources use them), then
                    // restored. This keeps the chosen orientation across a language change.
                    int isl = (control as ComboBoxEdit).SelectedIndex;
                    (control as ComboBoxEdit).Properties.Items.Clear();
                    for (int j = 1; j <= 4; j++)
                    {
                        string comboitem = "Poistion" + System.Convert.ToString(j);
                        (control as ComboBoxEdit).Properties.Items.Add(ResourceMg.GetString(comboitem));
                    }
                    (control as ComboBoxEdit).SelectedIndex = isl;
                }                
            }
            
            // The brush panel localizes its own controls.
            this.panel_Brush1.RedrawAllContent();
        } 
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(View_CircleDialGeneral));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.GeneralGB = new DevExpress.XtraEditors.GroupControl();
            this.panel_Brush1 = new Vallera.DalmeRio.Component.Panel_Brush();
            this.MeterGB = new DevExpress.XtraEditors.GroupControl();
            this.DeputyScaleNUD = new DevExpress.XtraEditors.SpinEdit();
            this.MainScaleNUD = new DevExpress.XtraEditors.SpinEdit();
            this.ColorCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.NeedleColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.PositionCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.button2 = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralGB)).BeginInit();
            this.GeneralGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MeterGB)).BeginInit();
            this.MeterGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeputyScaleNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainScaleNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionCB.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // GeneralGB
            // 
            this.GeneralGB.Controls.Add(this.panel_Brush1);
            this.GeneralGB.Controls.Add(this.MeterGB);
            this.GeneralGB.Controls.Add(this.varComboBox1);
            this.GeneralGB.Controls.Add(this.label1);
            this.GeneralGB.Location = new System.Drawing.Point(8, 8);
            this.GeneralGB.Name = "GeneralGB";
            this.GeneralGB.Size = new System.Drawing.Size(582, 200);
            this.GeneralGB.TabIndex = 2;
            this.GeneralGB.Text = "General";
            // 
            // panel_Brush1
            // 
            this.panel_Brush1.Location = new System.Drawing.Point(352, 64);
            this.panel_Brush1.Name = "panel_Brush1";
            this.panel_Brush1.PropBrush = null;
            this.panel_Brush1.Size = new System.Drawing.Size(226, 128);
            this.panel_Brush1.TabIndex = 18;
            this.panel_Brush1.DataChanged += new System.EventHandler(this.panel_Brush1_DataChanged);
            // 
            // MeterGB
            // 
            this.MeterGB.Controls.Add(this.DeputyScaleNUD);
            this.MeterGB.Controls.Add(this.MainScaleNUD);
            this.MeterGB.Controls.Add(this.ColorCB);
            this.MeterGB.Controls.Add(this.label6);
            this.MeterGB.Controls.Add(this.label5);
            this.MeterGB.Controls.Add(this.label4);
            this.MeterGB.Controls.Add(this.NeedleColorBT);
            this.MeterGB.Controls.Add(this.PositionCB);
            this.MeterGB.Controls.Add(this.button2);
            this.MeterGB.Controls.Add(this.label2);
            this.MeterGB.Controls.Add(this.label3);
            this.MeterGB.Controls.Add(this.label7);
            this.MeterGB.Location = new System.Drawing.Point(8, 64);
            this.MeterGB.Name = "MeterGB";
            this.MeterGB.Size = new System.Drawing.Size(336, 128);
            this.MeterGB.TabIndex = 17;
            this.MeterGB.Text = "Meter";
            // 
            // DeputyScaleNUD
            // 
            this.DeputyScaleNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DeputyScaleNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.DeputyScaleNUD.Location = new System.Drawing.Point(256, 64);
            this.DeputyScaleNUD.Name = "DeputyScaleNUD";
            this.DeputyScaleNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.DeputyScaleNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DeputyScaleNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.DeputyScaleNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DeputyScaleNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.DeputyScaleNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DeputyScaleNUD.Properties.AutoHeight = false;
            this.DeputyScaleNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DeputyScaleNUD.Properties.Mask.EditMask = "d";
            this.DeputyScaleNUD.Size = new System.Drawing.Size(72, 24);
            this.DeputyScaleNUD.TabIndex = 22;
            this.DeputyScaleNUD.ValueChanged += new System.EventHandler(this.DeputyScaleNUD_ValueChanged);
            // 
            // MainScaleNUD
            // 
            this.MainScaleNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MainScaleNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MainScaleNUD.Location = new System.Drawing.Point(256, 32);
            this.MainScaleNUD.Name = "MainScaleNUD";
            this.MainScaleNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.MainScaleNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MainScaleNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.MainScaleNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MainScaleNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.MainScaleNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MainScaleNUD.Properties.AutoHeight = false;
            this.MainScaleNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MainScaleNUD.Properties.Mask.EditMask = "d";
            this.MainScaleNUD.Size = new System.Drawing.Size(72, 24);
            this.MainScaleNUD.TabIndex = 21;
            this.MainScaleNUD.ValueChanged += new System.EventHandler(this.MainScaleNUD_ValueChanged);
            // 
            // ColorCB
            // 
            this.ColorCB.Location = new System.Drawing.Point(256, 96);
            this.ColorCB.Name = "ColorCB";
            this.ColorCB.SelectColor = System.Drawing.SystemColors.Control;
            this.ColorCB.Size = new System.Drawing.Size(72, 24);
            this.ColorCB.TabIndex = 20;
            this.ColorCB.OnColorChanged += new System.EventHandler(this.ColorCB_OnColorChange);
            // 
            // label6
            // 
            this.label6.Appearance.Options.UseTextOptions = true;
            this.label6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label6.Location = new System.Drawing.Point(184, 101);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 14);
            this.label6.TabIndex = 19;
            this.label6.Text = "Scale Color";
            // 
            // label5
            // 
            this.label5.Appearance.Options.UseTextOptions = true;
            this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label5.Location = new System.Drawing.Point(184, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 14);
            this.label5.TabIndex = 18;
            this.label5.Text = "Minor Scale";
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label4.Location = new System.Drawing.Point(184, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 14);
            this.label4.TabIndex = 17;
            this.label4.Text = "Major Scale";
            // 
            // NeedleColorBT
            // 
            this.NeedleColorBT.Location = new System.Drawing.Point(104, 96);
            this.NeedleColorBT.Name = "NeedleColorBT";
            this.NeedleColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.NeedleColorBT.Size = new System.Drawing.Size(72, 24);
            this.NeedleColorBT.TabIndex = 16;
            this.NeedleColorBT.OnColorChanged += new System.EventHandler(this.NeedleColorBT_OnColorChange);
            // 
            // PositionCB
            // 
            this.PositionCB.Location = new System.Drawing.Point(104, 64);
            this.PositionCB.Name = "PositionCB";
            this.PositionCB.Properties.AutoHeight = false;
            this.PositionCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.PositionCB.Properties.Items.AddRange(new object[] {
            "下",
            "右",
            "上",
            "左"});
            this.PositionCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.PositionCB.Size = new System.Drawing.Size(72, 24);
            this.PositionCB.TabIndex = 5;
            this.PositionCB.SelectedIndexChanged += new System.EventHandler(this.PositionCB_SelectedIndexChanged);
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(104, 32);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 4;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label2.Location = new System.Drawing.Point(9, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "Indicator Color";
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label3.Location = new System.Drawing.Point(9, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "Orientation";
            // 
            // label7
            // 
            this.label7.Appearance.Options.UseTextOptions = true;
            this.label7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label7.Location = new System.Drawing.Point(9, 37);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 14);
            this.label7.TabIndex = 1;
            this.label7.Text = "Meter Style";
            // 
            // varComboBox1
            // 
            this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox1.fArray = false;
            this.varComboBox1.fBool = false;
            this.varComboBox1.fByte = true;
            this.varComboBox1.fChar = true;
            this.varComboBox1.fDWord = true;
            this.varComboBox1.fFloat = false;
            this.varComboBox1.fInt = true;
            this.varComboBox1.fLong = true;
            this.varComboBox1.fString = false;
            this.varComboBox1.fWord = true;
            this.varComboBox1.Location = new System.Drawing.Point(112, 32);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(232, 22);
            this.varComboBox1.TabIndex = 16;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label1.Location = new System.Drawing.Point(16, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Read Variable";
            // 
            // View_CircleDialGeneral
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.GeneralGB);
            this.Name = "View_CircleDialGeneral";
            this.Size = new System.Drawing.Size(617, 216);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.View_CircleDialGeneral_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.GeneralGB)).EndInit();
            this.GeneralGB.ResumeLayout(false);
            this.GeneralGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MeterGB)).EndInit();
            this.MeterGB.ResumeLayout(false);
            this.MeterGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeputyScaleNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainScaleNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionCB.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
