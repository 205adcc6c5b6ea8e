/*
 * Edits the recipe data source of a FunRecipeFirstRec function, covering the recipe table type,
 * table variable, table number and record variable. OnUpdateData copies the model's values into
 * the controls, and each change handler writes one control's value back into
 * Value.PropRecipeDataSource. The handlers skip the write while UpdateState is true; otherwise
 * they also clear Project.ProjectSaved. RedrawAllContent reloads the label and combo texts from a
 * resource set chosen by the UiLanguage property.
 */
using System;
using System.Resources;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component.Buttons
{
    /// <summary>
    /// 按鈕配置
    /// </summary>
    public partial class FunRecipeFirstRecPanel : FunctionBasePanel
    {
        public new FunRecipeFirstRec Value
        {
            // The cast throws InvalidCastException if Function holds any other function type.
            get { return (FunRecipeFirstRec)Function; }
        }

        public FunRecipeFirstRecPanel()
        {
            InitializeComponent();
        }

        protected override void OnUpdateData()
        {
            this.varRecipeVar.Project = this.Project;
            this.varRecordVar.Project = this.Project;

            // Setting SelectedIndex raises cbRecipeType_SelectedIndexChanged, which switches
            // between the spin edit and the variable combo.
            cbRecipeType.SelectedIndex = Value.PropRecipeDataSource.TableType;
            this.varRecipeVar.ChoiceVarId = Value.PropRecipeDataSource.TableVarID;
            this.varRecordVar.ChoiceVarId = Value.PropRecipeDataSource.RecordVarID;
            this.seRecipeIndex.Value = Value.PropRecipeDataSource.TableID;
        }

        public override void RedrawAllContent()
        {
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            string language = (string)ps.GetProperty("UiLanguage", "CHT");
            string resourceFile = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + language;
            ResourceManager stringManager = new ResourceManager(resourceFile, this.GetType().Assembly);
            lbRecipe.Text = stringManager.GetString("12_Recipe");
            lbRecord.Text = stringManager.GetString("12_Record");
            int index = cbRecipeType.SelectedIndex;
            // Replacing the items does not refresh the shown text, so the index is reset to -1 and
            // then restored, which redraws the selection in the new language.
            cbRecipeType.Properties.Items[0] = stringManager.GetString("12_Constant");
            cbRecipeType.Properties.Items[1] = stringManager.GetString("12_Variable");
            cbRecipeType.SelectedIndex = -1;
            cbRecipeType.SelectedIndex = index;
            stringManager.ReleaseAllResources();
        }

        private void cbRecipeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 (constant) shows the spin edit; index 1, or -1 with no selection, shows the
            // variable combo instead.
            this.varRecipeVar.Visible = (cbRecipeType.SelectedIndex != 0);
            this.seRecipeIndex.Visible = !this.varRecipeVar.Visible;
            if (UpdateState)
                return;

            Value.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex;
            if (this.Project != null)
                this.Project.ProjectSaved = false;
        }

        private void varRecipeVar_ChoiceChanged(object sender, EventArgs e)
        {
            if (UpdateState)
                return;

            Value.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId;
            if (this.Project != null)
                this.Project.ProjectSaved = false;
        }

        private void seRecipeIndex_EditValueChanged(object sender, EventArgs e)
        {
            if (UpdateState)
                return;

            // The designer caps the spin value at 99, so the decimal always fits in an int.
            Value.PropRecipeDataSource.TableID = Convert.ToInt32(seRecipeIndex.Value);
            if (this.Project != null)
                this.Project.ProjectSaved = false;
        }

        private void varRecordVar_ChoiceChanged(object sender, EventArgs e)
        {
            if (UpdateState)
                return;

            Value.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId;
            if (this.Project != null)
                this.Project.ProjectSaved = false;
        }
    }
}
