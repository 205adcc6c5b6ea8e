/*
 * Shows a project's variables in an editable DevExpress grid and writes edits back to the
 * project's VariableManager. Setting Project detaches handlers from the previous project's
 * connection and variable managers, attaches them to the new project's managers, and reloads every
 * variable into a private DataTable keyed by the variable ID string. Each row also carries the
 * Variable object itself in its Object column. Manager events add, refresh or re-point rows. Grid
 * events fill combo lists before an editor opens, check names, copy each changed cell into the
 * Variable and commit it, and add the new-item row to the manager once it is validated. The grid
 * layout is saved into a static stream on dispose and restored when the next instance builds its
 * data set.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;

using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// User control hosting one grid whose rows live in _viewTable. The Connect, DataType and Cycle
    /// editors get their items only when ShowingEditor runs for a focused existing row.
    /// </summary>
    public class VariableView : DevExpress.XtraEditors.XtraUserControl
    {
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnConnect;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnType;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnAddress;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnLength;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnCycle;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnComment;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNameEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riConnectEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riTypeEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riAddressEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riLengthEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riCycleEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riCommentEditor;
		private DevExpress.XtraGrid.Columns.GridColumn ColumnSet;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit riSettingEditor;
		/// <summary>
		/// Read-only, unfocusable picture column bound to the Valid field. SetRowData fills that
		/// field from ValidVariable, and RemoveConnection clears it.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn ColumnValid;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riValidEditor;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Static, so one layout buffer is shared by every VariableView. Dispose writes the grid
        /// layout here, and InitDataSet of a later instance restores it. The stream stays null
        /// until the first instance is disposed, so no layout is restored before then.
        /// </summary>
        private static MemoryStream _layoutStream;

        private IProject _project;
        private ConnectManager _connectManager;
        private VariableManager _variableManager;
        /// <summary>
        /// _viewDataSet owns _viewTable, which is the grid's data source; rows can be looked up by
        /// the variable ID string through the table's primary key.
        /// </summary>
        private DataSet _viewDataSet;
        private DataTable _viewTable;

        /// <summary>
        /// Set by UpdateLock and cleared by UpdateUnlock around bulk row loads in LoadData and
        /// _variableManager_InsertVariable; IsLock reports it.
        /// </summary>
        private bool _viewUpdate;

        /// <summary>
        /// Placeholder connections for the Connect column: _intrnalConnect for variables whose
        /// ConnectID is Guid.Empty, _unknownConnect for variables whose connection cannot be found.
        /// Both carry Guid.Empty as ConnectID, so choosing either one in the editor writes
        /// Guid.Empty back into the variable.
        /// </summary>
        private Connection _intrnalConnect;
        private Connection _unknownConnect;

        public VariableView()
        {
            // InitializeComponent must run first, because InitDataSet binds gridControl1 and
            // restores gridView1's layout, and both are created there.
            InitializeComponent();

            this.InitDataSet();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Runs only on explicit disposal. Handlers are detached from the project and its
            // managers so their events stop reaching this control, and the current grid layout is
            // written to the shared stream for the next instance.
            if( disposing )
            {
                this.UnregisterEvent();

                if (_layoutStream == null)
                {
                    // Created by the first instance that is disposed.
                    _layoutStream = new MemoryStream();
                }
                // The stream is rewound before each save and each restore, so the layout is read
                // from and written to the start of the same buffer. Before a save it is also
                // truncated, so a shorter layout leaves none of the old bytes behind.
                _layoutStream.Position = 0;
                _layoutStream.SetLength(0);
                this.gridView1.SaveLayoutToStream(_layoutStream);
                if(components != null)
                {
                    components.Dispose();
                }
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Vallera.DalmeRio.Project.F7000.VariableView));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColumnValid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riValidEditor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riNameEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ColumnConnect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riConnectEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riTypeEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ColumnAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riAddressEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ColumnLength = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riLengthEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ColumnCycle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riCycleEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ColumnComment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riCommentEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ColumnSet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riSettingEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riValidEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riNameEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riConnectEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTypeEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riAddressEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riLengthEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riCycleEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riCommentEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riSettingEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riNameEditor,
            this.riConnectEditor,
            this.riTypeEditor,
            this.riAddressEditor,
            this.riLengthEditor,
            this.riCycleEditor,
            this.riCommentEditor,
			this.riSettingEditor,
			this.riValidEditor});
            this.gridControl1.Size = new System.Drawing.Size(696, 520);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColumnValid,
            this.ColumnName,
            this.ColumnConnect,
            this.ColumnType,
            this.ColumnAddress,
            this.ColumnLength,
            this.ColumnCycle,
            this.ColumnComment,
			this.ColumnSet});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.GroupFormat = "{0}:  {1}";
            this.gridView1.Name = "gridView1";
            this.gridView1.NewItemRowText = "New Variable";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowMRUFilterList = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Plus;
            this.gridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowGroupedColumns = true;
            this.gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.gridView1.ShownEditor += new System.EventHandler(this.gridView1_ShownEditor);
            this.gridView1.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridView1_FocusedColumnChanged);
            this.gridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView1_InitNewRow);
            this.gridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView1_ShowingEditor);
            this.gridView1.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanging);
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridView1_RowUpdated);
            this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridView1_ValidateRow);
            this.gridView1.HiddenEditor += new System.EventHandler(this.gridView1_HiddenEditor);
            this.gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
			// 
			// ColumnValid
			// 
			this.ColumnValid.ColumnEdit = this.riValidEditor;
			this.ColumnValid.FieldName = "Valid";
			this.ColumnValid.Name = "ColumnValid";
			this.ColumnValid.OptionsColumn.AllowEdit = false;
			this.ColumnValid.OptionsColumn.AllowFocus = false;
			this.ColumnValid.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.ColumnValid.OptionsColumn.FixedWidth = true;
			this.ColumnValid.OptionsColumn.ShowCaption = false;
			this.ColumnValid.Visible = true;
			this.ColumnValid.VisibleIndex = 0;
			this.ColumnValid.Width = 32;
			// 
			// riValidEditor
			// 
			this.riValidEditor.AutoHeight = false;
			this.riValidEditor.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
			this.riValidEditor.Name = "riValidEditor";
			this.riValidEditor.PictureChecked = ((System.Drawing.Image)(resources.GetObject("riValidEditor.PictureChecked")));
			this.riValidEditor.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("riValidEditor.PictureUnchecked")));
			this.riValidEditor.ReadOnly = true;
			// 
			// ColumnName
			// 
			this.ColumnName.Caption = "Name";
			this.ColumnName.ColumnEdit = this.riNameEditor;
			this.ColumnName.FieldName = "Name";
			this.ColumnName.Name = "ColumnName";
			this.ColumnName.OptionsFilter.AllowFilter = false;
			this.ColumnName.Visible = true;
			this.ColumnName.VisibleIndex = 1;
			this.ColumnName.Width = 117;
			// 
			// riNameEditor
			// 
			this.riNameEditor.AutoHeight = false;
			this.riNameEditor.Name = "riNameEditor";
			this.riNameEditor.ValidateOnEnterKey = true;
			this.riNameEditor.Leave += new System.EventHandler(this.riNameEditor_Leave);
			this.riNameEditor.Validating += new System.ComponentModel.CancelEventHandler(this.riNameEditor_Validating);
			// 
			// ColumnConnect
			// 
			this.ColumnConnect.Caption = "Connection";
			this.ColumnConnect.ColumnEdit = this.riConnectEditor;
			this.ColumnConnect.FieldName = "Connect";
			this.ColumnConnect.Name = "ColumnConnect";
			this.ColumnConnect.OptionsFilter.AllowFilter = false;
			this.ColumnConnect.Visible = true;
			this.ColumnConnect.VisibleIndex = 2;
			this.ColumnConnect.Width = 82;
			// 
			// riConnectEditor
			// 
			this.riConnectEditor.AutoHeight = false;
			this.riConnectEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.riConnectEditor.Name = "riConnectEditor";
			this.riConnectEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.riConnectEditor.ValidateOnEnterKey = true;
			this.riConnectEditor.Leave += new System.EventHandler(this.riConnectEditor_Leave);
			// 
			// ColumnType
			// 
			this.ColumnType.Caption = "DataType";
			this.ColumnType.ColumnEdit = this.riTypeEditor;
			this.ColumnType.FieldName = "DataType";
			this.ColumnType.Name = "ColumnType";
			this.ColumnType.OptionsFilter.AllowFilter = false;
			this.ColumnType.Visible = true;
			this.ColumnType.VisibleIndex = 3;
			this.ColumnType.Width = 67;
			// 
			// riTypeEditor
			// 
			this.riTypeEditor.AutoHeight = false;
			this.riTypeEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.riTypeEditor.Name = "riTypeEditor";
			this.riTypeEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.riTypeEditor.ValidateOnEnterKey = true;
			this.riTypeEditor.Leave += new System.EventHandler(this.riTypeEditor_Leave);
			// 
			// ColumnAddress
			// 
			this.ColumnAddress.Caption = "Address";
			this.ColumnAddress.ColumnEdit = this.riAddressEditor;
			this.ColumnAddress.FieldName = "Address";
			this.ColumnAddress.Name = "ColumnAddress";
			this.ColumnAddress.OptionsFilter.AllowFilter = false;
			this.ColumnAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.ColumnAddress.Visible = true;
			this.ColumnAddress.VisibleIndex = 4;
			this.ColumnAddress.Width = 79;
			// 
			// riAddressEditor
			// 
			this.riAddressEditor.AutoHeight = false;
			this.riAddressEditor.Name = "riAddressEditor";
			this.riAddressEditor.ValidateOnEnterKey = true;
			this.riAddressEditor.Leave += new System.EventHandler(this.riAddressEditor_Leave);
			// 
			// ColumnLength
			// 
			this.ColumnLength.Caption = "Length";
			this.ColumnLength.ColumnEdit = this.riLengthEditor;
			this.ColumnLength.FieldName = "Length";
			this.ColumnLength.Name = "ColumnLength";
			this.ColumnLength.OptionsFilter.AllowFilter = false;
			this.ColumnLength.Visible = true;
			this.ColumnLength.VisibleIndex = 5;
			this.ColumnLength.Width = 58;
			// 
			// riLengthEditor
			// 
			this.riLengthEditor.AutoHeight = false;
			this.riLengthEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.riLengthEditor.Mask.EditMask = "d";
			this.riLengthEditor.MaxValue = new decimal(new int[] {
            4095,
            0,
            0,
            0});
			this.riLengthEditor.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.riLengthEditor.Name = "riLengthEditor";
			this.riLengthEditor.ValidateOnEnterKey = true;
			this.riLengthEditor.Leave += new System.EventHandler(this.riLengthEditor_Leave);
			// 
			// ColumnCycle
			// 
			this.ColumnCycle.Caption = "Cycle Time";
			this.ColumnCycle.ColumnEdit = this.riCycleEditor;
			this.ColumnCycle.FieldName = "Cycle";
			this.ColumnCycle.Name = "ColumnCycle";
			this.ColumnCycle.OptionsFilter.AllowFilter = false;
			this.ColumnCycle.Visible = true;
			this.ColumnCycle.VisibleIndex = 6;
			this.ColumnCycle.Width = 70;
			// 
			// riCycleEditor
			// 
			this.riCycleEditor.AutoHeight = false;
			this.riCycleEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.riCycleEditor.Name = "riCycleEditor";
			this.riCycleEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.riCycleEditor.ValidateOnEnterKey = true;
			this.riCycleEditor.Leave += new System.EventHandler(this.riCycleEditor_Leave);
			// 
			// ColumnComment
			// 
			this.ColumnComment.Caption = "Comment";
			this.ColumnComment.ColumnEdit = this.riCommentEditor;
			this.ColumnComment.FieldName = "Comment";
			this.ColumnComment.Name = "ColumnComment";
			this.ColumnComment.OptionsFilter.AllowFilter = false;
			this.ColumnComment.Visible = true;
			this.ColumnComment.VisibleIndex = 7;
			this.ColumnComment.Width = 170;
			// 
			// riCommentEditor
			// 
			this.riCommentEditor.AutoHeight = false;
			this.riCommentEditor.Name = "riCommentEditor";
			this.riCommentEditor.ValidateOnEnterKey = true;
			this.riCommentEditor.Leave += new System.EventHandler(this.riCommentEditor_Leave);
			// 
			// ColumnSet
			// 
			this.ColumnSet.Caption = "進階";
			this.ColumnSet.ColumnEdit = this.riSettingEditor;
			this.ColumnSet.Name = "ColumnSet";
			this.ColumnSet.OptionsColumn.FixedWidth = true;
			this.ColumnSet.Width = 50;
			// 
			// riSettingEditor
			// 
			this.riSettingEditor.AutoHeight = false;
			this.riSettingEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.riSettingEditor.Name = "riSettingEditor";
			this.riSettingEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.riSettingEditor.ValidateOnEnterKey = true;
			// 
			// VariableView
			// 
			this.Controls.Add(this.gridControl1);
			this.Name = "VariableView";
			this.Size = new System.Drawing.Size(696, 520);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riValidEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riNameEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riConnectEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riTypeEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riAddressEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riLengthEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riCycleEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riCommentEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.riSettingEditor)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region private methods

		/// <summary>
		/// 取得或設定目前所開啟的專案。
		/// </summary>
		public IProject Project
		{
			get
			{
				return _project;
			}
			set
			{
				// Assigning the same project again does nothing, so the grid is not reloaded and
				// handlers are not attached twice.
				if (_project == value)
				{
					return;
				}

                // Handlers must be removed before _project is replaced, because UnregisterEvent
                // detaches from the project and managers currently held; RegisterEvent then looks
                // up the new project's managers. For a null project no managers are fetched, and
                // LoadData only clears the rows.
                this.UnregisterEvent();
                _project = value;
                this.RegisterEvent();
				
				this.LoadData();
			}
		}

		private void UpdateLock()
		{
			_viewUpdate = true;
		}

		private void UpdateUnlock()
		{
			_viewUpdate = false;
		}

		private bool IsLock()
		{
			return _viewUpdate;
		}

        /// <summary>
        /// 初始化 DataSet。
        /// </summary>
        private void InitDataSet()
        {
            // Disposes any earlier data set, so re-initialising starts from a new, empty table.
            if (_viewDataSet != null)
            {
                _viewDataSet.Dispose();
                _viewDataSet = null;
            }

            _intrnalConnect = new Connection();
            _intrnalConnect.ConnectID = Guid.Empty;
            _intrnalConnect.Name = "(Internal HMI)";

            _unknownConnect = new Connection();
            _unknownConnect.ConnectID = Guid.Empty;
            _unknownConnect.Name = "(Unknown)";

            _viewDataSet = new DataSet("VariableView");
            _viewDataSet.Tables.Add("VariableTable");

            // Column names must match each grid column's FieldName (Valid, Name, Connect,
            // DataType, Address, Length, Cycle, Comment). Object and ID have no grid column; they
            // hold the Variable itself and its ID string.
            _viewTable = _viewDataSet.Tables["VariableTable"];
            _viewTable.Columns.Add("Valid", typeof(bool));
            _viewTable.Columns.Add("Object", typeof(Variable));
            _viewTable.Columns.Add("ID", typeof(string));
            _viewTable.Columns.Add("Name", typeof(string));
            _viewTable.Columns.Add("Connect", typeof(Connection));
            _viewTable.Columns.Add("DataType", typeof(string));
            _viewTable.Columns.Add("Address", typeof(string));
            _viewTable.Columns.Add("Length", typeof(int));
            _viewTable.Columns.Add("Cycle", typeof(CycleData));
            _viewTable.Columns.Add("Comment", typeof(string));

            // Keying on ID lets _variableManager_UpdateVariable call Rows.Find with the ID string,
            // and the table rejects a second row with the same ID.
            _viewTable.PrimaryKey = new DataColumn[] { _viewTable.Columns["ID"] };

            gridControl1.DataSource = _viewDataSet;
            gridControl1.DataMember = "VariableTable";

            // Restores the layout saved by an earlier disposed instance. The stream is rewound
            // first because writing the layout left its position at the end of the data.
            if (_layoutStream != null)
            {
                _layoutStream.Position = 0;
                this.gridView1.RestoreLayoutFromStream(_layoutStream);
            }
        }

        private void UnregisterEvent()
        {
            // Each part is null-checked because this can run without a project, both from the
            // Project setter and from Dispose. The managers are set to null, so a later call skips
            // them.
            if (_project != null)
            {
                _project.Closed -= new EventHandler(_project_Closed);
            }

            if (_connectManager != null)
            {
                _connectManager.InsertConnection -= new ConnectChangedEventHandler(_connectManager_InsertConnection);
                _connectManager.RemoveConnection -= new ConnectChangedEventHandler(_connectManager_RemoveConnection);
                _connectManager.UpdateConnection -= new ConnectChangedEventHandler(_connectManager_UpdateConnection);
                _connectManager = null;
            }

            if (_variableManager != null)
            {
                _variableManager.InsertVariable -= new VariableChangedEventHandler(_variableManager_InsertVariable);
                _variableManager.RemoveVariable -= new VariableChangedEventHandler(_variableManager_RemoveVariable);
                _variableManager.UpdateVariable -= new VariableChangedEventHandler(_variableManager_UpdateVariable);
                _variableManager = null;
            }
        }

        private void RegisterEvent()
        {
            if (_project != null)
            {
                // Managers are fetched by name and cast. The handlers below use both of them for
                // any non-null project.
                _connectManager = (ConnectManager)_project.GetManager("ConnectManager");
                _variableManager = (VariableManager)_project.GetManager("VariableManager");

                _project.Closed += new EventHandler(_project_Closed);

                _connectManager.InsertConnection += new ConnectChangedEventHandler(_connectManager_InsertConnection);
                _connectManager.RemoveConnection += new ConnectChangedEventHandler(_connectManager_RemoveConnection);
                _connectManager.UpdateConnection += new ConnectChangedEventHandler(_connectManager_UpdateConnection);

                _variableManager.InsertVariable += new VariableChangedEventHandler(_variableManager_InsertVariable);
                _variableManager.RemoveVariable += new VariableChangedEventHandler(_variableManager_RemoveVariable);
                _variableManager.UpdateVariable += new VariableChangedEventHandler(_variableManager_UpdateVariable);
            }
        }

        /// <summary>
        /// 載入資料。
        /// </summary>
        private void LoadData()
        {
            // With no project the table is only emptied; otherwise every row is rebuilt from the
            // manager's current variable list.
            if (_project == null)
            {
                _viewTable.Rows.Clear();
                return;
            }

            Variable[] varList = _variableManager.GetVariables();

            this.UpdateLock();

            // BeginDataUpdate and EndDataUpdate make the grid treat the whole clear-and-refill as
            // one change instead of one change per row.
            gridView1.BeginDataUpdate();
            _viewTable.Rows.Clear();
            foreach (Variable var in varList)
            {
                DataRow row = _viewTable.NewRow();
                SetRowData(row, var);
                _viewTable.Rows.Add(row);
            }
            gridView1.EndDataUpdate();

            this.UpdateUnlock();
        }

        private bool ValidVariable(Variable var)
        {
            Connection connect = null;
            IController dev = null;
            // A variable is valid when its controller can turn RegisterString, Type and Length
            // into a PLC address. Internal variables use the project's HMI device as their
            // controller. Other variables need a connection that can still be found; otherwise the
            // result is false without asking any controller.
            if (!var.IsInternal)
            {
                connect = _connectManager.GetConnection(var.ConnectID);
                if (connect == null)
                {
                    return false;
                }

                dev = ControllerManager.Controller.GetController(connect.PLC_ID);
            }
            else
            {
                dev = ControllerManager.Controller.GetController(_project.HmiDevice.ID);
            }

            PlcAddress plcAddr = PlcAddress.Empty;
            if (dev.ConvertToPlcAddress(var.RegisterString, var.Type, var.Length, ref plcAddr))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies a Variable into a row and derives the display values: the Valid flag, the
        /// connection object or a placeholder, the upper-case DataTypes name, and the CycleData
        /// object looked up from CycleID.
        /// </summary>
        private void SetRowData(DataRow row, Variable var)
        {
            Connection connect = null;
            CycleData cycle = null;

            connect = _connectManager.GetConnection(var.ConnectID);
            cycle = _variableManager.GetCycleData(var.CycleID);

            row["Valid"] = ValidVariable(var);
            row["Object"] = var;
            row["ID"] = var.ID.ToString();
            row["Name"] = var.Name;

            // Example: a ConnectID equal to Guid.Empty shows "(Internal HMI)". A non-empty ID with
            // no matching connection, for instance after that connection was removed, shows
            // "(Unknown)".
            if (var.ConnectID == Guid.Empty)
            {
                row["Connect"] = _intrnalConnect;
            }
            else if (connect != null)
            {
                row["Connect"] = connect;
            }
            else
            {
                row["Connect"] = _unknownConnect;
            }

            // The type integer becomes its DataTypes member name in upper case. This is the form
            // the DataType editor lists, and CellValueChanged parses it back with a
            // case-insensitive Enum.Parse.
            row["DataType"] = Enum.GetName(typeof(DataTypes), var.Type).ToUpper();
            row["Address"] = var.RegisterString;
            row["Length"] = var.Length;
            row["Cycle"] = cycle;
            row["Comment"] = var.Comment;
        }

        #endregion
        #region Connection Event Handler
        /// <summary>
        /// 插入連線事件。
        /// </summary>
        /// <param name="sender">事件觸發源。</param>
        /// <param name="list">連線 ID 清單。</param>
        private void _connectManager_InsertConnection(object sender, Guid[] list)
        {
        }
        
        /// <summary>
        /// 移除連線事件。
        /// </summary>
        /// <param name="sender">事件觸發源。</param>
        /// <param name="list">連線 ID 清單。</param>
        private void _connectManager_RemoveConnection(object sender, Guid[] list)
        {
            // Rows are not removed. Every row whose connection ID appears in the list is pointed
            // at the Unknown placeholder and marked invalid, while the Variable's own ConnectID is
            // left as it was.
            if (_viewTable == null)
            {
                return;
            }

            foreach (DataRow row in _viewTable.Rows)
            {
                foreach (Guid id in list)
                {
                    Connection connect = (Connection)row["Connect"];

                    if (connect.ConnectID == id)
                    {
                        row["Connect"] = _unknownConnect;
                        row["Valid"] = false;
                    }
                }
            }
        }
        
        /// <summary>
        /// 更新連線事件。
        /// </summary>
        /// <param name="sender">事件觸發源。</param>
        /// <param name="list">連線 ID 清單。</param>
        private void _connectManager_UpdateConnection(object sender, Guid[] list)
        {
            if (_viewTable == null)
            {
                return;
            }

            // Only redraws the grid from the existing rows, which hold the Connection objects
            // themselves. Valid flags are not recomputed here.
            this.gridView1.RefreshData();
        }

        #endregion
        #region Variable Event Handler
        /// <summary>
        /// 插入變數事件。
        /// </summary>
        /// <param name="sender">事件觸發源。</param>
        /// <param name="list">變數 ID 清單。</param>
        private void _variableManager_InsertVariable(object sender, Guid[] list)
        {
            Variable var = null;

            // Appends one row per inserted ID under the update lock, building each row from the
            // Variable the manager returns for that ID.
            this.UpdateLock();
            this.gridView1.BeginDataUpdate();
            foreach (Guid id in list)
            {
                var = _variableManager.GetVariable(id);

                DataRow row = _viewTable.NewRow();
                this.SetRowData(row, var);
                _viewTable.Rows.Add(row);
            }
            this.gridView1.EndDataUpdate();
            this.UpdateUnlock();
        }

        /// <summary>
        /// 移除變數事件。
        /// </summary>
        /// <param name="sender">事件觸發源。</param>
        /// <param name="list">變數 ID 清單。</param>
        private void _variableManager_RemoveVariable(object sender, Guid[] list)
        {
        }

        /// <summary>
        /// 更新變數事件。
        /// </summary>
        /// <param name="sender">事件觸發源。</param>
        /// <param name="list">變數 ID 清單。</param>
        private void _variableManager_UpdateVariable(object sender, Guid[] list)
        {
            this.gridView1.BeginDataUpdate();
            foreach (Guid id in list)
            {
                // Find uses the primary key, so the ID string must be formatted the same way
                // SetRowData stored it. IDs with no matching row are skipped.
                DataRow row = _viewTable.Rows.Find(id.ToString());

                if (row != null)
                {
                    Variable var = _variableManager.GetVariable(id);
                    this.SetRowData(row, var);
                }
            }
            this.gridView1.EndDataUpdate();
        }

        #endregion
        #region Project Event Handler
        /// <summary>
        /// Project 關閉事件。
        /// </summary>
        /// <param name="sender">觸發事件的物件。</param>
        /// <param name="e">事件參數。</param>
        private void _project_Closed(object sender, EventArgs e)
        {
        }
        #endregion
        #region GridControl Event Handler
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
        }

        private void gridView1_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
        }

        private void gridView1_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // Only the Name column of an existing row is checked. NameExist receives the new text
            // and the row's own variable ID, and a true result blocks the edit with an error
            // message. The other cases accept any value.
            DataRow dataRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (gridView1.IsNewItemRow(gridView1.FocusedRowHandle))
            { 
                return;
            }

            Variable var = (Variable)dataRow["Object"];

            GridColumn column = gridView1.FocusedColumn;
            switch (column.FieldName)
            {
                case "Name":
                    if (_variableManager.NameExist((String)e.Value, var.ID))
                    {
                        e.Valid = false;
                        e.ErrorText = "The name has existed!";
                    }
                    break;

                case "Connect":
                    break;

                case "DataType":
                    break;

                case "Length":
                    break;
            }
        }

        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            // No editing is allowed without a project. For existing rows, the Connect, DataType
            // and Cycle lists are rebuilt each time an editor opens, so they match the current
            // connections, the row's current controller and the current cycle data. The new-item
            // row skips this rebuild.
            if (this.Project == null)
            {
                e.Cancel = true;
                return;
            }
            if (gridView1.IsNewItemRow(gridView1.FocusedRowHandle))
            { 
                return;
            }

            DataRow dataRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (dataRow == null)
            {
                return;
            }

            Variable var = (Variable)dataRow["Object"];
            Connection connect = null;
            IController dev = null;

            switch (gridView1.FocusedColumn.FieldName)
            {
                case "Connect":
                    // The internal placeholder comes first, followed by every connection in the
                    // connection table.
                    riConnectEditor.Items.Clear();
                    riConnectEditor.Items.Add(_intrnalConnect);
                    foreach (Connection conn in _connectManager.GetConnectTable().Values)
                    {
                        riConnectEditor.Items.Add(conn);
                    }
                    break;

                case "DataType":
                    riTypeEditor.Items.Clear();

                    // The allowed types depend on the row's controller: the HMI device for
                    // internal variables, otherwise the connection's PLC. If the connection cannot
                    // be found, no controller is used and the list stays empty.
                    if (!var.IsInternal)
                    {
                        connect = _connectManager.GetConnection(var.ConnectID);
                        if (connect != null)
                        {
                            dev = ControllerManager.Controller.GetController(connect.PLC_ID);
                        }
                    }
                    else
                    {
                        dev = ControllerManager.Controller.GetController(_project.HmiDevice.ID);
                    }
                    if (dev != null)
                    {
                        foreach (int value in dev.SupportDataType)
                        {
                            riTypeEditor.Items.Add(Enum.GetName(typeof(DataTypes), value).ToUpper());
                        }
                    }
                    break;

                case "Cycle":
                    riCycleEditor.Items.Clear();

                    foreach (CycleData data in _variableManager.fGetAllCycleData().Values)
                    {
                        riCycleEditor.Items.Add(data);
                    }

                    // Set after filling, so the grid orders the cycle items alphabetically by
                    // their text.
                    riCycleEditor.Sorted = true;
                    break;
            }
        }

        private void gridView1_RowUpdated(object sender, RowObjectEventArgs e)
        {
        }

        private void gridView1_ShownEditor(object sender, EventArgs e)
        {
        }

        private void gridView1_HiddenEditor(object sender, EventArgs e)
        {
        }

        private void gridView1_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
        }

        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Copies the edited cell into the row's Variable object. For existing rows the change
            // is then sent to the manager with Update; new-item rows are committed later by
            // gridView1_ValidateRow.
            DataRow row = gridView1.GetDataRow(e.RowHandle);
            Variable var = (Variable)row["Object"];

            ControllerProxy plc = null;

            switch (e.Column.FieldName)
            {
                case "Name":
                    var.SetName(null, e.Value.ToString());
                    break;

                case "Connect":
                    Connection connect = e.Value as Connection;
                    // Choosing either placeholder sets ConnectID to Guid.Empty, which SetRowData
                    // then shows as the internal connection.
                    var.ConnectID = connect.ConnectID;
                    break;

                case "DataType":
                    // Parses the upper-case name back into its DataTypes value, ignoring case.
                    var.Type = (int)Enum.Parse(typeof(DataTypes), (String)e.Value, true);
                    break;

                case "Address":
                    PlcAddress plcAddr = PlcAddress.Empty;
                    // Picks the controller as ValidVariable does, but by ConnectID instead of
                    // IsInternal. The typed text is stored first. Only when the controller accepts
                    // it are Register, Address and SubAddress filled, and RegisterString is then
                    // replaced by the controller's own formatting of the parsed address. On
                    // failure the other address fields keep their previous values.
                    if (var.ConnectID != Guid.Empty)
                    {
                        connect = _connectManager.GetConnection(var.ConnectID);
                        if (connect != null)
                        {
                            plc = ControllerManager.Controller.GetController(connect.PLC_ID);
                        }
                    }
                    else
                    {
                        plc = ControllerManager.Controller.GetController(_project.HmiDevice.ID);
                    }

                    var.RegisterString = e.Value.ToString();

                    if (plc != null && plc.ConvertToPlcAddress(var.RegisterString, var.Type, var.Length, ref plcAddr))
                    {
                        var.Register = plcAddr.DeviceID;
                        var.Address = plcAddr.Address;
                        var.SubAddress = plcAddr.SubAddress;
                        var.RegisterString = plc.ConvertToString(plcAddr);
                    }
                    break;

                case "Length":
                    var.Length = Convert.ToInt32(e.Value);
                    break;

                case "Cycle":
                    CycleData cycle = e.Value as CycleData;
                    var.CycleID = cycle.Id;
                    break;

                case "Comment":
                    var.Comment = e.Value.ToString();
                    break;
            }

            // Update is skipped for the new-item row, because its variable has not been added to
            // the manager yet.
            if (!gridView1.IsNewItemRow(e.RowHandle))
            {
                _variableManager.Update(var);
            }
        }

        private void gridView1_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {

        }

        private void gridView1_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            if (gridView1.IsNewItemRow(e.RowHandle))
            {
                DataRowView row = (DataRowView)e.Row;
                Variable variable = (Variable)row["Object"];

                // The insert handler is detached around Add, so that if Add raises InsertVariable,
                // no second row is appended for this variable. The row is then refreshed with
                // SetRowData so Valid and the displayed fields match the committed variable.
                _variableManager.InsertVariable -= new VariableChangedEventHandler(_variableManager_InsertVariable);
                _variableManager.Add(variable);
                _variableManager.InsertVariable += new VariableChangedEventHandler(_variableManager_InsertVariable);

                SetRowData(row.Row, variable);
            }
        }

        private void gridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            DataRow row = gridView1.GetDataRow(e.RowHandle);
            // Fills the new-item row with a fresh Variable. It gets a name from GetValidName,
            // ConnectID Guid.Empty (shown as the internal connection), an empty address, Type 1,
            // Length 1 (the length editor's minimum) and CycleID Guid.Empty.
            Variable variable = new Variable();

            variable.SetName(null, _variableManager.GetValidName());
            variable.ConnectID = Guid.Empty;
            variable.RegisterString = "";
            variable.Register = 0;
            variable.Address = 0;
            variable.SubAddress = 0;
            variable.Type = 1;
            variable.Length = 1;
            variable.Comment = "";
            variable.CycleID = Guid.Empty;

            this.SetRowData(row, variable);
        }
        #endregion

        #region Name Repository Event Handler
        private void riNameEditor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void riAddressEditor_Leave(object sender, System.EventArgs e)
        {
        }

        private void riNameEditor_Leave(object sender, EventArgs e)
        {
        }

        private void riLengthEditor_Leave(object sender, EventArgs e)
        {
        }

        private void riConnectEditor_Leave(object sender, EventArgs e)
        {
        }

        private void riTypeEditor_Leave(object sender, EventArgs e)
        {
        }

        private void riCycleEditor_Leave(object sender, EventArgs e)
        {
        }

        private void riCommentEditor_Leave(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
