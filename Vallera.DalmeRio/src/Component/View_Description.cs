/*
 * A docked DevExpress user control that shows the description of one BaseComponent through an
 * inner Description control. DataSource stores the design surface and hands a component to the
 * inner control only when the reference changes. UpdateData refreshes the shown values once a
 * component is set, and RedrawAllContent passes a language redraw down to the inner control.
 */
namespace Vallera.DalmeRio.Component {
    /// <summary>
    /// 描述面板
    /// </summary>
    public class View_Description : DevExpress.XtraEditors.XtraUserControl, IAttributePanel , Vallera.DalmeRio.UI.IRedrawAllContent {

        //XML設定檔變數
        private Vallera.DalmeRio.Service.IPropertyService _ps;

        private System.ComponentModel.Container components = null;
        private Description description1;

        //Design藍圖設計
        private Vallera.DalmeRio.Design.IDesignSurface _ds;
        /// <summary>
        /// Component last passed to DataSource; it stays null until then, which makes UpdateData
        /// return without refreshing.
        /// </summary>
        private BaseComponent _Component;


        /// <summary>
        /// 描述面板
        ///</summary>
        public View_Description() {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.description1 = new Description();
            this.SuspendLayout();
            // 
            // description1
            // 
            this.description1.Component = null;
            this.description1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.description1.Location = new System.Drawing.Point(0, 0);
            this.description1.Name = "description1";
            this.description1.Size = new System.Drawing.Size(400, 176);
            this.description1.TabIndex = 0;
            // 
            // View_Description
            // 
            this.Appearance.Font = new System.Drawing.Font("新細明體", 10.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.description1);
            this.Name = "View_Description";
            this.Size = new System.Drawing.Size(400, 176);
            this.ResumeLayout(false);

        }
        #endregion

        #region ICanRedraw 成员
        public BaseComponent Component{
            get {
                return _Component;
            }
        }
        public Vallera.DalmeRio.Design.IDesignSurface ds {
            get {
                return _ds;
            }

        }
        #endregion

        #region IRedrawAllContent 成员

        public void UpdateData() {
            if( _Component == null)
                return;

            description1.ValueUpdate();
        }
        #endregion

        #region IAttributePanel 成员

        public void DataSource(Vallera.DalmeRio.Project.IProject project , BaseComponent source , Design.IDesignSurface ds) {
            _ds = ds;

            //如果resource物件發生改變時
            if( _Component != source){
                // Reassigning only on a changed reference means selecting the same component again
                // does not reset the inner control, while the surface is still replaced on every
                // call.
                _Component = source;
                description1.Component = Component;               
            }
        }

        #endregion
        /// <summary>
        /// 切換語系
        /// </summary>
        public void RedrawAllContent() {

            _ps = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
            // Resource base name is this namespace followed by the workbench's current UI language
            // name.
            string name = "Vallera.DalmeRio.Component." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(name , this.GetType().Assembly);

            // The language redraw itself is carried out by the inner Description control.
            description1.RedrawAllContent();
        }
    }
}
