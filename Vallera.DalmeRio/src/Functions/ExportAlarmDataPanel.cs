/*
 * Edits an ExportAlarmDataFunction's settings through a panel: file name, export type, and either
 * a group bitmask or a group variable. Loading copies the function's values into the controls
 * while the backing field is null, so the change handlers fired during loading return early. After
 * loading, each handler writes its control back to the function and marks the project unsaved.
 * RedrawAllContent must run first to load localized text, because the group list is only filled
 * once a resource manager exists.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;
namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Summary description for ExportAlarmDataPanel.
	/// </summary>
	public class ExportAlarmDataPanel : DevExpress.XtraEditors.XtraUserControl , IRedrawAllContent
	{
        /// <summary>
        /// Groups 1 to 31 take bits 1 to 31 and the unclassified item takes bit 0, so the list has
        /// 32 items and the mask fills one uint.
        /// </summary>
        private const int GroupCount = 31;

        private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit textBox1;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton DisableAllBT;
        private DevExpress.XtraEditors.SimpleButton SelectAllBT;
        private VarComboBox GroupVarCB;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit GroupCB;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public IProject Project;
        private ExportAlarmDataFunction _propFunction;
        private ResourceManager _rm;
		public ExportAlarmDataPanel()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.textBox1 = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.DisableAllBT = new DevExpress.XtraEditors.SimpleButton();
            this.SelectAllBT = new DevExpress.XtraEditors.SimpleButton();
            this.GroupVarCB = new Vallera.DalmeRio.VarComboBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.GroupCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBox1.Location = new System.Drawing.Point(120, 40);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.AutoHeight = false;
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox1.Properties.Items.AddRange(new object[] {
            "全部",
            "當日警報"});
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox1.Size = new System.Drawing.Size(160, 21);
            this.comboBox1.TabIndex = 11;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 21);
            this.label2.TabIndex = 10;
            this.label2.Text = "Export type";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBox1.EditValue = "AlarmLog.csv";
            this.textBox1.Location = new System.Drawing.Point(120, 8);
            this.textBox1.Name = "textBox1";
            this.textBox1.Properties.AutoHeight = false;
            this.textBox1.Size = new System.Drawing.Size(160, 21);
            this.textBox1.TabIndex = 9;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 21);
            this.label1.TabIndex = 8;
            this.label1.Text = "Export file name";
            // 
            // DisableAllBT
            // 
            this.DisableAllBT.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.DisableAllBT.Location = new System.Drawing.Point(216, 192);
            this.DisableAllBT.Name = "DisableAllBT";
            this.DisableAllBT.Size = new System.Drawing.Size(64, 23);
            this.DisableAllBT.TabIndex = 44;
            this.DisableAllBT.Text = "Disable All";
            this.DisableAllBT.Click += new System.EventHandler(this.DisableAllBT_Click);
            // 
            // SelectAllBT
            // 
            this.SelectAllBT.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.SelectAllBT.Location = new System.Drawing.Point(120, 192);
            this.SelectAllBT.Name = "SelectAllBT";
            this.SelectAllBT.Size = new System.Drawing.Size(64, 23);
            this.SelectAllBT.TabIndex = 42;
            this.SelectAllBT.Text = "Select All";
            this.SelectAllBT.Click += new System.EventHandler(this.SelectAllBT_Click);
            // 
            // GroupVarCB
            // 
            this.GroupVarCB.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
            this.GroupVarCB.Location = new System.Drawing.Point(120, 104);
            this.GroupVarCB.Name = "GroupVarCB";
            this.GroupVarCB.Project = null;
            this.GroupVarCB.Size = new System.Drawing.Size(160, 24);
            this.GroupVarCB.TabIndex = 40;
            this.GroupVarCB.ChoiceChanged += new System.EventHandler(this.GroupVarCB_ChoiceChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl1.Location = new System.Drawing.Point(8, 72);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(112, 24);
            this.labelControl1.TabIndex = 41;
            this.labelControl1.Text = "Format";
            // 
            // GroupCB
            // 
            this.GroupCB.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GroupCB.Location = new System.Drawing.Point(120, 72);
            this.GroupCB.Name = "GroupCB";
            this.GroupCB.Properties.AutoHeight = false;
            this.GroupCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GroupCB.Properties.Items.AddRange(new object[] {
            "群組",
            "變量"});
            this.GroupCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.GroupCB.Size = new System.Drawing.Size(160, 24);
            this.GroupCB.TabIndex = 39;
            this.GroupCB.SelectedValueChanged += new System.EventHandler(this.GroupCB_SelectedValueChanged);
            // 
            // checkedListBoxControl1
            // 
            this.checkedListBoxControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxControl1.CheckOnClick = true;
            this.checkedListBoxControl1.Location = new System.Drawing.Point(120, 104);
            this.checkedListBoxControl1.Name = "checkedListBoxControl1";
            this.checkedListBoxControl1.Size = new System.Drawing.Size(160, 80);
            this.checkedListBoxControl1.TabIndex = 43;
            this.checkedListBoxControl1.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.checkedListBoxControl1_ItemCheck);
            // 
            // ExportAlarmDataPanel
            // 
            this.Controls.Add(this.DisableAllBT);
            this.Controls.Add(this.SelectAllBT);
            this.Controls.Add(this.GroupVarCB);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.GroupCB);
            this.Controls.Add(this.checkedListBoxControl1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "ExportAlarmDataPanel";
            this.Size = new System.Drawing.Size(280, 216);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public ExportAlarmDataFunction PropFunction
        {
            get { return _propFunction; }
            set
            {
                //prevent the update request in updated the ComboBox
                // and cause the self update
                if (_propFunction == value) return;

                // Nulling the field first makes every handler fired by the control updates return
                // early; the new value is stored only after the controls show it.
                _propFunction = null;
                Intenal_UpdateData(value);
                _propFunction = value;
            }
        }
        /// <summary>
        /// Reloads the controls from the current function, using the same null guard as the setter.
        /// </summary>
        public void UpdateData()
        {
            ExportAlarmDataFunction temp = _propFunction;
            //prevent the update request in updated the ComboBox
            // and cause the self update
            _propFunction = null;
            Intenal_UpdateData(temp);
            _propFunction = temp;
        }
        void Intenal_UpdateData(ExportAlarmDataFunction data)
        {
            if (data == null) return;

            this.textBox1.Text = data.FileName;
            // OutputType is one-based: OutputType 1 selects the first export type, at index 0.
            this.comboBox1.SelectedIndex = data.OutputType - 1;
            this.GroupCB.SelectedIndex=data.GroupFormat;
            SetFilterCroupElement(data.GroupConstent);
            this.GroupVarCB.Project = this.Project;
            this.GroupVarCB.ChoiceVarId = data.GroupTag;
        }
        /// <summary>
        /// Rebuilds the check list from a mask by reading bits from the end of its binary text. For
        /// example, 5 gives "101", so the unclassified item and group 2 are checked and group 1 is
        /// not; groups beyond the text's length, here 3 to 31, stay unchecked. Without a resource
        /// manager the list is left as it was.
        /// </summary>
        private void SetFilterCroupElement(uint Value)
        {
            if (_rm == null) return;

            this.checkedListBoxControl1.Items.Clear();
            string buff = System.Convert.ToString(Value, 2);
            string groupName = _rm.GetString("Group");
            string unClassName = _rm.GetString("Unclass");
            // j starts at bit 1, the character just left of bit 0, and goes below zero once the
            // text has no more bits.
            int j = buff.Length - 2;
            // the unClass information is on bit 0, the groups follow from bit 1
            if (buff[buff.Length-1] == '0')
            {
                this.checkedListBoxControl1.Items.Add(unClassName, false);
            }
            else
            {
                this.checkedListBoxControl1.Items.Add(unClassName, true);
            }

            for (int i = 1; i <= GroupCount; i++)
            {
                if (j >= 0)
                {
                    if (buff[j] == '0')
                    {
                        this.checkedListBoxControl1.Items.Add(groupName +
                       i.ToString(), false);
                    }
                    else
                    {
                        this.checkedListBoxControl1.Items.Add(groupName +
                        i.ToString(), true);
                    } j--;
                }
                else
                {
                    this.checkedListBoxControl1.Items.Add(groupName +
                    i.ToString(), false);
                }

            }
        }

        /// <summary>
        /// Packs the check states back into a mask, the inverse of SetFilterCroupElement. Walking
        /// the items from last to first puts group 31 in the leftmost, most significant digit and
        /// the unclassified item in bit 0.
        /// </summary>
        private uint ChangeGroupToUint()
        {
            string buff = null;
            for (int i = this.checkedListBoxControl1.ItemCount - 1; i >= 0; i--)
            {
                if (this.checkedListBoxControl1.GetItemChecked(i) == true)
                {
                    buff = buff + "1";
                }
                else
                {
                    buff = buff + "0";
                }
            }
            return System.Convert.ToUInt32(buff, 2);
        }
        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
            if (_propFunction == null) return;
            
            _propFunction.FileName = this.textBox1.Text;
            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void comboBox1_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (_propFunction == null) return;

            // Inverse of the one-based mapping used when loading.
            _propFunction.OutputType = this.comboBox1.SelectedIndex+1;
            if (Project != null)
                Project.ProjectSaved = false;
        }

        /// <summary>
        /// Index 0 shows the group check list and its buttons; any other index shows the variable
        /// picker, which sits at the same spot. Visibility is updated before the null check, so it
        /// also follows the value set during loading.
        /// </summary>
        private void GroupCB_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (this.GroupCB.SelectedIndex == 0)
            {
                this.SelectAllBT.Visible = 
                    this.DisableAllBT.Visible = this.checkedListBoxControl1.Visible = true;
                this.GroupVarCB.Visible = false;
            }
            else
            {
                this.SelectAllBT.Visible = 
                    this.DisableAllBT.Visible = this.checkedListBoxControl1.Visible = false;
                this.GroupVarCB.Visible = true;
            }
            if (_propFunction == null) return;

            _propFunction.GroupFormat = this.GroupCB.SelectedIndex;
            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void GroupVarCB_ChoiceChanged(object sender, System.EventArgs e)
        {
            if (_propFunction == null) return;

            _propFunction.GroupTag = this.GroupVarCB.ChoiceVarId;
            if (Project != null)
                Project.ProjectSaved = false;
        }

        private void checkedListBoxControl1_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (_propFunction == null) return;

            // Each check change recomputes the whole mask from every item rather than flipping one
            // bit.
            _propFunction.GroupConstent = ChangeGroupToUint();
            if (Project != null)
                Project.ProjectSaved = false;
        }

        /// <summary>
        /// Items 0 to 31 are the unclassified item and the 31 groups, so this relies on the list
        /// having been filled.
        /// </summary>
        private void SelectAllBT_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < 32; i++)
            {
                this.checkedListBoxControl1.SetItemChecked(i, true);
            }
        }

        private void DisableAllBT_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < 32; i++)
            {
                this.checkedListBoxControl1.SetItemChecked(i, false);
            }
        }

        #region IRedrawAllContent
        /// <summary>
        /// Loads the resource set named by the UI language and relabels the controls with it.
        /// </summary>
        public void RedrawAllContent()
        {
            string rsName = "Vallera.DalmeRio.Project.Functions.ExportAlarmData.";
            string language = Service.ServiceManager.WorkbenchService.UiLanguage;
            this._rm = new ResourceManager(rsName + language, this.GetType().Assembly);

            this.label1.Text = _rm.GetString("FileName");
            this.label2.Text = _rm.GetString("ExportType");
            // The selected index is saved before the items are replaced and set back afterwards,
            // so the chosen entry survives the relabeling.
            int index = this.comboBox1.SelectedIndex;
            for (int i = 0; i < this.comboBox1.Properties.Items.Count; i++)
            {
                this.comboBox1.Properties.Items[i] = _rm.GetString("Type_" + i.ToString());
            }
            this.comboBox1.SelectedIndex = index;

            index = this.GroupCB.SelectedIndex;
            this.GroupCB.Properties.Items[0] = _rm.GetString("Group");
            this.GroupCB.Properties.Items[1] = _rm.GetString("Variable");
            this.GroupCB.SelectedIndex = index;

            this.SelectAllBT.Text = _rm.GetString("SelectAll");
            this.DisableAllBT.Text = _rm.GetString("DisableAll");

        }
        #endregion
    }
}
