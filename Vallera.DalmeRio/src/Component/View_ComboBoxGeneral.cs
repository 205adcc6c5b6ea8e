/*
 * Property panel that edits a recipe combo box's data source: source type, how the table index is
 * given (constant or variable), the record variable and the editable flag. DataSource only
 * attaches the component and design surface; the public UpdateData then copies component values
 * into the controls. The control event handlers write user edits back into the component, redraw
 * the design surface and mark the project unsaved. RM is created only in RedrawAllContent, and
 * SetIndexComboBoxValue reads it, so RedrawAllContent must run before the source type selection
 * changes. The constant spin editor and the variable picker share one position, and only one is
 * shown at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component
{
    public class View_ComboBoxGeneral : XtraUserControl, IAttributePanel, IRedrawAllContent
    {
        /// <summary>
        /// The current UI language name is appended to this prefix in RedrawAllContent to form the
        /// resource base name.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeComboBox.Resource.";
        private IContainer components;
        private ComboBoxEdit TypeCB;
        private CheckEdit checkBox1;
        private LabelControl labelControl5;
        private LabelControl labelControl6;
        private LabelControl labelControl8;
        private VarComboBox IndexVarCB;
        private SpinEdit IndexNUD;
        private ComboBoxEdit IndexCB;
        private VarComboBox CodeVarCB;
        private GroupControl TypeGB;
        /// <summary>
        /// Stays null until RedrawAllContent runs.
        /// </summary>
        System.Resources.ResourceManager RM;

        /// <summary>
        /// While this is null, every change handler returns before touching the component;
        /// UpdateData relies on that.
        /// </summary>
        private BaseComponent _Component = null;
        IDesignSurface _ds = null;

        public BaseComponent Component { get { return _Component; } }
        public IDesignSurface ds { get { return _ds; } }

        public View_ComboBoxGeneral()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code

        private void InitializeComponent()
        {
            IndexNUD = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.IndexCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.CodeVarCB = new Vallera.DalmeRio.VarComboBox();
            this.IndexVarCB = new Vallera.DalmeRio.VarComboBox();
            this.TypeGB = new DevExpress.XtraEditors.GroupControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.TypeCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkBox1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(IndexNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IndexCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TypeGB)).BeginInit();
            this.TypeGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TypeCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // IndexNUD
            // 
            IndexNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            IndexNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            IndexNUD.Location = new System.Drawing.Point(216, 64);
            IndexNUD.Name = "IndexNUD";
            IndexNUD.Properties.Appearance.Options.UseTextOptions = true;
            IndexNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            IndexNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            IndexNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            IndexNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            IndexNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            IndexNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            IndexNUD.Properties.Mask.EditMask = "d";
            IndexNUD.Size = new System.Drawing.Size(128, 21);
            IndexNUD.TabIndex = 82;
            IndexNUD.Visible = false;
            IndexNUD.ValueChanged += new System.EventHandler(this.IndexNUD_ValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl8.Location = new System.Drawing.Point(16, 96);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(80, 21);
            this.labelControl8.TabIndex = 85;
            this.labelControl8.Text = "Record Index";
            // 
            // IndexCB
            // 
            this.IndexCB.Location = new System.Drawing.Point(104, 64);
            this.IndexCB.Name = "IndexCB";
            this.IndexCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.IndexCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.IndexCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.IndexCB.Size = new System.Drawing.Size(104, 21);
            this.IndexCB.TabIndex = 3;
            this.IndexCB.SelectedValueChanged += new System.EventHandler(this.IndexCB_SelectedValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl5.Location = new System.Drawing.Point(16, 64);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(80, 21);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "配方表索引";
            // 
            // CodeVarCB
            // 
            this.CodeVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.CodeVarCB.fArray = false;
            this.CodeVarCB.fBool = true;
            this.CodeVarCB.fByte = true;
            this.CodeVarCB.fChar = true;
            this.CodeVarCB.fDWord = true;
            this.CodeVarCB.fFloat = false;
            this.CodeVarCB.fInt = true;
            this.CodeVarCB.fLong = true;
            this.CodeVarCB.fString = false;
            this.CodeVarCB.fWord = true;
            this.CodeVarCB.Location = new System.Drawing.Point(104, 96);
            this.CodeVarCB.Name = "CodeVarCB";
            this.CodeVarCB.Project = null;
            this.CodeVarCB.Size = new System.Drawing.Size(122, 21);
            this.CodeVarCB.TabIndex = 86;
            this.CodeVarCB.ChoiceChanged += new System.EventHandler(this.CodeVarCB_ChoiceChanged);
            // 
            // IndexVarCB
            // 
            this.IndexVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.IndexVarCB.fArray = false;
            this.IndexVarCB.fBool = true;
            this.IndexVarCB.fByte = true;
            this.IndexVarCB.fChar = true;
            this.IndexVarCB.fDWord = true;
            this.IndexVarCB.fFloat = false;
            this.IndexVarCB.fInt = true;
            this.IndexVarCB.fLong = true;
            this.IndexVarCB.fString = false;
            this.IndexVarCB.fWord = true;
            this.IndexVarCB.Location = new System.Drawing.Point(216, 64);
            this.IndexVarCB.Name = "IndexVarCB";
            this.IndexVarCB.Project = null;
            this.IndexVarCB.Size = new System.Drawing.Size(128, 21);
            this.IndexVarCB.TabIndex = 81;
            this.IndexVarCB.Visible = false;
            this.IndexVarCB.ChoiceChanged += new System.EventHandler(this.IndexVarCB_ChoiceChanged);
            // 
            // TypeGB
            // 
            this.TypeGB.Controls.Add(this.labelControl6);
            this.TypeGB.Controls.Add(this.TypeCB);
            this.TypeGB.Controls.Add(this.checkBox1);
            this.TypeGB.Controls.Add(this.labelControl5);
            this.TypeGB.Controls.Add(this.IndexCB);
            this.TypeGB.Controls.Add(this.CodeVarCB);
            this.TypeGB.Controls.Add(this.labelControl8);
            this.TypeGB.Controls.Add(IndexNUD);
            this.TypeGB.Controls.Add(this.IndexVarCB);
            this.TypeGB.Location = new System.Drawing.Point(8, 8);
            this.TypeGB.Name = "TypeGB";
            this.TypeGB.Size = new System.Drawing.Size(360, 128);
            this.TypeGB.TabIndex = 75;
            this.TypeGB.Text = "資料";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl6.Location = new System.Drawing.Point(16, 32);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(80, 21);
            this.labelControl6.TabIndex = 83;
            this.labelControl6.Text = "來源";
            // 
            // TypeCB
            // 
            this.TypeCB.Location = new System.Drawing.Point(104, 32);
            this.TypeCB.Name = "TypeCB";
            this.TypeCB.Properties.AutoHeight = false;
            this.TypeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.TypeCB.Properties.Items.AddRange(new object[] {
            "選擇配方表",
            "選擇配方組"});
            this.TypeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.TypeCB.Size = new System.Drawing.Size(240, 21);
            this.TypeCB.TabIndex = 0;
            this.TypeCB.SelectedIndexChanged += new System.EventHandler(this.TypeCB_SelectedIndexChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(232, 96);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Properties.Caption = "Can set name";
            this.checkBox1.Size = new System.Drawing.Size(112, 19);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // View_ComboBoxGeneral
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.TypeGB);
            this.Name = "View_ComboBoxGeneral";
            this.Size = new System.Drawing.Size(376, 144);
            ((System.ComponentModel.ISupportInitialize)(IndexNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IndexCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TypeGB)).EndInit();
            this.TypeGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TypeCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer Code

        /// <summary>
        /// Clears _Component while it fills the controls, so the change events raised by setting
        /// indexes and values update visibility but write nothing back; the reference is restored
        /// afterwards.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent source = _Component;
            _Component = null; //為了不要出發UpdateData()
            UpdateData(source);
            _Component = source;
        }

        /// <summary>
        /// Stores the surface and component but does not refresh the controls; UpdateData must be
        /// called for that.
        /// </summary>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            _ds = ds;
            if (_Component != source)
            {
                _Component = source;
            }
        }

        private void UpdateData(BaseComponent source)
        {
            if (source == null)
                return;

            SF_RecipeComboBox cb = source as SF_RecipeComboBox;

            IndexVarCB.Project = ProjectService.Projects.CurrentProject;
            CodeVarCB.Project = ProjectService.Projects.CurrentProject;

            // Resetting to -1 first means the index assigned next always differs, so
            // SelectedIndexChanged fires and IndexCB's items are rebuilt for that type.
            TypeCB.SelectedIndex = -1;

            //區分模式
            switch (cb.PropRecipeComboBox.OperateMode)
            {
                // TableType is written here directly, because with _Component null the IndexCB
                // handler won't set it; this matches the fixed value that handler uses for source
                // type 0.
                case ComOperateMode.ReadRecipeList:
                    TypeCB.SelectedIndex = 0;
                    IndexCB.SelectedIndex = 0;
                    cb.PropRecipeDataSource.TableType = 1;
                    break;  
                // For the group source, IndexCB's index equals TableType: 0 means constant and 1
                // means variable.
                case ComOperateMode.RWElementCorporate:
                    TypeCB.SelectedIndex = 1;
                    IndexCB.SelectedIndex = cb.PropRecipeDataSource.TableType;
                    break;
            }

            // The range is set before the value so any non-negative TableID fits.
            IndexNUD.Properties.MinValue = 0;
            IndexNUD.Properties.MaxValue = Int32.MaxValue;

            IndexNUD.Value = cb.PropRecipeDataSource.TableID;
            IndexVarCB.ChoiceVarId = cb.PropRecipeDataSource.TableVarID;
            CodeVarCB.ChoiceVarId = cb.PropRecipeDataSource.RecordVarID;
            // The check box shows the inverse of PropReadOnly: checked means editable.
            checkBox1.Checked = !cb.PropReadOnly;
        }

        /// <summary>
        /// For source type 0 the only item is Variable, at index 0. For any other index, including
        /// -1, Constant is at 0 and Variable at 1, matching the TableType values the compiler
        /// reads.
        /// </summary>
        private void SetIndexComboBoxValue(int TypeIndex)
        {
            IndexCB.Properties.Items.Clear();

            if (TypeIndex == 0)
            {
                IndexCB.Properties.Items.Add(RM.GetString("Variable"));
                checkBox1.Visible = CodeVarCB.Visible = labelControl8.Visible = false;
            }	//選擇配方表
            else
            {
                IndexCB.Properties.Items.Add(RM.GetString("Constant"));	//	選擇配方組
                IndexCB.Properties.Items.Add(RM.GetString("Variable"));
                checkBox1.Visible = CodeVarCB.Visible = labelControl8.Visible = true;
            }
        }

        /// <summary>
        /// Type 0 always shows the variable picker; otherwise IndexSelect 0 shows the constant spin
        /// editor and any other value shows the picker.
        /// </summary>
        private void SetIndexValueElement(int TypeIndex, int IndexSelect)
        {
            if (TypeIndex == 0)	//選擇配方表
            {
                IndexNUD.Visible = false;
                IndexVarCB.Visible = true;
            }
            else	//選擇配方組
            {
                if (IndexSelect == 0)
                {
                    IndexNUD.Visible = true;
                    IndexVarCB.Visible = false;
                }
                else
                {
                    IndexNUD.Visible = false;
                    IndexVarCB.Visible = true;
                }
            }
        }

        //選擇的Type器件被改變了
        private void TypeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items are rebuilt before the null check, so the list matches the type even while
            // UpdateData is filling the controls.
            SetIndexComboBoxValue(TypeCB.SelectedIndex);
            if (_Component == null)
                return;

            SF_RecipeComboBox cb = _Component as SF_RecipeComboBox;
            //恢復成默認的屬性
            switch (TypeCB.SelectedIndex)
            {
                // Assigning IndexCB.SelectedIndex raises IndexCB_SelectedValueChanged, which
                // stores TableType; under case 0 that is always 1.
                case  0:
                    cb.PropRecipeComboBox.OperateMode = ComOperateMode.ReadRecipeList;
                    IndexCB.SelectedIndex = 0;
                    break;
                case  1:
                    cb.PropRecipeComboBox.OperateMode = ComOperateMode.RWElementCorporate;
                    //index 不同
                    IndexCB.SelectedIndex = cb.PropRecipeDataSource.TableType;
                    break;
            }
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        //IndexCB器件可能會被乾掉,更改時要小心
        private void IndexCB_SelectedValueChanged(object sender, EventArgs e)
        {
            // Visibility is updated before the null check so it follows the selection during
            // UpdateData too.
            SetIndexValueElement(TypeCB.SelectedIndex, IndexCB.SelectedIndex);
            if (_Component == null)
                return;

            SF_RecipeComboBox cb = _Component as SF_RecipeComboBox;
            // Under source type 0, IndexCB index 0 is the Variable item, so the index cannot be
            // copied as TableType.
            if (TypeCB.SelectedIndex == 0)
            {
                cb.PropRecipeDataSource.TableType = 1;// 恆定選擇1;
            }
            else
            {
                // Index 0 (constant) or 1 (variable) maps straight to TableType.
                cb.PropRecipeDataSource.TableType = IndexCB.SelectedIndex;
            }

            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        //挑選指定的配方參數Index
        private void IndexNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;

            SF_RecipeComboBox cb = _Component as SF_RecipeComboBox;
            // The spin value is a decimal; the range set in UpdateData keeps it within Int32.
            cb.PropRecipeDataSource.TableID = (Int32)Convert.ToInt32(IndexNUD.Value);

            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void IndexVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;

            SF_RecipeComboBox cb = _Component as SF_RecipeComboBox;
            // The compiler uses this Guid only when TableType is not 0.
            cb.PropRecipeDataSource.TableVarID = IndexVarCB.ChoiceVarId;

            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        private void CodeVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;

            SF_RecipeComboBox cb = _Component as SF_RecipeComboBox;
            // The compiler always writes the record variable, whatever the table type.
            cb.PropRecipeDataSource.RecordVarID = CodeVarCB.ChoiceVarId;

            _ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Recreates RM for the current UI language, then relabels the controls and the items of
        /// both combo boxes. Each selected index is saved and reassigned around the rewrite, e.g. a
        /// selected source at index 1 stays at 1 under its new text.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService PS = (IPropertyService)ServiceManager.GetService("PropertyService");
            string ResourcePath = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            RM = new System.Resources.ResourceManager(ResourcePath, this.GetType().Assembly);
            
            TypeGB.Text = RM.GetString("DataSource");
            labelControl6.Text = RM.GetString("Source");
            labelControl5.Text = RM.GetString("Mode");
            labelControl8.Text = RM.GetString("Code");
            checkBox1.Text = RM.GetString("ReadOnly");

            #region 模式
            int index = TypeCB.SelectedIndex;
            for (int i = 0; i < TypeCB.Properties.Items.Count; i++)
            {
                // The resource keys are Source0, Source1 and so on, matching the item positions.
                string tag = "Source" + Convert.ToString(i);
                TypeCB.Properties.Items[i] = RM.GetString(tag);
            }
            TypeCB.SelectedIndex = index;
            #endregion
            #region Index資訊
            index = IndexCB.SelectedIndex;
            // IndexCB's items are rebuilt through SetIndexComboBoxValue, the method that fills
            // them from RM, so they switch to the new language.
            SetIndexComboBoxValue(TypeCB.SelectedIndex);
            IndexCB.SelectedIndex = index;
            #endregion
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;

            SF_RecipeComboBox cb = _Component as SF_RecipeComboBox;
            // Inverts again: a checked box stores PropReadOnly as false.
            cb.PropReadOnly = !checkBox1.Checked;

            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
    }
}
