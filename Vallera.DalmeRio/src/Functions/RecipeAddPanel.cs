/*
 * Lets the user edit the recipe data source of a RecipeAddFunction: the table is given either as a
 * constant index or as a variable, plus a variable for the record index. Loading copies the
 * source's values into the controls while the current function is cleared, so change handlers
 * fired by that loading return early. After loading, each handler writes its control's value back
 * to the source and marks the project unsaved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Vallera.DalmeRio.Functions
{
	public class RecipeAddPanel : XtraUserControl , IRedrawAllContent
	{
		private LabelControl lbRecord;
		private LabelControl lbRecipe;
		private ComboBoxEdit cbRecipeType;
		private VarComboBox varRecordVar;
		private DevExpress.XtraEditors.SpinEdit seRecipeIndex;
		private VarComboBox varRecipeVar;

		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Must be set before a function is loaded, since loading hands it to both variable
		/// pickers.
		/// </summary>
		public Vallera.DalmeRio.Project.IProject Project = null;

		public RecipeAddPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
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
			this.cbRecipeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbRecipeType.Properties.Items.AddRange(new object[] {
                                                                        "常數",
                                                                        "變量"});
			this.cbRecipeType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbRecipeType.Size = new System.Drawing.Size(80, 21);
			this.cbRecipeType.TabIndex = 92;
			this.cbRecipeType.SelectedValueChanged += new System.EventHandler(this.cbRecipeType_SelectedValueChanged);
			// 
			// varRecordVar
			// 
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
			this.varRecordVar.Size = new System.Drawing.Size(216, 21);
			this.varRecordVar.TabIndex = 97;
			this.varRecordVar.ChoiceChanged += new System.EventHandler(this.varRecordVar_ChoiceChanged);
			// 
			// seRecipeIndex
			// 
			this.seRecipeIndex.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.seRecipeIndex.EditValue = new decimal(new int[] {
                                                                     0,
                                                                     0,
                                                                     0,
                                                                     0});
			this.seRecipeIndex.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.seRecipeIndex.Location = new System.Drawing.Point(184, 8);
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
			this.varRecipeVar.Location = new System.Drawing.Point(184, 8);
			this.varRecipeVar.Name = "varRecipeVar";
			this.varRecipeVar.Project = null;
			this.varRecipeVar.Size = new System.Drawing.Size(128, 21);
			this.varRecipeVar.TabIndex = 94;
			this.varRecipeVar.ChoiceChanged += new System.EventHandler(this.varRecipeVar_ChoiceChanged);
			// 
			// RecipeAddPanel
			// 
			this.Controls.Add(this.lbRecord);
			this.Controls.Add(this.lbRecipe);
			this.Controls.Add(this.cbRecipeType);
			this.Controls.Add(this.varRecordVar);
			this.Controls.Add(this.varRecipeVar);
			this.Controls.Add(this.seRecipeIndex);
			this.Name = "RecipeAddPanel";
			this.Size = new System.Drawing.Size(312, 72);
			((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		RecipeAddFunction _propFunction = null;
		public RecipeAddFunction PropFunction
		{
			get
			{
				return _propFunction;
			}
			set
			{
				// Assigning the same function again does nothing; UpdateData is the way to reload
				// the current one.
				if(_propFunction != value)
				{
					// Cleared during loading so handlers fired by setting the controls neither
					// write back nor mark the project unsaved.
					this._propFunction = null;
					Intenal_UpdateData(value);
					this._propFunction = value;
				}
			}
		}

		public void UpdateData()
		{
			RecipeAddFunction _TempUpdateData = _propFunction;

			this._propFunction = null;
			Intenal_UpdateData(_TempUpdateData);
			this._propFunction = _TempUpdateData;
		}

		private void Intenal_UpdateData(RecipeAddFunction data)
		{	
			// A null function leaves the controls showing their previous values.
			if(data == null)
				return;

			this.varRecipeVar.Project = this.Project;
			this.varRecordVar.Project = this.Project;

			// TableType is used as the combo index: 0 shows the constant spin edit, any other
			// value the variable picker.
			this.cbRecipeType.SelectedIndex = data.PropRecipeDataSource.TableType;
			this.varRecipeVar.ChoiceVarId = data.PropRecipeDataSource.TableVarID;
			this.varRecordVar.ChoiceVarId = data.PropRecipeDataSource.RecordVarID;
			this.seRecipeIndex.Value = data.PropRecipeDataSource.TableID;
		}

		#region Event Process

		private void cbRecipeType_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Visibility switches even while loading, because it runs before the null check; the
			// spin edit and the variable picker share one spot, so one of the two shows.
			this.varRecipeVar.Visible = (this.cbRecipeType.SelectedIndex!=0);
			this.seRecipeIndex.Visible = !this.varRecipeVar.Visible;

			if(_propFunction == null)
				return;

			_propFunction.PropRecipeDataSource.TableType = this.cbRecipeType.SelectedIndex;

			if(this.Project != null)
				this.Project.ProjectSaved = false;
		}

		private void varRecipeVar_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_propFunction == null)
				return;

			_propFunction.PropRecipeDataSource.TableVarID = this.varRecipeVar.ChoiceVarId;

			if(this.Project != null)
				this.Project.ProjectSaved = false;
		}

		private void seRecipeIndex_EditValueChanged(object sender, System.EventArgs e)
		{
			if(_propFunction == null)
				return;

			// The spin edit takes whole numbers up to 99.
			_propFunction.PropRecipeDataSource.TableID= Convert.ToInt32(this.seRecipeIndex.Value);

			if(this.Project != null)
				this.Project.ProjectSaved = false;
		}

		private void varRecordVar_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_propFunction == null)
				return;

			_propFunction.PropRecipeDataSource.RecordVarID = this.varRecordVar.ChoiceVarId;

			if(this.Project != null)
				this.Project.ProjectSaved = false;
		}

		#endregion

		#region IRedrawEvent Members

		public void RedrawAllContent()
		{
			// Label and item texts come from a resource set named by the current UI language.
			ResourceManager rm = new ResourceManager("Vallera.DalmeRio.Project.Functions.RecipeAdd."+(ServiceManager.WorkbenchService.UiLanguage),this.GetType().Assembly);

			lbRecipe.Text = rm.GetString("Recipe");
			lbRecord.Text = rm.GetString("Record");

			// The selection is saved before the item texts are replaced and set again afterwards,
			// so the chosen type stays selected under its translated text.
			int _selectedindex = this.cbRecipeType.SelectedIndex;

			this.cbRecipeType.Properties.Items[0] = rm.GetString("Constant");
			this.cbRecipeType.Properties.Items[1] = rm.GetString("Variable");

			this.cbRecipeType.SelectedIndex = _selectedindex;
		}

		#endregion
	}
}
