/*
 * Property panel that edits a RecipeLastRecFunction's recipe data source: a recipe table given
 * either as a constant index or as a variable, plus a record-index variable. PropFunction and
 * UpdateData fill the controls while _propFunction is temporarily null. The change handlers return
 * early on null, so the values being loaded are not written back and the project is not marked
 * unsaved. Once a function is bound, each control change writes into PropRecipeDataSource and
 * clears ProjectSaved. RedrawAllContent swaps in localized label and combo texts.
 */
using System;
using System.Resources;
using System.ComponentModel;

using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Functions
{
	public class RecipeLastRecPanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
		private DevExpress.XtraEditors.LabelControl lbRecord;
		private DevExpress.XtraEditors.LabelControl lbRecipe;
		private DevExpress.XtraEditors.ComboBoxEdit cbRecipeType;
		private VarComboBox varRecordVar;
		private DevExpress.XtraEditors.SpinEdit seRecipeIndex;
		private VarComboBox varRecipeVar;
		private System.ComponentModel.Container components = null;
		public IProject Project = null;

		public RecipeLastRecPanel()
		{
			InitializeComponent();
		}
		protected override void Dispose (bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// seRecipeIndex and varRecipeVar sit at the same spot (192, 8), and
		/// cbRecipeType_SelectedValueChanged keeps only one of them visible; the spin edit's
		/// maximum is 99.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbRecord = new DevExpress.XtraEditors.LabelControl();
			this.lbRecipe = new DevExpress.XtraEditors.LabelControl();
			this.cbRecipeType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.varRecordVar = new VarComboBox();
			this.seRecipeIndex = new DevExpress.XtraEditors.SpinEdit();
			this.varRecipeVar = new VarComboBox();
			((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).BeginInit();
			this.SuspendLayout();
			this.lbRecord.Appearance.Options.UseTextOptions = true;
			this.lbRecord.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lbRecord.Location = new System.Drawing.Point(8, 40);
			this.lbRecord.Name = "lbRecord";
			this.lbRecord.Size = new System.Drawing.Size(88, 21);
			this.lbRecord.TabIndex = 96;
			this.lbRecord.Text = "Record Index";
			this.lbRecipe.Appearance.Options.UseTextOptions = true;
			this.lbRecipe.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lbRecipe.Location = new System.Drawing.Point(8, 8);
			this.lbRecipe.Name = "lbRecipe";
			this.lbRecipe.Size = new System.Drawing.Size(88, 21);
			this.lbRecipe.TabIndex = 93;
			this.lbRecipe.Text = "Recipe Index";
			this.cbRecipeType.Location = new System.Drawing.Point(96, 8);
			this.cbRecipeType.Name = "cbRecipeType";
			this.cbRecipeType.Properties.AutoHeight = false;
			this.cbRecipeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbRecipeType.Properties.Items.AddRange(new object[] {
																		 "常數",
																		 "變量"});
			this.cbRecipeType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbRecipeType.Size = new System.Drawing.Size(88, 21);
			this.cbRecipeType.TabIndex = 92;
			this.cbRecipeType.SelectedValueChanged += new System.EventHandler(this.cbRecipeType_SelectedValueChanged);
			this.varRecordVar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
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
			this.seRecipeIndex.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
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
			this.seRecipeIndex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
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
			this.varRecipeVar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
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
			this.Controls.Add(this.lbRecord);
			this.Controls.Add(this.lbRecipe);
			this.Controls.Add(this.cbRecipeType);
			this.Controls.Add(this.varRecordVar);
			this.Controls.Add(this.seRecipeIndex);
			this.Controls.Add(this.varRecipeVar);
			this.Name = "RecipeLastRecPanel";
			this.Size = new System.Drawing.Size(320, 72);
			((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#region 函數屬性存取介面
		RecipeLastRecFunction _propFunction = null;
		
		/// <summary>
		/// 需要設置或取得的函式屬性
		/// </summary>
		public RecipeLastRecFunction PropFunction
		{
			get
			{
				return _propFunction;
			}
			set
			{
				// Assigning the same function again does nothing; otherwise the controls are
				// filled before the new function becomes the target of change events.
				if (_propFunction == value)
					return;
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;
			}
		}

		/// <summary>
		/// 強迫更新顯示
		/// </summary>
		public void UpdateData()
		{
			// Reloads the current function's values into the controls, using the same null-guard
			// as the PropFunction setter.
			RecipeLastRecFunction func = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(func);
			_propFunction = func;
		}

		private void Intenal_UpdateData(RecipeLastRecFunction data)
		{
			if (data == null)
				return;
			varRecipeVar.Project = Project;
			varRecordVar.Project = Project;
			// TableType is used directly as the combo index, so 0 selects the constant entry and 1
			// selects the variable entry.
			cbRecipeType.SelectedIndex = data.PropRecipeDataSource.TableType;
			varRecipeVar.ChoiceVarId = data.PropRecipeDataSource.TableVarID;
			varRecordVar.ChoiceVarId = data.PropRecipeDataSource.RecordVarID;
			seRecipeIndex.Value = (Decimal)data.PropRecipeDataSource.TableID;
		}
		#endregion

		private void cbRecipeType_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Index 0 means a constant and shows the spin edit; any other index shows the variable
			// combo. This runs before the null check, so visibility follows the selection even
			// while values are being loaded.
			varRecipeVar.Visible = (cbRecipeType.SelectedIndex != 0);
			seRecipeIndex.Visible = !varRecipeVar.Visible;
			if (_propFunction == null)
				return;
			_propFunction.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex;
			if (this.Project != null)
				this.Project.ProjectSaved = false;
		}

		private void varRecipeVar_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_propFunction == null)
				return;
			_propFunction.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId;
			if (this.Project != null)
				this.Project.ProjectSaved = false;
		}

		private void seRecipeIndex_EditValueChanged(object sender, System.EventArgs e)
		{
			if (_propFunction == null)
				return;
			// The spin edit's decimal value is converted to the integer table ID.
			_propFunction.PropRecipeDataSource.TableID = Convert.ToInt32(seRecipeIndex.Value);
			if (this.Project != null)
				this.Project.ProjectSaved = false;
		}

		private void varRecordVar_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_propFunction == null)
				return;
			_propFunction.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId;
			if (this.Project != null)
				this.Project.ProjectSaved = false;		
		}

		public void RedrawAllContent()
		{
			string assemblyName = "Vallera.DalmeRio.Project.Functions.RecipeLastRec.";
			string strLanguage = Service.ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager(assemblyName + strLanguage, base.GetType().Assembly);
			lbRecipe.Text = rm.GetString("Recipe");
			lbRecord.Text = rm.GetString("Record");
			// The selected index is saved before both item texts are replaced and set back
			// afterwards, so the chosen entry survives a language change.
			int i = cbRecipeType.SelectedIndex;
			cbRecipeType.Properties.Items[0] = rm.GetString("Constant");
			cbRecipeType.Properties.Items[1] = rm.GetString("Variable");
			cbRecipeType.SelectedIndex = i;
		}
	}
}
