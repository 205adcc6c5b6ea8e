/*
 * A lookup editor user control for choosing one project variable by its Guid, backed by a
 * VariableFilter whose TagRecord list is the editor's data source. The type-filter properties pass
 * straight through to the filter, and the filter's OnRefresh rebinds the editor whenever the list
 * is rebuilt. The chosen Guid lives in _choiceVarId. ValueUpdate pushes it into the editor with
 * _update set so no ChoiceChanged echoes back. User edits, the Clear menu item and a newly created
 * variable go through EditValueChanged, which stores the Guid and raises ChoiceChanged. The
 * editor's second button opens a New/Edit/Clear menu whose captions are localized each time it
 * opens.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using System.Resources;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;

namespace Vallera.DalmeRio
{
    public class VarComboBox : DevExpress.XtraEditors.XtraUserControl
    {
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// True only while ValueUpdate writes EditValue. It keeps lookUpEdit1_EditValueChanged from
        /// overwriting _choiceVarId or raising ChoiceChanged for a change made in code.
        /// </summary>
        private bool _update = false;

        public event EventHandler ChoiceChanged;

        #region 属性列表

        public Guid ChoiceVarId
        {
            get { return _choiceVarId; }
            // ValueUpdate runs only when the id actually changes. A value set before Project is
            // assigned is stored and shown once the Project setter calls ValueUpdate.
            set
            {
                if (_choiceVarId != value)
                {
                    _choiceVarId = value;
                    ValueUpdate();
                }
            }
        }

        public String ChoiceVarName
        {
            get
            {
                Variable item = this.Variable;
                if (item == null) return "";
                return item.Name;
            }
        }

        /// <summary>
        /// Looks up the variable by id through the manager, so it can return a variable the current
        /// filter flags hide. It returns null while no project is set.
        /// </summary>
        public Variable Variable
        {
            get
            {
                return _filter.GetVariable(_choiceVarId);
            }
        }

        public IProject Project
        {
            get { return _filter.Project; }
            // Changing the project refills the list and rebinds the editor through OnRefresh;
            // ValueUpdate then shows the stored choice.
            set { _filter.Project = value; ValueUpdate(); }
        }

        /// <summary>
        /// These are static, so a popup size the user changes in one VarComboBox carries over to
        /// every other instance. On first opening, the width of 600 overrides the designer's 500.
        /// </summary>
        private static int _dropDownRows = 15;
        private static int _popupWidth = 600;
        #endregion

        #region 私有变量

        private VariableFilter _filter = new VariableFilter();
        private Guid _choiceVarId = Guid.Empty;
        private DataTypes[] _filterType = new DataTypes[0];
        #endregion

        #region 构造函数

        /// <summary>
        /// The filter has no project yet, so List is null here and the editor starts with no data
        /// source until the first OnRefresh.
        /// </summary>
        public VarComboBox()
        {
            InitializeComponent();

            _filter.OnRefresh += new EventHandler(_filter_OnRefresh);
            lookUpEdit1.Properties.DataSource = null;
            lookUpEdit1.Properties.DataSource = _filter.List;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the project goes through the filter's setter, which unhooks the
                // variable manager events.
                _filter.Project = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 设计器代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lookUpEdit1 = new DevExpress.XtraEditors.LookUpEdit();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // lookUpEdit1
            // 
            this.lookUpEdit1.Location = new System.Drawing.Point(0, 0);
            this.lookUpEdit1.Name = "lookUpEdit1";
            this.lookUpEdit1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEdit1.Properties.AutoHeight = false;
            this.lookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.lookUpEdit1.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 40),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Type", "Type", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Connection", "Connection", 40),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("AddressSymbol", "Address", 30),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Length", "Length", 30, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Far),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Comment", "Comment", 40)});
            this.lookUpEdit1.Properties.DisplayMember = "Name";
            this.lookUpEdit1.Properties.DropDownRows = 15;
            this.lookUpEdit1.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            this.lookUpEdit1.Properties.NullText = "";
            this.lookUpEdit1.Properties.PopupWidth = 500;
            this.lookUpEdit1.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            this.lookUpEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookUpEdit1.Properties.ValidateOnEnterKey = true;
            this.lookUpEdit1.Properties.ValueMember = "Id";
            this.lookUpEdit1.Properties.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.lookUpEdit1_Properties_Closed);
            this.lookUpEdit1.Properties.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lookUpEdit1_Properties_QueryPopUp);
            this.lookUpEdit1.Size = new System.Drawing.Size(408, 40);
            this.lookUpEdit1.TabIndex = 0;
            this.lookUpEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lookUpEdit1_KeyDown);
            this.lookUpEdit1.EditValueChanged += new System.EventHandler(this.lookUpEdit1_EditValueChanged);
            this.lookUpEdit1.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lookUpEdit1_ButtonPressed);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Popup += new System.EventHandler(this.popupMenu1_Popup);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "New";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Edit";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Clear";
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3});
            this.barManager1.MaxItemId = 3;
            // 
            // VarComboBox
            // 
            this.Controls.Add(this.lookUpEdit1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "VarComboBox";
            this.Size = new System.Drawing.Size(408, 40);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Copies _choiceVarId into the editor. It does nothing while no project is set.
        /// </summary>
        public void ValueUpdate()
        {
            if (_filter.Project == null) return;
            _update = true;

            if (ChoiceVarId == Guid.Empty)
            {
                lookUpEdit1.EditValue = null;
            }
            else
            {
                lookUpEdit1.EditValue = ChoiceVarId;
                Variable var = _filter.GetVariable(_choiceVarId);
            }

            _update = false;
        }

        #region 属性列表

        /// <summary>
        /// None of these filter properties refreshes the list. Call RefreshList after changing
        /// them.
        /// </summary>
        public bool fArray
        {
            get
            {
                return _filter.FilterArray;
            }
            set
            {
                _filter.FilterArray = value;
            }
        }

        public bool fBool
        {
            get
            {
                return _filter.Bool;
            }
            set
            {
                _filter.Bool = value;
            }
        }

        public bool fByte
        {
            get
            {
                return _filter.Byte;
            }
            set
            {
                _filter.Byte = value;
            }
        }

        public bool fChar
        {
            get
            {
                return _filter.Char;
            }
            set
            {
                _filter.Char = value;
            }
        }

        public bool fWord
        {
            get
            {
                return _filter.Word;
            }
            set
            {
                _filter.Word = value;
            }
        }

        public bool fInt
        {
            get
            {
                return _filter.Int;
            }
            set
            {
                _filter.Int = value;
            }
        }

        public bool fDWord
        {
            get
            {
                return _filter.Dword;
            }
            set
            {
                _filter.Dword = value;
            }
        }

        public bool fLong
        {
            get
            {
                return _filter.Long;
            }
            set
            {
                _filter.Long = value;
            }
        }

        public bool fFloat
        {
            get
            {
                return _filter.Float;
            }
            set
            {
                _filter.Float = value;
            }
        }

        public bool fString
        {
            get
            {
                return _filter.String;
            }
            set
            {
                _filter.String = value;
            }
        }
        #endregion


        /// <summary>
        /// Keeps the lookup editor filling the whole control.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            lookUpEdit1.Size = this.Size;
            base.OnSizeChanged(e);
        }

        private void OnChoiceChanged(EventArgs arg)
        {
            if (ChoiceChanged != null)
                ChoiceChanged(this, arg);
        }

        /// <summary>
        /// A null value or empty text counts as no choice and becomes Guid.Empty. Otherwise
        /// EditValue holds the row's Id, because ValueMember is "Id".
        /// </summary>
        private void lookUpEdit1_EditValueChanged(object sender, EventArgs e)
        {
            if (_update) return;
            if (lookUpEdit1.EditValue == null || lookUpEdit1.Text == "")
            {
                _choiceVarId = Guid.Empty;
            }
            else
                _choiceVarId = (Guid)lookUpEdit1.EditValue;
            OnChoiceChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Applies the remembered size before each popup, and the Closed handler below saves any
        /// resize the user made.
        /// </summary>
        private void lookUpEdit1_Properties_QueryPopUp(object sender, CancelEventArgs e)
        {
            lookUpEdit1.Properties.PopupWidth = _popupWidth;
            lookUpEdit1.Properties.DropDownRows = _dropDownRows;
        }

        private void lookUpEdit1_Properties_Closed(object sender, ClosedEventArgs e)
        {
            _popupWidth = lookUpEdit1.Properties.PopupWidth;
            _dropDownRows = lookUpEdit1.Properties.DropDownRows;
        }

        /// <summary>
        /// Index 0 is the predefined combo button. Index 1, the second button, opens the command
        /// menu at the mouse position.
        /// </summary>
        private void lookUpEdit1_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            int buttonIndex = e.Button.Index;
            switch (buttonIndex)
            {
                case 1:
                    {
                        popupMenu1.ShowPopup(Control.MousePosition);
                        break;
                    }
                default:
                    break;
            }
        }

        private void lookUpEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter validates only while the editor is active, which commits the typed text as a
            // lookup value.
            if (e.KeyCode == Keys.Return && lookUpEdit1.IsEditorActive)
            {
                lookUpEdit1.DoValidate();
            }
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Setting EditValue goes through EditValueChanged, so a new variable becomes the
            // choice and raises ChoiceChanged.
            Variable var = _filter.Command_NewVariable(this);
            if (var != null)
                lookUpEdit1.EditValue = var.ID;
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog's result is ignored here, so the editor's own value stays as it was.
            if (lookUpEdit1.EditValue != null)
            {
                _filter.Command_EditVariable(this, (Guid)lookUpEdit1.EditValue);
            }
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            lookUpEdit1.EditValue = null;
        }

        private void popupMenu1_Popup(object sender, EventArgs e)
        {
            // Captions are reloaded on every popup. Without the resource service, the designer's
            // English captions stay.
            IResourceService resource = (IResourceService)ServiceManager.GetService("ResourceService");
            if (resource != null)
            {
                ResourceManager text = resource.CreateResourceManager("CommonText");
                barButtonItem1.Caption = text.GetString("New");
                barButtonItem2.Caption = text.GetString("Edit");
                barButtonItem3.Caption = text.GetString("Clear");
                text.ReleaseAllResources();
            }
            // Edit is enabled only when a non-empty Guid is selected.
            barButtonItem2.Enabled = lookUpEdit1.EditValue != null && ((Guid)lookUpEdit1.EditValue) != Guid.Empty;
        }

        private void _filter_OnRefresh(object sender, EventArgs e)
        {
            lookUpEdit1.Properties.DataSource = null;
            lookUpEdit1.Properties.DataSource = _filter.List;
        }

        /// <summary>
        /// FilterData already rebinds through OnRefresh when a project is set. The explicit rebind
        /// after it also covers the no-project path, where the list becomes null and no event is
        /// raised.
        /// </summary>
        public void RefreshList()
        {
            _filter.FilterData();
            lookUpEdit1.Properties.DataSource = null;
            lookUpEdit1.Properties.DataSource = _filter.List;
        }
        #endregion
    }
}
