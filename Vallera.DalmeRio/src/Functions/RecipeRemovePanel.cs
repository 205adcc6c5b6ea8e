/*
 * Edits the recipe and record selection of a RecipeRemoveFunction's PropRecipeDataSource. Each
 * selection is either a constant index or a variable, chosen in a type combo that shows a spin
 * editor or a VarComboBox. Binding a function loads its values into the controls while
 * _propFunction is null, so the change handlers only switch visibility and write nothing back.
 * After that, every edit is written to the data source and marks Project unsaved. RedrawAllContent
 * reloads label and item texts for the current UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Reflection;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Functions
{
	public class RecipeRemovePanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
		private DevExpress.XtraEditors.ComboBoxEdit cbRecordType;
		private DevExpress.XtraEditors.LabelControl lbRecord;
		private DevExpress.XtraEditors.LabelControl lbRecipe;
		private DevExpress.XtraEditors.ComboBoxEdit cbRecipeType;
		private DevExpress.XtraEditors.SpinEdit seRecordIndex;
		private DevExpress.XtraEditors.SpinEdit seRecipeIndex;
		private VarComboBox varRecipeVar;
		private VarComboBox varRecordVar;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Passed to both VarComboBox controls on each load, so it must be set before PropFunction
		/// or UpdateData is called.
		/// </summary>
		public IProject Project;

		public RecipeRemovePanel()
		{
            InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
		    this.cbRecordType = new DevExpress.XtraEditors.ComboBoxEdit();
		    this.lbRecord = new DevExpress.XtraEditors.LabelControl();
		    this.lbRecipe = new DevExpress.XtraEditors.LabelControl();
		    this.cbRecipeType = new DevExpress.XtraEditors.ComboBoxEdit();
		    this.seRecordIndex = new DevExpress.XtraEditors.SpinEdit();
		    this.seRecipeIndex = new DevExpress.XtraEditors.SpinEdit();
		    this.varRecipeVar = new VarComboBox();
		    this.varRecordVar = new VarComboBox();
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
		    // RecipeRemovePanel
		    // 
		    this.Controls.Add(this.cbRecordType);
		    this.Controls.Add(this.lbRecord);
		    this.Controls.Add(this.lbRecipe);
		    this.Controls.Add(this.cbRecipeType);
		    this.Controls.Add(this.seRecipeIndex);
		    this.Controls.Add(this.seRecordIndex);
		    this.Controls.Add(this.varRecipeVar);
		    this.Controls.Add(this.varRecordVar);
		    this.Name = "RecipeRemovePanel";
		    this.Size = new System.Drawing.Size(320, 72);
		    ((System.ComponentModel.ISupportInitialize)(this.cbRecordType.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.seRecordIndex.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
		    this.ResumeLayout(false);

		}
		#endregion

		private RecipeRemoveFunction _propFunction;
		public RecipeRemoveFunction PropFunction
		{
			set
			{
				if (_propFunction == value)
					return;
				// Clearing the field first makes each handler fired by setting a control value
				// return early, so loading neither writes into the old function nor writes back
				// into the new one.
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;
			}
			get
			{
				return _propFunction;
			}
		}

		public void UpdateData()
		{
	        // Reloads the bound function into the controls with the same suppression as the
	        // PropFunction setter.
	        RecipeRemoveFunction backup = _propFunction;
	        _propFunction = null;
			Intenal_UpdateData(backup);
			_propFunction = backup;
		}

		private void Intenal_UpdateData(RecipeRemoveFunction data)
		{
	        // With null the controls keep whatever they showed before.
	        if (data == null)
		        return;
			
			varRecipeVar.Project = Project;
	        varRecordVar.Project = Project;
            // The stored type is used directly as an item index, so only 0 or 1 match the two
            // combo items.
            cbRecipeType.SelectedIndex = data.PropRecipeDataSource.TableType;
            cbRecordType.SelectedIndex = data.PropRecipeDataSource.RecordType;
            varRecipeVar.ChoiceVarId = data.PropRecipeDataSource.TableVarID;
            varRecordVar.ChoiceVarId = data.PropRecipeDataSource.RecordVarID;
            // The designer limits this editor to 0–99 and the record editor to 0–32767.
            seRecipeIndex.Value = data.PropRecipeDataSource.TableID;
            seRecordIndex.Value = data.PropRecipeDataSource.RecordID;
		}

		private void cbRecipeType_SelectedValueChanged(object sender, System.EventArgs e)
		{
            // Visibility is switched before the null check, so loading also shows the right
            // editor. Index 0 shows the spin editor, and any other index, including -1 for no
            // selection, shows the variable picker.
            varRecipeVar.Visible = cbRecipeType.SelectedIndex != 0;
            seRecipeIndex.Visible = !varRecipeVar.Visible;
			
	        if (_propFunction == null)
		        return;
			
	        _propFunction.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex;
            // Flags the project as having unsaved changes.
            if (Project != null) Project.ProjectSaved = false;
		}

		private void varRecipeVar_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_propFunction == null)
				return;
			
				_propFunction.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId;
            if (Project != null) Project.ProjectSaved = false;
		}

		private void seRecipeIndex_EditValueChanged(object sender, System.EventArgs e)
		{
			if (_propFunction == null)
				return;
			
				// The "d" mask keeps the value whole, so the conversion to int does not drop a
				// fraction.
				_propFunction.PropRecipeDataSource.TableID = Convert.ToInt32(seRecipeIndex.Value);
            if (Project != null) Project.ProjectSaved = false;
		}

		private void cbRecordType_SelectedValueChanged(object sender, System.EventArgs e)
		{
            varRecordVar.Visible = cbRecordType.SelectedIndex != 0;
            seRecordIndex.Visible = !varRecordVar.Visible;

			if (_propFunction == null)
				return;
			
				_propFunction.PropRecipeDataSource.RecordType = cbRecordType.SelectedIndex;
            if (Project != null) Project.ProjectSaved = false;
		}

		private void varRecordVar_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_propFunction == null)
				return;
			
				_propFunction.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId;
            if (Project != null) Project.ProjectSaved = false;
		}

		private void seRecordIndex_EditValueChanged(object sender, System.EventArgs e)
		{
			if (_propFunction == null)
				return;
			
				_propFunction.PropRecipeDataSource.RecordID = Convert.ToInt32(seRecordIndex.Value);
            if (Project != null) Project.ProjectSaved = false;
		}

		public void RedrawAllContent()
		{
			string strName = "Vallera.DalmeRio.Project.Functions.RecipeRemove."; 
			string strLang = ServiceManager.WorkbenchService.UiLanguage;
            // The resource base name is the fixed prefix followed by the UI language, so each
            // language needs its own resource set in this assembly.
            ResourceManager resources = new ResourceManager(strName + strLang, GetType().Assembly);

			this.lbRecipe.Text = resources.GetString("Recipe");
			this.lbRecord.Text = resources.GetString("Record");
			
			// The index is kept across the item replacement and then restored. If restoring raises
			// SelectedValueChanged while a function is bound, the handler writes the same type
			// back and marks the project unsaved.
			int tmpItemIndex = cbRecipeType.SelectedIndex;
			cbRecipeType.Properties.Items[0] = resources.GetString("Constant");
			cbRecipeType.Properties.Items[1] = resources.GetString("Variable");
			cbRecipeType.SelectedIndex = tmpItemIndex;

			tmpItemIndex = cbRecordType.SelectedIndex;
			cbRecordType.Properties.Items[0] = resources.GetString("Constant");
			cbRecordType.Properties.Items[1] = resources.GetString("Variable");
			cbRecordType.SelectedIndex = tmpItemIndex;
		}
	}
}
