/*
 * Provides the designer property page for a trend graph's X axis. View_TrendXAxis hosts four
 * sub-panels: Panel_TitleElement, defined here, for the title switch and text, a label panel, and
 * major and minor scale panels. DataSource stores the component and design surface. UpdateData
 * then pushes the graph's PropSamplingXAxis and its two scales into the sub-panels. When the user
 * edits a sub-panel, it raises OnDataChanged, and the matching handler writes the value back to
 * the graph, redraws the design surface and marks the project unsaved. RedrawAllContent reloads
 * the localized captions in every sub-panel.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using System.Resources;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// Edits IsUseTitle and TitleText directly on the Prop_SamplingAxis it is given, and raises
    /// OnDataChanged after each edit.
    /// </summary>
    public class Panel_TitleElement : DevExpress.XtraEditors.XtraUserControl ,IRedrawAllContent
    {
        /// <summary>
        /// The resource base name; RedrawAllContent appends the current UI language to it to pick
        /// the resource set.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_TrendGraph.Resource.";
        private DevExpress.XtraEditors.GroupControl TitleGB;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.CheckEdit TitleIsUseCK;
        private DevExpress.XtraEditors.PanelControl TitlePanel;
        private DevExpress.XtraEditors.LabelControl NameLB;
        private DevExpress.XtraEditors.TextEdit TitleNameTB;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Panel_TitleElement()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TitleGB = new DevExpress.XtraEditors.GroupControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.TitleIsUseCK = new DevExpress.XtraEditors.CheckEdit();
            this.TitlePanel = new DevExpress.XtraEditors.PanelControl();
            this.TitleNameTB = new DevExpress.XtraEditors.TextEdit();
            this.NameLB = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.TitleGB)).BeginInit();
            this.TitleGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TitleIsUseCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).BeginInit();
            this.TitlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TitleNameTB.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleGB
            // 
            this.TitleGB.Controls.Add(this.panelControl2);
            this.TitleGB.Controls.Add(this.TitlePanel);
            this.TitleGB.Location = new System.Drawing.Point(0, 0);
            this.TitleGB.Name = "TitleGB";
            this.TitleGB.Size = new System.Drawing.Size(344, 64);
            this.TitleGB.TabIndex = 5;
            this.TitleGB.Text = "標題設定";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.TitleIsUseCK);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(2, 21);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(100, 41);
            this.panelControl2.TabIndex = 6;
            // 
            // TitleIsUseCK
            // 
            this.TitleIsUseCK.Location = new System.Drawing.Point(8, 11);
            this.TitleIsUseCK.Name = "TitleIsUseCK";
            this.TitleIsUseCK.Properties.Caption = "Is Use";
            this.TitleIsUseCK.Size = new System.Drawing.Size(75, 19);
            this.TitleIsUseCK.TabIndex = 6;
            this.TitleIsUseCK.CheckedChanged += new System.EventHandler(this.TitleIsUseCK_CheckedChanged);
            // 
            // TitlePanel
            // 
            this.TitlePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.TitlePanel.Controls.Add(this.TitleNameTB);
            this.TitlePanel.Controls.Add(this.NameLB);
            this.TitlePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.TitlePanel.Enabled = false;
            this.TitlePanel.Location = new System.Drawing.Point(102, 21);
            this.TitlePanel.Name = "TitlePanel";
            this.TitlePanel.Size = new System.Drawing.Size(240, 41);
            this.TitlePanel.TabIndex = 0;
            // 
            // TitleNameTB
            // 
            this.TitleNameTB.Location = new System.Drawing.Point(96, 8);
            this.TitleNameTB.Name = "TitleNameTB";
            this.TitleNameTB.Properties.AutoHeight = false;
            this.TitleNameTB.Size = new System.Drawing.Size(136, 24);
            this.TitleNameTB.TabIndex = 1;
            this.TitleNameTB.TextChanged += new System.EventHandler(this.TitleNameTB_TextChanged);
            // 
            // NameLB
            // 
            this.NameLB.Appearance.Options.UseTextOptions = true;
            this.NameLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.NameLB.Location = new System.Drawing.Point(16, 13);
            this.NameLB.Name = "NameLB";
            this.NameLB.Size = new System.Drawing.Size(59, 14);
            this.NameLB.TabIndex = 0;
            this.NameLB.Text = "Title Name";
            // 
            // Panel_TitleElement
            // 
            this.Controls.Add(this.TitleGB);
            this.Name = "Panel_TitleElement";
            this.Size = new System.Drawing.Size(344, 64);
            ((System.ComponentModel.ISupportInitialize)(this.TitleGB)).EndInit();
            this.TitleGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TitleIsUseCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePanel)).EndInit();
            this.TitlePanel.ResumeLayout(false);
            this.TitlePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TitleNameTB.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Backing delegate for OnDataChanged; the explicit add and remove accessors combine
        /// handlers into it and remove them from it.
        /// </summary>
        private EventHandler _dataChanged;
        public event EventHandler OnDataChanged
        {
            add
            {
                _dataChanged = (EventHandler)Delegate.Combine(_dataChanged, value);
            }
            remove
            {
                _dataChanged = (EventHandler)Delegate.Remove(_dataChanged, value);
            }
        }

        private Prop_SamplingAxis _axis;
        /// <summary>
        /// Setting the axis loads its title values into the controls. A null value leaves the
        /// controls as they were.
        /// </summary>
        public Prop_SamplingAxis SamplingAxis
        {
            set
            {
                _axis = value;
                this.InsertElement(_axis);
            }
            get { return _axis; }
        }

        private void InsertElement(Prop_SamplingAxis source)
        {
            if (source == null)
                return;

            // When these values differ from the controls' current ones, the assignments fire the
            // change handlers. Those handlers write the values back into _axis, toggle TitlePanel
            // and raise OnDataChanged.
            this.TitleIsUseCK.Checked = source.IsUseTitle;
            this.TitleNameTB.Text = source.TitleText;
        }

        /// <summary>
        /// Raises OnDataChanged only when at least one handler is attached.
        /// </summary>
        private void OnDataChangeing()
        {
            if (this._dataChanged != null)
                this._dataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Precondition: SamplingAxis must already be set, because _axis is dereferenced without a
        /// null check.
        /// </summary>
        private void TitleIsUseCK_CheckedChanged(object sender, EventArgs e)
        {
            this._axis.IsUseTitle = this.TitleIsUseCK.Checked;
            // The title name box can be edited only while the title is switched on.
            this.TitlePanel.Enabled = this.TitleIsUseCK.Checked;
            this.OnDataChangeing();
        }

        private void TitleNameTB_TextChanged(object sender, EventArgs e)
        {
            this._axis.TitleText = this.TitleNameTB.Text;
            this.OnDataChangeing();
        }

        #region IRedrawAllContent 成员
        /// <summary>
        /// Reloads the group and control captions from the resource set for the current UI
        /// language.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService service = (IPropertyService)ServiceManager.GetService("PropertyService");
            string resourcename = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager m = new ResourceManager(resourcename, GetType().Assembly);

            //標題設定
            TitleGB.Text = m.GetString("TitleSet");
            TitleIsUseCK.Text = m.GetString("IsUse");//是否使用

            NameLB.Text = m.GetString("TitleName");//標題名稱
        }
        #endregion
    }

    /// <summary>
    /// Property page for the X axis. It relays sub-panel edits to the selected trend graph and
    /// refreshes the designer.
    /// </summary>
    public class View_TrendXAxis : DevExpress.XtraEditors.XtraUserControl, IAttributePanel ,IRedrawAllContent
	{
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private Panel_TitleElement Title;
		private Panel_LabelElement Label;
		private Panel_ScaleElement MinorScale;
		private Panel_ScaleElement MajorScale;
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set by DataSource. UpdateData() clears it for a moment so that the change handlers
        /// ignore the control updates it causes.
        /// </summary>
        private BaseComponent _Component;
        private IDesignSurface _ds;

		public View_TrendXAxis()
		{
			/// 需要此項呼叫以支援設計工具
			InitializeComponent();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null){components.Dispose();}
			base.Dispose(disposing);
		}

		#region 元件設計工具產生的程式碼
		/// <summary> 
		/// 此為設計工具支援所必須的方法─請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.Title = new Vallera.DalmeRio.Component.Panel_TitleElement();
            this.Label = new Vallera.DalmeRio.Component.Panel_LabelElement();
            this.MinorScale = new Vallera.DalmeRio.Component.Panel_ScaleElement();
            this.MajorScale = new Vallera.DalmeRio.Component.Panel_ScaleElement();
            this.SuspendLayout();
            // 
            // Title
            // 
            this.Title.Location = new System.Drawing.Point(8, 8);
            this.Title.Name = "Title";
            this.Title.SamplingAxis = null;
            this.Title.Size = new System.Drawing.Size(352, 72);
            this.Title.TabIndex = 27;
            this.Title.OnDataChanged += new System.EventHandler(this.Title_OnDataChanged);
            // 
            // Label
            // 
            this.Label.Location = new System.Drawing.Point(8, 80);
            this.Label.Name = "Label";
            this.Label.SamplingAxis = null;
            this.Label.SamplingGeneral = null;
            this.Label.Size = new System.Drawing.Size(352, 208);
            this.Label.TabIndex = 26;
            this.Label.OnDataChanged += new System.EventHandler(this.Label_OnDataChanged);
            // 
            // MinorScale
            // 
            this.MinorScale.Location = new System.Drawing.Point(553, 8);
            this.MinorScale.Name = "MinorScale";
            this.MinorScale.ScaleStructure = null;
            this.MinorScale.Size = new System.Drawing.Size(176, 280);
            this.MinorScale.TabIndex = 25;
            this.MinorScale.OnDataChanged += new System.EventHandler(this.MinorScale_OnDataChanged);
            // 
            // MajorScale
            // 
            this.MajorScale.Location = new System.Drawing.Point(369, 8);
            this.MajorScale.Name = "MajorScale";
            this.MajorScale.ScaleStructure = null;
            this.MajorScale.Size = new System.Drawing.Size(176, 280);
            this.MajorScale.TabIndex = 24;
            this.MajorScale.OnDataChanged += new System.EventHandler(this.MajorScale_OnDataChanged);
            // 
            // View_TrendXAxis
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.Title);
            this.Controls.Add(this.Label);
            this.Controls.Add(this.MinorScale);
            this.Controls.Add(this.MajorScale);
            this.Name = "View_TrendXAxis";
            this.Size = new System.Drawing.Size(739, 296);
            this.ResumeLayout(false);

		}
        #endregion

        #region IAttributePanel 成员

        public BaseComponent Component
        {
            get { return this._Component; }
        }

        public IDesignSurface ds
        {
            get { return this._ds; }
        }

        /// <summary>
        /// With _Component set to null, the OnDataChanged events raised while values are pushed
        /// into the sub-panels return early. That way loading does not write back, redraw or mark
        /// the project unsaved. The component is restored afterwards.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent c = this._Component;
            this._Component = null;
            this.UpdateData(c);
            this._Component = c;
        }

        /// <summary>
        /// Stores the surface on every call but replaces the component only when it differs. It
        /// loads no values itself, so UpdateData must follow.
        /// </summary>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            this._ds = ds;
            if (this._Component != source)
            {
                this._Component = source;
            }
        }

        #endregion

        #region Update Data

        /// <summary>
        /// Assumes source is an SF_TrendGraph; any other component makes trendGraph null and the
        /// next line throws.
        /// </summary>
        private void UpdateData(BaseComponent source)
        {
            // A null component leaves the sub-panels unchanged.
            if (source == null)
                return;

            SF_TrendGraph trendGraph = source as SF_TrendGraph;
            //標題
            this.Title.SamplingAxis	= trendGraph.PropSamplingXAxis;
            //標籤
            this.Label.SamplingAxis	= trendGraph.PropSamplingXAxis;
            //大刻度標尺
            this.MajorScale.IsMajorScale = true;
            // Each scale panel receives the scale object held by the graph's X axis.
            this.MajorScale.ScaleStructure = trendGraph.PropSamplingXAxis.MajorScale;
            //小刻度標尺
            this.MinorScale.IsMajorScale = false;
            this.MinorScale.ScaleStructure = trendGraph.PropSamplingXAxis.MinorScale;
        }

        /// <summary>
        /// 標題區資料異動
        /// </summary>
        private void Title_OnDataChanged(object sender, EventArgs e)
        {
            // A null component, including the moment during UpdateData(), means the change is
            // ignored.
            if (this._Component == null)
                return;
            SF_TrendGraph trendGraph = this._Component as SF_TrendGraph;
            //標題
            trendGraph.PropSamplingXAxis = Title.SamplingAxis;
            //重畫畫面
            this._ds.RedrawContent(true);
            //專案內異動
            if (_Component.DesignerHost.Project != null)
            {
                // Marks the project as unsaved; this is skipped when the component has no project.
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// 標籤區資料異動
        /// </summary>
        private void Label_OnDataChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;

            // The label panel was handed the graph's PropSamplingXAxis, and this assigns the
            // panel's axis back to the graph.
            SF_TrendGraph trendGraph = this._Component as SF_TrendGraph;
            //標籤
            trendGraph.PropSamplingXAxis = this.Label.SamplingAxis;
            //重畫畫面
            this._ds.RedrawContent(true);
            //專案內異動
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// 大刻度標尺區資料異動
        /// </summary>
        private void MajorScale_OnDataChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;

            // Only the major scale of the axis is replaced here; the other axis settings are left
            // as they are.
            SF_TrendGraph trendGraph = this._Component as SF_TrendGraph;
            //大刻度標尺
            trendGraph.PropSamplingXAxis.MajorScale = MajorScale.ScaleStructure;
            //重畫畫面
            this._ds.RedrawContent(true);
            //專案內異動
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// 小刻度標尺區資料異動
        /// </summary>
        private void MinorScale_OnDataChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;

            // This mirrors the major scale handler but updates MinorScale.
            SF_TrendGraph trendGraph = this._Component as SF_TrendGraph;
            //小刻度標尺
            trendGraph.PropSamplingXAxis.MinorScale = MinorScale.ScaleStructure;
            //重畫畫面
            this._ds.RedrawContent(true);
            //專案內異動
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        #endregion

        #region IRedrawAllContent 成员

        /// <summary>
        /// Forwards the caption reload to all four sub-panels.
        /// </summary>
        public void RedrawAllContent()
        {
            this.Title.RedrawAllContent();
            this.Label.RedrawAllContent();
            this.MajorScale.RedrawAllContent();
            this.MinorScale.RedrawAllContent();
        }

        #endregion
    }
}
