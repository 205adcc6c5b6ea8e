namespace Vallera.DalmeRio.Component.Buttons
{
    partial class FunRecipeFirstRecPanel
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbRecord = new DevExpress.XtraEditors.LabelControl();
            this.lbRecipe = new DevExpress.XtraEditors.LabelControl();
            this.cbRecipeType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.varRecordVar = new Vallera.DalmeRio.VarComboBox();
            this.varRecipeVar = new Vallera.DalmeRio.VarComboBox();
            this.seRecipeIndex = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbRecord
            // 
            this.lbRecord.Appearance.Options.UseTextOptions = true;
            this.lbRecord.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lbRecord.Location = new System.Drawing.Point(0, 37);
            this.lbRecord.Name = "lbRecord";
            this.lbRecord.Size = new System.Drawing.Size(73, 14);
            this.lbRecord.TabIndex = 90;
            this.lbRecord.Text = "Record Index";
            // 
            // lbRecipe
            // 
            this.lbRecipe.Appearance.Options.UseTextOptions = true;
            this.lbRecipe.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lbRecipe.Location = new System.Drawing.Point(0, 5);
            this.lbRecipe.Name = "lbRecipe";
            this.lbRecipe.Size = new System.Drawing.Size(71, 14);
            this.lbRecipe.TabIndex = 86;
            this.lbRecipe.Text = "Recipe Index";
            // 
            // cbRecipeType
            // 
            this.cbRecipeType.Location = new System.Drawing.Point(88, 0);
            this.cbRecipeType.Name = "cbRecipeType";
            this.cbRecipeType.Properties.AutoHeight = false;
            this.cbRecipeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRecipeType.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.cbRecipeType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbRecipeType.Size = new System.Drawing.Size(88, 24);
            this.cbRecipeType.TabIndex = 85;
            this.cbRecipeType.SelectedIndexChanged += new System.EventHandler(this.cbRecipeType_SelectedIndexChanged);
            // 
            // varRecordVar
            // 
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
            this.varRecordVar.Location = new System.Drawing.Point(88, 32);
            this.varRecordVar.Name = "varRecordVar";
            this.varRecordVar.Project = null;
            this.varRecordVar.Size = new System.Drawing.Size(224, 24);
            this.varRecordVar.TabIndex = 91;
            this.varRecordVar.ChoiceChanged += new System.EventHandler(this.varRecordVar_ChoiceChanged);
            // 
            // varRecipeVar
            // 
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
            this.varRecipeVar.Location = new System.Drawing.Point(184, 0);
            this.varRecipeVar.Name = "varRecipeVar";
            this.varRecipeVar.Project = null;
            this.varRecipeVar.Size = new System.Drawing.Size(128, 24);
            this.varRecipeVar.TabIndex = 87;
            this.varRecipeVar.ChoiceChanged += new System.EventHandler(this.varRecipeVar_ChoiceChanged);
            // 
            // seRecipeIndex
            // 
            this.seRecipeIndex.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seRecipeIndex.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.seRecipeIndex.Location = new System.Drawing.Point(184, 0);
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
            this.seRecipeIndex.Size = new System.Drawing.Size(128, 24);
            this.seRecipeIndex.TabIndex = 88;
            this.seRecipeIndex.Visible = false;
            this.seRecipeIndex.EditValueChanged += new System.EventHandler(this.seRecipeIndex_EditValueChanged);
            // 
            // FunRecipeFirstRecPanel
            // 
            this.Controls.Add(this.lbRecord);
            this.Controls.Add(this.lbRecipe);
            this.Controls.Add(this.cbRecipeType);
            this.Controls.Add(this.varRecordVar);
            this.Controls.Add(this.seRecipeIndex);
            this.Controls.Add(this.varRecipeVar);
            this.Name = "FunRecipeFirstRecPanel";
            this.Size = new System.Drawing.Size(312, 64);
            ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl lbRecipe;
        private DevExpress.XtraEditors.ComboBoxEdit cbRecipeType;
        private VarComboBox varRecipeVar;
        private DevExpress.XtraEditors.SpinEdit seRecipeIndex;
        private DevExpress.XtraEditors.LabelControl lbRecord;
        private VarComboBox varRecordVar;
    }
}
