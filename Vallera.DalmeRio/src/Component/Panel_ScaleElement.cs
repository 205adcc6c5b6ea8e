/*
 * A DevExpress user control that edits a single ScaleStructure. Assigning the ScaleStructure
 * property copies its values into the editors. Each editor's change handler then writes back into
 * that same object and raises OnDataChanged. RedrawAllContent builds the ResourceManager that the
 * IsMajorScale setter reads, so it has to run before IsMajorScale is set. IsMajorScale should be
 * set before ScaleStructure so that loading clamps Count against the right minimum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Serialization;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
    public class Panel_ScaleElement : XtraUserControl,IRedrawAllContent
    {
        #region Fields
        /// <summary>
        /// Prefix of the resource base name; RedrawAllContent appends the workbench UI language to
        /// it, so language L loads ResourceSpace + L.
        /// </summary>
        const string ResourceSpace = "Vallera.DalmeRio.Component.SF_TrendGraph.Resource.";
        private ScaleStructure _scale = null;
        public event EventHandler OnDataChanged;
        /// <summary>
        /// Null until RedrawAllContent runs; the IsMajorScale setter calls GetString on it.
        /// </summary>
        ResourceManager rm;
        /// <summary>
        /// Holds the last value given to IsMajorScale; the setter writes it and no member shown
        /// reads it.
        /// </summary>
        Boolean _flage;
        #endregion

        public Panel_ScaleElement()
        {
            InitializeComponent();
        }

        #region Initialize Interface
        /// <summary>
        /// 設定 scale 為Major 或是 minor
        /// 因為兩種 Scale 的設定有部分不同 (最小值)
        /// </summary>
         public bool IsMajorScale
        {
            // A major scale needs at least 2 divisions and a minor scale may have 0; InsertElement
            // raises a loaded Count to this minimum.
            set
            {
                _flage = value;
                if (_flage)
                {
                    ScaleNUD.Properties.MinValue = 2;
                    ScaleGB.Text = rm.GetString("MajorScale");
                }
                else
                {
                    ScaleNUD.Properties.MinValue = 0;
                    ScaleGB.Text = rm.GetString("MinorScale");
                }
            }
            
        }
        /// <summary>
        /// 最項上層設定給定的值
        /// 設定後會及時的反應到界面上
        /// </summary>
        public ScaleStructure ScaleStructure
        {
            get
            {
                return _scale;
            }
            set
            {
                // Kept by reference, so every handler below edits the caller's object directly
                // rather than a copy.
                _scale = value;
                InsertElement(_scale);
            }
        }

        /// <summary>
        /// 把資料放入界面
        /// </summary>
        private void InsertElement(ScaleStructure source)
        {
            // A null source leaves the editors as they are and leaves _scale null.
            if (source == null) { return; }
            IsUseCK.Checked = source.IsUse;
            // Clamping writes back into the source: a Count of 1 on a major scale (minimum 2)
            // becomes 2 in the object itself.
            if (source.Count < ScaleNUD.Properties.MinValue)
            {
                source.Count = Convert.ToInt32(ScaleNUD.Properties.MinValue);
            }
            // Assigning an editor a different value fires its change handler, which writes the
            // same value back to _scale and raises OnDataChanged, so loading can raise the event
            // several times.
            ScaleNUD.Value = source.Count;
            ScaleColor.SelectColor = source.LineColor;
            ScaleGridCK.Checked = source.IsUseGridLine;
            // The enum value is used as the list index, matching GridCB_SelectedIndexChanged: 0 is
            // Solid and 1 is Dash.
            GridCB.SelectedIndex = (int)source.GridLineStyle;
            GridNUD.Value = source.GridLineThickness;
            GridColor.SelectColor = source.GridLineColor;
        }

        /// <summary>
        /// Raises OnDataChanged with this control as sender, and only when something has
        /// subscribed.
        /// </summary>
        private void OnDataChanging()
        {
            if (OnDataChanged != null)
            {
                OnDataChanged(this, EventArgs.Empty);
            }           
        }

        #endregion

        #region element change control
        private void IsUseCK_CheckedChanged(object sender, EventArgs e)
        {
            // The count and color editors stay usable only while the scale is in use; the designer
            // starts ScalePanel disabled.
            ScalePanel.Enabled = IsUseCK.Checked;
            _scale.IsUse = IsUseCK.Checked;
            OnDataChanging();
        }

        private void ScaleNUD_ValueChanged(object sender, EventArgs e)
        {
            _scale.Count = Convert.ToInt32(ScaleNUD.Value);
            OnDataChanging();
        }

        private void ScaleColor_OnColorChange(object sender, EventArgs e)
        {
            // The picked color is converted to the current project's HMI device color type, and
            // the converted color is shown again so the swatch matches what is stored.
            _scale.LineColor = ImageProcess.ColorConvert(ScaleColor.SelectColor, ProjectService.Projects.CurrentProject.HmiDevice.ColorType);
            ScaleColor.SelectColor = _scale.LineColor;
            OnDataChanging();
        }

        private void ScaleGridCK_CheckedChanged(object sender, EventArgs e)
        {
            GridPanel.Enabled = ScaleGridCK.Checked;
            _scale.IsUseGridLine = ScaleGridCK.Checked;
            OnDataChanging();
        }

        /// <summary>
        /// Draws a 15-pixel line sample at the item's vertical centre, dotted for index 1, with the
        /// text 2 px to its right; for a 20 px item and 14 px text the text starts 3 px down.
        /// </summary>
        private void GridCB_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index == -1) { return; }
            ComboBox cb = (ComboBox)sender;
            
            Pen p = new Pen(cb.ForeColor);
            if (e.Index == 1)
            {
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            }
            PointF sp, ep;
            Rectangle r = e.Bounds;
            sp = new PointF(r.X + 2, e.Bounds.Y + e.Bounds.Height / 2);
            ep = new PointF(sp.X + 15, e.Bounds.Y + e.Bounds.Height / 2);
            e.Graphics.DrawLine(p, sp, ep);

            SizeF ms = e.Graphics.MeasureString((string)cb.Items[e.Index], cb.Font);
            float vw = (e.Bounds.Height - ms.Height) / 2 ;
            PointF temppoint = new PointF(ep.X + 2, e.Bounds.Y + vw);
            RectangleF tempRectF = new RectangleF(temppoint, e.Bounds.Size);
            e.Graphics.DrawString((string)cb.Items[e.Index], cb.Font, new SolidBrush(cb.ForeColor), tempRectF);
        }

        /// <summary>
        /// A dashed line is limited to thickness 1: the width editor is disabled, and setting
        /// GridNUD to 1 runs GridNUD_ValueChanged if the value differed. An index other than 0 or 1
        /// changes nothing but still raises OnDataChanged.
        /// </summary>
        private void GridCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (GridCB.SelectedIndex)
            {
                case 0:
                    _scale.GridLineStyle = LineStyles.Solid;
                    GridWidthLB.Enabled = true;
                    GridNUD.Enabled = true;
                    break;
                case 1:
                    _scale.GridLineStyle = LineStyles.Dash;
                    GridWidthLB.Enabled = false;
                    GridNUD.Enabled = false;
                    GridNUD.Value = 1;
                    break;
            }
            OnDataChanging();
        }

        private void GridNUD_ValueChanged(object sender, EventArgs e)
        {
            // The designer limits this spin edit to 1–5.
            _scale.GridLineThickness = Convert.ToInt32(GridNUD.Value);
            OnDataChanging();
        }

        private void GridColor_OnColorChange(object sender, EventArgs e)
        {
            _scale.GridLineColor = ImageProcess.ColorConvert(GridColor.SelectColor, ProjectService.Projects.CurrentProject.HmiDevice.ColorType);
            GridColor.SelectColor = _scale.GridLineColor;
            OnDataChanging();
        }
        #endregion

        #region IRedrawAllContent Members

        /// <summary>
        /// Rebuilds the ResourceManager for the current UI language and reloads every caption from
        /// it, including the combo item descriptions.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            string FileName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            rm = new ResourceManager(FileName, base.GetType().Assembly);

            //設定界面語系

            IsUseCK.Text = rm.GetString("IsUse");
            ScaleCountLB.Text = rm.GetString("Count");
            ScaleColorLB.Text = rm.GetString("Color");
            ScaleGridCK.Text = rm.GetString("IsUseGrid");

            //格線
            GridGB.Text = rm.GetString("GridSet");
            int i = 0;
            // The designer adds GridColorLB, GridWidthLB and GridStyleLB in that order, so
            // GridLabel0 labels color, GridLabel1 labels width and GridLabel2 labels style.
            foreach (Control c in GridPanel.Controls)
            {
                if (c is LabelControl)
                {
                    // Labels take the keys GridLabel0, GridLabel1, … in the order they appear in
                    // GridPanel.Controls.
                    String fieldname = "GridLabel" + Convert.ToString(i);
                    c.Text = rm.GetString(fieldname);
                    i++;
                }
            }
            int tempindex = GridCB.SelectedIndex; //因為更動文字會有類似觸發SelectedIndexChange， 故先紀錄index
            for (int pi = 0; pi < GridCB.Properties.Items.Count; pi++)
            {
                // Item 0 (solid) reads LineTypeLabel0 and item 1 (dashed) reads LineTypeLabel1.
                String fieldname = "LineTypeLabel" + Convert.ToString(pi);
                ImageComboBoxItem item = GridCB.Properties.Items[pi];
                item.Description = rm.GetString(fieldname);
            }
            // Reselecting the saved index makes the editor show the newly localized description of
            // the current item.
            GridCB.SelectedIndex = tempindex;
        }
        #endregion

        #region Component Designer generated code

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.GroupControl ScaleGB;
        private DevExpress.XtraEditors.PanelControl ScalePanel;
        private DevExpress.XtraEditors.CheckEdit IsUseCK;
        private DevExpress.XtraEditors.LabelControl ScaleCountLB;
        private DevExpress.XtraEditors.SpinEdit ScaleNUD;
        private DevExpress.XtraEditors.LabelControl ScaleColorLB;
        private Vallera.DalmeRio.UI.ColorButtonEx ScaleColor;
        private DevExpress.XtraEditors.CheckEdit ScaleGridCK;
        private DevExpress.XtraEditors.GroupControl GridGB;
        private DevExpress.XtraEditors.LabelControl GridStyleLB;
        private DevExpress.XtraEditors.LabelControl GridWidthLB;
        private DevExpress.XtraEditors.LabelControl GridColorLB;
        private DevExpress.XtraEditors.SpinEdit GridNUD;
        private Vallera.DalmeRio.UI.ColorButtonEx GridColor;
        private DevExpress.XtraEditors.ImageComboBoxEdit GridCB;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl GridPanel;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposing components also disposes imageList1, which was created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: ScaleGB (176×120) at the top and GridGB below it at y = 128. The
        /// count spin edit allows 2–100 and the grid width spin edit allows 1–5. Both inner panels
        /// start disabled until their check box is checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Panel_ScaleElement));
            this.ScaleGB = new DevExpress.XtraEditors.GroupControl();
            this.ScalePanel = new DevExpress.XtraEditors.PanelControl();
            this.ScaleColor = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.ScaleColorLB = new DevExpress.XtraEditors.LabelControl();
            this.ScaleNUD = new DevExpress.XtraEditors.SpinEdit();
            this.ScaleCountLB = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.IsUseCK = new DevExpress.XtraEditors.CheckEdit();
            this.GridGB = new DevExpress.XtraEditors.GroupControl();
            this.GridPanel = new DevExpress.XtraEditors.PanelControl();
            this.GridColorLB = new DevExpress.XtraEditors.LabelControl();
            this.GridWidthLB = new DevExpress.XtraEditors.LabelControl();
            this.GridStyleLB = new DevExpress.XtraEditors.LabelControl();
            this.GridColor = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.GridCB = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.GridNUD = new DevExpress.XtraEditors.SpinEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.ScaleGridCK = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ScaleGB)).BeginInit();
            this.ScaleGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScalePanel)).BeginInit();
            this.ScalePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScaleNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IsUseCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridGB)).BeginInit();
            this.GridGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridPanel)).BeginInit();
            this.GridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScaleGridCK.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ScaleGB
            // 
            this.ScaleGB.Controls.Add(this.ScalePanel);
            this.ScaleGB.Controls.Add(this.panelControl1);
            this.ScaleGB.Location = new System.Drawing.Point(0, 0);
            this.ScaleGB.Name = "ScaleGB";
            this.ScaleGB.Size = new System.Drawing.Size(176, 120);
            this.ScaleGB.TabIndex = 4;
            this.ScaleGB.Text = "刻度";
            // 
            // ScalePanel
            // 
            this.ScalePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ScalePanel.Controls.Add(this.ScaleColor);
            this.ScalePanel.Controls.Add(this.ScaleColorLB);
            this.ScalePanel.Controls.Add(this.ScaleNUD);
            this.ScalePanel.Controls.Add(this.ScaleCountLB);
            this.ScalePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScalePanel.Enabled = false;
            this.ScalePanel.Location = new System.Drawing.Point(2, 48);
            this.ScalePanel.Name = "ScalePanel";
            this.ScalePanel.Size = new System.Drawing.Size(172, 70);
            this.ScalePanel.TabIndex = 1;
            // 
            // ScaleColor
            // 
            this.ScaleColor.Location = new System.Drawing.Point(56, 40);
            this.ScaleColor.Name = "ScaleColor";
            this.ScaleColor.SelectColor = System.Drawing.SystemColors.Control;
            this.ScaleColor.Size = new System.Drawing.Size(104, 24);
            this.ScaleColor.TabIndex = 14;
            this.ScaleColor.OnColorChanged += new System.EventHandler(this.ScaleColor_OnColorChange);
            // 
            // ScaleColorLB
            // 
            this.ScaleColorLB.Appearance.Options.UseTextOptions = true;
            this.ScaleColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ScaleColorLB.Location = new System.Drawing.Point(8, 45);
            this.ScaleColorLB.Name = "ScaleColorLB";
            this.ScaleColorLB.Size = new System.Drawing.Size(27, 14);
            this.ScaleColorLB.TabIndex = 2;
            this.ScaleColorLB.Text = "Color";
            // 
            // ScaleNUD
            // 
            this.ScaleNUD.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.ScaleNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ScaleNUD.Location = new System.Drawing.Point(56, 8);
            this.ScaleNUD.Name = "ScaleNUD";
            this.ScaleNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.ScaleNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ScaleNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.ScaleNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ScaleNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.ScaleNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ScaleNUD.Properties.AutoHeight = false;
            this.ScaleNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ScaleNUD.Properties.Mask.EditMask = "d";
            this.ScaleNUD.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ScaleNUD.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.ScaleNUD.Size = new System.Drawing.Size(104, 24);
            this.ScaleNUD.TabIndex = 1;
            this.ScaleNUD.ValueChanged += new System.EventHandler(this.ScaleNUD_ValueChanged);
            // 
            // ScaleCountLB
            // 
            this.ScaleCountLB.Appearance.Options.UseTextOptions = true;
            this.ScaleCountLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ScaleCountLB.Location = new System.Drawing.Point(8, 13);
            this.ScaleCountLB.Name = "ScaleCountLB";
            this.ScaleCountLB.Size = new System.Drawing.Size(33, 14);
            this.ScaleCountLB.TabIndex = 0;
            this.ScaleCountLB.Text = "Count";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.IsUseCK);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(2, 21);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(172, 27);
            this.panelControl1.TabIndex = 0;
            // 
            // IsUseCK
            // 
            this.IsUseCK.Location = new System.Drawing.Point(8, 5);
            this.IsUseCK.Name = "IsUseCK";
            this.IsUseCK.Properties.Caption = "Is Use";
            this.IsUseCK.Size = new System.Drawing.Size(75, 19);
            this.IsUseCK.TabIndex = 0;
            this.IsUseCK.CheckedChanged += new System.EventHandler(this.IsUseCK_CheckedChanged);
            // 
            // GridGB
            // 
            this.GridGB.Controls.Add(this.GridPanel);
            this.GridGB.Controls.Add(this.panelControl2);
            this.GridGB.Location = new System.Drawing.Point(0, 128);
            this.GridGB.Name = "GridGB";
            this.GridGB.Size = new System.Drawing.Size(176, 152);
            this.GridGB.TabIndex = 16;
            this.GridGB.Text = "格線設定";
            // 
            // GridPanel
            // 
            this.GridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.GridPanel.Controls.Add(this.GridColorLB);
            this.GridPanel.Controls.Add(this.GridWidthLB);
            this.GridPanel.Controls.Add(this.GridStyleLB);
            this.GridPanel.Controls.Add(this.GridColor);
            this.GridPanel.Controls.Add(this.GridCB);
            this.GridPanel.Controls.Add(this.GridNUD);
            this.GridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridPanel.Enabled = false;
            this.GridPanel.Location = new System.Drawing.Point(2, 48);
            this.GridPanel.Name = "GridPanel";
            this.GridPanel.Size = new System.Drawing.Size(172, 102);
            this.GridPanel.TabIndex = 1;
            // 
            // GridColorLB
            // 
            this.GridColorLB.Appearance.Options.UseTextOptions = true;
            this.GridColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.GridColorLB.Location = new System.Drawing.Point(8, 77);
            this.GridColorLB.Name = "GridColorLB";
            this.GridColorLB.Size = new System.Drawing.Size(27, 14);
            this.GridColorLB.TabIndex = 3;
            this.GridColorLB.Text = "Color";
            // 
            // GridWidthLB
            // 
            this.GridWidthLB.Appearance.Options.UseTextOptions = true;
            this.GridWidthLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.GridWidthLB.Location = new System.Drawing.Point(8, 45);
            this.GridWidthLB.Name = "GridWidthLB";
            this.GridWidthLB.Size = new System.Drawing.Size(33, 14);
            this.GridWidthLB.TabIndex = 2;
            this.GridWidthLB.Text = "Width";
            // 
            // GridStyleLB
            // 
            this.GridStyleLB.Appearance.Options.UseTextOptions = true;
            this.GridStyleLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.GridStyleLB.Location = new System.Drawing.Point(8, 13);
            this.GridStyleLB.Name = "GridStyleLB";
            this.GridStyleLB.Size = new System.Drawing.Size(27, 14);
            this.GridStyleLB.TabIndex = 1;
            this.GridStyleLB.Text = "Style";
            // 
            // GridColor
            // 
            this.GridColor.Location = new System.Drawing.Point(56, 72);
            this.GridColor.Name = "GridColor";
            this.GridColor.SelectColor = System.Drawing.SystemColors.Control;
            this.GridColor.Size = new System.Drawing.Size(104, 24);
            this.GridColor.TabIndex = 15;
            this.GridColor.OnColorChanged += new System.EventHandler(this.GridColor_OnColorChange);
            // 
            // GridCB
            // 
            this.GridCB.Location = new System.Drawing.Point(56, 8);
            this.GridCB.Name = "GridCB";
            this.GridCB.Properties.AutoHeight = false;
            this.GridCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GridCB.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("實線", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("虛線", 1, 1)});
            this.GridCB.Properties.SmallImages = this.imageList1;
            this.GridCB.Size = new System.Drawing.Size(104, 24);
            this.GridCB.TabIndex = 16;
            this.GridCB.SelectedIndexChanged += new System.EventHandler(this.GridCB_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // GridNUD
            // 
            this.GridNUD.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.GridNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.GridNUD.Location = new System.Drawing.Point(56, 40);
            this.GridNUD.Name = "GridNUD";
            this.GridNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.GridNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.GridNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.GridNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.GridNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.GridNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.GridNUD.Properties.AutoHeight = false;
            this.GridNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.GridNUD.Properties.Mask.EditMask = "d";
            this.GridNUD.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.GridNUD.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.GridNUD.Size = new System.Drawing.Size(104, 24);
            this.GridNUD.TabIndex = 4;
            this.GridNUD.ValueChanged += new System.EventHandler(this.GridNUD_ValueChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.ScaleGridCK);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(2, 21);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(172, 27);
            this.panelControl2.TabIndex = 0;
            // 
            // ScaleGridCK
            // 
            this.ScaleGridCK.Location = new System.Drawing.Point(8, 5);
            this.ScaleGridCK.Name = "ScaleGridCK";
            this.ScaleGridCK.Properties.Caption = "Is Use Grid Border";
            this.ScaleGridCK.Size = new System.Drawing.Size(152, 19);
            this.ScaleGridCK.TabIndex = 15;
            this.ScaleGridCK.CheckedChanged += new System.EventHandler(this.ScaleGridCK_CheckedChanged);
            // 
            // Panel_ScaleElement
            // 
            this.Controls.Add(this.ScaleGB);
            this.Controls.Add(this.GridGB);
            this.Name = "Panel_ScaleElement";
            this.Size = new System.Drawing.Size(176, 280);
            ((System.ComponentModel.ISupportInitialize)(this.ScaleGB)).EndInit();
            this.ScaleGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ScalePanel)).EndInit();
            this.ScalePanel.ResumeLayout(false);
            this.ScalePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScaleNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IsUseCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridGB)).EndInit();
            this.GridGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridPanel)).EndInit();
            this.GridPanel.ResumeLayout(false);
            this.GridPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ScaleGridCK.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
