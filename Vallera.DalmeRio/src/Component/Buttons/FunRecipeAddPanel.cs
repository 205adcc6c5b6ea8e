/*
 * Edits the recipe data source of a recipe-add function: the recipe table, given either as a
 * constant index or as a variable, plus the variable that holds the record index. OnUpdateData
 * copies the stored values into the editors. Each editor's change handler writes its value back
 * into Value.PropRecipeDataSource and marks the project unsaved. While UpdateState is true, the
 * handlers return early, so filling the editors does not write back. The spin editor and the
 * recipe variable picker share one position, and the type combo decides which one is visible.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component.Buttons
{
    public class FunRecipeAddPanel : FunctionBasePanel
    {
        private System.ComponentModel.Container components = null;
        private DevExpress.XtraEditors.LabelControl lbRecord;
        private DevExpress.XtraEditors.LabelControl lbRecipe;
        private DevExpress.XtraEditors.ComboBoxEdit cbRecipeType;
        private VarComboBox varRecordVar;
        private VarComboBox varRecipeVar;
        private DevExpress.XtraEditors.SpinEdit seRecipeIndex;

        /// <summary>
        /// Casts Function on each access, so Function must hold a FunRecipeAdd or the cast throws
        /// InvalidCastException.
        /// </summary>
        public FunRecipeAdd Value
        {
            get
            {
                return (FunRecipeAdd)Function;
            }
        }

        public FunRecipeAddPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            // FunRecipeAddPanel
            // 
            this.Controls.Add(this.lbRecord);
            this.Controls.Add(this.lbRecipe);
            this.Controls.Add(this.cbRecipeType);
            this.Controls.Add(this.varRecordVar);
            this.Controls.Add(this.seRecipeIndex);
            this.Controls.Add(this.varRecipeVar);
            this.Name = "FunRecipeAddPanel";
            this.Size = new System.Drawing.Size(312, 64);
            ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void OnUpdateData()
        {
            varRecipeVar.Project = Project;
            varRecordVar.Project = Project;
            // Set before the variable ids so the SelectedIndexChanged handler picks the visible
            // editor: 0 shows the spin editor, 1 shows the variable picker.
            cbRecipeType.SelectedIndex = Value.PropRecipeDataSource.TableType;
            varRecipeVar.ChoiceVarId = Value.PropRecipeDataSource.TableVarID;
            varRecordVar.ChoiceVarId = Value.PropRecipeDataSource.RecordVarID;
            // The spin editor is masked to integers and capped at 99.
            seRecipeIndex.Value = (decimal)(Value.PropRecipeDataSource.TableID);
        }

        public override void RedrawAllContent()
        {
            IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            string strUiLanguage = (string)propertyService.GetProperty("UiLanguage", "CHT");
            string fileName = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + strUiLanguage;
            System.Resources.ResourceManager resource = new System.Resources.ResourceManager(fileName, this.GetType().Assembly);
            lbRecipe.Text = resource.GetString("12_Recipe");
            lbRecord.Text = resource.GetString("12_Record");
            // Keep the selection, because replacing item text does not refresh the displayed
            // caption.
            int cbIndex1 = cbRecipeType.SelectedIndex;
            cbRecipeType.Properties.Items[0] = resource.GetString("12_Constant");
            cbRecipeType.Properties.Items[1] = resource.GetString("12_Variable");
            // Clearing and restoring the index forces the combo to show the new caption; the
            // change handler runs for both assignments.
            cbRecipeType.SelectedIndex = -1;
            cbRecipeType.SelectedIndex = cbIndex1;
            resource.ReleaseAllResources();
        }

        private void cbRecipeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index other than 0, including -1, shows the variable picker.
            varRecipeVar.Visible = !(cbRecipeType.SelectedIndex == 0);
            seRecipeIndex.Visible = !varRecipeVar.Visible;

            if (UpdateState)
                return;

            Value.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex;
            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void varRecipeVar_ChoiceChanged(object sender, EventArgs e)
        {
            if (UpdateState)
                return;

            Value.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId;
            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void seRecipeIndex_EditValueChanged(object sender, EventArgs e)
        {
            if (UpdateState)
                return;

            // Convert.ToInt32 rounds the decimal spin value to the nearest integer.
            Value.PropRecipeDataSource.TableID = Convert.ToInt32(seRecipeIndex.Value);
            if (Project != null)
                Project.ProjectSaved = false;
        }
        private void varRecordVar_ChoiceChanged(object sender, EventArgs e)
        {
            if (UpdateState)
                return;

            Value.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId;
            if (Project != null)
                Project.ProjectSaved = false;
        }
    }
}
