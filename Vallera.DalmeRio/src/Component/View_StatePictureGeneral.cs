/*
 * Property panel that shows and edits the read tag, state format and current-language font of a
 * state-picture component. DataSource binds the panel to a component and subscribes to the
 * language-change event of the component's project. UpdateData copies the component's values into
 * the controls. The change handlers write the edited values back into the component and notify the
 * designer host. Labels are localized through RedrawAllContent from a resource set chosen by the
 * workbench UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;
using System.Resources;


namespace Vallera.DalmeRio.Component
{
	public class View_StatePictureGeneral : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent, IAttributePanel
	{
        private Vallera.DalmeRio.Service.IPropertyService _ps = null;
		private System.Windows.Forms.ColorDialog colorDialog1;
        private DevExpress.XtraEditors.ComboBoxEdit cbFormat;
        private VarComboBox varComboBox1;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private Common.FontControl fontControl1;
		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public View_StatePictureGeneral()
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
            // The language-change handler is removed whether or not disposing is true, so the
            // project no longer calls back into a disposed panel.
            if(_project != null)
            {
                _project.LanguageChanged -= new EventHandler(Project_LanguageChanged);
                _project = null;
            }

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.cbFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.varComboBox1 = new VarComboBox();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.fontControl1 = new Common.FontControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.groupBox1.Appearance.Options.UseBackColor = true;
            this.groupBox1.Controls.Add(this.cbFormat);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.varComboBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 96);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.Text = "狀態";
            // 
            // cbFormat
            // 
            this.cbFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFormat.Location = new System.Drawing.Point(80, 64);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Properties.AutoHeight = false;
            this.cbFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbFormat.Properties.Items.AddRange(new object[] {
            "Boolean",
            "Bit Index",
            "Value"});
            this.cbFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbFormat.Size = new System.Drawing.Size(136, 21);
            this.cbFormat.TabIndex = 18;
            this.cbFormat.SelectedIndexChanged += new System.EventHandler(this.cbFormat_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(16, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 21);
            this.label2.TabIndex = 17;
            this.label2.Text = "格式";
            // 
            // varComboBox1
            // 
            this.varComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox1.fArray = false;
            this.varComboBox1.fBool = true;
            this.varComboBox1.fByte = true;
            this.varComboBox1.fChar = true;
            this.varComboBox1.fDWord = true;
            this.varComboBox1.fFloat = false;
            this.varComboBox1.fInt = true;
            this.varComboBox1.fLong = true;
            this.varComboBox1.fString = false;
            this.varComboBox1.fWord = true;
            this.varComboBox1.Location = new System.Drawing.Point(80, 32);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(136, 21);
            this.varComboBox1.TabIndex = 16;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(16, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "Read Tag";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.fontControl1);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Location = new System.Drawing.Point(8, 112);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(232, 64);
            this.groupControl1.TabIndex = 19;
            this.groupControl1.Text = "文字";
            // 
            // fontControl1
            // 
            this.fontControl1.Location = new System.Drawing.Point(80, 32);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.fontControl1.Size = new System.Drawing.Size(136, 21);
            this.fontControl1.TabIndex = 24;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(16, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(56, 21);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "字型";
            // 
            // View_StatePictureGeneral
            // 
            this.Appearance.Font = new System.Drawing.Font("新細明體", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.groupBox1);
            this.Name = "View_StatePictureGeneral";
            this.Size = new System.Drawing.Size(248, 184);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        #region IRedrawAllContent 介面

        public void RedrawAllContent()
        {
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");

            // The resource base name ends with the UI language, so each language needs its own
            // resource set in this assembly.
            string filename = "Vallera.DalmeRio.Component.SF_StatePicture.Resource." + ServiceManager.WorkbenchService.UiLanguage;

            ResourceManager rm = new ResourceManager(filename, this.GetType().Assembly);


            this.groupBox1.Text = rm.GetString("State");
            this.label1.Text = rm.GetString("ReadVariable");
            this.label2.Text = rm.GetString("Format");
            this.groupControl1.Text = rm.GetString("Text");
            this.labelControl1.Text = rm.GetString("Font");
        }

        /// <summary>
        /// Fonts are stored one per project language. Without a designer host there is no project,
        /// so slot 0 is used.
        /// </summary>
        private int GetLanguageIndex(BaseComponent source)
        {
            if (source.DesignerHost != null)
            {
                return source.DesignerHost.Project.LangIndex;
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region IAttributePanel 成員

        public BaseComponent Component
        {
            get
            {
                return _Component;
            }
        }

        public Vallera.DalmeRio.Design.IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }

        private void UpdateData(SF_StatePicture source)
        {
            if (source == null) return;

            SF_StatePicture m = source;


            int i = GetLanguageIndex(source);


            varComboBox1.Project = ProjectService.Projects.CurrentProject;

            varComboBox1.ChoiceVarId = m.PropReadTag.ID;

            // The combo box index is one less than the StateFormats value, so a format of 1
            // selects "Boolean" at index 0.
            cbFormat.SelectedIndex = (int)(m.PropState.StateFormat) - 1;

            fontControl1.SelectFont = m.PropFonts.Fonts[i];
        }

        /// <summary>
        /// Data is set to null while the controls are filled and then restored. The change handlers
        /// test _Component, not Data.
        /// </summary>
        public void UpdateData()
        {
            SF_StatePicture bak = Data;

            Data = null;

            UpdateData(bak);

            Data = bak;
        }

        private SF_StatePicture Data = null;

        private BaseComponent _Component = null;

        private Vallera.DalmeRio.Design.IDesignSurface _ds = null;

        private IProject _project = null;

        private string _Resource = "CHT";

        public void DataSource(IProject project, BaseComponent source, Vallera.DalmeRio.Design.IDesignSurface ds)
        {
            _ds = ds;

            // Binding the same component again only updates _ds and keeps the existing event
            // subscription.
            if (_Component != source)
            {
                _Component = source;

                Data = _Component as SF_StatePicture;

                // A component without a designer host leaves any earlier project subscription in
                // place.
                if (source.DesignerHost != null)
                {
                    if (_project != null)
                    {
                        _project.LanguageChanged -= new EventHandler(Project_LanguageChanged);
                    }
                    _project = source.DesignerHost.Project;
                    // Each rebinding with a designer host removes the earlier subscription before
                    // subscribing, so only the project seen last needs unhooking on dispose.
                    _project.LanguageChanged += new EventHandler(Project_LanguageChanged);
                }

            }
        }

        #endregion
        /// <summary>
        /// Both the tag's Guid and its name are copied from the selection, and the designer host is
        /// told the project changed.
        /// </summary>
        private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;

            SF_StatePicture m = _Component as SF_StatePicture;

            m.PropReadTag.ID = varComboBox1.ChoiceVarId;
            m.PropReadTag.Name = varComboBox1.ChoiceVarName;

            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }

        }

        private void cbFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (_Component == null) return;

            SF_StatePicture m = _Component as SF_StatePicture;

            // This reverses the mapping in UpdateData: choosing "Bit Index" at index 1 stores
            // format 2.
            m.PropState.StateFormat = (StateFormats)(cbFormat.SelectedIndex + 1);


            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }

        private void fontControl1_SelectFontChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;

            SF_StatePicture m = (_Component as SF_StatePicture);

            int i = GetLanguageIndex(_Component);

            // Only the font slot for the current language changes, so each language keeps its own
            // font.
            m.PropFonts.Fonts[i] = fontControl1.SelectFont;

            // The design surface is redrawn at once so the new font is visible, using the surface
            // passed to DataSource.
            ds.RedrawContent(true);

            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }

        /// <summary>
        /// After a language switch the panel re-reads the component, so the font control shows the
        /// new language's slot.
        /// </summary>
        void Project_LanguageChanged(object sender, EventArgs e)
        {
            UpdateData();
        }

    }
}
