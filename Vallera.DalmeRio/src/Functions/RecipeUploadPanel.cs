/*
 * A property panel for a recipe upload step lets the user pick, for both the recipe and the
 * record, either a constant index or a variable. PropFunction or UpdateData copies the function's
 * data source into the controls, and the change handlers copy edits back and mark the project
 * unsaved. While the controls are being filled, the function reference is held as null, so the
 * handlers only switch visibility and write nothing back. RedrawAllContent swaps in localized
 * label and item text.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using DevExpress.XtraEditors;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Functions
{
	public class RecipeUploadPanel : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
	{
		private DevExpress.XtraEditors.ComboBoxEdit cbRecordType;
		private DevExpress.XtraEditors.LabelControl lbRecord;
		private DevExpress.XtraEditors.LabelControl lbRecipe;
		private DevExpress.XtraEditors.ComboBoxEdit cbRecipeType;
		private DevExpress.XtraEditors.SpinEdit seRecordIndex;
		private DevExpress.XtraEditors.SpinEdit seRecipeIndex;
		private VarComboBox varRecipeVar;
		private VarComboBox varRecordVar;

		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set this before PropFunction or UpdateData, because loading passes it to both variable
		/// pickers and the handlers clear its ProjectSaved flag.
		/// </summary>
		public Vallera.DalmeRio.Project.IProject Project;
		public RecipeUploadPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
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
			// RecipeUploadPanel
			// 
			this.Controls.Add(this.cbRecordType);
			this.Controls.Add(this.lbRecord);
			this.Controls.Add(this.lbRecipe);
			this.Controls.Add(this.cbRecipeType);
			this.Controls.Add(this.seRecipeIndex);
			this.Controls.Add(this.seRecordIndex);
			this.Controls.Add(this.varRecipeVar);
			this.Controls.Add(this.varRecordVar);
			this.Name = "RecipeUploadPanel";
			this.Size = new System.Drawing.Size(320, 72);
			((System.ComponentModel.ISupportInitialize)(this.cbRecordType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seRecordIndex.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		private RecipeUploadFunction _propFunction;
		public RecipeUploadFunction PropFunction
		{
			get{return _propFunction;}
			// Assigning the same function returns without reloading, so UpdateData is needed to
			// refresh. The field stays null while the controls are filled, so the change handlers
			// do not write loaded values back.
			set
			{
				if(_propFunction == value)
					return;

				_propFunction = null;

				Intenal_UpdateData(value);
				_propFunction = value;
			}
		}


		public void UpdateData()
		{
			// Uses the same null-while-loading guard as the PropFunction setter, then restores the
			// reference.
			RecipeUploadFunction currect = _propFunction;

			_propFunction = null;

			Intenal_UpdateData(currect);

			_propFunction = currect;
		}

		private void Intenal_UpdateData(Functions.RecipeUploadFunction data)
		{
			if(data == null)
				return;

			// The pickers get the project before their choice IDs are set.
			varRecipeVar.Project = Project;
			varRecordVar.Project = Project;
 
			// The stored type is used directly as the combo index: 0 shows the constant spin edit,
			// and 1 shows the variable picker.
			cbRecipeType.SelectedIndex = data.PropRecipeDataSource.TableType;
			cbRecordType.SelectedIndex = data.PropRecipeDataSource.RecordType;

			varRecipeVar.ChoiceVarId = data.PropRecipeDataSource.TableVarID;
			varRecordVar.ChoiceVarId = data.PropRecipeDataSource.RecordVarID;

			// Spin limits come from the designer: recipe up to 99, record up to 32767.
			seRecipeIndex.Value = data.PropRecipeDataSource.TableID;
			seRecordIndex.Value = data.PropRecipeDataSource.RecordID;
		}

		private void cbRecipeType_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Visibility switches even during loading, so the right editor appears before the null
			// check stops the write-back; index 0 is the constant editor.
			varRecipeVar.Visible = (cbRecipeType.SelectedIndex != 0);
			seRecipeIndex.Visible = !varRecipeVar.Visible;


			if( _propFunction == null )
				return;

			// The combo index itself is stored as the type, which matches how Intenal_UpdateData
			// reads it back.
			_propFunction.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex;

			if(this.Project!=null) this.Project.ProjectSaved = false;
		}

		private void varRecipeVar_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_propFunction == null)
				return;

			_propFunction.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId;

			if(this.Project!=null) this.Project.ProjectSaved = false;
		}

		private void seRecipeIndex_EditValueChanged(object sender, System.EventArgs e)
		{
			if(_propFunction == null)
				return;

			// The decimal spin value becomes an int; the "d" mask keeps it a whole number.
			_propFunction.PropRecipeDataSource.TableID = Convert.ToInt32 (seRecipeIndex.Value);

			if(this.Project!=null) this.Project.ProjectSaved = false;				
		}

		private void cbRecordType_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Record counterpart of the recipe type handler, with the same visibility rule and the
			// same index-as-type storage.
			varRecordVar.Visible = (cbRecordType.SelectedIndex != 0);
			seRecordIndex.Visible = !varRecordVar.Visible;


			if( _propFunction == null )
				return;

			_propFunction.PropRecipeDataSource.RecordType = cbRecordType.SelectedIndex;

			if(this.Project!=null) this.Project.ProjectSaved = false;
		}

		private void varRecordVar_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_propFunction == null)
				return;

			_propFunction.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId;

			if(this.Project!=null) this.Project.ProjectSaved = false;
		}

		private void seRecordIndex_EditValueChanged(object sender, System.EventArgs e)
		{
			if(_propFunction == null)
				return;

			_propFunction.PropRecipeDataSource.RecordID = Convert.ToInt32 (seRecordIndex.Value);

			if(this.Project!=null) this.Project.ProjectSaved = false;
		}

		#region IRedrawAllContent 成員

		public void RedrawAllContent()
		{
			string resourceFileName = "Vallera.DalmeRio.Project.Functions.RecipeUpload." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;

			// The resource set is chosen by appending the current UI language to the base name.
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager(resourceFileName, this.GetType().Assembly);

			lbRecipe.Text = rm.GetString("Recipe");
			lbRecord.Text = rm.GetString("Record");

			int selectedIndex = cbRecipeType.SelectedIndex;
			cbRecipeType.Properties.Items[0] = rm.GetString("Constant");
			cbRecipeType.Properties.Items[1] = rm.GetString("Variable");
			// Clearing and restoring the index makes the combo show the new item text. It also
			// runs the change handler twice, which rewrites the type and clears ProjectSaved when
			// a function is attached.
			cbRecipeType.SelectedIndex = -1;
			cbRecipeType.SelectedIndex = selectedIndex;

			selectedIndex = cbRecordType.SelectedIndex;
			cbRecordType.Properties.Items[0] = rm.GetString("Constant");
			cbRecordType.Properties.Items[1] = rm.GetString("Variable");
			cbRecordType.SelectedIndex = -1;
			cbRecordType.SelectedIndex = selectedIndex;

		}

		#endregion
	}

}
