/*
 * Panel that edits a FunRecipeLastRec's recipe data source through DevExpress controls.
 * OnUpdateData copies the stored values into the controls. Each change handler writes one value
 * back and marks the project unsaved, but returns early while UpdateState is set, so loading is
 * not recorded as an edit. RedrawAllContent reloads the label and item texts for the UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component.Buttons;


namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunRecipeLastRecPanel : FunctionBasePanel {
		#region Property
		public FunRecipeLastRec Value { get { return (FunRecipeLastRec)Function; } }
		#endregion Property

		private System.ComponentModel.Container components = null;
		private LabelControl lbRecipe;
		private ComboBoxEdit cbRecipeType;
		private VarComboBox varRecipeVar;
		/// <summary>
		/// Sits at the same spot as varRecipeVar; cbRecipeType_SelectedIndexChanged keeps exactly
		/// one of the two visible.
		/// </summary>
		private SpinEdit seRecipeIndex;
		private LabelControl lbRecord;
    private VarComboBox varRecordVar;

		public FunRecipeLastRecPanel() {
			// 此為 Windows Form 設計工具所需的呼叫。
			InitializeComponent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent() {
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
      this.lbRecord.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.lbRecord.Location = new System.Drawing.Point(0, 36);
      this.lbRecord.Name = "lbRecord";
      this.lbRecord.Size = new System.Drawing.Size(73, 14);
      this.lbRecord.TabIndex = 90;
      this.lbRecord.Text = "Record Index";
      // 
      // lbRecipe
      // 
      this.lbRecipe.Appearance.Options.UseTextOptions = true;
      this.lbRecipe.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.lbRecipe.Location = new System.Drawing.Point(0, 4);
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
      // FunRecipeLastRecPanel
      // 
      this.Controls.Add(this.lbRecord);
      this.Controls.Add(this.lbRecipe);
      this.Controls.Add(this.cbRecipeType);
      this.Controls.Add(this.varRecordVar);
      this.Controls.Add(this.seRecipeIndex);
      this.Controls.Add(this.varRecipeVar);
      this.Name = "FunRecipeLastRecPanel";
      this.Size = new System.Drawing.Size(312, 64);
      ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion

		protected override void OnUpdateData() {
			varRecipeVar.Project = this.Project;
	    varRecordVar.Project = this.Project;
			// Setting this index fires cbRecipeType_SelectedIndexChanged, which updates visibility
			// even while loading; TableType 0 shows the spin edit.
			cbRecipeType.SelectedIndex = Value.PropRecipeDataSource.TableType;
			varRecipeVar.ChoiceVarId = Value.PropRecipeDataSource.TableVarID;
			varRecordVar.ChoiceVarId = Value.PropRecipeDataSource.RecordVarID;
      seRecipeIndex.Value = Value.PropRecipeDataSource.TableID;
		}

	  public override void RedrawAllContent() {
	    IPropertyService        propSrv= (IPropertyService)ServiceManager.GetService("PropertyService");
 	    // "CHT" is passed as the default language.
 	    string                  strLanguage = (string)propSrv.GetProperty("UiLanguage", "CHT");
	    ResourceManager resources = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Function." + strLanguage, GetType().Assembly);
      
      lbRecipe.Text = resources.GetString("12_Recipe");
      lbRecord.Text = resources.GetString("12_Record");
      
      // Setting the index to -1 and then back forces SelectedIndexChanged so the retranslated text
      // shows. If UpdateState is clear, that handler briefly writes TableType = -1 before
      // restoring, say, 1, and marks the project unsaved.
      int selTableTypeIndex = cbRecipeType.SelectedIndex;
      cbRecipeType.Properties.Items[0] = resources.GetString("12_Constant");
      cbRecipeType.Properties.Items[1] = resources.GetString("12_Variable");
      cbRecipeType.SelectedIndex = -1;
      cbRecipeType.SelectedIndex = selTableTypeIndex;

      // The strings have been read, so the resource sets can be released.
      resources.ReleaseAllResources();
	  }
    
		private void cbRecipeType_SelectedIndexChanged(object sender, EventArgs e) {
			// Index 0 shows the spin edit. Any other index, including -1, shows the variable
			// combo.
			varRecipeVar.Visible = (cbRecipeType.SelectedIndex != 0);
			seRecipeIndex.Visible = !varRecipeVar.Visible;

      // Visibility is set before this check so it also applies during loading.
      if (UpdateState) return;
			Value.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex;
      if (Project != null) Project.ProjectSaved = false;
		}

		private void varRecipeVar_ChoiceChanged(object sender, EventArgs e) {
      if (UpdateState) return;
			Value.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId;
      if (Project != null) Project.ProjectSaved = false;
		}

		private void seRecipeIndex_EditValueChanged(object sender, EventArgs e) {
      if (UpdateState) return;
			// The spin edit yields a decimal limited to 0–99 with an integer mask, so it converts
			// to int without loss.
			Value.PropRecipeDataSource.TableID = Convert.ToInt32(seRecipeIndex.Value);
      if (Project != null) Project.ProjectSaved = false;
		}
		private void varRecordVar_ChoiceChanged(object sender, EventArgs e) {
      if (UpdateState) return;
      Value.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId;
      if (Project != null) Project.ProjectSaved = false;
		}
	}
}
