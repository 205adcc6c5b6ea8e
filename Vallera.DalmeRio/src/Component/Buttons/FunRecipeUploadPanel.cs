/*
 * Edits a function's recipe-upload settings: which recipe table and which record to use, each
 * given either as a fixed index or as a project variable, plus a show-message flag. OnUpdateData
 * copies the model's PropRecipeDataSource and ShowFlag into the controls. Each control's change
 * handler writes its value back into that same object and marks the project unsaved, unless
 * UpdateState is set. Each type combo decides whether its spin edit or its variable picker is
 * shown. RedrawAllContent reloads label and item texts from a resource set chosen by the
 * UiLanguage property.
 */
namespace Vallera.DalmeRio.Component.Buttons
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using Vallera.DalmeRio;

	/// <summary>
	/// Summary description for FunRecipeUploadPanel.
	/// </summary>
	public class FunRecipeUploadPanel : FunctionBasePanel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.LabelControl lbRecipe;
		private DevExpress.XtraEditors.ComboBoxEdit cbRecipeType;
		private Vallera.DalmeRio.VarComboBox varRecipeVar;
		private DevExpress.XtraEditors.SpinEdit seRecipeIndex;
		private Vallera.DalmeRio.VarComboBox varRecordVar;
		private DevExpress.XtraEditors.ComboBoxEdit cbRecordType;
		private DevExpress.XtraEditors.LabelControl lbRecord;
		private DevExpress.XtraEditors.CheckEdit checkBox1;
		private DevExpress.XtraEditors.SpinEdit seRecordIndex;

		/// <summary>
		/// Casts the base panel's Function, so the cast throws if Function holds any other function
		/// type.
		/// </summary>
		public FunRecipeUpload Value 
		{
			get {return (FunRecipeUpload)this.Function;}
		}

		public FunRecipeUploadPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ( disposing && components != null)
			{
				components.Dispose();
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
			this.varRecipeVar = new Vallera.DalmeRio.VarComboBox();
			this.seRecipeIndex = new DevExpress.XtraEditors.SpinEdit();
			this.cbRecordType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.seRecordIndex = new DevExpress.XtraEditors.SpinEdit();
			this.checkBox1 = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRecordType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seRecordIndex.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).BeginInit();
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
			// 
			// cbRecipeType.Properties
			// 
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
			// 
			// seRecipeIndex.Properties
			// 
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
			// cbRecordType
			// 
			this.cbRecordType.Location = new System.Drawing.Point(88, 32);
			this.cbRecordType.Name = "cbRecordType";
			// 
			// cbRecordType.Properties
			// 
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
			// 
			// seRecordIndex.Properties
			// 
			this.seRecordIndex.Properties.Appearance.Options.UseTextOptions = true;
			this.seRecordIndex.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.seRecordIndex.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.seRecordIndex.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.seRecordIndex.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.seRecordIndex.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(88, 64);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Properties.Caption = "Show Message";
			this.checkBox1.Size = new System.Drawing.Size(160, 19);
			this.checkBox1.TabIndex = 94;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// FunRecipeUploadPanel
			// 
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.cbRecordType);
			this.Controls.Add(this.lbRecord);
			this.Controls.Add(this.lbRecipe);
			this.Controls.Add(this.cbRecipeType);
			this.Controls.Add(this.seRecordIndex);
			this.Controls.Add(this.seRecipeIndex);
			this.Controls.Add(this.varRecipeVar);
			this.Controls.Add(this.varRecordVar);
			this.Name = "FunRecipeUploadPanel";
			this.Size = new System.Drawing.Size(320, 96);
			((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRecordType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seRecordIndex.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Both variable pickers get the Project before their ChoiceVarId is set. Each
		/// SelectedIndex assignment below fires the matching type handler, which switches
		/// visibility between spin edit and picker.
		/// </summary>
		protected override void OnUpdateData()
		{
			varRecipeVar.Project = this.Project;
			varRecordVar.Project = this.Project;
			this.cbRecipeType.SelectedIndex = this.Value.PropRecipeDataSource.TableType;
			this.cbRecordType.SelectedIndex = this.Value.PropRecipeDataSource.RecordType;
			varRecipeVar.ChoiceVarId = this.Value.PropRecipeDataSource.TableVarID ;
			varRecordVar.ChoiceVarId = this.Value.PropRecipeDataSource.RecordVarID;
			// The spin edits cap these values with the MaxValue set in InitializeComponent: 99 for
			// the recipe and 32767 for the record.
			this.seRecipeIndex.Value =(decimal)this.Value.PropRecipeDataSource.TableID;
			this.seRecordIndex.Value = (decimal)this.Value.PropRecipeDataSource.RecordID;
			this.checkBox1.Checked = this.Value.ShowFlag;
			
		}
		public override void RedrawAllContent()
		{
			Vallera.DalmeRio.Service.IPropertyService service = 
				(Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");

			// Falls back to "CHT" when the property is unset. The value becomes the last part of
			// the resource base name, as in "...Function.CHT".
			string UiLanguage = (string)service.GetProperty("UiLanguage", "CHT");

			System.Resources.ResourceManager resource = 
				new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Function."+UiLanguage, 
				this.GetType().Assembly);
			
			
			this.lbRecipe.Text = resource.GetString("12_Recipe");
			this.lbRecord.Text = resource.GetString("12_Record");
			// The selection is saved, cleared to -1 and then restored, so that the edit re-selects
			// its item under the new text. Each of these assignments fires SelectedIndexChanged.
			int si;
			si=cbRecipeType.SelectedIndex;
			this.cbRecipeType.Properties.Items[0] = resource.GetString("12_Constant");
			this.cbRecipeType.Properties.Items[1] = resource.GetString("12_Variable");
			cbRecipeType.SelectedIndex=-1;
			cbRecipeType.SelectedIndex=si;
			si=cbRecordType.SelectedIndex;
			this.cbRecordType.Properties.Items[0] = resource.GetString("12_Constant");
			this.cbRecordType.Properties.Items[1] = resource.GetString("12_Variable");
			cbRecordType.SelectedIndex=-1;
			cbRecordType.SelectedIndex=si;
			
			this.checkBox1.Text = resource.GetString("ShowMessage");
			
			
			// Frees the resource sets this ResourceManager loaded; a new manager is created on
			// every call.
			resource.ReleaseAllResources();
		}
		private void cbRecipeType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only index 0 shows the spin edit. Index 1, or -1 when nothing is selected, shows the
			// variable picker.
			varRecipeVar.Visible = cbRecipeType.SelectedIndex != 0;
			seRecipeIndex.Visible = !varRecipeVar.Visible;
			// Visibility is updated even while UpdateState is set; only the write-back to the
			// model and the unsaved mark are skipped.
			if (this.UpdateState) return;
			this.Value.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex;
			// Flags unsaved changes, and does nothing when no project is attached.
			if (this.Project != null) this.Project.ProjectSaved = false;
		}

		private void varRecipeVar_ChoiceChanged(object sender, EventArgs e)
		{
			if (this.UpdateState) return;
			this.Value.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId;
			if (this.Project != null) this.Project.ProjectSaved = false;
		}

		private void seRecipeIndex_EditValueChanged(object sender, EventArgs e)
		{
			if (this.UpdateState) return;
			// Convert.ToInt32 turns the spin edit's decimal into the int TableID. The "d" mask
			// keeps it a whole number, at most 99.
			this.Value.PropRecipeDataSource.TableID = System.Convert.ToInt32(seRecipeIndex.Value);
			if (this.Project != null) this.Project.ProjectSaved = false;
		}
		private void cbRecordType_SelectedIndexChanged(object sender, EventArgs e)
		{
			varRecordVar.Visible = cbRecordType.SelectedIndex != 0;
			seRecordIndex.Visible = !varRecordVar.Visible;
			if (this.UpdateState) return;
			this.Value.PropRecipeDataSource.RecordType = cbRecordType.SelectedIndex;
			if (this.Project != null) this.Project.ProjectSaved = false;
		}

		private void seRecordIndex_EditValueChanged(object sender, EventArgs e)
		{
			if (this.UpdateState) return;
			// Same conversion for RecordID, which is capped at 32767.
			this.Value.PropRecipeDataSource.RecordID = System.Convert.ToInt32(seRecordIndex.Value);
			if (this.Project != null) this.Project.ProjectSaved = false;
		}

		private void varRecordVar_ChoiceChanged(object sender, EventArgs e)
		{
			if (this.UpdateState) return;
			this.Value.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId;
			if (this.Project != null) this.Project.ProjectSaved = false;
		}

		/// <summary>
		/// Stores the check state in ShowFlag on the function, not in PropRecipeDataSource.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			if (this.UpdateState) return;
			this.Value.ShowFlag = this.checkBox1.Checked;
			if (this.Project != null) this.Project.ProjectSaved = false;
		}
	}
}
