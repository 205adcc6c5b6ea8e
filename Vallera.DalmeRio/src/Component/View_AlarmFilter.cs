/*
 * Edits the group filter of an SF_AlarmView's view content in a property panel: a combo box picks
 * between a 32-entry checked list (index 0) and a variable picker (any other index), and each user
 * change is written straight into PropViewContent and marks the project unsaved. DataSource binds
 * the component, RedrawAllContent fills the list and localizes the captions, and UpdateData copies
 * the stored GroupFilter, GroupConstant and GroupTag into the controls. RedrawAllContent has to
 * run before UpdateData, because the list is empty until SetGroupValue fills it and UpdateData
 * checks items by index. During UpdateData the bound component is briefly null, so the change
 * events raised while loading return early instead of writing back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Vallera.DalmeRio.UI;


namespace Vallera.DalmeRio.Component
{
	public class View_AlarmFilter : XtraUserControl, IAttributePanel, IRedrawAllContent
	{
		// 資源檔路徑
		const string ResourceSpace = "Vallera.DalmeRio.Component.SF_AlarmView.Resource.";
        /// <summary>
        /// Number of numbered group entries; with the extra first entry the list holds GroupCount +
        /// 1 = 32 items, one for each bit of the uint mask.
        /// </summary>
        const int GroupCount = 31;
        private DevExpress.XtraEditors.ComboBoxEdit GroupCB;
        /// <summary>
        /// Sits at the same position as the checked list; SetFilterElement keeps only one of the
        /// two visible.
        /// </summary>
        private VarComboBox GroupVarCB;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton SelectAllBT;
        private DevExpress.XtraEditors.SimpleButton DisableAllBT;
        private System.ComponentModel.Container components = null;
		/// <summary>
		/// BaseComponent 物件來源
		/// </summary>
        private BaseComponent _Component = null;
        private Design.IDesignSurface _ds;

		public View_AlarmFilter()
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
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 不要使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.DisableAllBT = new DevExpress.XtraEditors.SimpleButton();
            this.GroupVarCB = new Vallera.DalmeRio.VarComboBox();
            this.checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.GroupCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.SelectAllBT = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupCB.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.DisableAllBT);
            this.groupControl1.Controls.Add(this.GroupVarCB);
            this.groupControl1.Controls.Add(this.checkedListBoxControl1);
            this.groupControl1.Controls.Add(this.GroupCB);
            this.groupControl1.Controls.Add(this.SelectAllBT);
            this.groupControl1.Location = new System.Drawing.Point(8, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(168, 232);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "篩選方式";
            // 
            // DisableAllBT
            // 
            this.DisableAllBT.Location = new System.Drawing.Point(88, 200);
            this.DisableAllBT.Name = "DisableAllBT";
            this.DisableAllBT.Size = new System.Drawing.Size(64, 23);
            this.DisableAllBT.TabIndex = 35;
            this.DisableAllBT.Text = "Disable All";
            this.DisableAllBT.Click += new System.EventHandler(this.DisableAllBT_Click);
            // 
            // GroupVarCB
            // 
            this.GroupVarCB.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                | AnchorStyles.Right)));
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
            this.GroupVarCB.Location = new System.Drawing.Point(16, 64);
            this.GroupVarCB.Name = "GroupVarCB";
            this.GroupVarCB.Project = null;
            this.GroupVarCB.Size = new System.Drawing.Size(136, 21);
            this.GroupVarCB.TabIndex = 34;
            this.GroupVarCB.ChoiceChanged += new System.EventHandler(this.GroupVarCB_ChoiceChanged);
            // 
            // checkedListBoxControl1
            // 
            this.checkedListBoxControl1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.checkedListBoxControl1.CheckOnClick = true;
            this.checkedListBoxControl1.Location = new System.Drawing.Point(16, 64);
            this.checkedListBoxControl1.Name = "checkedListBoxControl1";
            this.checkedListBoxControl1.Size = new System.Drawing.Size(136, 128);
            this.checkedListBoxControl1.TabIndex = 34;
            this.checkedListBoxControl1.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.checkedListBoxControl1_ItemCheck);
            // 
            // GroupCB
            // 
            this.GroupCB.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.GroupCB.Location = new System.Drawing.Point(16, 32);
            this.GroupCB.Name = "GroupCB";
            this.GroupCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GroupCB.Properties.Items.AddRange(new object[] {
            "群組",
            "變數"});
            this.GroupCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.GroupCB.Size = new System.Drawing.Size(136, 20);
            this.GroupCB.TabIndex = 33;
            this.GroupCB.SelectedValueChanged += new System.EventHandler(this.GroupCB_SelectedValueChanged);
            // 
            // SelectAllBT
            // 
            this.SelectAllBT.Location = new System.Drawing.Point(16, 200);
            this.SelectAllBT.Name = "SelectAllBT";
            this.SelectAllBT.Size = new System.Drawing.Size(64, 23);
            this.SelectAllBT.TabIndex = 2;
            this.SelectAllBT.Text = "Select All";
            this.SelectAllBT.Click += new System.EventHandler(this.SelectAllBT_Click);
            // 
            // View_AlarmFilter
            // 
            this.Controls.Add(this.groupControl1);
            this.Name = "View_AlarmFilter";
            this.Size = new System.Drawing.Size(184, 256);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupCB.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#region ILayoutPanel 成員函數

        /// <summary>
        /// BaseComponent 物件來源
        /// </summary>
        public BaseComponent Component
        {
            get { return _Component; }
        }

        /// <summary>
        /// 請求裝入指定物件的資料
        /// </summary>
        /// <param name="source">物件來源</param>		
        public void DataSource(Project.IProject project, BaseComponent source, Design.IDesignSurface ds)
        {
            _ds = ds;
            // Only stores the component and design surface; the controls are not refreshed until
            // UpdateData is called.
            if (!object.ReferenceEquals(_Component, source))
            {
                _Component = source;
            }
        }

        /// <summary>
        /// 請求重新讀取所有資料
        /// </summary>
        public void UpdateData()
        {
            // Clearing the field makes every change handler return early while the controls are
            // reloaded, so loading neither writes values back nor sets ProjectSaved to false; the
            // field is restored afterwards.
            BaseComponent source = _Component;
            _Component = null;
            UpdateData(source);
            _Component = source;
        }

        #endregion

        #region IAttributePanel Member

        public Design.IDesignSurface ds
        {
            get { return _ds; }
        }
        #endregion

        #region IView Member
        /// <summary>
        /// 更新 UI 物件資料
        /// </summary>
        /// <param name="source"></param>
        private void UpdateData(BaseComponent source)
        {
            if (source == null) return;

            //依設計要求取回正確的物件資料
            SF_AlarmView sfo = source as SF_AlarmView;

            // Setting the index raises SelectedValueChanged, which switches visibility and group
            // box height to match the stored mode.
            GroupCB.SelectedIndex = sfo.PropViewContent.GroupFilter;
            SetFilterCroupElement(sfo.PropViewContent.GroupConstant);
            GroupVarCB.Project = Service.ProjectService.Projects.CurrentProject;
            GroupVarCB.ChoiceVarId = sfo.PropViewContent.GroupTag;
        }
        /// <summary>
        /// Fills the list with the first label followed by GroupName1 to GroupName31, all
        /// unchecked; item i stands for bit i of GroupConstant.
        /// </summary>
        private void SetGroupValue(string NotTriageGroup, string GroupName)
        {
            checkedListBoxControl1.Items.Clear();
            checkedListBoxControl1.Items.Add(NotTriageGroup, false);
            for (int iElement = 1; iElement <= GroupCount; iElement++)
                checkedListBoxControl1.Items.Add(GroupName + iElement.ToString(), false);
        }
        /// <summary>
        /// Checks item i when bit i of Value is set: the binary string is read from its last
        /// (lowest) digit backwards, and items past the string's length are unchecked. Example: 5
        /// gives "101", so items 0 and 2 are checked and items 1 and 3 to 31 are cleared.
        /// </summary>
        private void SetFilterCroupElement(uint Value)
        {
            string Result = Convert.ToString(Value, 2);
            int iIndex = Result.Length - 1;
            for (int iElement = 1; iElement <= GroupCount + 1; iElement++)
            {
                if (iIndex >= 0)
                {
                    if (Result[iIndex] == '0')
                        checkedListBoxControl1.SetItemChecked(iElement - 1, false);
                    else
                        checkedListBoxControl1.SetItemChecked(iElement - 1, true);
                    iIndex--;
                }
                else
                    checkedListBoxControl1.SetItemChecked(iElement - 1, false);
            }
        }
        /// <summary>
        /// Filter type 0 shows the checked list and both buttons; any other value shows only the
        /// variable picker in the same place.
        /// </summary>
        private void SetFilterElement(int FilterType)
        {
            if (FilterType == 0)
            {
                checkedListBoxControl1.Visible = SelectAllBT.Visible = DisableAllBT.Visible = true;
                GroupVarCB.Visible = false;
            }
            else
            {
                checkedListBoxControl1.Visible = SelectAllBT.Visible = DisableAllBT.Visible = false;
                GroupVarCB.Visible = true;
            }
        }
        /// <summary>
        /// 232 leaves room for the list and for the buttons at y 200; 96 fits only the mode combo
        /// and the variable picker.
        /// </summary>
        private void SetGroupBoxHeight(int FilterType)
        {
            if (FilterType == 0)
                groupControl1.Height = 232;
            else
                groupControl1.Height = 96;
        }
        /// <summary>
        /// Builds the binary string from the last item down to item 0, so item 0 becomes the lowest
        /// bit. Example: with 32 items and only items 0 and 2 checked, the string ends in "101" and
        /// the result is 5.
        /// </summary>
        private uint ChangeGroupToUint()
        {
            string Result = null;
            for (int iIndex = checkedListBoxControl1.ItemCount - 1; iIndex >= 0; iIndex--)
            {
                if (checkedListBoxControl1.GetItemChecked(iIndex) == true)
                    Result += "1";
                else
                    Result += "0";
            }
            return Convert.ToUInt32(Result, 2);
        }
        /// <summary>
        /// Replaces each item text with the resource named ShowText plus its index (for "Format":
        /// Format0, Format1) and then restores the saved selection, so relabelling keeps the chosen
        /// mode.
        /// </summary>
        private void SetComboBoxValue(System.Resources.ResourceManager manager
            , DevExpress.XtraEditors.ComboBoxEdit edit, string ShowText)
        {
            int index = edit.SelectedIndex;
            for (int iElement = 0; iElement < edit.Properties.Items.Count; iElement++)
            {
                string Value = ShowText + iElement.ToString();
                edit.Properties.Items[iElement] = manager.GetString(Value);
            }
            edit.SelectedIndex = index;
        }
        #endregion

        #region IRedrawAllContent Member
        private void GroupCB_SelectedValueChanged(object sender, EventArgs e)
        {
            // Layout follows the selection even when no component is bound, which is how
            // UpdateData gets the right layout while the field is null.
            SetFilterElement(GroupCB.SelectedIndex);
            SetGroupBoxHeight(GroupCB.SelectedIndex);
            if (_Component == null) return;
            SF_AlarmView aview = _Component as SF_AlarmView;
            aview.PropViewContent.GroupFilter = (int)GroupCB.SelectedIndex;

            // Flags the open project as unsaved after a stored value changes.
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
        private void checkedListBoxControl1_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (_Component == null) return;
            SF_AlarmView aview = _Component as SF_AlarmView;
            // Recomputes the whole mask from every item rather than toggling a single bit.
            aview.PropViewContent.GroupConstant = ChangeGroupToUint();

            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
        private void SelectAllBT_Click(object sender, EventArgs e)
        {
            // Covers all 32 items built by SetGroupValue.
            for (int iValue = 0; iValue < 32; iValue++)
                checkedListBoxControl1.SetItemChecked(iValue, true);
        }
        private void DisableAllBT_Click(object sender, EventArgs e)
        {
            for (int iValue = 0; iValue < 32; iValue++)
                checkedListBoxControl1.SetItemChecked(iValue, false);
        }
        private void GroupVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null) return;
            SF_AlarmView aview = _Component as SF_AlarmView;
            // Stores the chosen variable's Guid as GroupTag.
            aview.PropViewContent.GroupTag = GroupVarCB.ChoiceVarId;

            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
        public void RedrawAllContent()
        {
            Service.IPropertyService PropertyService = (Service.IPropertyService)Service.ServiceManager.GetService("PropertyService");
            // The resource base name is ResourceSpace followed by the workbench UI language, so
            // each language has its own resource set in this assembly.
            string RcString = ResourceSpace + Service.ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager manager
                = new System.Resources.ResourceManager(RcString, GetType().Assembly);

            this.groupControl1.Text = manager.GetString("FilterFormat"); ;
            this.SelectAllBT.Text = manager.GetString("SelectAll");
            this.DisableAllBT.Text = manager.GetString("DisableAll");
            // Rebuilding the list clears every check mark, so UpdateData has to run after this to
            // restore the stored mask.
            SetGroupValue(manager.GetString("NotTriageGroup"), manager.GetString("Group"));
            SetComboBoxValue(manager, GroupCB, "Format");

        }
        #endregion
    }
}
