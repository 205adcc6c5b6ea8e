/*
 * Provides the property-panel editor for a component's border: a style combo box plus colour
 * buttons for flat, light and dark border colours, all bound to a Prop_Border object. Assigning
 * PorpBorder or calling ValueUpdate copies the object's values into the controls. User edits in
 * the combo or colour buttons write straight back into the same Prop_Border and raise DataChanged
 * so the host can redraw. The handlers skip their work whenever _propBorder is null, and
 * ValueUpdate relies on that to fill the controls without echoing the values back.
 * RedrawAllContent reloads label and item texts from a resource set chosen by the current UI
 * language.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// BorderStyle屬性的Panel控件
    /// </summary>
    public class Panel_BorderStyle : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
    {
        #region 變數宣告

        private IPropertyService _ps;
        /// <summary>
        /// Supplies the ColorType used by the colour handlers, so it must be assigned before any
        /// colour is picked, or those handlers fail when they read it.
        /// </summary>
        public BaseComponent Component;
        private DevExpress.XtraEditors.GroupControl sF_GroupBox6;
        private Vallera.DalmeRio.UI.ColorButtonEx colorButton5;
        private Vallera.DalmeRio.UI.ColorButtonEx color_flat;
        private Vallera.DalmeRio.UI.ColorButtonEx colorFrmDark;
        private ImageList imageList1;
        private DevExpress.XtraEditors.ImageComboBoxEdit cb_frameStyle;
        private Point[] Points=new Point[8];
        private Prop_Border _propBorder;
        /// <summary>
        /// DataChanged 事件，當屬性數據被改變時觸發。
        /// </summary>
        public event EventHandler DataChanged;
        private Label lbl_flat;
        private Label lbl_Dark;
        private Label lbl_Light;
        private Label label9;
        private IContainer components;
        private string[] _tmpWord=new string[5];
        private string spc="  ";

        /// <summary>
        /// The setter refreshes the controls only when a different object is assigned; reassigning
        /// the same object does nothing, so callers that changed its contents call ValueUpdate
        /// instead.
        /// </summary>
        public Prop_Border PorpBorder
        {
            get
            {
                return _propBorder;
            }
            set
            {
                if(_propBorder!=value)
                {
                    _propBorder=value;
                    ValueUpdate();
                }
            }
        }

        #endregion 
        #region 建構子
        public Panel_BorderStyle()
        {
            //InitializeComponent 必須為在建構函式完成之後立即呼叫。
            InitializeComponent();
            _tmpWord[0]=spc+"None";
            _tmpWord[1]=spc+"平面";
            _tmpWord[2]=spc+"凸形";
            _tmpWord[3]=spc+"凹形";
            _tmpWord[4]=spc+"立體相框";
        }
        #endregion
        #region 事件觸發
        /// <summary>
        /// Raised after every user edit of the style or a colour, and never during ValueUpdate,
        /// because the edit handlers return early while _propBorder is null.
        /// </summary>
        private void OnDataChanged(EventArgs arg)
        {
            if(DataChanged!=null)
            {
                DataChanged(this,arg);
            }
        }
        #endregion
        #region 資源清理
        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the child controls are disposed
            // through the base class as members of the control tree.
            if(disposing)
            {
                if(components!=null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region 設計工具產生的控件初始化代碼
        /// <summary>
        /// 此為設計工具支援所必需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Panel_BorderStyle));
            this.lbl_flat = new System.Windows.Forms.Label();
            this.lbl_Dark = new System.Windows.Forms.Label();
            this.lbl_Light = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.sF_GroupBox6 = new DevExpress.XtraEditors.GroupControl();
            this.colorButton5 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.cb_frameStyle = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.colorFrmDark = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.color_flat = new Vallera.DalmeRio.UI.ColorButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox6)).BeginInit();
            this.sF_GroupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_frameStyle.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_flat
            // 
            this.lbl_flat.Location = new System.Drawing.Point(8, 56);
            this.lbl_flat.Name = "lbl_flat";
            this.lbl_flat.Size = new System.Drawing.Size(88, 24);
            this.lbl_flat.TabIndex = 8;
            this.lbl_flat.Text = "平面框線色彩";
            this.lbl_flat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_flat.Visible = false;
            // 
            // lbl_Dark
            // 
            this.lbl_Dark.Location = new System.Drawing.Point(8, 56);
            this.lbl_Dark.Name = "lbl_Dark";
            this.lbl_Dark.Size = new System.Drawing.Size(88, 24);
            this.lbl_Dark.TabIndex = 5;
            this.lbl_Dark.Text = "暗框線色彩";
            this.lbl_Dark.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Light
            // 
            this.lbl_Light.Location = new System.Drawing.Point(8, 88);
            this.lbl_Light.Name = "lbl_Light";
            this.lbl_Light.Size = new System.Drawing.Size(88, 24);
            this.lbl_Light.TabIndex = 3;
            this.lbl_Light.Text = "亮框線色彩";
            this.lbl_Light.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 24);
            this.label9.TabIndex = 1;
            this.label9.Text = "BorderStyle";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sF_GroupBox6
            // 
            this.sF_GroupBox6.Controls.Add(this.colorButton5);
            this.sF_GroupBox6.Controls.Add(this.lbl_flat);
            this.sF_GroupBox6.Controls.Add(this.lbl_Dark);
            this.sF_GroupBox6.Controls.Add(this.lbl_Light);
            this.sF_GroupBox6.Controls.Add(this.label9);
            this.sF_GroupBox6.Controls.Add(this.cb_frameStyle);
            this.sF_GroupBox6.Controls.Add(this.colorFrmDark);
            this.sF_GroupBox6.Controls.Add(this.color_flat);
            this.sF_GroupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sF_GroupBox6.Location = new System.Drawing.Point(0, 0);
            this.sF_GroupBox6.Name = "sF_GroupBox6";
            this.sF_GroupBox6.Size = new System.Drawing.Size(208, 120);
            this.sF_GroupBox6.TabIndex = 13;
            this.sF_GroupBox6.Text = "groupControl1";
            // 
            // colorButton5
            // 
            this.colorButton5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.colorButton5.Location = new System.Drawing.Point(96, 88);
            this.colorButton5.Name = "colorButton5";
            this.colorButton5.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton5.Size = new System.Drawing.Size(104, 24);
            this.colorButton5.TabIndex = 13;
            this.colorButton5.OnColorChanged += new System.EventHandler(this.colorButton5_OnColorChange);
            // 
            // cb_frameStyle
            // 
            this.cb_frameStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_frameStyle.Location = new System.Drawing.Point(96, 24);
            this.cb_frameStyle.Name = "cb_frameStyle";
            this.cb_frameStyle.Properties.AutoHeight = false;
            this.cb_frameStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_frameStyle.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("None", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("平面", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("凸面", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("凹面", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("3D", 4, 4)});
            this.cb_frameStyle.Properties.SmallImages = this.imageList1;
            this.cb_frameStyle.Size = new System.Drawing.Size(104, 24);
            this.cb_frameStyle.TabIndex = 14;
            this.cb_frameStyle.SelectedIndexChanged += new System.EventHandler(this.cb_frameStyle_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // colorFrmDark
            // 
            this.colorFrmDark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.colorFrmDark.Location = new System.Drawing.Point(96, 56);
            this.colorFrmDark.Name = "colorFrmDark";
            this.colorFrmDark.SelectColor = System.Drawing.SystemColors.Control;
            this.colorFrmDark.Size = new System.Drawing.Size(104, 24);
            this.colorFrmDark.TabIndex = 15;
            this.colorFrmDark.OnColorChanged += new System.EventHandler(this.colorFrmDark_OnColorChange);
            // 
            // color_flat
            // 
            this.color_flat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.color_flat.Location = new System.Drawing.Point(96, 56);
            this.color_flat.Name = "color_flat";
            this.color_flat.SelectColor = System.Drawing.SystemColors.Control;
            this.color_flat.Size = new System.Drawing.Size(104, 24);
            this.color_flat.TabIndex = 14;
            this.color_flat.OnColorChanged += new System.EventHandler(this.color_flat_OnColorChange);
            // 
            // Panel_BorderStyle
            // 
            this.Controls.Add(this.sF_GroupBox6);
            this.Name = "Panel_BorderStyle";
            this.Size = new System.Drawing.Size(208, 120);
            ((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox6)).EndInit();
            this.sF_GroupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_frameStyle.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region 物件刷新處理

        /// <summary>
        /// Clears _propBorder while the controls are filled, so the SelectedIndexChanged and
        /// colour-change handlers that setting SelectedIndex and SelectColor may fire return early.
        /// Without this, a refresh would write the values back into the object and raise
        /// DataChanged. The field is restored afterwards, and a null border simply leaves the
        /// controls as they are.
        /// </summary>
        public void ValueUpdate()
        {
            Prop_Border tmpborder=_propBorder;
            _propBorder=null;
            ValueUpdate(tmpborder);
            _propBorder=tmpborder;
        }
        private void ValueUpdate(Prop_Border source)
        {
            if(source==null)
                return;
            // Visibility is set from the stored style before the index is assigned, so the correct
            // colour buttons show even though the index-change handler is muted here.
            UpdateControlVisible(source.BorderStyle);
            // BorderStyle is used directly as the combo index, so it is expected to lie between 0
            // and 4, matching the five items in order (None, flat, raised, concave, 3D).
            cb_frameStyle.SelectedIndex=source.BorderStyle;
            colorButton5.SelectColor=source.BorderLight;
            color_flat.SelectColor=source.BorderColor;
            colorFrmDark.SelectColor=source.BorderDark;
        }
        #endregion
        #region 控件可視性處理
        // 根據BRorderStyle的值把其它控件的可視設置
        private void UpdateControlVisible(int state)
        {
            // BorderFlat
            if(state==1)
            {
                // Flat style needs a single colour: color_flat and lbl_flat sit at the same
                // positions as colorFrmDark and lbl_Dark, so toggling visibility swaps one for the
                // other in place.
                colorButton5.Visible=false;
                colorFrmDark.Visible=false;
                color_flat.Visible=true;

                lbl_Dark.Visible=false;
                lbl_Light.Visible=false;
                lbl_flat.Visible=true;
            }
            //BorderRaised
            else if(state==2)
            {
                // Raised, concave and 3D all use the light and dark colour pair. Style 0 hides
                // every colour control, and any value outside 0 to 4, such as -1, leaves
                // visibility unchanged.
                colorButton5.Visible=true;
                colorFrmDark.Visible=true;
                color_flat.Visible=false;

                lbl_Light.Visible=true;
                lbl_Dark.Visible=true;
                lbl_flat.Visible=false;
            }
            else if(state==0)
            {
                colorButton5.Visible=false;
                colorFrmDark.Visible=false;
                color_flat.Visible=false;

                lbl_Light.Visible=false;
                lbl_Dark.Visible=false;
                lbl_flat.Visible=false;
            }
            else if(state==3)
            {
                colorButton5.Visible=true;
                colorFrmDark.Visible=true;
                color_flat.Visible=false;

                lbl_Light.Visible=true;
                lbl_Dark.Visible=true;
                lbl_flat.Visible=false;
            }
                //BorderStyle==4
            else if(state==4)
            {
                colorButton5.Visible=true;
                colorFrmDark.Visible=true;
                color_flat.Visible=false;

                lbl_Light.Visible=true;
                lbl_Dark.Visible=true;
                lbl_flat.Visible=false;
            }
        } 
        #endregion
        #region 下拉列框及ColorDailogBox設置
        /// <summary>
        /// Ignored until a border is bound and while ValueUpdate is running.
        /// </summary>
        private void cb_frameStyle_SelectedIndexChanged(object sender,EventArgs e)
        {
            if(_propBorder==null)
                return;
            // With no selection the index is -1: visibility and BorderStyle stay unchanged, but
            // DataChanged is still raised.
            UpdateControlVisible(cb_frameStyle.SelectedIndex);

            //複合框線樣式的下拉式框的Stylestate ( 0=None,1=Flat,2=Raised,3=Concave,4=3D )

            if(cb_frameStyle.SelectedIndex>=0)
                _propBorder.BorderStyle=cb_frameStyle.SelectedIndex;

            OnDataChanged(System.EventArgs.Empty);
        }
        private void cb_frameStyle_DrawItem(object sender,DrawItemEventArgs e)
        {
            if(e.Index==-1)
                return;
            frameStyleIcon(e);
            Pen tl=new Pen(Color.DimGray);
            Pen br=new Pen(Color.Black);
            Pen pl=new Pen(Color.Black);
            Point[] p=new Point[8];

            switch(e.Index)
            {
                case 0:
                    tl=new Pen(Color.Gray);
                    tl.DashStyle=DashStyle.Dot;
                    br=new Pen(Color.Gray);
                    br.DashStyle=DashStyle.Dot;
                    break;
                case 1:
                    tl=new Pen(Color.Black);
                    br=new Pen(Color.Black);
                    break;
                case 2:
                    tl=new Pen(Color.Black);
                    br=new Pen(Color.DarkGray);
                    break;
                case 3:
                    tl=new Pen(Color.DarkGray);
                    br=new Pen(Color.Black);
                    break;
                case 4:
                    p[0].X=e.Bounds.Left+3;
                    p[0].Y=e.Bounds.Top+3;
                    p[1].X=e.Bounds.Height+3;
                    p[1].Y=e.Bounds.Top+3;
                    p[2].X=e.Bounds.Left+4;
                    p[2].Y=e.Bounds.Top+2;
                    p[3].X=e.Bounds.Left+4;
                    p[3].Y=e.Bounds.Bottom-2;
                    p[4].X=e.Bounds.Height+4;
                    p[4].Y=e.Bounds.Top+2;
                    p[5].X=e.Bounds.Height+4;
                    p[5].Y=e.Bounds.Bottom-2;
                    p[6].X=e.Bounds.Left+4;
                    p[6].Y=e.Bounds.Bottom-1;
                    p[7].X=e.Bounds.Height+4;
                    p[7].Y=e.Bounds.Bottom-1;
                    tl=new Pen(Color.DarkGray);
                    br=new Pen(Color.DarkGray);
                    break;
            }
            e.DrawBackground();
            Rectangle bounds=e.Bounds;
            Rectangle r=new Rectangle(bounds.Left+3,e.Bounds.Top+2,e.Bounds.Size.Height-1,e.Bounds.Size.Height-3);

            e.Graphics.DrawLine(pl,p[0],p[1]);
            e.Graphics.DrawLine(pl,p[2],p[3]);
            e.Graphics.DrawLine(pl,p[4],p[5]);
            e.Graphics.DrawLine(pl,p[6],p[7]);
            e.Graphics.DrawLine(br,Points[0],Points[1]);
            e.Graphics.DrawLine(br,Points[2],Points[3]);
            e.Graphics.DrawLine(tl,Points[4],Points[5]);
            e.Graphics.DrawLine(tl,Points[6],Points[7]);

            Font fontName=new Font(FontFamily.GenericSerif,9,FontStyle.Regular);
            e.Graphics.DrawString(_tmpWord[e.Index],fontName,Brushes.Black,new RectangleF(e.Bounds.X+r.Width,e.Bounds.Y,e.Bounds.Width,e.Bounds.Height));
        }
        private void colorButton5_OnColorChange(object sender,EventArgs e)
        {
            if(_propBorder==null)
                return;
            // The picked colour is passed through ImageProcess.ColorConvert for the component's
            // ColorType and written back to the button, so the button and the stored BorderLight
            // hold the same converted value.
            colorButton5.SelectColor=ImageProcess.ColorConvert(colorButton5.SelectColor,this.Component.ColorType);

            _propBorder.BorderLight=colorButton5.SelectColor;
            OnDataChanged(System.EventArgs.Empty);
        }
        private void colorFrmDark_OnColorChange(object sender,EventArgs e)
        {
            if(_propBorder==null)
                return;
            // Converts the dark border colour in the same way before storing it in BorderDark.
            colorFrmDark.SelectColor=ImageProcess.ColorConvert(colorFrmDark.SelectColor,this.Component.ColorType);

            _propBorder.BorderDark=colorFrmDark.SelectColor;
            OnDataChanged(System.EventArgs.Empty);
        }

        private void frameStyleIcon(DrawItemEventArgs e)
        {
            if(_propBorder==null)
                return;
            Points[0].X=e.Bounds.Left+3;
            Points[0].Y=e.Bounds.Top+2;
            Points[1].X=e.Bounds.Height+3;
            Points[1].Y=e.Bounds.Top+2;
            Points[2].X=e.Bounds.Left+3;
            Points[2].Y=e.Bounds.Top+2;
            Points[3].X=e.Bounds.Left+3;
            Points[3].Y=e.Bounds.Bottom-2;
            Points[4].X=e.Bounds.Height+3;
            Points[4].Y=e.Bounds.Top+2;
            Points[5].X=e.Bounds.Height+3;
            Points[5].Y=e.Bounds.Bottom-2;
            Points[6].X=e.Bounds.Left+3;
            Points[6].Y=e.Bounds.Bottom-2;
            Points[7].X=e.Bounds.Height+3;
            Points[7].Y=e.Bounds.Bottom-2;
        }

        private void color_flat_OnColorChange(object sender,EventArgs e)
        {
            if(_propBorder==null)
                return;
            // Converts the flat border colour in the same way before storing it in BorderColor.
            color_flat.SelectColor=ImageProcess.ColorConvert(color_flat.SelectColor,this.Component.ColorType);

            _propBorder.BorderColor=color_flat.SelectColor;
            OnDataChanged(System.EventArgs.Empty);
        } 
        #endregion

        #region 語系變更
        public void RedrawAllContent()
        {
            _ps=(IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
            // The resource base name is the component namespace plus the workbench UI language,
            // looked up in this control's own assembly.
            string ResourceString="Vallera.DalmeRio.Component."
                +ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager rm=new ResourceManager(ResourceString,
                this.GetType().Assembly);

            sF_GroupBox6.Text=rm.GetString("Border");
            this.label9.Text=rm.GetString("BorderStyle");
            this.lbl_flat.Text=rm.GetString("FlatBorderColor");
            this.lbl_Light.Text=rm.GetString("LightBorderColor");
            this.lbl_Dark.Text=rm.GetString("DarkBorderColor");

            // Index 0 is not replaced, so the "None" text stays as the constructor set it in every
            // language.
            _tmpWord[1]=rm.GetString("Flat");
            _tmpWord[2]=rm.GetString("Raised");
            _tmpWord[3]=rm.GetString("Concave");
            _tmpWord[4]=rm.GetString("3D");

            // Only items 1 to 4 are relabelled, trimmed of surrounding spaces; item 0 keeps the
            // description set in InitializeComponent.
            this.cb_frameStyle.Properties.Items[1].Description=rm.GetString("Flat").Trim();
            this.cb_frameStyle.Properties.Items[2].Description=rm.GetString("Raised").Trim();
            this.cb_frameStyle.Properties.Items[3].Description=rm.GetString("Concave").Trim();
            this.cb_frameStyle.Properties.Items[4].Description=rm.GetString("3D").Trim();
        }
        #endregion
    }
}
