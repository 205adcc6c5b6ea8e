namespace Vallera.DalmeRio.Component
{
    using System;
    using DevExpress.XtraEditors;
    using System.ComponentModel;

    public class View_RecipeGeneral : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, Vallera.DalmeRio.UI.IRedrawAllContent
    {
        public View_RecipeGeneral()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nicht mehr verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.DataGB = new DevExpress.XtraEditors.GroupControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.ElementCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.ListCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.ElementVarCB = new Vallera.DalmeRio.VarComboBox();
            this.ListVarCB = new Vallera.DalmeRio.VarComboBox();
            this.ListNUD = new DevExpress.XtraEditors.SpinEdit();
            this.ElementNUD = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGB)).BeginInit();
            this.DataGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ElementCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ElementNUD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGB
            // 
            this.DataGB.Controls.Add(this.labelControl8);
            this.DataGB.Controls.Add(this.ElementCB);
            this.DataGB.Controls.Add(this.labelControl7);
            this.DataGB.Controls.Add(this.ListCB);
            this.DataGB.Controls.Add(this.checkEdit1);
            this.DataGB.Controls.Add(this.ListNUD);
            this.DataGB.Controls.Add(this.ElementNUD);
            this.DataGB.Controls.Add(this.ListVarCB);
            this.DataGB.Controls.Add(this.ElementVarCB);
            this.DataGB.Location = new System.Drawing.Point(8, 8);
            this.DataGB.Name = "DataGB";
            this.DataGB.Size = new System.Drawing.Size(344, 128);
            this.DataGB.TabIndex = 71;
            this.DataGB.Text = "資料";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl8.Location = new System.Drawing.Point(16, 64);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(80, 21);
            this.labelControl8.TabIndex = 82;
            this.labelControl8.Text = "Record Index";
            // 
            // ElementCB
            // 
            this.ElementCB.Location = new System.Drawing.Point(104, 64);
            this.ElementCB.Name = "ElementCB";
            this.ElementCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ElementCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.ElementCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ElementCB.Size = new System.Drawing.Size(88, 21);
            this.ElementCB.TabIndex = 81;
            this.ElementCB.SelectedValueChanged += new System.EventHandler(this.ElementCB_SelectedValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl7.Location = new System.Drawing.Point(16, 32);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(80, 21);
            this.labelControl7.TabIndex = 77;
            this.labelControl7.Text = "配方表索引";
            // 
            // ListCB
            // 
            this.ListCB.Location = new System.Drawing.Point(104, 32);
            this.ListCB.Name = "ListCB";
            this.ListCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ListCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.ListCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ListCB.Size = new System.Drawing.Size(88, 21);
            this.ListCB.TabIndex = 76;
            this.ListCB.SelectedValueChanged += new System.EventHandler(this.ListCB_SelectedValueChanged);
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(16, 96);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "可修改資料";
            this.checkEdit1.Size = new System.Drawing.Size(312, 19);
            this.checkEdit1.TabIndex = 75;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // ElementVarCB
            // 
            this.ElementVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ElementVarCB.fArray = false;
            this.ElementVarCB.fBool = true;
            this.ElementVarCB.fByte = true;
            this.ElementVarCB.fChar = true;
            this.ElementVarCB.fDWord = true;
            this.ElementVarCB.fFloat = false;
            this.ElementVarCB.fInt = true;
            this.ElementVarCB.fLong = true;
            this.ElementVarCB.fString = false;
            this.ElementVarCB.fWord = true;
            this.ElementVarCB.Location = new System.Drawing.Point(200, 64);
            this.ElementVarCB.Name = "ElementVarCB";
            this.ElementVarCB.Project = null;
            this.ElementVarCB.Size = new System.Drawing.Size(128, 21);
            this.ElementVarCB.TabIndex = 83;
            this.ElementVarCB.Visible = false;
            this.ElementVarCB.ChoiceChanged += new System.EventHandler(this.ElementVarCB_ChoiceChanged);
            // 
            // ListVarCB
            // 
            this.ListVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ListVarCB.fArray = false;
            this.ListVarCB.fBool = true;
            this.ListVarCB.fByte = true;
            this.ListVarCB.fChar = true;
            this.ListVarCB.fDWord = true;
            this.ListVarCB.fFloat = false;
            this.ListVarCB.fInt = true;
            this.ListVarCB.fLong = true;
            this.ListVarCB.fString = false;
            this.ListVarCB.fWord = true;
            this.ListVarCB.Location = new System.Drawing.Point(200, 32);
            this.ListVarCB.Name = "ListVarCB";
            this.ListVarCB.Project = null;
            this.ListVarCB.Size = new System.Drawing.Size(128, 21);
            this.ListVarCB.TabIndex = 79;
            this.ListVarCB.Visible = false;
            this.ListVarCB.ChoiceChanged += new System.EventHandler(this.ListVarCB_ChoiceChanged);
            // 
            // ListNUD
            // 
            this.ListNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ListNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ListNUD.Location = new System.Drawing.Point(200, 32);
            this.ListNUD.Name = "ListNUD";
            this.ListNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.ListNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ListNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.ListNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ListNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.ListNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ListNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ListNUD.Properties.Mask.EditMask = "d";
            this.ListNUD.Size = new System.Drawing.Size(128, 21);
            this.ListNUD.TabIndex = 80;
            this.ListNUD.Visible = false;
            this.ListNUD.ValueChanged += new System.EventHandler(this.ListNUD_ValueChanged);
            // 
            // ElementNUD
            // 
            this.ElementNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ElementNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ElementNUD.Location = new System.Drawing.Point(200, 64);
            this.ElementNUD.Name = "ElementNUD";
            this.ElementNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.ElementNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ElementNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.ElementNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ElementNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.ElementNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ElementNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ElementNUD.Properties.Mask.EditMask = "d";
            this.ElementNUD.Size = new System.Drawing.Size(128, 21);
            this.ElementNUD.TabIndex = 84;
            this.ElementNUD.Visible = false;
            this.ElementNUD.ValueChanged += new System.EventHandler(this.ElementNUD_ValueChanged);
            // 
            // View_RecipeGeneral
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.DataGB);
            this.Name = "View_RecipeGeneral";
            this.Size = new System.Drawing.Size(360, 144);
            ((System.ComponentModel.ISupportInitialize)(this.DataGB)).EndInit();
            this.DataGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ElementCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ElementNUD.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BaseComponent _Component;
        /// <summary>
        /// DataSource
        /// </summary>
        public BaseComponent Component
        {
            get
            {
                return _Component;
            }
        }

        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeView.Resource.";

        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private VarComboBox ElementVarCB;
        private DevExpress.XtraEditors.ComboBoxEdit ElementCB;
        private DevExpress.XtraEditors.SpinEdit ElementNUD;
        private VarComboBox ListVarCB;
        private DevExpress.XtraEditors.ComboBoxEdit ListCB;
        private DevExpress.XtraEditors.SpinEdit ListNUD;
        private DevExpress.XtraEditors.GroupControl DataGB;
        private IContainer components;

        private Vallera.DalmeRio.Design.IDesignSurface _ds;
        /// <summary>
        /// DesignSurface
        /// </summary>
        public Vallera.DalmeRio.Design.IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }

        public void UpdateData()
        {
            BaseComponent c = _Component;

            _Component = null;

            UpdateData(c);

            _Component = c;
        }

        public void DataSource(Project.IProject project, BaseComponent source, Vallera.DalmeRio.Design.IDesignSurface ds)
        {
            this._ds = ds;

            if (_Component != source)
            {
                _Component = source;
            }
        }

        private void UpdateData(BaseComponent source)
        {
            if (source == null) return;

            SF_RecipeView c = source as SF_RecipeView;

            ListCB.SelectedIndex = c.PropRecipeDataSource.TableType;
            ListNUD.Properties.MaxValue = (decimal)Int32.MaxValue;
            ListNUD.Value = (decimal)c.PropRecipeDataSource.TableID;
            ListVarCB.Project = Service.ProjectService.Projects.CurrentProject;
            ListVarCB.ChoiceVarId = c.PropRecipeDataSource.TableVarID;

            ElementCB.SelectedIndex = c.PropRecipeDataSource.RecordType;
            ElementNUD.Properties.MaxValue = (decimal)Int32.MaxValue;
            ElementNUD.Value = (decimal)c.PropRecipeDataSource.RecordID;
            ElementVarCB.Project = Service.ProjectService.Projects.CurrentProject;
            ElementVarCB.ChoiceVarId = c.PropRecipeDataSource.RecordVarID;
            checkEdit1.Checked = !c.IsReadOnly;
        }

        private void VarAndConstantChoice(ComboBoxEdit ComboBox, VarComboBox VarComboBox, SpinEdit SpinEdit)
        {
            if (ComboBox.SelectedIndex == 0)
            {
                VarComboBox.Visible = false;
                SpinEdit.Visible = true;
            }
            else
            {
                VarComboBox.Visible = true;
                SpinEdit.Visible = false;
            }
        }

        private void SetComboxBoxValue(System.Resources.ResourceManager manager, ComboBoxEdit ComboBox ,string SelectText)
        {
            int index = ComboBox.SelectedIndex;

            for (int i = 0; i < ComboBox.Properties.Items.Count; i++)
            {
                string text = SelectText + i.ToString();
                ComboBox.Properties.Items[i] = manager.GetString(text);
            }
            ComboBox.SelectedIndex = index;
        }

        private void ListCB_SelectedValueChanged(object sender, EventArgs e)
        {
            VarAndConstantChoice(
                ListCB,
                this.ListVarCB,
                this.ListNUD);
            if (this._Component == null)
                return;

            var c = this._Component as SF_RecipeView;

            c.PropRecipeDataSource.TableType = ListCB.SelectedIndex;

            this._ds.RedrawContent(true);

            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void ListNUD_ValueChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;

            var c = this._Component as SF_RecipeView;

            c.PropRecipeDataSource.TableID = Convert.ToInt32(ListNUD.Value);

            this._ds.RedrawContent(true);

            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void ListVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;

            var c = this._Component as SF_RecipeView;

            c.PropRecipeDataSource.TableVarID = ListVarCB.ChoiceVarId;

            this._ds.RedrawContent(true);

            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void ElementCB_SelectedValueChanged(object sender, EventArgs e)
        {

            VarAndConstantChoice(
                ElementCB,
                ElementVarCB,
                ElementNUD);

            if (this._Component == null)
                return;

            var c = this._Component as SF_RecipeView;

            c.PropRecipeDataSource.RecordType = ElementCB.SelectedIndex;

            this._ds.RedrawContent(true);

            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void ElementNUD_ValueChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;

            var c = this._Component as SF_RecipeView;

            c.PropRecipeDataSource.RecordID = Convert.ToInt32(ElementNUD.Value);

            this._ds.RedrawContent(true);

            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void ElementVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;

            var c = this._Component as SF_RecipeView;

            c.PropRecipeDataSource.RecordVarID  = (Guid)ElementVarCB.ChoiceVarId;

            this._ds.RedrawContent(true);

            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            if (this._Component == null)
                return;

            var c = this._Component as SF_RecipeView ;

            c.IsReadOnly = !checkEdit1.Checked;

            this._ds.RedrawContent(true);

            if (this._Component.DesignerHost.Project != null)
                this._Component.DesignerHost.Project.ProjectSaved = false;
        }

        public void RedrawAllContent()
        {
            var service = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService(
                "PropertyService");

            var strLanguage = Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;

            string strResource = ResourceSpace + strLanguage;

            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(
                strResource,
                this.GetType().Assembly);

            this.DataGB.Text = manager.GetString("Data");
            this.labelControl7.Text = manager.GetString("ListIndex");
            this.labelControl8.Text = manager.GetString("ElementIndex");
            this.checkEdit1.Text = manager.GetString("ReadOnly");
            this.SetComboxBoxValue(manager, this.ListCB, "ComboBoxValue");
            this.SetComboxBoxValue(manager, this.ElementCB, "ComboBoxValue");
        }
    }
}
