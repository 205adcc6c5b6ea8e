/*
 * Edits the settings of an alarm-data export action: output file name, export type, and a group
 * filter given either as a fixed bit mask or as a variable. Values come in through PropFunction or
 * UpdateData, which fill the controls while the backing object is detached. They go back out
 * through the control event handlers, each of which writes one property and marks the project
 * unsaved. RedrawAllContent loads the localized ResourceManager, and the group checklist stays
 * empty until it has run. SetFilterCroupElement and ChangeGroupToUint convert between the
 * checklist and the mask.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component.Buttons
{
	/// <summary>
	/// 各元件的資料設定面板
	/// </summary>
	public class ExportAlarmDataPanel : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent 
	{
		private System.ComponentModel.Container components = null;
		private IPropertyService _ps;
		/// <summary>
		/// 元件屬性設定
		/// </summary>
        private FunExportAlarmData _propFunction;
        /// <summary>
        /// Number of numbered groups in the filter. The checklist holds GroupCount + 1 items, with
        /// the unclassified entry first, so the select and disable loops run from 0 to GroupCount
        /// inclusive and the mask fits in 32 bits.
        /// </summary>
        private const int GroupCount = 31;
        /// <summary>
        /// Passed to GroupVarCB when data is loaded, and marked unsaved by each edit. Set it before
        /// assigning PropFunction, or the variable picker receives null.
        /// </summary>
        public IProject Project;
        /// <summary>
        /// Stays null until RedrawAllContent runs; SetFilterCroupElement does nothing while it is
        /// null.
        /// </summary>
        private ResourceManager RM;

		/// <summary>
		/// 初始化畫面
		/// </summary>
		public ExportAlarmDataPanel()
		{
			//
			// Windows Form 設計工具支援必須
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary>
		/// 此為 Designer 支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.textBox1 = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.GroupCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.GroupVarCB = new Vallera.DalmeRio.VarComboBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.DisableAllBT = new DevExpress.XtraEditors.SimpleButton();
            this.checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.SelectAllBT = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(0, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "Export file name";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.EditValue = "AlarmLog.csv";
            this.textBox1.Location = new System.Drawing.Point(112, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Properties.AutoHeight = false;
            this.textBox1.Size = new System.Drawing.Size(160, 24);
            this.textBox1.TabIndex = 5;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(0, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 14);
            this.label2.TabIndex = 6;
            this.label2.Text = "Export type";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.Location = new System.Drawing.Point(112, 32);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.AutoHeight = false;
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox1.Properties.Items.AddRange(new object[] {
            "全部",
            "當日警報"});
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox1.Size = new System.Drawing.Size(160, 24);
            this.comboBox1.TabIndex = 7;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
            // 
            // GroupCB
            // 
            this.GroupCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupCB.Location = new System.Drawing.Point(112, 64);
            this.GroupCB.Name = "GroupCB";
            this.GroupCB.Properties.AutoHeight = false;
            this.GroupCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GroupCB.Properties.Items.AddRange(new object[] {
            "群組",
            "變量"});
            this.GroupCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.GroupCB.Size = new System.Drawing.Size(160, 24);
            this.GroupCB.TabIndex = 29;
            this.GroupCB.SelectedValueChanged += new System.EventHandler(this.GroupCB_SelectedValueChanged);
            // 
            // GroupVarCB
            // 
            this.GroupVarCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.GroupVarCB.fArray = false;
            this.GroupVarCB.fBool = false;
            this.GroupVarCB.fByte = true;
            this.GroupVarCB.fChar = true;
            this.GroupVarCB.fDWord = true;
            this.GroupVarCB.fFloat = true;
            this.GroupVarCB.fInt = true;
            this.GroupVarCB.fLong = true;
            this.GroupVarCB.fString = false;
            this.GroupVarCB.fWord = true;
            this.GroupVarCB.Location = new System.Drawing.Point(112, 96);
            this.GroupVarCB.Name = "GroupVarCB";
            this.GroupVarCB.Project = null;
            this.GroupVarCB.Size = new System.Drawing.Size(160, 24);
            this.GroupVarCB.TabIndex = 30;
            this.GroupVarCB.ChoiceChanged += new System.EventHandler(this.GroupVarCB_ChoiceChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(0, 68);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(38, 14);
            this.labelControl1.TabIndex = 33;
            this.labelControl1.Text = "Format";
            // 
            // DisableAllBT
            // 
            this.DisableAllBT.Location = new System.Drawing.Point(208, 184);
            this.DisableAllBT.Name = "DisableAllBT";
            this.DisableAllBT.Size = new System.Drawing.Size(64, 23);
            this.DisableAllBT.TabIndex = 38;
            this.DisableAllBT.Text = "Disable All";
            this.DisableAllBT.Click += new System.EventHandler(this.DisableAllBT_Click);
            // 
            // checkedListBoxControl1
            // 
            this.checkedListBoxControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxControl1.CheckOnClick = true;
            this.checkedListBoxControl1.Location = new System.Drawing.Point(112, 96);
            this.checkedListBoxControl1.Name = "checkedListBoxControl1";
            this.checkedListBoxControl1.Size = new System.Drawing.Size(160, 80);
            this.checkedListBoxControl1.TabIndex = 37;
            this.checkedListBoxControl1.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.checkedListBoxControl1_ItemCheck);
            // 
            // SelectAllBT
            // 
            this.SelectAllBT.Location = new System.Drawing.Point(112, 184);
            this.SelectAllBT.Name = "SelectAllBT";
            this.SelectAllBT.Size = new System.Drawing.Size(64, 23);
            this.SelectAllBT.TabIndex = 36;
            this.SelectAllBT.Text = "Select All";
            this.SelectAllBT.Click += new System.EventHandler(this.SelectAllBT_Click);
            // 
            // ExportAlarmDataPanel
            // 
            this.Controls.Add(this.DisableAllBT);
            this.Controls.Add(this.SelectAllBT);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.GroupVarCB);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.GroupCB);
            this.Controls.Add(this.checkedListBoxControl1);
            this.Name = "ExportAlarmDataPanel";
            this.Size = new System.Drawing.Size(280, 208);
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
        #region 匯出面板
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.TextEdit textBox1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
        /// <summary>
        /// 元件屬性設定
        /// </summary>
        public FunExportAlarmData PropFunction
        {
            get
            {
                return _propFunction;
            }
            set
            {
                // Reassigning the same object does not reload the controls.
                if (_propFunction == value)
                {
                    return;
                }
                // Detaching the object first makes every change handler return early while the
                // controls are filled, so loading neither writes values back nor marks the project
                // unsaved.
                _propFunction = null;
                Intenal_UpdateData(value);
                _propFunction = value;
            }
        }

        private void Intenal_UpdateData(FunExportAlarmData data)
        {
            if (data == null)
            {
                return;
            }
            textBox1.Text = data.FileName;
            // OutputType is stored 1-based and the combo is 0-based: OutputType 2 selects index 1,
            // and comboBox1_SelectionChangeCommitted adds the 1 back.
            comboBox1.SelectedIndex = data.OutputType - 1;
            GroupCB.SelectedIndex = data.GroupFormat;
            SetFilterCroupElement(data.GroupConstent);
            GroupVarCB.Project = Project;
            GroupVarCB.ChoiceVarId = data.GroupTag;
        }
        /// <summary>
        /// Reloads the controls from the object already assigned, using the same detach, fill and
        /// reattach order as the PropFunction setter.
        /// </summary>
        public void UpdateData()
        {
            FunExportAlarmData prop = _propFunction;
            _propFunction = null;
            Intenal_UpdateData(prop);
            _propFunction = prop;
        }
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit GroupCB;
        private Vallera.DalmeRio.VarComboBox GroupVarCB;
        private DevExpress.XtraEditors.SimpleButton DisableAllBT;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl1;
        private DevExpress.XtraEditors.SimpleButton SelectAllBT;
        /// <summary>
        /// 設定群組輸出
        /// </summary>
        private void SetFilterCroupElement(uint Value)
        {
            if(RM==null)
            {
                return;
            }
            checkedListBoxControl1.Items.Clear();
            // The binary text has no leading zeros, so its last character is bit 0 and character
            // Length-1-i is bit i. Bit 0 drives the unclassified item and bit i drives Group i,
            // and groups above the highest set bit come out unchecked. Example: Value 5 gives
            // "101", so Unclass is checked, Group1 unchecked, Group2 checked and Group3 to Group31
            // unchecked. Value 0 gives "0", which leaves every item unchecked.
            string Constent = Convert.ToString((long)Value, 2);
            string Group = RM.GetString("Group");
            string Unclass = RM.GetString("Unclass");
            // Starts at the character for bit 1 and moves left once per group; once it drops below
            // 0, the remaining groups are added unchecked.
            int ConstentLeftPosition = Constent.Length-2;           
            if (Constent[Constent.Length - 1] == '0')
            {
                checkedListBoxControl1.Items.Add(Unclass, false);
            }
            else
            { 
                checkedListBoxControl1.Items.Add(Unclass, true); 
            }
            for(int i=1;i<=GroupCount;i++)
            {
                if(ConstentLeftPosition >=0)
                {
                    if (Constent[ConstentLeftPosition] == '0')
                    {
                        checkedListBoxControl1.Items.Add(Group + i.ToString(),false);
                    }
                    else
                    {
                        checkedListBoxControl1.Items.Add(Group + i.ToString(),true);
                    }
                    ConstentLeftPosition--;
                }
                else
                {
                    checkedListBoxControl1.Items.Add(Group + i.ToString(),false); 
                }
            }
        }
        /// <summary>
        /// 辨別群組
        /// </summary>
        private uint ChangeGroupToUint()
        {
            string Group = null;
            // Walks the items from last to first, so the last item becomes the most significant
            // digit and item 0, the unclassified entry, becomes bit 0. This reverses
            // SetFilterCroupElement. Example: with 32 items and only items 0 and 2 checked, the
            // string is 29 zeros followed by "101", which gives 5.
            for (int i = checkedListBoxControl1.ItemCount - 1; i >= 0; i--)
            {
                if (checkedListBoxControl1.GetItemChecked(i))
                {
                    Group += "1";
                }
                else
                { 
                    Group +="0"; 
                }            
            }         
            return Convert.ToUInt32(Group, 2);
        }
        /// <summary>
        /// 語系
        /// </summary>
        public void RedrawAllContent()
        {
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            // The resource base name is built from the current UI language, so calling this again
            // after a language change relabels everything in that language.
            string tmpUiLanguage = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + ServiceManager.WorkbenchService.UiLanguage;
            RM = new ResourceManager(tmpUiLanguage, typeof(ChangeScreenPanel).Assembly);

            label1.Text = RM.GetString("13_FileName");
            label2.Text = RM.GetString("13_ExportType");
            labelControl1.Text = RM.GetString("FilterType");
            SelectAllBT.Text = RM.GetString("SelectAll");
            DisableAllBT.Text = RM.GetString("DisableAll");
            // The selected index is saved before the item texts are replaced and reassigned
            // afterwards, so the shown choice stays the same.
            int selectedIndex = comboBox1.SelectedIndex;
            for (int i = 0; i < comboBox1.Properties.Items.Count; ++i )
            {
                comboBox1.Properties.Items[i] = RM.GetString("13_Type_" + i.ToString());
            }
            comboBox1.SelectedIndex = selectedIndex;

            selectedIndex = GroupCB.SelectedIndex;
            GroupCB.Properties.Items[0] = RM.GetString("Group");
            GroupCB.Properties.Items[1] = RM.GetString("12_Variable");
            GroupCB.SelectedIndex = selectedIndex;

            if (_propFunction == null)
            {
                return;
            }

            // Rebuilds the checklist with the localized group names from the stored mask. If data
            // was assigned before the resources were loaded, this is the first time the list gets
            // filled.
            SetFilterCroupElement(_propFunction.GroupConstent);

        }
        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
            if (_propFunction == null)
            {
                return;
            }
            _propFunction.FileName = textBox1.Text;
            if (Project != null)
            {
                Project.ProjectSaved = false;
            }
        }
        private void comboBox1_SelectionChangeCommitted(object sender, System.EventArgs e)
        {

            if (_propFunction == null)
            {
                return;
            }
            _propFunction.OutputType = comboBox1.SelectedIndex + 1;
            if (Project != null)
            {
                Project.ProjectSaved = false;
            }
        }

        private void GroupCB_SelectedValueChanged(object sender, EventArgs e)
        {
            // Visibility switches even while no object is attached, so loading a GroupFormat also
            // shows the matching editor: the checklist and its two buttons for a constant mask,
            // otherwise the variable picker.
            if (GroupCB.SelectedIndex == (int)DataSourceType.Constant)
            {
                checkedListBoxControl1.Visible = SelectAllBT.Visible = DisableAllBT.Visible = true;
                GroupVarCB.Visible = false; 
            }
            else
            { 
                checkedListBoxControl1.Visible = SelectAllBT.Visible = DisableAllBT.Visible = false;
                GroupVarCB.Visible = true;
            }
            if (_propFunction == null)
            {
                return;
            }
            _propFunction.GroupFormat = GroupCB.SelectedIndex;
            if (Project != null)
            {
                Project.ProjectSaved = false;
            }
        }
        private void GroupVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propFunction == null)
            {
                return;
            }
            _propFunction.GroupTag = GroupVarCB.ChoiceVarId;

            if (Project != null)
            {
                Project.ProjectSaved = false;
            }
        }
        private void checkedListBoxControl1_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (_propFunction == null)
            {
                return;
            }
            // Recomputes the whole mask from every item, not just from the one that changed.
            _propFunction.GroupConstent = ChangeGroupToUint();
            if (Project != null)
            {
                Project.ProjectSaved = false;
            }
        }

        private void SelectAllBT_Click(object sender, EventArgs e)
        {
            // Covers indices 0 through GroupCount, which is the unclassified entry plus the 31
            // groups.
            for(int i=0;i<=GroupCount;i++)
            {
                checkedListBoxControl1.SetItemChecked(i, true);
            }
        }

        private void DisableAllBT_Click(object sender, EventArgs e)
        {
            for (int i = 0; i <= GroupCount; i++)
            {
                checkedListBoxControl1.SetItemChecked(i, false);
            }
        }
        #endregion    
    }
}
