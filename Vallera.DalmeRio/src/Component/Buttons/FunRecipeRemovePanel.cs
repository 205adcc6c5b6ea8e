/*
 * Edits the recipe data source of a FunRecipeRemove function: a recipe index and a record index,
 * each given either as a constant in a spin editor or as a variable picked from the project.
 * OnUpdateData copies the model into the controls, and the change handlers copy edits back and
 * mark the project unsaved unless UpdateState is true. RedrawAllContent swaps in localized labels
 * and combo items.
 */
namespace Vallera.DalmeRio.Component.Buttons
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	public class FunRecipeRemovePanel : Vallera.DalmeRio.Component.Buttons.FunctionBasePanel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private DevExpress.XtraEditors.LabelControl lbRecipe;
        /// <summary>
        /// Each type combo chooses which of the two editors stacked at the same spot on its row is
        /// visible: the spin editor or the variable picker.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbRecipeType;
        private Vallera.DalmeRio.VarComboBox varRecipeVar;
        private DevExpress.XtraEditors.SpinEdit seRecipeIndex;
        private Vallera.DalmeRio.VarComboBox varRecordVar;
        private DevExpress.XtraEditors.ComboBoxEdit cbRecordType;
        private DevExpress.XtraEditors.LabelControl lbRecord;
        private DevExpress.XtraEditors.SpinEdit seRecordIndex;


		#region Access data value

		/// <summary>
		/// The explicit cast throws InvalidCastException if the base Function holds any other
		/// non-null type.
		/// </summary>
		public Vallera.DalmeRio.Component.Buttons.FunRecipeRemove Value
		{
			get{ return (Vallera.DalmeRio.Component.Buttons.FunRecipeRemove)this.Function; }
		}

		#endregion

		#region Construcotr

		public FunRecipeRemovePanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The container may be null if no designer components were added, hence the check.
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbRecord = new DevExpress.XtraEditors.LabelControl();
            this.lbRecipe = new DevExpress.XtraEditors.LabelControl();
            this.cbRecipeType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.varRecordVar = new Vallera.DalmeRio.VarComboBox();
            this.varRecipeVar = new Vallera.DalmeRio.VarComboBox();
            this.seRecipeIndex = new DevExpress.XtraEditors.SpinEdit();
            this.cbRecordType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.seRecordIndex = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRecordType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecordIndex.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbRecord
            // 
            this.lbRecord.Appearance.Options.UseTextOptions = true;
            this.lbRecord.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lbRecord.Location = new System.Drawing.Point(0, 37);
            this.lbRecord.Name = "lbRecord";
            this.lbRecord.Size = new System.Drawing.Size(73, 14);
            this.lbRecord.TabIndex = 90;
            this.lbRecord.Text = "Record Index";
            // 
            // lbRecipe
            // 
            this.lbRecipe.Appearance.Options.UseTextOptions = true;
            this.lbRecipe.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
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
            this.varRecordVar.Location = new System.Drawing.Point(184, 32);
            this.varRecordVar.Name = "varRecordVar";
            this.varRecordVar.Project = null;
            this.varRecordVar.Size = new System.Drawing.Size(128, 24);
            this.varRecordVar.TabIndex = 91;
            this.varRecordVar.Visible = false;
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
            this.varRecipeVar.Visible = false;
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
            this.seRecipeIndex.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seRecipeIndex.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seRecipeIndex.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seRecipeIndex.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seRecipeIndex.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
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
            // cbRecordType
            // 
            this.cbRecordType.Location = new System.Drawing.Point(88, 32);
            this.cbRecordType.Name = "cbRecordType";
            this.cbRecordType.Properties.AutoHeight = false;
            this.cbRecordType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRecordType.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.cbRecordType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbRecordType.Size = new System.Drawing.Size(88, 24);
            this.cbRecordType.TabIndex = 92;
            this.cbRecordType.SelectedIndexChanged += new System.EventHandler(this.cbRecordType_SelectedIndexChanged);
            // 
            // seRecordIndex
            // 
            this.seRecordIndex.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seRecordIndex.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.seRecordIndex.Location = new System.Drawing.Point(184, 32);
            this.seRecordIndex.Name = "seRecordIndex";
            this.seRecordIndex.Properties.Appearance.Options.UseTextOptions = true;
            this.seRecordIndex.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seRecordIndex.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seRecordIndex.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seRecordIndex.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seRecordIndex.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seRecordIndex.Properties.AutoHeight = false;
            this.seRecordIndex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seRecordIndex.Properties.Mask.EditMask = "d";
            this.seRecordIndex.Properties.MaxValue = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.seRecordIndex.Size = new System.Drawing.Size(128, 24);
            this.seRecordIndex.TabIndex = 93;
            this.seRecordIndex.Visible = false;
            this.seRecordIndex.EditValueChanged += new System.EventHandler(this.seRecordIndex_EditValueChanged);
            // 
            // FunRecipeRemovePanel
            // 
            this.Controls.Add(this.cbRecordType);
            this.Controls.Add(this.lbRecord);
            this.Controls.Add(this.lbRecipe);
            this.Controls.Add(this.cbRecipeType);
            this.Controls.Add(this.seRecordIndex);
            this.Controls.Add(this.seRecipeIndex);
            this.Controls.Add(this.varRecipeVar);
            this.Controls.Add(this.varRecordVar);
            this.Name = "FunRecipeRemovePanel";
            this.Size = new System.Drawing.Size(320, 64);
            ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRecordType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecordIndex.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region Override for base

		protected override void OnUpdateData()
		{
			// Both variable pickers get the project before their ChoiceVarId is set below.
			varRecipeVar.Project = this.Project;
			varRecordVar.Project = this.Project;

            // Setting SelectedIndex fires the change handlers, which set editor visibility; they
            // write back to the model only if UpdateState is false.
            cbRecipeType.SelectedIndex = Value.PropRecipeDataSource.TableType;
            cbRecordType.SelectedIndex = Value.PropRecipeDataSource.RecordType;

			varRecipeVar.ChoiceVarId = Value.PropRecipeDataSource.TableVarID;
			varRecordVar.ChoiceVarId = Value.PropRecipeDataSource.RecordVarID;

			// The spin editors cap input at 99 for the recipe index and 32767 for the record
			// index.
			seRecipeIndex.Value = (decimal)Value.PropRecipeDataSource.TableID;
			seRecordIndex.Value = (decimal)Value.PropRecipeDataSource.RecordID;
		}

		public override void RedrawAllContent()
		{
			Service.IPropertyService propertyService = (Service.IPropertyService)Service.ServiceManager.GetService("PropertyService");
			// Falls back to "CHT" when no UiLanguage property is set, and that value picks the
			// resource set suffix.
			string resourceType = (string)propertyService.GetProperty("UiLanguage", "CHT");
			string resourcePath = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + resourceType;
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager(resourcePath, base.GetType().Assembly);

			lbRecipe.Text = rm.GetString("12_Recipe");
			lbRecord.Text = rm.GetString("12_Record");

			int iSelect;
            // The current selection is saved because the item text is replaced in place.
            iSelect = this.cbRecipeType.SelectedIndex;
            this.cbRecipeType.Properties.Items[0] = rm.GetString("12_Constant");
            this.cbRecipeType.Properties.Items[1] = rm.GetString("12_Variable");
            // Resetting to -1 and back makes the combo show the new item text, and the handler
            // runs for both assignments.
            this.cbRecipeType.SelectedIndex = -1;
            this.cbRecipeType.SelectedIndex = iSelect;

			iSelect = this.cbRecordType.SelectedIndex;
            this.cbRecordType.Properties.Items[0] = rm.GetString("12_Constant");
            this.cbRecordType.Properties.Items[1] = rm.GetString("12_Variable");
            this.cbRecordType.SelectedIndex = -1;
            this.cbRecordType.SelectedIndex = iSelect;

			// Releases the resource sets this one-off manager loaded.
			rm.ReleaseAllResources();
		}

		#endregion

        #region Events

        private void cbRecipeType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 (constant) shows the spin editor; any other index, including -1, shows the
            // variable picker instead.
            varRecipeVar.Visible = !(this.cbRecipeType.SelectedIndex == 0); 
            seRecipeIndex.Visible = !this.varRecipeVar.Visible;
            // Visibility is updated even while loading, but the model is left alone then.
            if (this.UpdateState) return;
            Value.PropRecipeDataSource.TableType = this.cbRecipeType.SelectedIndex;
            if (this.Project != null) this.Project.ProjectSaved = false;
        }

        private void varRecipeVar_ChoiceChanged(object sender, System.EventArgs e)
        {
            if (this.UpdateState) return;
            Value.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId;
            if (this.Project != null) this.Project.ProjectSaved = false;
        }

        private void seRecipeIndex_EditValueChanged(object sender, System.EventArgs e)
        {
            if (this.UpdateState) return;
            // The integer mask keeps the value whole, so the conversion stores it as entered.
            Value.PropRecipeDataSource.TableID = Convert.ToInt32(this.seRecipeIndex.Value);
            if (this.Project != null) this.Project.ProjectSaved = false;
        }

        private void cbRecordType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Same rule as the recipe row: index 0 shows seRecordIndex, any other shows
            // varRecordVar.
            varRecordVar.Visible = !(this.cbRecordType.SelectedIndex == 0);
            seRecordIndex.Visible = !this.varRecordVar.Visible;
            if (this.UpdateState) return;
            Value.PropRecipeDataSource.RecordType = this.cbRecordType.SelectedIndex;
            if (this.Project != null) this.Project.ProjectSaved = false;
        }

        private void seRecordIndex_EditValueChanged(object sender, System.EventArgs e)
        {
            if (this.UpdateState) return;
            Value.PropRecipeDataSource.RecordID = Convert.ToInt32(this.seRecordIndex.Value);
            if (this.Project != null) this.Project.ProjectSaved = false;
        }

        private void varRecordVar_ChoiceChanged(object sender, System.EventArgs e)
        {
            if (this.UpdateState) return;
            // Stores the chosen variable's Guid; the constant RecordID set through the spin editor
            // is kept alongside it.
            Value.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId;
            if (this.Project != null) this.Project.ProjectSaved = false;
        }
        #endregion
	}
}
