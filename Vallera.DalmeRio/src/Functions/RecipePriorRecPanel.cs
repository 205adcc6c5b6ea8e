/*
 * Edits the recipe data source of a RecipePriorRecFunction. A combo box chooses whether the recipe
 * index is a constant or a variable. A spin editor (up to 99) or a variable picker is shown to
 * match that choice, and a second variable picker sets the record index. Setting PropFunction or
 * calling UpdateData loads the function's values into the controls, and _propFunction is held null
 * meanwhile so the change handlers that fire do not write back. After loading, each handler copies
 * its control's value into PropRecipeDataSource and marks the project unsaved.
 */
#region

using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Functions;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using DevExpress.XtraEditors;
#endregion

namespace Vallera.DalmeRio.Functions
{
    /// <summary>
    /// Function 屬性的使用介面物件
    /// </summary>
    public class RecipePriorRecPanel : XtraUserControl, IRedrawAllContent
    {
        #region ---< Members >---
        private LabelControl lbRecord;
        private LabelControl lbRecipe;
        private ComboBoxEdit cbRecipeType;
        private VarComboBox varRecordVar;
        private SpinEdit seRecipeIndex;
        private VarComboBox varRecipeVar;
        private global::System.ComponentModel.Container components;
        /// <summary>
        /// Must be assigned before PropFunction, because loading hands it to both variable pickers.
        /// </summary>
        public IProject Project;

        /// <summary>
        /// Function 屬性資料
        /// </summary>
        private RecipePriorRecFunction _propFunction;

        #endregion

        #region ---< Constructors / Destructors >---

        /// <summary>
        /// Construct
        /// </summary>
        public RecipePriorRecPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.lbRecord = new DevExpress.XtraEditors.LabelControl();
            this.lbRecipe = new DevExpress.XtraEditors.LabelControl();
            this.cbRecipeType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.varRecordVar = new Vallera.DalmeRio.VarComboBox();
            this.seRecipeIndex = new DevExpress.XtraEditors.SpinEdit();
            this.varRecipeVar = new Vallera.DalmeRio.VarComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbRecord
            // 
            this.lbRecord.Appearance.Options.UseTextOptions = true;
            this.lbRecord.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lbRecord.Location = new System.Drawing.Point(8, 40);
            this.lbRecord.Name = "lbRecord";
            this.lbRecord.Size = new System.Drawing.Size(88, 21);
            this.lbRecord.TabIndex = 96;
            this.lbRecord.Text = "Record Index";
            // 
            // lbRecipe
            // 
            this.lbRecipe.Appearance.Options.UseTextOptions = true;
            this.lbRecipe.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lbRecipe.Location = new System.Drawing.Point(8, 8);
            this.lbRecipe.Name = "lbRecipe";
            this.lbRecipe.Size = new System.Drawing.Size(88, 21);
            this.lbRecipe.TabIndex = 93;
            this.lbRecipe.Text = "Recipe Index";
            // 
            // cbRecipeType
            // 
            this.cbRecipeType.Location = new System.Drawing.Point(96, 8);
            this.cbRecipeType.Name = "cbRecipeType";
            this.cbRecipeType.Properties.AutoHeight = false;
            this.cbRecipeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRecipeType.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.cbRecipeType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbRecipeType.Size = new System.Drawing.Size(88, 21);
            this.cbRecipeType.TabIndex = 92;
            this.cbRecipeType.SelectedValueChanged += new System.EventHandler(this.cbRecipeType_SelectedValueChanged);
            // 
            // varRecordVar
            // 
            this.varRecordVar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.varRecordVar.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varRecordVar.fArray = false;
            this.varRecordVar.fBool = true;
            this.varRecordVar.fByte = true;
            this.varRecordVar.fChar = true;
            this.varRecordVar.fDWord = true;
            this.varRecordVar.fFloat = false;
            this.varRecordVar.fInt = true;
            this.varRecordVar.fLong = true;
            this.varRecordVar.fString = false;
            this.varRecordVar.fWord = true;
            this.varRecordVar.Location = new System.Drawing.Point(96, 40);
            this.varRecordVar.Name = "varRecordVar";
            this.varRecordVar.Project = null;
            this.varRecordVar.Size = new System.Drawing.Size(224, 21);
            this.varRecordVar.TabIndex = 97;
            this.varRecordVar.ChoiceChanged += new System.EventHandler(this.varRecordVar_ChoiceChanged);
            // 
            // seRecipeIndex
            // 
            this.seRecipeIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.seRecipeIndex.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seRecipeIndex.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.seRecipeIndex.Location = new System.Drawing.Point(192, 8);
            this.seRecipeIndex.Name = "seRecipeIndex";
            this.seRecipeIndex.Properties.Appearance.Options.UseTextOptions = true;
            this.seRecipeIndex.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.seRecipeIndex.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seRecipeIndex.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.seRecipeIndex.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seRecipeIndex.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.seRecipeIndex.Properties.AutoHeight = false;
            this.seRecipeIndex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seRecipeIndex.Properties.Mask.EditMask = "d";
            this.seRecipeIndex.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.seRecipeIndex.Size = new System.Drawing.Size(128, 21);
            this.seRecipeIndex.TabIndex = 95;
            this.seRecipeIndex.Visible = false;
            this.seRecipeIndex.EditValueChanged += new System.EventHandler(this.seRecipeIndex_EditValueChanged);
            // 
            // varRecipeVar
            // 
            this.varRecipeVar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.varRecipeVar.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varRecipeVar.fArray = false;
            this.varRecipeVar.fBool = true;
            this.varRecipeVar.fByte = true;
            this.varRecipeVar.fChar = true;
            this.varRecipeVar.fDWord = true;
            this.varRecipeVar.fFloat = false;
            this.varRecipeVar.fInt = true;
            this.varRecipeVar.fLong = true;
            this.varRecipeVar.fString = false;
            this.varRecipeVar.fWord = true;
            this.varRecipeVar.Location = new System.Drawing.Point(192, 8);
            this.varRecipeVar.Name = "varRecipeVar";
            this.varRecipeVar.Project = null;
            this.varRecipeVar.Size = new System.Drawing.Size(128, 21);
            this.varRecipeVar.TabIndex = 94;
            this.varRecipeVar.ChoiceChanged += new System.EventHandler(this.varRecipeVar_ChoiceChanged);
            // 
            // RecipePriorRecPanel
            // 
            this.Controls.Add(this.lbRecord);
            this.Controls.Add(this.lbRecipe);
            this.Controls.Add(this.cbRecipeType);
            this.Controls.Add(this.varRecordVar);
            this.Controls.Add(this.seRecipeIndex);
            this.Controls.Add(this.varRecipeVar);
            this.Name = "RecipePriorRecPanel";
            this.Size = new System.Drawing.Size(320, 72);
            ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #region ---< Methods >---

        /// <summary>
        /// 取得或是設定函式屬性資料
        /// </summary>
        public RecipePriorRecFunction PropFunction
        {
            get { return _propFunction; }
            set
            {
                // Assigning the same instance again does nothing, so the controls are not
                // reloaded.
                if (ReferenceEquals(_propFunction, value)) return;

                // Cleared before loading so the change handlers raised by Intenal_UpdateData
                // return early instead of writing the loaded values straight back and marking the
                // project unsaved.
                _propFunction = null;

                Intenal_UpdateData(value);
                _propFunction = value;
            }
        }

        /// <summary>
        /// 更新函式屬性資料
        /// </summary>
        public void UpdateData()
        {
            // Reloads the controls from the current function, using the same null-then-restore
            // guard as the PropFunction setter.
            RecipePriorRecFunction cach = _propFunction;

            _propFunction = null;

            Intenal_UpdateData(cach);
            _propFunction = cach;
        }

        /// <summary>
        /// 實際更新函式屬性資料
        /// </summary>
        /// <param name="data">函式屬性資料</param>
        private void Intenal_UpdateData(RecipePriorRecFunction data)
        {
            if (data == null) return;

            // The pickers are created with a null project in InitializeComponent and only get one
            // here.
            varRecipeVar.Project = Project;
            varRecordVar.Project = Project;
            // Index 0 is the constant choice and 1 the variable choice; the resulting
            // SelectedValueChanged switches which editor is visible.
            cbRecipeType.SelectedIndex = data.PropRecipeDataSource.TableType;
            varRecipeVar.ChoiceVarId = data.PropRecipeDataSource.TableVarID;
            varRecordVar.ChoiceVarId = data.PropRecipeDataSource.RecordVarID;
            seRecipeIndex.Value = data.PropRecipeDataSource.TableID;
        }

        private void cbRecipeType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Index 0 shows the spin editor and hides the picker; any other index, including -1
            // with nothing selected, shows the picker. Both editors sit at (192, 8), so only one
            // is visible at a time.
            varRecipeVar.Visible = (cbRecipeType.SelectedIndex == 0) ? false : true;
            seRecipeIndex.Visible = !(varRecipeVar.Visible);

            if (_propFunction == null) return;
            
            // The selected index itself is stored as the table type.
            _propFunction.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex;

            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void varRecipeVar_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propFunction == null) return;

            _propFunction.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId;
            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void seRecipeIndex_EditValueChanged(object sender, EventArgs e)
        {
           if (_propFunction == null) return;

            // The decimal spin value is converted to int for TableID.
            _propFunction.PropRecipeDataSource.TableID = Convert.ToInt32(seRecipeIndex.Value);

            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void varRecordVar_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propFunction == null) return;
            // The record variable is stored whatever the recipe type is.
            _propFunction.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId;
            if (Project != null)
                Project.ProjectSaved = false;
        }

        public void RedrawAllContent()
        {
            string resourceLocation = "Vallera.DalmeRio.Project.Functions.RecipePriorRec.";

                string lang = ServiceManager.WorkbenchService.UiLanguage;
                // A new ResourceManager is built on each call, with a base name ending in the
                // current UI language.
                ResourceManager _rm = new ResourceManager(resourceLocation + lang, GetType().Assembly);

                lbRecipe.Text = _rm.GetString("Recipe");
                lbRecord.Text = _rm.GetString("Record");

                // The selection is saved before the items are replaced and set back afterwards, so
                // the constant/variable choice is kept.
                int index = cbRecipeType.SelectedIndex;
                cbRecipeType.Properties.Items[0] = _rm.GetString("Constant");
                cbRecipeType.Properties.Items[1] = _rm.GetString("Variable");
                cbRecipeType.SelectedIndex = index;
        }


        #endregion Methods

    }
}
