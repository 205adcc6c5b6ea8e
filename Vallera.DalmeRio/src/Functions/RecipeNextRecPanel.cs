/*
 * Edits the recipe data source of a RecipeNextRecFunction. A mode combo chooses whether the recipe
 * index comes from a constant in a spin editor or from a project variable, and a second variable
 * picker chooses the record index variable. Assigning PropFunction or calling UpdateData copies
 * the data source into the controls. Each control's change handler writes its value back and marks
 * the project unsaved. Project should be set before loading, because it is handed to both variable
 * pickers at load time.
 */
namespace Vallera.DalmeRio.Functions
{
	using System;
	using System.Drawing;
	using System.Resources;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;

	public class RecipeNextRecPanel : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		private DevExpress.XtraEditors.LabelControl lbRecord;
		private DevExpress.XtraEditors.LabelControl lbRecipe;
		private DevExpress.XtraEditors.ComboBoxEdit cbRecipeType;
		private VarComboBox varRecordVar;
		private DevExpress.XtraEditors.SpinEdit seRecipeIndex;
		private VarComboBox varRecipeVar;

		public Vallera.DalmeRio.Project.IProject Project;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RecipeNextRecPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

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
            // RecipeNextRecPanel
            // 
            this.Controls.Add(this.lbRecord);
            this.Controls.Add(this.lbRecipe);
            this.Controls.Add(this.cbRecipeType);
            this.Controls.Add(this.varRecordVar);
            this.Controls.Add(this.seRecipeIndex);
            this.Controls.Add(this.varRecipeVar);
            this.Name = "RecipeNextRecPanel";
            this.Size = new System.Drawing.Size(320, 72);
            ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		RecipeNextRecFunction _propFunction;
		public RecipeNextRecFunction PropFunction
		{
			set
			{
				if( _propFunction == value ) return;
				// Cleared during loading so that handlers fired by the control updates return
				// early instead of writing back or marking the project unsaved. If loading throws,
				// the field stays null.
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;
			}

			get
			{
				return _propFunction;
			}
		}

		/// <summary>
		/// 将数据刷新到对话框上(PropFunction -> UI).
		/// </summary>
		public void UpdateData()
		{
			// Applies the same guard as the PropFunction setter while reloading the current
			// function into the controls.
			RecipeNextRecFunction backup = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(backup);
			_propFunction = backup;
		}


		void Intenal_UpdateData(RecipeNextRecFunction data)
		{
			// A null function leaves every control as it was.
			if( data == null ) return;

			varRecipeVar.Project = Project;
			varRecordVar.Project = Project;

			cbRecipeType.SelectedIndex = data.PropRecipeDataSource.TableType;
			varRecipeVar.ChoiceVarId = data.PropRecipeDataSource.TableVarID;
			varRecordVar.ChoiceVarId = data.PropRecipeDataSource.RecordVarID;

			seRecipeIndex.Value = data.PropRecipeDataSource.TableID;
		}

		private void cbRecipeType_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// The spin editor and the recipe variable picker share one position, so only one of
			// them is shown. Index 0 shows the constant editor, and any other index, including -1
			// when nothing is selected, shows the variable picker.
			varRecipeVar.Visible = cbRecipeType.SelectedIndex != 0;
			seRecipeIndex.Visible = ! varRecipeVar.Visible;

			// Visibility still updates during loading; only the write-back is skipped.
			if( _propFunction == null ) return;
			_propFunction.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex;
			if( Project != null ) Project.ProjectSaved = false;
		}

		private void varRecipeVar_ChoiceChanged(object sender, System.EventArgs e)
		{
			if( _propFunction == null ) return;
			_propFunction.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId;
			if( Project != null ) Project.ProjectSaved = false;
		}
		private void seRecipeIndex_EditValueChanged(object sender, System.EventArgs e)
		{
			if( _propFunction == null ) return;
			// The designer caps the spin editor at 99 with an integer mask, so the conversion to
			// int keeps the value.
			_propFunction.PropRecipeDataSource.TableID = Convert.ToInt32(seRecipeIndex.Value);
			if( Project != null ) Project.ProjectSaved = false;
		}
		private void varRecordVar_ChoiceChanged(object sender, System.EventArgs e)
		{
			if( _propFunction == null ) return;
			_propFunction.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId;
			if( Project != null ) Project.ProjectSaved = false;
		}

		public void RedrawAllContent()
		{
			string resBase = "Vallera.DalmeRio.Project.Functions.RecipeNextRec.";
			string language = Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			// Strings come from a resource set named by the base name followed by the current UI
			// language, read from this assembly.
			ResourceManager rm = new ResourceManager(resBase + language, GetType().Assembly);

			lbRecipe.Text = rm.GetString("Recipe");
			lbRecord.Text = rm.GetString("Record");

			// Replacing the item texts may change the selection, so the old index is restored to
			// keep the same mode and editor shown.
			int old = cbRecipeType.SelectedIndex;
			cbRecipeType.Properties.Items[0] = rm.GetString("Constant");
			cbRecipeType.Properties.Items[1] = rm.GetString("Variable");
			cbRecipeType.SelectedIndex = old;
		}
	}
}
