/*
 * Edits the recipe data source of a FunRecipePriorRec function. The recipe table is given either
 * as a constant index or as a project variable, and the record index always comes from a variable.
 * OnUpdateData loads the stored values into the editors. Each editor's change handler writes its
 * value back to PropRecipeDataSource and marks the project unsaved, unless UpdateState is set. The
 * type combo decides whether the spin editor or the recipe variable combo is shown, and both sit
 * at the same spot.
 */
using System ;
using System.Collections.Generic ;
using System.ComponentModel ;
using System.Drawing ;
using System.Data ;
using System.Text ;
using System.Windows.Forms ;
using DevExpress.XtraEditors ;
using DevExpress.XtraEditors.Controls ;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project ;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunRecipePriorRecPanel: FunctionBasePanel
	{
		/// <summary>
		/// Casts the base Function, so a panel bound to any other function type throws
		/// InvalidCastException here.
		/// </summary>
		public FunRecipePriorRec Value
		{
			get
			{
				return (FunRecipePriorRec)Function ;
			}
		}

		private System.ComponentModel.Container components = null ;
		private LabelControl lbRecord ;
		private LabelControl lbRecipe ;
		private ComboBoxEdit cbRecipeType ;
		private VarComboBox varRecordVar ;
		private SpinEdit seRecipeIndex ;
		private VarComboBox varRecipeVar ;
		public FunRecipePriorRecPanel()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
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
		private void InitializeComponent()
		{
			lbRecord = new DevExpress.XtraEditors.LabelControl();
			lbRecipe = new DevExpress.XtraEditors.LabelControl();
			cbRecipeType = new DevExpress.XtraEditors.ComboBoxEdit();
			varRecordVar = new Vallera.DalmeRio.VarComboBox();
			varRecipeVar = new Vallera.DalmeRio.VarComboBox();
			seRecipeIndex = new DevExpress.XtraEditors.SpinEdit();
			((System.ComponentModel.ISupportInitialize)(cbRecipeType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(seRecipeIndex.Properties)).BeginInit();
			SuspendLayout();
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
            this.cbRecipeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cbRecipeType.Properties.Items.AddRange(new object[] { "常數", "變量" });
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
			this.seRecipeIndex.EditValue = new decimal(new int[] { 0, 0, 0, 0});
			this.seRecipeIndex.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.seRecipeIndex.Location = new System.Drawing.Point(184, 0);
			this.seRecipeIndex.Name = "seRecipeIndex";
			this.seRecipeIndex.Properties.Appearance.Options.UseTextOptions = true;
			this.seRecipeIndex.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.seRecipeIndex.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.seRecipeIndex.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.seRecipeIndex.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.seRecipeIndex.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.seRecipeIndex.Properties.AutoHeight = false;
            this.seRecipeIndex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.seRecipeIndex.Properties.Mask.EditMask = "d";
			this.seRecipeIndex.Properties.MaxValue = new decimal(new int[] { 99, 0, 0, 0});
			this.seRecipeIndex.Size = new System.Drawing.Size(128, 24);
			this.seRecipeIndex.TabIndex = 88;
			this.seRecipeIndex.Visible = false;
			this.seRecipeIndex.EditValueChanged += new System.EventHandler(this.seRecipeIndex_EditValueChanged);
			//
			// FunRecipePriorRecPanel
			//
			Controls.Add(this.lbRecord);
			Controls.Add(this.lbRecipe);
			Controls.Add(this.cbRecipeType);
			Controls.Add(this.varRecordVar);
			Controls.Add(this.seRecipeIndex);
			Controls.Add(this.varRecipeVar);
			Name = "FunRecipePriorRecPanel";
			Size = new System.Drawing.Size(312, 64);
			((System.ComponentModel.ISupportInitialize)(cbRecipeType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(seRecipeIndex.Properties)).EndInit();
			ResumeLayout(false);
            PerformLayout();
		}
		#endregion

		protected override void OnUpdateData()
		{
			varRecipeVar.Project = this.Project;
			varRecordVar.Project = this.Project;
			// Setting the index runs cbRecipeType_SelectedIndexChanged, which shows the matching
			// index editor for the loaded type.
			cbRecipeType.SelectedIndex = Value.PropRecipeDataSource.TableType ;
			varRecipeVar.ChoiceVarId = Value.PropRecipeDataSource.TableVarID ;
			varRecordVar.ChoiceVarId = Value.PropRecipeDataSource.RecordVarID ;
			seRecipeIndex.Value = Value.PropRecipeDataSource.TableID ;
		}

		public override void RedrawAllContent()
		{
			Service.IPropertyService Props = (Service.IPropertyService)Service.ServiceManager.GetService("PropertyService") ;
			
			// Falls back to "CHT" when no UiLanguage is stored, so the resource set becomes
			// "...Function.CHT".
			String Language = ( String ) Props.GetProperty( "UiLanguage" , "CHT" ) ;
			string ResourceLocation = "Vallera.DalmeRio.Component.SF_FunctionButton.Function."+Language;

			System.Resources.ResourceManager ResManager = new System.Resources.ResourceManager(ResourceLocation,this.GetType().Assembly);

			lbRecipe.Text = ResManager.GetString("12_Recipe");
			lbRecord.Text = ResManager.GetString("12_Record");

			// The index is saved, cleared to -1 and restored so the combo redisplays the newly
			// loaded item text instead of the old caption.
			int Index = cbRecipeType.SelectedIndex;
			cbRecipeType.Properties.Items[0] = ResManager.GetString("12_Constant");
			cbRecipeType.Properties.Items[1] = ResManager.GetString("12_Variable");
			cbRecipeType.SelectedIndex = -1;
			cbRecipeType.SelectedIndex = Index;
			ResManager.ReleaseAllResources();
		}

		private void cbRecipeType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 shows the constant spin editor; any other index, including -1, shows the
			// variable combo.
			varRecipeVar.Visible = (cbRecipeType.SelectedIndex != 0) ;
			seRecipeIndex.Visible = !varRecipeVar.Visible ;

			// Visibility is still updated while UpdateState is set, but the data source is left
			// unchanged.
			if ( UpdateState ) return ;
			Value.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex ;
			if (Project != null) Project.ProjectSaved = false ;
		}

		private void varRecipeVar_ChoiceChanged(object sender, System.EventArgs e)
		{
			if ( UpdateState ) return ;
			Value.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId ;
			if (Project != null) Project.ProjectSaved = false ;
		}

		private void seRecipeIndex_EditValueChanged(object sender, System.EventArgs e)
		{
			if ( UpdateState ) return ;
			// The spin value is a decimal with a maximum of 99, and Convert.ToInt32 turns it into
			// the stored table index.
			Value.PropRecipeDataSource.TableID = System.Convert.ToInt32(seRecipeIndex.Value);
			if (Project != null) Project.ProjectSaved = false ;
		}

		private void varRecordVar_ChoiceChanged(object sender, System.EventArgs e)
		{
			if ( UpdateState ) return ;
			// The record variable is stored whatever the recipe type is.
			Value.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId ;
			if (Project != null) Project.ProjectSaved = false ;
		}
	}
}
