/*
 * Edits the settings of a recipe download function: a recipe index and a record index, each given
 * as either a constant or a project variable, plus a flag to show a message. OnUpdateData copies
 * the stored values into the controls. Each change handler writes its control's value back into
 * Value.PropRecipeDataSource or Value.ShowFlag and marks the project unsaved. The handlers skip
 * the write while UpdateState is true. RedrawAllContent reloads the captions from a resource set
 * chosen by the UI language.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Service;
using System.Resources;

namespace Vallera.DalmeRio.Component.Buttons
{
    public class FunRecipeDownloadPanel : FunctionBasePanel
    {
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
        /// The cast throws InvalidCastException if Function holds a different type, so this panel
        /// only works with FunRecipeDownload functions.
        /// </summary>
        public FunRecipeDownload Value
        {
            get { return (FunRecipeDownload)Function; }
        }

        public FunRecipeDownloadPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The components container is only disposed when it exists; nothing here assigns it, so it
        /// stays null.
        /// </summary>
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
            this.cbRecipeType.Properties.AutoHeight = false;
            this.cbRecipeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRecipeType.Properties.Items.AddRange(new object[] {
                                                                         "常數",
                                                                         "變量"});
            this.cbRecipeType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            // cbRecordType
            // 
            this.cbRecordType.Location = new System.Drawing.Point(88, 32);
            this.cbRecordType.Name = "cbRecordType";
            this.cbRecordType.Properties.AutoHeight = false;
            this.cbRecordType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRecordType.Properties.Items.AddRange(new object[] {
                                                                         "常數",
                                                                         "變量"});
            this.cbRecordType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            this.seRecordIndex.Properties.Appearance.Options.UseTextOptions = true;
            this.seRecordIndex.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seRecordIndex.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.seRecordIndex.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.seRecordIndex.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.seRecordIndex.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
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
            this.checkBox1.TabIndex = 95;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // FunRecipeDownloadPanel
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
            this.Name = "FunRecipeDownloadPanel";
            this.Size = new System.Drawing.Size(320, 96);
            ((System.ComponentModel.ISupportInitialize)(this.cbRecipeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecipeIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRecordType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRecordIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Setting each SelectedIndex fires its type handler, which updates which editor is visible
        /// for that row before the handler's UpdateState guard.
        /// </summary>
        protected override void OnUpdateData()
        {
            varRecipeVar.Project = Project;
            varRecordVar.Project = Project;
            cbRecipeType.SelectedIndex = Value.PropRecipeDataSource.TableType;
            cbRecordType.SelectedIndex = Value.PropRecipeDataSource.RecordType;
            varRecipeVar.ChoiceVarId = Value.PropRecipeDataSource.TableVarID;
            varRecordVar.ChoiceVarId = Value.PropRecipeDataSource.RecordVarID;
            seRecipeIndex.Value = Value.PropRecipeDataSource.TableID;
            seRecordIndex.Value = Value.PropRecipeDataSource.RecordID;
            checkBox1.Checked = Value.ShowFlag;
        }

        /// <summary>
        /// The language comes from the "UiLanguage" property and defaults to "CHT", giving a
        /// resource base name ending in ".CHT". GetString returns null for any missing key.
        /// </summary>
        public override void RedrawAllContent()
        {
            IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            string language = (string)propertyService.GetProperty("UiLanguage", "CHT");
            string resourceSource = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + language;
            ResourceManager resourceManager = new ResourceManager(resourceSource, GetType().Assembly);

            lbRecipe.Text = resourceManager.GetString("12_Recipe");
            lbRecord.Text = resourceManager.GetString("12_Record");
            int index = cbRecipeType.SelectedIndex;
            // Both items are replaced, then SelectedIndex is set to -1 and back so the combo shows
            // the new caption. Each step fires the type handler. Unless UpdateState is set, that
            // handler stores TableType as -1 and then as the original index, and clears
            // ProjectSaved.
            cbRecipeType.Properties.Items[0] = resourceManager.GetString("12_Constant");
            cbRecipeType.Properties.Items[1] = resourceManager.GetString("12_Variable");
            cbRecipeType.SelectedIndex = -1;
            cbRecipeType.SelectedIndex = index;
            index = cbRecordType.SelectedIndex;
            cbRecordType.Properties.Items[0] = resourceManager.GetString("12_Constant");
            cbRecordType.Properties.Items[1] = resourceManager.GetString("12_Variable");
            cbRecordType.SelectedIndex = -1;
            cbRecordType.SelectedIndex = index;
            checkBox1.Text = resourceManager.GetString("ShowMessage");
            // A new manager is built on every call, so its cached resource sets are released here.
            resourceManager.ReleaseAllResources();
        }

        private void cbRecipeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the constant entry. Any other index, including -1 for no selection, shows
            // the variable picker and hides the spin editor.
            varRecipeVar.Visible = cbRecipeType.SelectedIndex != 0;
            seRecipeIndex.Visible = !varRecipeVar.Visible;
            if (UpdateState)
                return;

            Value.PropRecipeDataSource.TableType = cbRecipeType.SelectedIndex;
            // Clearing ProjectSaved flags unsaved changes. This step is skipped when no project is
            // attached.
            if (Project != null) Project.ProjectSaved = false;
        }

        private void varRecipeVar_ChoiceChanged(object sender, EventArgs e)
        {
            if (UpdateState)
                return;

            Value.PropRecipeDataSource.TableVarID = varRecipeVar.ChoiceVarId;
            if (Project != null) Project.ProjectSaved = false;
        }

        private void seRecipeIndex_EditValueChanged(object sender, EventArgs e)
        {
            if (UpdateState)
                return;

            // The spin editor caps this value at 99 and its "d" mask keeps it whole, so the Int32
            // conversion cannot overflow.
            Value.PropRecipeDataSource.TableID = Convert.ToInt32(seRecipeIndex.Value);
            if (Project != null) Project.ProjectSaved = false;
        }

        private void cbRecordType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The rule matches the recipe row: only index 0 shows the constant spin editor.
            varRecordVar.Visible = cbRecordType.SelectedIndex != 0;
            seRecordIndex.Visible = !varRecordVar.Visible;
            if (UpdateState)
                return;

            Value.PropRecipeDataSource.RecordType = cbRecordType.SelectedIndex;
            if (Project != null) Project.ProjectSaved = false;
        }

        private void seRecordIndex_EditValueChanged(object sender, EventArgs e)
        {
            if (UpdateState)
                return;

            // The spin editor caps the record index at 32767.
            Value.PropRecipeDataSource.RecordID = Convert.ToInt32(seRecordIndex.Value);
            if (Project != null) Project.ProjectSaved = false;
        }

        private void varRecordVar_ChoiceChanged(object sender, EventArgs e)
        {
            if (UpdateState)
                return;

            Value.PropRecipeDataSource.RecordVarID = varRecordVar.ChoiceVarId;
            if (Project != null) Project.ProjectSaved = false;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (UpdateState)
                return;

            // Stores whether a message is shown, taken from the checkbox.
            Value.ShowFlag = checkBox1.Checked;
            if (Project != null) Project.ProjectSaved = false;
        }
    }
}
