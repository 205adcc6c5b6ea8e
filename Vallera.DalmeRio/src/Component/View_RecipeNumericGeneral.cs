/*
 * Binds a property panel to a recipe numeric component so the user can edit where its value comes
 * from and how it is displayed. DataSource stores the component and design surface, and UpdateData
 * then copies the component's settings into the editors. Each editor's change handler writes its
 * value back to the component and marks the current project unsaved. RedrawAllContent reloads
 * every caption and combo item from a resource set chosen by the UI language. DataSource must run
 * before UpdateData, and before a length change, because the handlers read the stored component
 * and design surface.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// View_RecipeNumeric 的摘要描述。
	/// </summary>
  public class View_RecipeNumericGeneral : XtraUserControl, IAttributePanel, IRedrawAllContent
  {
    #region Constructor
    /// <summary>
    /// Prefix of the resource base name; RedrawAllContent appends the UI language to it to pick the
    /// resource set.
    /// </summary>
    private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeNumeric.Resource.";
    /// <summary>
		/// 設計工具支援所需的變數
		/// </summary>
		private System.ComponentModel.Container components;

    GroupControl groupControl1;
    GroupControl groupControl2;
    LabelControl labelControl1;
    /// <summary>
    /// ListCB chooses whether the recipe index is entered in ListNUD or chosen in ListVarCB; both
    /// sit at the same position and only one is visible at a time.
    /// </summary>
    ComboBoxEdit ListCB;
    VarComboBox ListVarCB;
    SpinEdit ListNUD;
    LabelControl labelControl2;
    LabelControl labelControl3;
    LabelControl labelControl4;
    LabelControl labelControl5;
    SpinEdit ElementNUD;
    /// <summary>
    /// ModuleCB chooses the same way between ModuleNUD and ModuleVarCB for the record index.
    /// </summary>
    ComboBoxEdit ModuleCB;
    VarComboBox ModuleVarCB;
    CheckEdit ChangeDataCK;
    CheckEdit FillZeroCK;
    SpinEdit LengthNUD;
    ComboBoxEdit FormatCB;
    SpinEdit ModuleNUD;
    /// <summary>
    /// 元件
    /// </summary>
    BaseComponent _Component = null;
    public View_RecipeNumericGeneral()
    {
      // 
      // InitializeComponent 為 Windows Form 設計工具所必需的呼叫
      //
      InitializeComponent();
    }// public View_RecipeNumeric
    /// <summary>
    /// 清除任何使用中的資源。
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }// if (disposing)
      base.Dispose(disposing);
    }//        protected override void Dispose(bool disposing)
    #endregion

    #region 元件產生器產生的程式碼
    /// <summary>
    /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
    /// 這個方法的內容。
    /// </summary>
    private void InitializeComponent()
    {
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.ChangeDataCK = new DevExpress.XtraEditors.CheckEdit();
      this.ElementNUD = new DevExpress.XtraEditors.SpinEdit();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.ModuleCB = new DevExpress.XtraEditors.ComboBoxEdit();
      this.ListCB = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.ListNUD = new DevExpress.XtraEditors.SpinEdit();
      this.ModuleNUD = new DevExpress.XtraEditors.SpinEdit();
      this.ModuleVarCB = new Vallera.DalmeRio.VarComboBox();
      this.ListVarCB = new Vallera.DalmeRio.VarComboBox();
      this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
      this.FillZeroCK = new DevExpress.XtraEditors.CheckEdit();
      this.LengthNUD = new DevExpress.XtraEditors.SpinEdit();
      this.FormatCB = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ChangeDataCK.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ElementNUD.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ModuleCB.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ListCB.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ListNUD.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ModuleNUD.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
      this.groupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.FillZeroCK.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LengthNUD.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.FormatCB.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // groupControl1
      // 
      this.groupControl1.Controls.Add(this.ChangeDataCK);
      this.groupControl1.Controls.Add(this.ElementNUD);
      this.groupControl1.Controls.Add(this.labelControl3);
      this.groupControl1.Controls.Add(this.labelControl2);
      this.groupControl1.Controls.Add(this.ModuleCB);
      this.groupControl1.Controls.Add(this.ListCB);
      this.groupControl1.Controls.Add(this.labelControl1);
      this.groupControl1.Controls.Add(this.ListNUD);
      this.groupControl1.Controls.Add(this.ModuleNUD);
      this.groupControl1.Controls.Add(this.ModuleVarCB);
      this.groupControl1.Controls.Add(this.ListVarCB);
      this.groupControl1.Location = new System.Drawing.Point(8, 8);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(360, 128);
      this.groupControl1.TabIndex = 0;
      this.groupControl1.Text = "Recipe Data";
      // 
      // ChangeDataCK
      // 
      this.ChangeDataCK.Location = new System.Drawing.Point(208, 96);
      this.ChangeDataCK.Name = "ChangeDataCK";
      this.ChangeDataCK.Properties.Caption = "Can modify the data";
      this.ChangeDataCK.Size = new System.Drawing.Size(136, 19);
      this.ChangeDataCK.TabIndex = 94;
      this.ChangeDataCK.CheckedChanged += new System.EventHandler(this.ChangeDataCK_CheckedChanged);
      // 
      // ElementNUD
      // 
      this.ElementNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.ElementNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
      this.ElementNUD.Location = new System.Drawing.Point(112, 96);
      this.ElementNUD.Name = "ElementNUD";
      this.ElementNUD.Properties.Appearance.Options.UseTextOptions = true;
      this.ElementNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.ElementNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
      this.ElementNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.ElementNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
      this.ElementNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.ElementNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.ElementNUD.Properties.Mask.EditMask = "d";
      this.ElementNUD.Properties.MaxValue = new decimal(new int[] {
            511,
            0,
            0,
            0});
      this.ElementNUD.Size = new System.Drawing.Size(88, 21);
      this.ElementNUD.TabIndex = 93;
      this.ElementNUD.ValueChanged += new System.EventHandler(this.ElementNUD_ValueChanged);
      // 
      // labelControl3
      // 
      this.labelControl3.Appearance.Options.UseTextOptions = true;
      this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.labelControl3.Location = new System.Drawing.Point(16, 96);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(88, 21);
      this.labelControl3.TabIndex = 92;
      this.labelControl3.Text = "Element Index";
      // 
      // labelControl2
      // 
      this.labelControl2.Appearance.Options.UseTextOptions = true;
      this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.labelControl2.Location = new System.Drawing.Point(16, 64);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(88, 21);
      this.labelControl2.TabIndex = 91;
      this.labelControl2.Text = "Record Index";
      // 
      // ModuleCB
      // 
      this.ModuleCB.Location = new System.Drawing.Point(112, 64);
      this.ModuleCB.Name = "ModuleCB";
      this.ModuleCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.ModuleCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
      this.ModuleCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.ModuleCB.Size = new System.Drawing.Size(88, 21);
      this.ModuleCB.TabIndex = 88;
      this.ModuleCB.SelectedValueChanged += new System.EventHandler(this.ModuleCB_SelectedValueChanged);
      // 
      // ListCB
      // 
      this.ListCB.Location = new System.Drawing.Point(112, 32);
      this.ListCB.Name = "ListCB";
      this.ListCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.ListCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
      this.ListCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.ListCB.Size = new System.Drawing.Size(88, 21);
      this.ListCB.TabIndex = 85;
      this.ListCB.SelectedValueChanged += new System.EventHandler(this.ListCB_SelectedValueChanged);
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Options.UseTextOptions = true;
      this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.labelControl1.Location = new System.Drawing.Point(16, 32);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(88, 21);
      this.labelControl1.TabIndex = 0;
      this.labelControl1.Text = "Recipe Index";
      // 
      // ListNUD
      // 
      this.ListNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.ListNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
      this.ListNUD.Location = new System.Drawing.Point(208, 32);
      this.ListNUD.Name = "ListNUD";
      this.ListNUD.Properties.Appearance.Options.UseTextOptions = true;
      this.ListNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.ListNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
      this.ListNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.ListNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
      this.ListNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.ListNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.ListNUD.Properties.Mask.EditMask = "d";
      this.ListNUD.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
      this.ListNUD.Size = new System.Drawing.Size(136, 21);
      this.ListNUD.TabIndex = 87;
      this.ListNUD.Visible = false;
      this.ListNUD.ValueChanged += new System.EventHandler(this.ListNUD_ValueChanged);
      // 
      // ModuleNUD
      // 
      this.ModuleNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.ModuleNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
      this.ModuleNUD.Location = new System.Drawing.Point(208, 64);
      this.ModuleNUD.Name = "ModuleNUD";
      this.ModuleNUD.Properties.Appearance.Options.UseTextOptions = true;
      this.ModuleNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.ModuleNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
      this.ModuleNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.ModuleNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
      this.ModuleNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.ModuleNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.ModuleNUD.Properties.Mask.EditMask = "d";
      this.ModuleNUD.Properties.MaxValue = new decimal(new int[] {
            32767,
            0,
            0,
            0});
      this.ModuleNUD.Size = new System.Drawing.Size(136, 21);
      this.ModuleNUD.TabIndex = 90;
      this.ModuleNUD.Visible = false;
      this.ModuleNUD.ValueChanged += new System.EventHandler(this.ModuleNUD_ValueChanged);
      // 
      // ModuleVarCB
      // 
      this.ModuleVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
      this.ModuleVarCB.fArray = false;
      this.ModuleVarCB.fBool = false;
      this.ModuleVarCB.fByte = true;
      this.ModuleVarCB.fChar = true;
      this.ModuleVarCB.fDWord = true;
      this.ModuleVarCB.fFloat = true;
      this.ModuleVarCB.fInt = true;
      this.ModuleVarCB.fLong = true;
      this.ModuleVarCB.fString = false;
      this.ModuleVarCB.fWord = true;
      this.ModuleVarCB.Location = new System.Drawing.Point(208, 64);
      this.ModuleVarCB.Name = "ModuleVarCB";
      this.ModuleVarCB.Project = null;
      this.ModuleVarCB.Size = new System.Drawing.Size(136, 21);
      this.ModuleVarCB.TabIndex = 89;
      this.ModuleVarCB.Visible = false;
      this.ModuleVarCB.ChoiceChanged += new System.EventHandler(this.ModuleVarCB_ChoiceChanged);
      // 
      // ListVarCB
      // 
      this.ListVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
      this.ListVarCB.fArray = false;
      this.ListVarCB.fBool = false;
      this.ListVarCB.fByte = true;
      this.ListVarCB.fChar = true;
      this.ListVarCB.fDWord = true;
      this.ListVarCB.fFloat = true;
      this.ListVarCB.fInt = true;
      this.ListVarCB.fLong = true;
      this.ListVarCB.fString = false;
      this.ListVarCB.fWord = true;
      this.ListVarCB.Location = new System.Drawing.Point(208, 32);
      this.ListVarCB.Name = "ListVarCB";
      this.ListVarCB.Project = null;
      this.ListVarCB.Size = new System.Drawing.Size(136, 21);
      this.ListVarCB.TabIndex = 86;
      this.ListVarCB.Visible = false;
      this.ListVarCB.ChoiceChanged += new System.EventHandler(this.ListVarCB_ChoiceChanged);
      // 
      // groupControl2
      // 
      this.groupControl2.Controls.Add(this.FillZeroCK);
      this.groupControl2.Controls.Add(this.LengthNUD);
      this.groupControl2.Controls.Add(this.FormatCB);
      this.groupControl2.Controls.Add(this.labelControl5);
      this.groupControl2.Controls.Add(this.labelControl4);
      this.groupControl2.Location = new System.Drawing.Point(376, 8);
      this.groupControl2.Name = "groupControl2";
      this.groupControl2.Size = new System.Drawing.Size(232, 128);
      this.groupControl2.TabIndex = 1;
      this.groupControl2.Text = "顯示";
      // 
      // FillZeroCK
      // 
      this.FillZeroCK.Location = new System.Drawing.Point(16, 96);
      this.FillZeroCK.Name = "FillZeroCK";
      this.FillZeroCK.Properties.Caption = "Fill Zero";
      this.FillZeroCK.Size = new System.Drawing.Size(200, 19);
      this.FillZeroCK.TabIndex = 95;
      this.FillZeroCK.CheckedChanged += new System.EventHandler(this.FillZeroCK_CheckedChanged);
      // 
      // LengthNUD
      // 
      this.LengthNUD.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.LengthNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
      this.LengthNUD.Location = new System.Drawing.Point(112, 64);
      this.LengthNUD.Name = "LengthNUD";
      this.LengthNUD.Properties.Appearance.Options.UseTextOptions = true;
      this.LengthNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.LengthNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
      this.LengthNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.LengthNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
      this.LengthNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.LengthNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.LengthNUD.Properties.Mask.EditMask = "d";
      this.LengthNUD.Properties.MaxValue = new decimal(new int[] {
            12,
            0,
            0,
            0});
      this.LengthNUD.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.LengthNUD.Size = new System.Drawing.Size(104, 21);
      this.LengthNUD.TabIndex = 94;
      this.LengthNUD.ValueChanged += new System.EventHandler(this.LengthNUD_ValueChanged);
      // 
      // FormatCB
      // 
      this.FormatCB.Location = new System.Drawing.Point(112, 32);
      this.FormatCB.Name = "FormatCB";
      this.FormatCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.FormatCB.Properties.Items.AddRange(new object[] {
            "UnsignDecimal",
            "SignDecimal",
            "Octal",
            "Hexadecimal",
            "BCD"});
      this.FormatCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.FormatCB.Size = new System.Drawing.Size(104, 21);
      this.FormatCB.TabIndex = 4;
      this.FormatCB.SelectedValueChanged += new System.EventHandler(this.FormatCB_SelectedValueChanged);
      // 
      // labelControl5
      // 
      this.labelControl5.Appearance.Options.UseTextOptions = true;
      this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.labelControl5.Location = new System.Drawing.Point(16, 64);
      this.labelControl5.Name = "labelControl5";
      this.labelControl5.Size = new System.Drawing.Size(88, 21);
      this.labelControl5.TabIndex = 2;
      this.labelControl5.Text = "Figure Length";
      // 
      // labelControl4
      // 
      this.labelControl4.Appearance.Options.UseTextOptions = true;
      this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Max;
      this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.labelControl4.Location = new System.Drawing.Point(16, 32);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(88, 21);
      this.labelControl4.TabIndex = 1;
      this.labelControl4.Text = "Data Format";
      // 
      // View_RecipeNumericGeneral
      // 
      this.Controls.Add(this.groupControl2);
      this.Controls.Add(this.groupControl1);
      this.Name = "View_RecipeNumericGeneral";
      this.Size = new System.Drawing.Size(616, 144);
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ChangeDataCK.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ElementNUD.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ModuleCB.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ListCB.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ListNUD.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ModuleNUD.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
      this.groupControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.FillZeroCK.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LengthNUD.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.FormatCB.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
    #region IAttributePanel 成員
    public BaseComponent Component
    {
      get
      {
        return _Component;
      }// get
    }// public BaseComponent Component
    /// <summary>
    /// Design surface stored by DataSource; LengthNUD_ValueChanged uses it to redraw after a length
    /// change.
    /// </summary>
    public IDesignSurface ds
		{
			get
			{
				return _ds;
			}// get
		}// public IDesignSurface ds
    private IDesignSurface _ds = null;
    /// <summary>
    /// Clears _Component while the editors are filled, so every change handler hits its null check
    /// and returns without writing back to the component or clearing ProjectSaved. The component is
    /// restored afterwards so later user edits are saved again.
    /// </summary>
    public void UpdateData()
    {
      BaseComponent newCom = _Component;
      _Component = null;
      UpdateData(newCom);
      _Component = newCom;
    }//public void UpdateData()
    /// <summary>
    /// Only records the component and surface; the editors are not refreshed until UpdateData is
    /// called.
    /// </summary>
    public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
    {
      _ds = ds;
      if (_Component != source)
      {
        _Component = source;
      }// if (_Component != source)    
    }// public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
    /// <summary>
    /// Copies each data source and display setting of the component into its editor; does nothing
    /// when no component is set.
    /// </summary>
    private void UpdateData(BaseComponent source)
    {
      if (source == null) return;
      SF_RecipeNumeric com;
      com = source as SF_RecipeNumeric;
      // Setting SelectedIndex raises ListCB's handler, which still switches ListNUD and ListVarCB
      // visibility because that step runs before the null check.
      ListCB.SelectedIndex = com.PropRecipeDataSource.TableType;
      ListNUD.Value = com.PropRecipeDataSource.TableID;
      ListVarCB.Project = ProjectService.Projects.CurrentProject;
      ListVarCB.ChoiceVarId = com.PropRecipeDataSource.TableVarID;
      ModuleCB.SelectedIndex = com.PropRecipeDataSource.RecordType;
      ModuleNUD.Value = com.PropRecipeDataSource.RecordID;
      ModuleVarCB.Project = ProjectService.Projects.CurrentProject;
      ModuleVarCB.ChoiceVarId = com.PropRecipeDataSource.RecordVarID;
      ElementNUD.Value = com.PropRecipeDataSource.ElementID;
      // The checkbox means editable, so it holds the inverse of ReadOnly.
      ChangeDataCK.Checked = !com.PropRecipeNumeric.ReadOnly;
      // The enum value is used directly as the item index, so FormatCB's item order must match the
      // NumericDisplayType order.
      FormatCB.SelectedIndex = (int)(com.PropRecipeNumeric.DataFormat);
      LengthNUD.Value = com.PropRecipeNumeric.NumericLength;
      FillZeroCK.Checked = com.PropRecipeNumeric.FillZeroFlage;
    }
    #endregion
    /// <summary>
    /// Index 0 shows the spin editor for a fixed number; any other index shows the variable
    /// selector instead.
    /// </summary>
    private void SetIndexModeElement( ComboBoxEdit ComboBox, VarComboBox VarCombo, SpinEdit Spin)
    {
      if (ComboBox.SelectedIndex == 0)
      {
        VarCombo.Visible = false;
        Spin.Visible = true;
      }// if ()
      else
      {
        VarCombo.Visible = true;
        Spin.Visible = false;
      }// else
    }// private void SetIndexMode()

    /// <summary>
    /// Replaces each item text with the resource string named by the prefix plus the item index.
    /// For example, with prefix "IndexMode" and two items, it looks up "IndexMode0" and
    /// "IndexMode1".
    /// </summary>
    private void SetComboBoxValue(System.Resources.ResourceManager manager, ComboBoxEdit ComboBox,string SelectText)
    {
      int index = ComboBox.SelectedIndex;

      for (int i = 0; i < ComboBox.Properties.Items.Count;++i )
      {
        string textname = SelectText + i;
        ComboBox.Properties.Items[i] = manager.GetString(textname);
      }// for ()
      // Restores the index captured before the texts were replaced, so the selection still points
      // to the same item.
      ComboBox.SelectedIndex = index;

    }
    /// <summary>
    /// Visibility is switched before the null check, so it also follows the selection while
    /// UpdateData is filling the editors.
    /// </summary>
    private void ListCB_SelectedValueChanged(object sender, EventArgs e)
    {     
      SetIndexModeElement( ListCB, ListVarCB ,ListNUD);

      // Returns while UpdateData has cleared _Component, so refreshing the editors does not write
      // back to the component. The handlers below follow the same pattern.
      if (_Component == null) return;
      SF_RecipeNumeric com = _Component as SF_RecipeNumeric;
      com.PropRecipeDataSource.TableType = ListCB.SelectedIndex;

      if (com.DesignerHost.Project != null)
      {
        com.DesignerHost.Project.ProjectSaved = false;
      }// if (com.DesignerHost.Project != null)      
    }// private void ListCB_SelectedValueChanged(object sender, EventArgs e)

    private void ListNUD_ValueChanged(object sender, System.EventArgs e)
    {
      if (_Component == null) return;
      SF_RecipeNumeric com = _Component as SF_RecipeNumeric;
      // The spin value is a decimal; the "d" mask and the 0–99 range keep it a whole number that
      // fits in an int.
      com.PropRecipeDataSource.TableID = Convert.ToInt32(ListNUD.Value);

      if (com.DesignerHost.Project != null)
      {
        com.DesignerHost.Project.ProjectSaved = false;
      }// if (com.DesignerHost.Project != null)   
    }// private void ListNUD_ValueChanged(object sender, System.EventArgs e)

    private void ListVarCB_ChoiceChanged(object sender, EventArgs e)
    {
      if (_Component == null) return;
      SF_RecipeNumeric com = _Component as SF_RecipeNumeric;
      com.PropRecipeDataSource.TableVarID = ListVarCB.ChoiceVarId;

      if (com.DesignerHost.Project != null)
      {
        com.DesignerHost.Project.ProjectSaved = false;
      }// if (com.DesignerHost.Project != null)      
    }// private void ListVarCB_ChoiceChanged(object sender, EventArgs e)

    private void ModuleCB_SelectedValueChanged(object sender, EventArgs e)
    {
      SetIndexModeElement(ModuleCB, ModuleVarCB, ModuleNUD);

      if (_Component == null) return;
      SF_RecipeNumeric com = _Component as SF_RecipeNumeric;
      com.PropRecipeDataSource.RecordType = ModuleCB.SelectedIndex;

      if (com.DesignerHost.Project != null)
      {
        com.DesignerHost.Project.ProjectSaved = false;
      }// if (com.DesignerHost.Project != null)   
    }// private void ModuleCB_SelectedValueChanged(object sender, EventArgs e)

    private void ModuleNUD_ValueChanged(object sender, System.EventArgs e)
    {
      if (_Component == null) return;
      SF_RecipeNumeric com = _Component as SF_RecipeNumeric;
      // The range 0–32767 fits in a signed 16-bit value.
      com.PropRecipeDataSource.RecordID = Convert.ToInt32(ModuleNUD.Value);

      if (com.DesignerHost.Project != null)
      {
        com.DesignerHost.Project.ProjectSaved = false;
      }// if (com.DesignerHost.Project != null)     
    }// private void ModuleNUD_ValueChanged(object sender, System.EventArgs e)

    private void ModuleVarCB_ChoiceChanged(object sender, EventArgs e)
    {
      if (_Component == null) return;
      SF_RecipeNumeric com = _Component as SF_RecipeNumeric;
      com.PropRecipeDataSource.RecordVarID = ModuleVarCB.ChoiceVarId;
      if (com.DesignerHost.Project != null)
      {
        com.DesignerHost.Project.ProjectSaved = false;
      }// if (com.DesignerHost.Project != null)   
    }// private void ModuleVarCB_ChoiceChanged(object sender, EventArgs e)

    private void ElementNUD_ValueChanged(object sender, System.EventArgs e)
    {
      if (_Component == null) return;
      SF_RecipeNumeric com = _Component as SF_RecipeNumeric;
      // ElementNUD is limited to 0–511.
      com.PropRecipeDataSource.ElementID = Convert.ToInt32(ElementNUD.Value);

      if (com.DesignerHost.Project != null)
      {
        com.DesignerHost.Project.ProjectSaved = false;
      }// if (com.DesignerHost.Project != null)   
    }// private void ElementNUD_ValueChanged(object sender, System.EventArgs e)

    private void ChangeDataCK_CheckedChanged(object sender, System.EventArgs e)
    {
      if (_Component == null) return;
      SF_RecipeNumeric com = _Component as SF_RecipeNumeric;
      // Checked means editable, so ReadOnly is stored as its inverse.
      com.PropRecipeNumeric.ReadOnly = !ChangeDataCK.Checked;

      if (com.DesignerHost.Project != null)
      {
        com.DesignerHost.Project.ProjectSaved = false;
      }// if (com.DesignerHost.Project != null)   
    }// private void ChangeDataCK_CheckedChanged(object sender, System.EventArgs e)

    private void FormatCB_SelectedValueChanged(object sender, EventArgs e)
    {
      if (_Component == null) return;
      SF_RecipeNumeric com = _Component as SF_RecipeNumeric;
      // The selected index is cast straight to the enum, relying on the same item order that
      // UpdateData uses.
      com.PropRecipeNumeric.DataFormat = (NumericDisplayType)FormatCB.SelectedIndex;

      if (com.DesignerHost.Project != null)
      {
        com.DesignerHost.Project.ProjectSaved = false;
      }// if (com.DesignerHost.Project != null)   
    }// private void FormatCB_SelectedValueChanged(object sender, EventArgs e)

    private void LengthNUD_ValueChanged(object sender, System.EventArgs e)
    {
      if (_Component == null) return;
      SF_RecipeNumeric com = _Component as SF_RecipeNumeric;
      com.PropRecipeNumeric.NumericLength = Convert.ToInt32(LengthNUD.Value);
      // This is the only handler that redraws the design surface, so a new length shows at once.
      // It relies on DataSource having stored _ds.
      _ds.RedrawContent(true);
      if (com.DesignerHost.Project != null)
      {
        com.DesignerHost.Project.ProjectSaved = false;
      }// if (com.DesignerHost.Project != null)  
    }// private void LengthNUD_ValueChanged(object sender, System.EventArgs e)

    private void FillZeroCK_CheckedChanged(object sender, System.EventArgs e)
    {
      if (_Component == null) return;
      SF_RecipeNumeric com = _Component as SF_RecipeNumeric;
      com.PropRecipeNumeric.FillZeroFlage = FillZeroCK.Checked;

      if (com.DesignerHost.Project != null)
      {
        com.DesignerHost.Project.ProjectSaved = false;
      }// if (com.DesignerHost.Project != null)   
    }




    #region IRedrawAllContent 成員
    /// <summary>
    /// Reloads every caption and combo item in the current UI language. For example, if UiLanguage
    /// were "en", it would read the resource set
    /// "Vallera.DalmeRio.Component.SF_RecipeNumeric.Resource.en" from this control's assembly.
    /// </summary>
    public void RedrawAllContent()
    {
      IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
      string resourceName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
      System.Resources.ResourceManager manager = new System.Resources.ResourceManager(resourceName, this.GetType().Assembly);
      this.groupControl1.Text = manager.GetString("RecipeData");
      this.groupControl2.Text = manager.GetString("Format");
      this.labelControl1.Text = manager.GetString("ListIndex");
      this.labelControl2.Text = manager.GetString("ModuleIndex");
      this.labelControl3.Text = manager.GetString("ElementIndex");
      this.labelControl4.Text = manager.GetString("FormatType");
      this.labelControl5.Text = manager.GetString("FigureLength");
      this.ChangeDataCK.Text = manager.GetString("ChangeData");
      this.FillZeroCK.Text = manager.GetString("FillZero");

      // Both index-mode combos share the IndexMode0, IndexMode1 … keys, because they offer the
      // same two choices.
      SetComboBoxValue(manager, ListCB, "IndexMode");
      SetComboBoxValue(manager, ModuleCB, "IndexMode");
      SetComboBoxValue(manager, FormatCB, "FormatType");
    }

    #endregion
  }// public class View_RecipeNumeric : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
}// namespace Vallera.DalmeRio.Component
