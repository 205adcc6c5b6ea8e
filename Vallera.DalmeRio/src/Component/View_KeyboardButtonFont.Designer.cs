using System;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Design;
using DalmeRio_UI.SF_AlignComboBox;
using Vallera.DalmeRio.Service;
using DevExpress.Utils;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// 按鈕字型設定屬性頁面
    /// </summary>
    public class View_KeyboardButtonFont : XtraUserControl, IAttributePanel, IRedrawAllContent
    {
        /// <summary>
        /// 資源字串的命名空間
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_KeyboardButton.Resource.";


        private GroupControl groupControl1;
        private Common.FontControl fontControl1;
        private SF_AlignComboBox sF_AlignComboBox1;
        private LabelControl labelControl3;
        private LabelControl labelControl2;

        #region 必要的設計工具變數

        private System.ComponentModel.Container components;

        #endregion

        #region Public

        /// <summary>
        /// 建構函式
        /// </summary>
        public View_KeyboardButtonFont()
        {
            InitializeComponent();
        }



        #endregion

        #region 實作IAttributePanel

        /// <summary>
        /// protected使用欄位
        /// </summary>
        private BaseComponent _Component;
        /// <summary>
        /// 繫結的物件
        /// </summary>
        public BaseComponent Component
        {
            get { return _Component; }
        }


        /// <summary>
        /// protected使用的欄位
        /// </summary>
        private Design.IDesignSurface _ds;

        /// <summary>
        /// 編輯中的字型屬性
        /// </summary>
        private Prop_MultiFont _propFont;


        /// <summary>
        /// 繫結繪圖介面與目前需要編輯的Component
        /// </summary>
        /// <param name="project"></param>
        /// <param name="source"></param>
        /// <param name="ds"></param>
        public void DataSource(Vallera.DalmeRio.Project.IProject project, BaseComponent source, IDesignSurface ds)
        {
            _ds = ds;

            if (!object.ReferenceEquals(_Component, source))
            {
                _Component = source;
                _propFont = _Component.GetProperty("PropFont", typeof(Prop_MultiFont)) as Prop_MultiFont;

            }

        }

        /// <summary>
        /// 更新編輯資料
        /// </summary>
        public void UpdateData()
        {
            if (_propFont == null)
                return;
            UpdateData(_propFont);
        }


        /// <summary>
        /// 傳回繪圖介面
        /// </summary>
        public IDesignSurface ds
        {
            get { return _ds; }
        }


        #endregion

        #region 實作IRedrawAllContent


        /// <summary>
        /// 切換偏好設定內的語系
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService ips = (IPropertyService)ServiceManager.GetService("PropertyService");
            string resname = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            //載入常數定義
            ResourceManager rm = new ResourceManager(resname, this.GetType().Assembly);

            //載入此物件的UI語系字串
            this.groupControl1.Text = rm.GetString("Font");
            this.labelControl2.Text = rm.GetString("Font");
            this.labelControl3.Text=rm.GetString("Alignment");
        }



        #endregion


        #region 實作UpdateData資料的變化
        /// <summary>
        /// 繫結後更新資料
        /// </summary>
        private void UpdateData(Prop_MultiFont source)
        {
            if (source == null)
                return;


            // 字型
            fontControl1.SelectFont = source.Fonts[0];
            // 對齊
            sF_AlignComboBox1.Value = source.Align;
        }
        #endregion

        #region 實作Event對使用者輸入的對應

        /// <summary>
        /// /字型發生變更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void fontControl1_SelectFontChanged(object sender, EventArgs e)
        {
            if (_propFont == null || _Component == null)
                return;
            // 設定按鍵狀態的字型
            _propFont.Fonts[0] = fontControl1.SelectFont;
           
            // 重繪
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }


        /// <summary>
        /// 對齊方式發生變更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void sF_AlignComboBox1_ValueChanged(object sender, EventArgs e)
        {
            if (_propFont == null || _Component == null)
                return;
            // 設定對齊方式
            _propFont.Align = sF_AlignComboBox1.Value;
            // 重繪
            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }


        







        #endregion

        #region 元件設計工具產生的程式碼
        /// <summary>
        /// 清理任何使用中的資源。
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.fontControl1 = new Common.FontControl();
            this.sF_AlignComboBox1 = new DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.fontControl1);
            this.groupControl1.Controls.Add(this.sF_AlignComboBox1);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Location = new System.Drawing.Point(8, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(224, 96);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "按鍵狀態";
            // 
            // fontControl1
            // 
            this.fontControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.fontControl1.Location = new System.Drawing.Point(80, 32);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.fontControl1.Size = new System.Drawing.Size(128, 21);
            this.fontControl1.TabIndex = 20;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // sF_AlignComboBox1
            // 
            this.sF_AlignComboBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.sF_AlignComboBox1.Location = new System.Drawing.Point(80, 64);
            this.sF_AlignComboBox1.Name = "sF_AlignComboBox1";
            this.sF_AlignComboBox1.Size = new System.Drawing.Size(128, 21);
            this.sF_AlignComboBox1.TabIndex = 4;
            this.sF_AlignComboBox1.Value = System.Drawing.ContentAlignment.BottomCenter;
            this.sF_AlignComboBox1.ValueChanged += new System.EventHandler(this.sF_AlignComboBox1_ValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl3.Location = new System.Drawing.Point(16, 67);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 14);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Aligment";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl2.Location = new System.Drawing.Point(16, 35);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(25, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Font";
            // 
            // View_KeyboardButtonFont
            // 
            this.Controls.Add(this.groupControl1);
            this.Name = "View_KeyboardButtonFont";
            this.Size = new System.Drawing.Size(240, 112);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);

        }



        #endregion

        #endregion

    }


		
}
