/*
 * Edits where a RecipeDownloadFunction gets its recipe table and its record from. Each source has
 * a type combo: index 0 means a constant typed into a spin editor, and any other index means a
 * variable picked from a VarComboBox. The two editors share one spot, and only one of them is
 * visible. Loading runs from PropFunction or UpdateData through Intenal_UpdateData into the
 * controls. Each change handler writes its edit back into PropRecipeDataSource and marks the
 * project unsaved. Project must be set before PropFunction so that both pickers receive it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Functions
{
    /// <summary>
    /// RecipeDownload 的摘要描述。
    /// </summary>
    public class RecipeDownloadPanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
    {
        private DevExpress.XtraEditors.ComboBoxEdit cbRecordType;
        private DevExpress.XtraEditors.LabelControl lbRecord;
        private DevExpress.XtraEditors.LabelControl lbRecipe;
        private DevExpress.XtraEditors.ComboBoxEdit cbRecipeType;
        /// <summary>
        /// Constant record index, limited to 0 through 32767 by InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit seRecordIndex;
        /// <summary>
        /// Constant recipe index, limited to 0 through 99 by InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit seRecipeIndex;
        /// <summary>
        /// 必要的設計工具變數。
        /// </summary>
        private System.ComponentModel.Container  components;

        public Vallera.DalmeRio.Project.IProject Project;
        public RecipeDownloadPanel()
        {
            //
            // Windows Form 設計工具支援必要項
            //
            InitializeComponent();
            
        }

        		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region 元件設計工具產生的程式碼
        private VarComboBox varRecipeVar;
        private VarComboBox varRecordVar;
        private void InitializeComponent()
        {
            this.cbRecordType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbRecord = new DevExpress.XtraEditors.LabelControl();
            this.lbRecipe = new DevExpress.XtraEditors.LabelControl();
            this.cbRecipeType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.seRecordIndex = new DevExpress.XtraEditors.SpinEdit();
            this.seRecipeIndex = new DevExpress.XtraEditors.SpinEdit();
            this.varRecipeVar = new Vallera.DalmeRio.VarComboBox();
            this.varRecordVar = new Vallera.DalmeRio.VarComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbRecordType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecordIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbRecordType
            // 
            this.cbRecordType.Location = new System.Drawing.Point(96, 40);
            this.cbRecordType.Name = "cbRecordType";
            this.cbRecordType.Properties.AutoHeight = false;
            this.cbRecordType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRecordType.Properties.Items.AddRange(new object[] {
                                                                         "常數",
                                                                         "變量"});
            this.cbRecordType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbRecordType.Size = new System.Drawing.Size(88, 21);
            this.cbRecordType.TabIndex = 100;
            this.cbRecordType.SelectedValueChanged += new System.EventHandler(this.cbRecordType_SelectedValueChanged);
            // 
            // lbRecord
            // 
            this.lbRecord.Appearance.Options.UseTextOptions = true;
            this.lbRecord.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lbRecord.Location = new System.Drawing.Point(8, 40);
            this.lbRecord.Name = "lbRecord";
            this.lbRecord.Size = new System.Drawing.Size(88, 21);
            this.lbRecord.TabIndex = 98;
            this.lbRecord.Text = "Record Index";
            // 
            // lbRecipe
            // 
            this.lbRecipe.Appearance.Options.UseTextOptions = true;
            this.lbRecipe.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lbRecipe.Location = new System.Drawing.Point(8, 8);
            this.lbRecipe.Name = "lbRecipe";
            this.lbRecipe.Size = new System.Drawing.Size(88, 21);
            this.lbRecipe.TabIndex = 95;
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
            this.cbRecipeType.TabIndex = 94;
            this.cbRecipeType.SelectedValueChanged += new System.EventHandler(this.cbRecipeType_SelectedValueChanged);
            // 
            // seRecordIndex
            // 
            this.seRecordIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.seRecordIndex.EditValue = new decimal(new int[] {
                                                                     0,
                                                                     0,
                                                                     0,
                                                                     0});
            this.seRecordIndex.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.seRecordIndex.Location = new System.Drawing.Point(192, 40);
            this.seRecordIndex.Name = "seRecordIndex";
            this.seRecordIndex.Properties.Appearance.Options.UseTextOptions = true;
            this.seRecordIndex.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seRecordIndex.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seRecordIndex.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seRecordIndex.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seRecordIndex.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seRecordIndex.Properties.AutoHeight = false;
            this.seRecordIndex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                  new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seRecordIndex.Properties.Mask.EditMask = "d";
            this.seRecordIndex.Properties.MaxValue = new decimal(new int[] {
                                                                               32767,
                                                                               0,
                                                                               0,
                                                                               0});
            this.seRecordIndex.Size = new System.Drawing.Size(128, 21);
            this.seRecordIndex.TabIndex = 101;
            this.seRecordIndex.Visible = false;
            this.seRecordIndex.EditValueChanged += new System.EventHandler(this.seRecordIndex_EditValueChanged);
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
            this.seRecipeIndex.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seRecipeIndex.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seRecipeIndex.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seRecipeIndex.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seRecipeIndex.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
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
            this.seRecipeIndex.TabIndex = 97;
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
            this.varRecipeVar.TabIndex = 96;
            this.varRecipeVar.Visible = false;
            this.varRecipeVar.ChoiceChanged += new System.EventHandler(this.varRecipeVar_ChoiceChanged);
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
            this.varRecordVar.Location = new System.Drawing.Point(192, 40);
            this.varRecordVar.Name = "varRecordVar";
            this.varRecordVar.Project = null;
            this.varRecordVar.Size = new System.Drawing.Size(128, 21);
            this.varRecordVar.TabIndex = 99;
            this.varRecordVar.Visible = false;
            this.varRecordVar.ChoiceChanged += new System.EventHandler(this.varRecordVar_ChoiceChanged);
            // 
            // RecipeDownloadPanel
            // 
            this.Controls.Add(this.cbRecordType);
            this.Controls.Add(this.lbRecord);
            this.Controls.Add(this.lbRecipe);
            this.Controls.Add(this.cbRecipeType);
            this.Controls.Add(this.seRecipeIndex);
            this.Controls.Add(this.seRecordIndex);
            this.Controls.Add(this.varRecipeVar);
            this.Controls.Add(this.varRecordVar);
            this.Name = "RecipeDownloadPanel";
            this.Size = new System.Drawing.Size(320, 72);
            ((System.ComponentModel.ISupportInitialize)(this.cbRecordType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecordIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// The function being edited. While it is null, all six change handlers return before
        /// writing anything.
        /// </summary>
        private RecipeDownloadFunction _propFunction;
        public RecipeDownloadFunction PropFunction
        {
            get
            {
                return _propFunction;
            }
            set
            {
                if (_propFunction == value) return;

                // The field is nulled during loading so that the events raised by filling the
                // controls are not written back and do not mark the project unsaved.
                _propFunction = null;
                Intenal_UpdateData(value);
                _propFunction = value;
            }
        }

        /// <summary>
        /// Refreshes the controls from the current function, using the same null-around-load guard
        /// as the setter.
        /// </summary>
        public void UpdateData()
        {
            RecipeDownloadFunction fun = _propFunction;
            _propFunction = null;
            Intenal_UpdateData(fun);
            _propFunction = fun;
        }

        private void Intenal_UpdateData(RecipeDownloadFunction data)
        {
            if (data == null) return;
            this.varRecipeVar.Project = this.Project;
            this.varRecordVar.Project = this.Project;

            // When SelectedIndex changes, SelectedValueChanged fires. Its visibility toggle runs
            // before the null check, so loading also shows the right editor. For example,
            // TableType 0 shows seRecipeIndex, and 1 shows varRecipeVar.
            cbRecipeType.SelectedIndex = data.PropRecipeDataSource.TableType;
            cbRecordType.SelectedIndex = data.PropRecipeDataSource.RecordType;

            // Both the variable IDs and the constant indexes are loaded whatever the type is. The
            // hidden editor keeps its value, so switching the type back restores it.
            varRecipeVar.ChoiceVarId = data.PropRecipeDataSource.TableVarID;
            varRecordVar.ChoiceVarId = data.PropRecipeDataSource.RecordVarID;

            seRecipeIndex.Value = data.PropRecipeDataSource.TableID;
            seRecordIndex.Value = data.PropRecipeDataSource.RecordID;
        }
        #region Recipe Set Event
        private void cbRecipeType_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Index 0 is the constant choice. Every other index, including -1 when nothing is
            // selected, shows the variable picker.
            varRecipeVar.Visible = (cbRecipeType.SelectedIndex != 0);
            seRecipeIndex.Visible = !varRecipeVar.Visible;

            if (_propFunction == null)
                return;

            _propFunction.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex;
            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void seRecipeIndex_EditValueChanged(object sender, System.EventArgs e)
        {
            if (_propFunction == null)
                return;

            // Convert.ToInt32 turns the spin editor's decimal into the int field. Any fraction is
            // rounded to the nearest even integer, so 2.5 becomes 2.
            _propFunction.PropRecipeDataSource.TableID = Convert.ToInt32(seRecipeIndex.Value);
            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void varRecipeVar_ChoiceChanged(object sender, System.EventArgs e)
        {
            if (_propFunction == null)
                return;

            _propFunction.PropRecipeDataSource.TableVarID = this.varRecipeVar.ChoiceVarId;
            if (Project != null)
                Project.ProjectSaved = false;
        }
        private void cbRecordType_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Same switch for the record source: index 0 shows seRecordIndex, and any other index
            // shows varRecordVar.
            varRecordVar.Visible = (cbRecordType.SelectedIndex != 0);
            seRecordIndex.Visible = !varRecordVar.Visible;

            if (_propFunction == null)
                return;

            _propFunction.PropRecipeDataSource.RecordType = cbRecordType.SelectedIndex;
            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void seRecordIndex_EditValueChanged(object sender, System.EventArgs e)
        {
            if (_propFunction == null)
                return;

            // Stored as an int. The spin editor's maximum of 32767 keeps the value within that
            // range.
            _propFunction.PropRecipeDataSource.RecordID = Convert.ToInt32(seRecordIndex.Value);
            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void varRecordVar_ChoiceChanged(object sender, System.EventArgs e)
        {
            if (_propFunction == null)
                return;

            _propFunction.PropRecipeDataSource.RecordVarID = this.varRecordVar.ChoiceVarId;
            if (Project != null)
                Project.ProjectSaved = false;
        }

        #endregion
        public void RedrawAllContent()
        {
            #region 多國語言數爆炸.....
            string namSpace = "Vallera.DalmeRio.Project.Functions.RecipeDownload.";
            string langStr = ServiceManager.WorkbenchService.UiLanguage;
            // The resource set name is the prefix plus the UI language string.
            System.Resources.ResourceManager res = new System.Resources.ResourceManager(namSpace + langStr, this.GetType().Assembly);
            this.lbRecipe.Text = res.GetString("Recipe");
            this.lbRecord.Text = res.GetString("Record");
            // Each combo's index is saved before its two item texts are replaced in place and then
            // put back. This keeps the same constant or variable option selected in the new
            // language.
            int idx = this.cbRecipeType.SelectedIndex;
            this.cbRecipeType.Properties.Items[0] = res.GetString("Constant");
            this.cbRecipeType.Properties.Items[1] = res.GetString("Variable");
            this.cbRecipeType.SelectedIndex = idx;
            idx = this.cbRecordType.SelectedIndex;
            this.cbRecordType.Properties.Items[0] = res.GetString("Constant");
            this.cbRecordType.Properties.Items[1] = res.GetString("Variable");
            this.cbRecordType.SelectedIndex = idx;
            #endregion
        }
    }
}
