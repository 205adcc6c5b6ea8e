/*
 * Edits the recipe source of a FunRecipeNextRec function through a small WinForms panel. A type
 * combo chooses whether the recipe table comes from a constant, entered in a spin editor, or from
 * a variable picker. A second picker supplies the record index variable. OnUpdateData copies the
 * function's PropRecipeDataSource into the controls. Each change handler writes one field back and
 * marks the project unsaved, but does nothing while UpdateState is true. RedrawAllContent reloads
 * the label and combo texts from a language-specific resource set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Vallera.DalmeRio.Component;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using Vallera.DalmeRio.Component.Buttons;
namespace Vallera.DalmeRio.Component.Buttons
{
    public class FunRecipeNextRecPanel : FunctionBasePanel
    {
        private System.ComponentModel.Container components = null;
        private DevExpress.XtraEditors.LabelControl lbRecipe;
        private DevExpress.XtraEditors.ComboBoxEdit cbRecipeType;
        private Vallera.DalmeRio.VarComboBox varRecipeVar;
        /// <summary>
        /// Shares location (184,0) with varRecipeVar; the type combo handler keeps exactly one of
        /// the two visible.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit seRecipeIndex;
        private DevExpress.XtraEditors.LabelControl lbRecord;
        private Vallera.DalmeRio.VarComboBox varRecordVar;

        /// <summary>
        /// Casts the base Function, so it throws InvalidCastException if another function type was
        /// assigned to the panel.
        /// </summary>
        public FunRecipeNextRec Value
        {
            get
            {
                return (FunRecipeNextRec)Function;
            }
        }

        public FunRecipeNextRecPanel()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.seRecipeIndex.Size = new System.Drawing.Size(128, 24);
            this.seRecipeIndex.TabIndex = 88;
            this.seRecipeIndex.Visible = false;
            this.seRecipeIndex.EditValueChanged += new System.EventHandler(this.seRecipeIndex_EditValueChanged);
            // 
            // FunRecipeNextRecPanel
            // 
            this.Controls.Add(this.lbRecord);
            this.Controls.Add(this.lbRecipe);
            this.Controls.Add(this.cbRecipeType);
            this.Controls.Add(this.varRecordVar);
            this.Controls.Add(this.seRecipeIndex);
            this.Controls.Add(this.varRecipeVar);
            this.Name = "FunRecipeNextRecPanel";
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
            // Setting SelectedIndex fires cbRecipeType_SelectedIndexChanged, which updates
            // visibility even when UpdateState suppresses the write-back.
            cbRecipeType.SelectedIndex = Value.PropRecipeDataSource.TableType;
            varRecipeVar.ChoiceVarId = Value.PropRecipeDataSource.TableVarID;
            varRecordVar.ChoiceVarId = Value.PropRecipeDataSource.RecordVarID;
            // TableID is shown as a decimal; the editor caps input at 99.
            seRecipeIndex.Value = Value.PropRecipeDataSource.TableID;
        }
        public override void RedrawAllContent()
        {
            Vallera.DalmeRio.Service.IPropertyService m_pPropertyService = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
            // The language code becomes the resource base-name suffix, so CHT gives
            // Vallera.DalmeRio.Component.SF_FunctionButton.Function.CHT.
            string sResourceFile = (string)m_pPropertyService.GetProperty("UiLanguage", "CHT");
            string baseName = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + sResourceFile;
            System.Resources.ResourceManager moduleResources = new System.Resources.ResourceManager(baseName, this.GetType().Assembly);
            this.lbRecipe.Text = moduleResources.GetString("12_Recipe");
            this.lbRecord.Text = moduleResources.GetString("12_Record");
            // Replacing items does not refresh the displayed text, so the selection is cleared and
            // restored, for example 1 to -1 to 1.
            int iTemp = this.cbRecipeType.SelectedIndex;
            this.cbRecipeType.Properties.Items[0] = moduleResources.GetString("12_Constant");
            this.cbRecipeType.Properties.Items[1] = moduleResources.GetString("12_Variable");
            // At -1 the handler shows varRecipeVar, and unless UpdateState is set it writes
            // TableType = -1 before the next line restores it.
            this.cbRecipeType.SelectedIndex = -1;
            this.cbRecipeType.SelectedIndex = iTemp;
            moduleResources.ReleaseAllResources();
        }
        private void cbRecipeType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only index 0 shows the spin editor; index 1, or -1 when nothing is selected, shows
            // the variable picker.
            varRecipeVar.Visible = (cbRecipeType.SelectedIndex != 0);
            seRecipeIndex.Visible = !varRecipeVar.Visible;
            if (UpdateState)
                return;
            Value.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex;

            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void varRecipeVar_ChoiceChanged(object sender, System.EventArgs e)
        {
            if (UpdateState)
                return;
            Value.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId;

            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void seRecipeIndex_EditValueChanged(object sender, System.EventArgs e)
        {
            if (UpdateState)
                return;
            // The "d" mask keeps the value integral, so the conversion drops no fraction.
            Value.PropRecipeDataSource.TableID = Convert.ToInt32(seRecipeIndex.Value);

            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void varRecordVar_ChoiceChanged(object sender, System.EventArgs e)
        {
            if (UpdateState)
                return;
            Value.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId;

            if (Project != null)
                Project.ProjectSaved = false;
        }
    }
}
