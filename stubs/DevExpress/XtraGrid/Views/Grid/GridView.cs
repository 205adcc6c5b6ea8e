// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.GridView, written from this project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// A table view of the grid's data source, shown by the grid control's DataGridView in
    /// virtual mode. Row handles are positions in the view's sort order (0 = first row shown);
    /// the row for new records has its own handle. Cells are edited by an editor made from the
    /// column's repository item (or a text box), laid over the cell. A changed row is committed
    /// when the focus leaves it: ValidateRow, then EndEdit, then RowUpdated.
    /// </summary>
    public class GridView : BaseView
    {
        private const int NewItemRowHandle = -2147483647;
        private const int InvalidRowHandle = -2147483648;

        private GridColumnCollection _columns;
        private GridColumnSortInfoCollection _sortInfo = new GridColumnSortInfoCollection();
        private GridOptionsBehavior _optionsBehavior = new GridOptionsBehavior();
        private GridOptionsCustomization _optionsCustomization = new GridOptionsCustomization();
        private GridOptionsFilter _optionsFilter = new GridOptionsFilter();
        private GridOptionsMenu _optionsMenu = new GridOptionsMenu();
        private GridOptionsSelection _optionsSelection = new GridOptionsSelection();
        private GridOptionsView _optionsView = new GridOptionsView();
        private string _newItemRowText = "";

        private DataGridView _dgv;
        private IList _list;
        private IBindingList _bindingList;
        private PropertyDescriptorCollection _props;
        private List<int> _order = new List<int>();
        private int _newIndex = -1;
        private bool _adding;
        private object _modifiedItem;
        private int _initCount;
        private int _dataUpdateCount;
        private bool _rebuilding;
        private int _focusedHandle = InvalidRowHandle;
        private GridColumn _focusedColumn;
        private DataGridViewCell _armedCell;
        private Control _editor;
        private GridColumn _editColumn;
        private int _editHandle;
        private ToolTip _errorTip;

        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event InitNewRowEventHandler InitNewRow;
        public event RowObjectEventHandler RowUpdated;
        public event SelectionChangedEventHandler SelectionChanged;
        public event GridMenuEventHandler ShowGridMenu;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event ValidateRowEventHandler ValidateRow;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;

        public GridView()
        {
            _columns = new GridColumnCollection(this);
            _sortInfo.Changed += delegate { RefreshRows(); };
            _optionsBehavior.Changed = OptionsChanged;
            _optionsCustomization.Changed = OptionsChanged;
            _optionsSelection.Changed = OptionsChanged;
            _optionsView.Changed = OptionsChanged;
        }

        #region Properties
        public GridColumnCollection Columns
        {
            get { return _columns; }
        }

        public GridColumnSortInfoCollection SortInfo
        {
            get { return _sortInfo; }
        }

        public GridOptionsBehavior OptionsBehavior
        {
            get { return _optionsBehavior; }
        }

        public GridOptionsCustomization OptionsCustomization
        {
            get { return _optionsCustomization; }
        }

        public GridOptionsFilter OptionsFilter
        {
            get { return _optionsFilter; }
        }

        public GridOptionsMenu OptionsMenu
        {
            get { return _optionsMenu; }
        }

        public GridOptionsSelection OptionsSelection
        {
            get { return _optionsSelection; }
        }

        public GridOptionsView OptionsView
        {
            get { return _optionsView; }
        }

        /// <summary>
        /// These settings are only held, and nothing in this stub reads them. As a result,
        /// filtering, grouping, the focus frame, the paint style and the editor button mode have no
        /// effect here, unlike in DevExpress.
        /// </summary>
        public bool ActiveFilterEnabled { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public string GroupFormat { get; set; }
        public string PaintStyleName { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        /// <summary>Grey hint shown in the empty row for new records.</summary>
        public string NewItemRowText
        {
            get { return _newItemRowText; }
            set
            {
                _newItemRowText = value == null ? "" : value;
                if (_dgv != null)
                    _dgv.Invalidate();
            }
        }

        /// <summary>Number of data rows (the row for new records not counted).</summary>
        public int RowCount
        {
            get { return _order.Count; }
        }

        public int FocusedRowHandle
        {
            get { return _focusedHandle; }
            set
            {
                CloseEditor(true);
                int row = RowOfHandle(value);
                if (_dgv == null || row < 0 || row >= _dgv.RowCount)
                    return;
                int col = _dgv.CurrentCell != null ? _dgv.CurrentCell.ColumnIndex : FirstColumnIndex();
                if (col >= 0)
                    _dgv.CurrentCell = _dgv[col, row];
            }
        }

        public GridColumn FocusedColumn
        {
            get { return _focusedColumn; }
            set
            {
                CloseEditor(true);
                int col = ColumnIndexOf(value);
                if (_dgv == null || col < 0)
                    return;
                int row = _dgv.CurrentCell != null ? _dgv.CurrentCell.RowIndex : (_dgv.RowCount > 0 ? 0 : -1);
                if (row >= 0)
                    _dgv.CurrentCell = _dgv[col, row];
            }
        }
        #endregion

        #region Rows and data
        /// <summary>The data object (e.g. DataRowView) of a row, or null.</summary>
        public object GetRow(int rowHandle)
        {
            int index = ListIndex(rowHandle);
            return _list != null && index >= 0 && index < _list.Count ? _list[index] : null;
        }

        /// <summary>The DataRow of a row when the data source is a table, or null.</summary>
        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView view = GetRow(rowHandle) as DataRowView;
            return view != null ? view.Row : null;
        }

        public bool IsNewItemRow(int rowHandle)
        {
            return rowHandle == NewItemRowHandle;
        }

        /// <summary>Handles of the selected rows, in row order.</summary>
        public int[] GetSelectedRows()
        {
            List<int> rows = new List<int>();
            if (_dgv != null)
            {
                if (_dgv.SelectionMode == DataGridViewSelectionMode.CellSelect)
                {
                    foreach (DataGridViewCell cell in _dgv.SelectedCells)
                    {
                        if (!rows.Contains(cell.RowIndex))
                            rows.Add(cell.RowIndex);
                    }
                }
                else
                {
                    foreach (DataGridViewRow row in _dgv.SelectedRows)
                        rows.Add(row.Index);
                }
            }
            rows.Sort();
            List<int> handles = new List<int>();
            foreach (int row in rows)
            {
                int handle = HandleOfRow(row);
                if (handle >= 0 || handle == NewItemRowHandle && _newIndex >= 0)
                    handles.Add(handle);
            }
            return handles.ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            int row = RowOfHandle(rowHandle);
            if (_dgv == null || row < 0 || row >= _dgv.RowCount)
                return;
            if (_dgv.SelectionMode == DataGridViewSelectionMode.CellSelect)
            {
                foreach (DataGridViewCell cell in _dgv.Rows[row].Cells)
                    cell.Selected = true;
            }
            else
                _dgv.Rows[row].Selected = true;
        }

        public void SelectAll()
        {
            if (_dgv != null)
                _dgv.SelectAll();
        }

        public void ClearSelection()
        {
            if (_dgv != null)
                _dgv.ClearSelection();
        }

        /// <summary>Removes the selected records from the data source.</summary>
        public void DeleteSelectedRows()
        {
            CloseEditor(false);
            List<int> indexes = new List<int>();
            foreach (int handle in GetSelectedRows())
            {
                if (handle == NewItemRowHandle)
                    CancelNewRow();
                else
                    indexes.Add(ListIndex(handle));
            }
            indexes.Sort();
            BeginDataUpdate();
            try
            {
                for (int i = indexes.Count - 1; i >= 0; i--)
                {
                    if (_list[indexes[i]] == _modifiedItem)
                        _modifiedItem = null;
                    _list.RemoveAt(indexes[i]);
                }
            }
            finally
            {
                EndDataUpdate();
            }
        }

        /// <summary>Reads the data source again.</summary>
        public void RefreshData()
        {
            _props = GetItemProperties();
            RefreshRows();
        }

        /// <summary>Holds back row updates from the data source until EndDataUpdate.</summary>
        public void BeginDataUpdate()
        {
            _dataUpdateCount++;
        }

        public void EndDataUpdate()
        {
            if (_dataUpdateCount > 0)
                _dataUpdateCount--;
            if (_dataUpdateCount == 0)
                RefreshRows();
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            return CalcHitInfo(point.X, point.Y);
        }

        /// <summary>What lies under a point given in grid control coordinates.</summary>
        public GridHitInfo CalcHitInfo(int x, int y)
        {
            if (_dgv == null)
                return new GridHitInfo(false, InvalidRowHandle);
            DataGridView.HitTestInfo hit = _dgv.HitTest(x, y);
            bool inRow = hit.RowIndex >= 0 && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader);
            return new GridHitInfo(inRow, inRow ? HandleOfRow(hit.RowIndex) : InvalidRowHandle);
        }
        #endregion

        #region Layout
        /// <summary>Writes the columns' place, visibility and width, and the sort columns.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            // The layout is a binary record holding only column names, visible indexes, widths and
            // sort columns. DevExpress writes layouts as XML with many more settings, so a stream
            // saved by one cannot be read by the other.
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(_columns.Count);
            foreach (GridColumn column in _columns)
            {
                writer.Write(column.Name ?? column.FieldName);
                writer.Write(column.VisibleIndex);
                writer.Write(column.Width);
            }
            writer.Write(_sortInfo.Count);
            foreach (GridColumnSortInfo info in _sortInfo)
            {
                writer.Write(info.Column.Name ?? info.Column.FieldName);
                writer.Write((int)info.SortOrder);
            }
            writer.Flush();
        }

        /// <summary>Reads back what SaveLayoutToStream wrote; columns are matched by name.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            _initCount++;
            try
            {
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    GridColumn column = ColumnByName(reader.ReadString());
                    int visibleIndex = reader.ReadInt32();
                    int width = reader.ReadInt32();
                    if (column == null)
                        continue;
                    column.VisibleIndex = visibleIndex;
                    column.Width = width;
                }
                count = reader.ReadInt32();
                List<GridColumnSortInfo> sorts = new List<GridColumnSortInfo>();
                for (int i = 0; i < count; i++)
                {
                    GridColumn column = ColumnByName(reader.ReadString());
                    ColumnSortOrder order = (ColumnSortOrder)reader.ReadInt32();
                    if (column != null)
                        sorts.Add(new GridColumnSortInfo(column, order));
                }
                _sortInfo.Clear();
                _sortInfo.AddRange(sorts.ToArray());
            }
            finally
            {
                _initCount--;
            }
            RebuildColumns();
        }

        private GridColumn ColumnByName(string name)
        {
            foreach (GridColumn column in _columns)
            {
                if ((column.Name ?? column.FieldName) == name)
                    return column;
            }
            return null;
        }

        internal int VisibleColumnCount()
        {
            int count = 0;
            foreach (GridColumn column in _columns)
            {
                if (column.Visible)
                    count++;
            }
            return count;
        }
        #endregion

        #region Binding
        public override void BeginInit()
        {
            _initCount++;
        }

        public override void EndInit()
        {
            if (_initCount > 0)
                _initCount--;
            if (_initCount == 0)
                OnGridControlChanged();
        }

        protected internal override void OnGridControlChanged()
        {
            DataGridView dgv = GridControl != null ? GridControl.Grid : null;
            if (dgv != _dgv)
            {
                if (_dgv != null)
                    Hook(_dgv, false);
                _dgv = dgv;
                if (_dgv != null)
                    Hook(_dgv, true);
            }
            if (_initCount > 0 || _dgv == null)
                return;
            CloseEditor(false);
            if (_bindingList != null)
                _bindingList.ListChanged -= List_ListChanged;
            _list = ResolveList(GridControl.DataSource, GridControl.DataMember);
            _bindingList = _list as IBindingList;
            if (_bindingList != null)
                _bindingList.ListChanged += List_ListChanged;
            _newIndex = -1;
            _modifiedItem = null;
            _props = GetItemProperties();
            RebuildColumns();
        }

        private static IList ResolveList(object source, string member)
        {
            DataSet set = source as DataSet;
            if (set != null)
            {
                if (member.Length > 0 && set.Tables.Contains(member))
                    return set.Tables[member].DefaultView;
                return set.Tables.Count > 0 ? set.Tables[0].DefaultView : null;
            }
            if (source is DataTable)
                return ((DataTable)source).DefaultView;
            if (source is IList)
                return (IList)source;
            if (source is IListSource)
                return ((IListSource)source).GetList();
            return null;
        }

        private PropertyDescriptorCollection GetItemProperties()
        {
            if (_list is ITypedList)
                return ((ITypedList)_list).GetItemProperties(null);
            if (_list != null && _list.Count > 0 && _list[0] != null)
                return TypeDescriptor.GetProperties(_list[0]);
            return null;
        }

        /// <summary>The data field of a column; a column without FieldName is bound by its Name.</summary>
        private PropertyDescriptor Property(GridColumn column)
        {
            string field = column.FieldName.Length > 0 ? column.FieldName : column.Name;
            if (_props == null || string.IsNullOrEmpty(field))
                return null;
            return _props.Find(field, true);
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    if (_adding)
                    {
                        _newIndex = e.NewIndex;
                        return;
                    }
                    if (_newIndex >= e.NewIndex)
                        _newIndex++;
                    break;
                case ListChangedType.ItemDeleted:
                    if (_newIndex == e.NewIndex)
                        _newIndex = -1;
                    else if (_newIndex > e.NewIndex)
                        _newIndex--;
                    break;
                case ListChangedType.ItemChanged:
                    if (_dgv != null)
                        _dgv.Invalidate();
                    return;
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorDeleted:
                case ListChangedType.PropertyDescriptorChanged:
                    _props = GetItemProperties();
                    break;
            }
            RefreshRows();
        }

        private object GetValue(int rowHandle, GridColumn column)
        {
            object item = GetRow(rowHandle);
            PropertyDescriptor property = item != null ? Property(column) : null;
            if (property == null)
                return null;
            object value = property.GetValue(item);
            return value is DBNull ? null : value;
        }

        /// <summary>Stores a cell value (starting the new record if needed) and raises CellValueChanged.</summary>
        private void SetValue(int rowHandle, GridColumn column, object value)
        {
            if (rowHandle == NewItemRowHandle && _newIndex < 0)
                StartNewRow();
            object item = GetRow(rowHandle);
            PropertyDescriptor property = item != null ? Property(column) : null;
            if (property == null || property.IsReadOnly)
                return;
            object stored = ConvertValue(value, property.PropertyType);
            if (stored == null && item is DataRowView)
                stored = DBNull.Value;
            property.SetValue(item, stored);
            _modifiedItem = item;
            if (CellValueChanged != null)
                CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, stored is DBNull ? null : stored));
            if (_dgv != null)
                _dgv.Invalidate();
        }

        /// <summary>Whether the cell holds the value already (as given or in its stored form).</summary>
        private bool Holds(int rowHandle, GridColumn column, object value)
        {
            object current = GetValue(rowHandle, column);
            if (Equals(current, value))
                return true;
            PropertyDescriptor property = Property(column);
            try
            {
                return property != null && Equals(current, ConvertValue(value, property.PropertyType));
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static object ConvertValue(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            string text = value as string;
            if (text != null)
                return text.Length == 0 ? null : TypeDescriptor.GetConverter(target).ConvertFromString(text);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                return Convert.ChangeType(value, target);
            return value;
        }

        private void StartNewRow()
        {
            if (_bindingList == null)
                return;
            _adding = true;
            try
            {
                object item = _bindingList.AddNew();
                if (_newIndex < 0)
                    _newIndex = _list.IndexOf(item);
            }
            finally
            {
                _adding = false;
            }
            if (InitNewRow != null)
                InitNewRow(this, new InitNewRowEventArgs(NewItemRowHandle));
        }

        private void CancelNewRow()
        {
            if (_newIndex < 0)
                return;
            IEditableObject item = _list[_newIndex] as IEditableObject;
            _newIndex = -1;
            if (item != null)
                item.CancelEdit();
            RefreshRows();
        }

        /// <summary>Commits a new or changed row: ValidateRow, EndEdit, RowUpdated.</summary>
        private void CommitRow(int rowHandle)
        {
            object item;
            if (rowHandle == NewItemRowHandle && _newIndex >= 0)
                item = _list[_newIndex];
            else if (_modifiedItem != null)
                item = _modifiedItem;
            else
                return;
            // ValidateRow cannot refuse the row here, so the commit always goes on. DevExpress
            // lets a handler set Valid to false, which keeps the row focused and uncommitted.
            if (ValidateRow != null)
                ValidateRow(this, new ValidateRowEventArgs(rowHandle, item));
            _newIndex = -1;
            _modifiedItem = null;
            IEditableObject editable = item as IEditableObject;
            if (editable != null)
                editable.EndEdit();
            RefreshRows();
            if (RowUpdated != null)
                RowUpdated(this, new RowObjectEventArgs(HandleOfItem(item), item));
        }
        #endregion

        #region Row handles
        private bool HasNewItemRow
        {
            get
            {
                // A row for new records appears here only for NewItemRowPosition Bottom, and only
                // when the view is editable and the list is an IBindingList that allows new items.
                // DevExpress also shows this row at the top for Top.
                return _optionsView.NewItemRowPosition == NewItemRowPosition.Bottom && _optionsBehavior.Editable
                    && _bindingList != null && _bindingList.AllowNew;
            }
        }

        private int HandleOfRow(int row)
        {
            if (row >= 0 && row < _order.Count)
                return row;
            if (row == _order.Count && HasNewItemRow)
                return NewItemRowHandle;
            return InvalidRowHandle;
        }

        private int RowOfHandle(int handle)
        {
            if (handle == NewItemRowHandle)
                return HasNewItemRow ? _order.Count : -1;
            return handle >= 0 && handle < _order.Count ? handle : -1;
        }

        private int ListIndex(int handle)
        {
            if (handle == NewItemRowHandle)
                return _newIndex;
            return handle >= 0 && handle < _order.Count ? _order[handle] : -1;
        }

        private static object Key(object item)
        {
            DataRowView view = item as DataRowView;
            return view != null ? view.Row : item;
        }

        private int HandleOfItem(object item)
        {
            if (item == null)
                return InvalidRowHandle;
            object key = Key(item);
            for (int i = 0; i < _order.Count; i++)
            {
                if (Equals(Key(_list[_order[i]]), key))
                    return i;
            }
            return InvalidRowHandle;
        }

        /// <summary>Sorts the rows again and keeps the focus on the same record.</summary>
        private void RefreshRows()
        {
            if (_dgv == null || _initCount > 0 || _dataUpdateCount > 0 || GridControl.IsUpdateLocked)
                return;
            object focused = _focusedHandle == NewItemRowHandle ? null : GetRow(_focusedHandle);
            _order.Clear();
            if (_list != null)
            {
                // Every list item except a pending new one becomes a row. No filter is applied and
                // no group rows are made, unlike DevExpress.
                for (int i = 0; i < _list.Count; i++)
                {
                    if (i != _newIndex)
                        _order.Add(i);
                }
                if (_sortInfo.Count > 0)
                    _order.Sort(CompareRows);
            }
            int handle = _focusedHandle == NewItemRowHandle ? NewItemRowHandle : HandleOfItem(focused);
            if (handle == InvalidRowHandle && _order.Count > 0)
                handle = Math.Max(0, Math.Min(_focusedHandle, _order.Count - 1));
            SyncRows(handle);
        }

        private int CompareRows(int a, int b)
        {
            foreach (GridColumnSortInfo info in _sortInfo)
            {
                PropertyDescriptor property = Property(info.Column);
                if (property == null || info.SortOrder == ColumnSortOrder.None)
                    continue;
                object v1 = property.GetValue(_list[a]);
                object v2 = property.GetValue(_list[b]);
                int result;
                CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(info.Column, v1, v2, 0);
                if (info.Column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
                    CustomColumnSort(this, e);
                result = e.Handled ? e.Result : CompareValues(v1, v2);
                if (info.SortOrder == ColumnSortOrder.Descending)
                    result = -result;
                if (result != 0)
                    return result;
            }
            return a.CompareTo(b);
        }

        private static int CompareValues(object v1, object v2)
        {
            bool null1 = v1 == null || v1 is DBNull, null2 = v2 == null || v2 is DBNull;
            if (null1 || null2)
                return null1 == null2 ? 0 : (null1 ? -1 : 1);
            if (v1.GetType() == v2.GetType() && v1 is IComparable)
                return ((IComparable)v1).CompareTo(v2);
            return string.Compare(v1.ToString(), v2.ToString(), StringComparison.CurrentCulture);
        }
        #endregion

        #region DataGridView
        private void Hook(DataGridView dgv, bool on)
        {
            if (on)
            {
                dgv.CellValueNeeded += Dgv_CellValueNeeded;
                dgv.RowPostPaint += Dgv_RowPostPaint;
                dgv.CurrentCellChanged += Dgv_CurrentCellChanged;
                dgv.CellClick += Dgv_CellClick;
                dgv.CellMouseDown += Dgv_CellMouseDown;
                dgv.ColumnHeaderMouseClick += Dgv_ColumnHeaderMouseClick;
                dgv.ColumnWidthChanged += Dgv_ColumnWidthChanged;
                dgv.ColumnDisplayIndexChanged += Dgv_ColumnDisplayIndexChanged;
                dgv.SelectionChanged += Dgv_SelectionChanged;
                dgv.KeyDown += Dgv_KeyDown;
                dgv.KeyPress += Dgv_KeyPress;
                dgv.Scroll += Dgv_Scroll;
                dgv.MouseDown += Dgv_MouseDown;
                dgv.DoubleClick += Dgv_DoubleClick;
            }
            else
            {
                dgv.CellValueNeeded -= Dgv_CellValueNeeded;
                dgv.RowPostPaint -= Dgv_RowPostPaint;
                dgv.CurrentCellChanged -= Dgv_CurrentCellChanged;
                dgv.CellClick -= Dgv_CellClick;
                dgv.CellMouseDown -= Dgv_CellMouseDown;
                dgv.ColumnHeaderMouseClick -= Dgv_ColumnHeaderMouseClick;
                dgv.ColumnWidthChanged -= Dgv_ColumnWidthChanged;
                dgv.ColumnDisplayIndexChanged -= Dgv_ColumnDisplayIndexChanged;
                dgv.SelectionChanged -= Dgv_SelectionChanged;
                dgv.KeyDown -= Dgv_KeyDown;
                dgv.KeyPress -= Dgv_KeyPress;
                dgv.Scroll -= Dgv_Scroll;
                dgv.MouseDown -= Dgv_MouseDown;
                dgv.DoubleClick -= Dgv_DoubleClick;
            }
        }

        internal void ColumnsChanged()
        {
            RebuildColumns();
        }

        private void OptionsChanged()
        {
            RebuildColumns();
        }

        /// <summary>Makes the DataGridView columns from the visible grid columns, in VisibleIndex order.</summary>
        private void RebuildColumns()
        {
            if (_dgv == null || _initCount > 0 || _rebuilding)
                return;
            CloseEditor(false);
            _rebuilding = true;
            try
            {
                _dgv.RowCount = 0;
                _dgv.Columns.Clear();
                _dgv.MultiSelect = _optionsSelection.MultiSelect;
                _dgv.SelectionMode = _optionsSelection.MultiSelect && _optionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect
                    ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
                _dgv.AllowUserToOrderColumns = _optionsCustomization.AllowColumnMoving;
                List<GridColumn> shown = new List<GridColumn>();
                foreach (GridColumn column in _columns)
                {
                    if (column.Visible && column.VisibleIndex >= 0)
                        shown.Add(column);
                }
                shown.Sort(delegate(GridColumn a, GridColumn b)
                {
                    int c = a.VisibleIndex.CompareTo(b.VisibleIndex);
                    return c != 0 ? c : a.AbsoluteIndex.CompareTo(b.AbsoluteIndex);
                });
                foreach (GridColumn column in shown)
                {
                    PropertyDescriptor property = Property(column);
                    bool check = column.ColumnEdit is RepositoryItemCheckEdit
                        || column.ColumnEdit == null && property != null && property.PropertyType == typeof(bool);
                    DataGridViewColumn dgvColumn = check ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    dgvColumn.Tag = column;
                    dgvColumn.HeaderText = !column.OptionsColumn.ShowCaption ? "" : (column.Caption.Length > 0 ? column.Caption : column.FieldName);
                    dgvColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    dgvColumn.Width = Math.Max(column.Width, 5);
                    dgvColumn.FillWeight = Math.Max(column.Width, 1);
                    dgvColumn.Resizable = column.OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.True;
                    dgvColumn.AutoSizeMode = _optionsView.ColumnAutoWidth && !column.OptionsColumn.FixedWidth
                        ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None;
                    dgvColumn.DefaultCellStyle.Alignment = ToCellAlignment(column.AppearanceCell.GetHorizontalAlignment(HorizontalAlignment.Left));
                    dgvColumn.HeaderCell.Style.Alignment = ToCellAlignment(column.AppearanceHeader.GetHorizontalAlignment(HorizontalAlignment.Left));
                    _dgv.Columns.Add(dgvColumn);
                    foreach (GridColumnSortInfo info in _sortInfo)
                    {
                        if (info.Column == column && info.SortOrder != ColumnSortOrder.None)
                            dgvColumn.HeaderCell.SortGlyphDirection = info.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                    }
                }
            }
            finally
            {
                _rebuilding = false;
            }
            RefreshRows();
        }

        private static DataGridViewContentAlignment ToCellAlignment(HorizontalAlignment alignment)
        {
            switch (alignment)
            {
                case HorizontalAlignment.Center: return DataGridViewContentAlignment.MiddleCenter;
                case HorizontalAlignment.Right: return DataGridViewContentAlignment.MiddleRight;
            }
            return DataGridViewContentAlignment.MiddleLeft;
        }

        /// <summary>Sets the DataGridView row count and puts the focus on a row, raising FocusedRowChanged if it moved.</summary>
        private void SyncRows(int focusHandle)
        {
            if (_dgv.ColumnCount == 0)
                return;
            int count = _order.Count + (HasNewItemRow ? 1 : 0);
            bool was = _rebuilding;
            _rebuilding = true;
            try
            {
                if (_dgv.RowCount != count)
                {
                    CloseEditor(false);
                    _dgv.RowCount = count;
                }
                int row = RowOfHandle(focusHandle);
                if (row >= 0)
                {
                    int col = _dgv.CurrentCell != null ? _dgv.CurrentCell.ColumnIndex : FirstColumnIndex();
                    if (_dgv.CurrentCell == null || _dgv.CurrentCell.RowIndex != row)
                    {
                        _dgv.CurrentCell = _dgv[col, row];
                        _dgv.ClearSelection();
                        SelectRow(focusHandle);
                    }
                }
            }
            finally
            {
                _rebuilding = was;
            }
            _dgv.Invalidate();
            UpdateFocus(false);
        }

        private int FirstColumnIndex()
        {
            int index = -1;
            foreach (DataGridViewColumn column in _dgv.Columns)
            {
                if (column.Visible && (index < 0 || column.DisplayIndex < _dgv.Columns[index].DisplayIndex))
                    index = column.Index;
            }
            return index;
        }

        private int ColumnIndexOf(GridColumn column)
        {
            if (_dgv == null || column == null)
                return -1;
            foreach (DataGridViewColumn dgvColumn in _dgv.Columns)
            {
                if (dgvColumn.Tag == column)
                    return dgvColumn.Index;
            }
            return -1;
        }

        private GridColumn ColumnAt(int index)
        {
            return index >= 0 && index < _dgv.ColumnCount ? (GridColumn)_dgv.Columns[index].Tag : null;
        }

        /// <summary>Takes over the DataGridView's current cell as focused row and column, raising the focus events.</summary>
        private void UpdateFocus(bool commit)
        {
            DataGridViewCell cell = _dgv.CurrentCell;
            if (cell == null && _dgv.RowCount > 0 && _focusedHandle != InvalidRowHandle)
                return;
            int handle = cell != null ? HandleOfRow(cell.RowIndex) : InvalidRowHandle;
            GridColumn column = cell != null ? ColumnAt(cell.ColumnIndex) : null;
            int previous = _focusedHandle;
            if (handle != previous)
            {
                _focusedHandle = handle;
                if (commit && (previous == NewItemRowHandle && _newIndex >= 0 || _modifiedItem != null))
                {
                    // The commit may add a row; that is left until the DataGridView has finished moving.
                    if (_dgv.IsHandleCreated)
                        _dgv.BeginInvoke(new MethodInvoker(delegate { CommitRow(previous); RaiseFocusedRowChanged(previous); }));
                    else
                    {
                        CommitRow(previous);
                        RaiseFocusedRowChanged(previous);
                    }
                }
                else
                    RaiseFocusedRowChanged(previous);
            }
            if (column != _focusedColumn)
            {
                _focusedColumn = column;
                // FocusedColumnChanged carries only the new column here; DevExpress's arguments
                // also give the previously focused column.
                if (FocusedColumnChanged != null)
                    FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(column));
            }
        }

        private void RaiseFocusedRowChanged(int previous)
        {
            // FocusedRowChanged carries only the new handle here; DevExpress's arguments also give
            // the previously focused row handle.
            if (FocusedRowChanged != null && previous != _focusedHandle)
                FocusedRowChanged(this, new FocusedRowChangedEventArgs(_focusedHandle));
        }

        private void Dgv_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || e.RowIndex < 0)
                return;
            object value = GetValue(HandleOfRow(e.RowIndex), column);
            if (_dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
                value = value is bool ? value : false;
            e.Value = value;
        }

        /// <summary>The hint of the empty row for new records, drawn across the row's cells.</summary>
        private void Dgv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (_newItemRowText.Length == 0 || HandleOfRow(e.RowIndex) != NewItemRowHandle || _newIndex >= 0)
                return;
            int width = 0;
            foreach (DataGridViewColumn column in _dgv.Columns)
            {
                if (column.Visible)
                    width += column.Width;
            }
            Rectangle row = new Rectangle((_dgv.RowHeadersVisible ? _dgv.RowHeadersWidth : 0) - _dgv.HorizontalScrollingOffset,
                e.RowBounds.Y, width, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, _newItemRowText, _dgv.Font, row, SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        private void Dgv_CurrentCellChanged(object sender, EventArgs e)
        {
            if (_rebuilding)
                return;
            CloseEditor(true);
            if (Control.MouseButtons == MouseButtons.None)
                _armedCell = _dgv.CurrentCell;
            UpdateFocus(true);
        }

        private void Dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                RaiseGridMenu(GridMenuType.Row, null);
        }

        /// <summary>
        /// A click opens the cell's editor: at once when only one row can be selected, otherwise
        /// on a cell that already had the focus. A check box cell is toggled directly.
        /// </summary>
        private void Dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || _dgv.CurrentCell == null
                || _dgv.CurrentCell.RowIndex != e.RowIndex || _dgv.CurrentCell.ColumnIndex != e.ColumnIndex)
                return;
            bool armed = _armedCell == _dgv.CurrentCell || !_optionsSelection.MultiSelect;
            _armedCell = _dgv.CurrentCell;
            if (!armed)
                return;
            if (_dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                GridColumn column = ColumnAt(e.ColumnIndex);
                if (!CanEdit(column) || !RaiseShowingEditor())
                    return;
                object value = GetValue(_focusedHandle, column);
                SetValue(_focusedHandle, column, !(value is bool && (bool)value));
                return;
            }
            ShowEditor();
        }

        private void Dgv_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null)
                return;
            if (e.Button == MouseButtons.Right)
            {
                if (_optionsMenu.EnableColumnMenu)
                    RaiseGridMenu(GridMenuType.Column, column);
                return;
            }
            if (e.Button != MouseButtons.Left || column.OptionsColumn.AllowSort == DefaultBoolean.False)
                return;
            // A left click always replaces the whole sort with this one column, switching between
            // ascending and descending. DevExpress also lets Shift+click add a column to the
            // existing sort and Ctrl+click clear it.
            bool ascending = !(_sortInfo.Count > 0 && _sortInfo[0].Column == column && _sortInfo[0].SortOrder == ColumnSortOrder.Ascending);
            SortBy(column, ascending ? ColumnSortOrder.Ascending : ColumnSortOrder.Descending);
        }

        private void SortBy(GridColumn column, ColumnSortOrder order)
        {
            _initCount++;
            _sortInfo.Clear();
            if (order != ColumnSortOrder.None)
                _sortInfo.Add(new GridColumnSortInfo(column, order));
            _initCount--;
            RebuildColumns();
        }

        /// <summary>Raises ShowGridMenu and shows what is left in the menu as a context menu.</summary>
        private void RaiseGridMenu(GridMenuType type, GridColumn column)
        {
            DXSubMenuItem menu = new DXSubMenuItem();
            // The column menu offers only these three sorting items here. The DevExpress column
            // menu also has items such as grouping by the column, hiding it, the column chooser
            // and best fit.
            if (column != null && column.OptionsColumn.AllowSort != DefaultBoolean.False)
            {
                menu.Items.Add(new DXMenuItem("Sort Ascending", delegate { SortBy(column, ColumnSortOrder.Ascending); }));
                menu.Items.Add(new DXMenuItem("Sort Descending", delegate { SortBy(column, ColumnSortOrder.Descending); }));
                menu.Items.Add(new DXMenuItem("Clear Sorting", delegate { SortBy(column, ColumnSortOrder.None); }));
            }
            if (ShowGridMenu != null)
                ShowGridMenu(this, new GridMenuEventArgs(type, menu));
            if (menu.Items.Count == 0)
                return;
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in menu.Items)
            {
                DXMenuItem target = item;
                ToolStripItem entry = strip.Items.Add(item.Caption);
                entry.Enabled = item.Enabled;
                entry.Click += delegate { target.OnClick(); };
            }
            strip.Closed += delegate { _dgv.BeginInvoke(new MethodInvoker(strip.Dispose)); };
            strip.Show(Control.MousePosition);
        }

        private void Dgv_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            GridColumn column = e.Column.Tag as GridColumn;
            if (column != null && !_rebuilding)
                column.SetWidth(e.Column.Width);
        }

        private void Dgv_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (_rebuilding)
                return;
            foreach (DataGridViewColumn dgvColumn in _dgv.Columns)
            {
                GridColumn column = dgvColumn.Tag as GridColumn;
                if (column != null)
                    column.SetVisibleIndex(dgvColumn.DisplayIndex);
            }
        }

        private void Dgv_SelectionChanged(object sender, EventArgs e)
        {
            if (!_rebuilding && SelectionChanged != null)
                SelectionChanged(this, new SelectionChangedEventArgs());
        }

        private void Dgv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter)
            {
                if (ShowEditor())
                    e.Handled = e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape && _focusedHandle == NewItemRowHandle && _newIndex >= 0)
            {
                CancelNewRow();
                e.Handled = true;
            }
        }

        private void Dgv_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || _editor != null)
                return;
            if (ShowEditor())
            {
                TextBox box = _editor as TextBox;
                if (_editor is BaseEdit)
                    box = ((BaseEdit)_editor).Inner as TextBox;
                if (box != null && !box.ReadOnly)
                {
                    box.Text = e.KeyChar.ToString();
                    box.SelectionStart = box.TextLength;
                }
                e.Handled = true;
            }
        }

        private void Dgv_Scroll(object sender, ScrollEventArgs e)
        {
            CloseEditor(true);
        }

        private void Dgv_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseDown != null)
                MouseDown(this, e);
        }

        private void Dgv_DoubleClick(object sender, EventArgs e)
        {
            if (DoubleClick != null)
                DoubleClick(this, e);
        }
        #endregion

        #region Editor
        private bool CanEdit(GridColumn column)
        {
            return column != null && _optionsBehavior.Editable && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly
                && column.OptionsColumn.AllowFocus && _focusedHandle != InvalidRowHandle && Property(column) != null;
        }

        private bool RaiseShowingEditor()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (ShowingEditor != null)
                ShowingEditor(this, e);
            return !e.Cancel;
        }

        /// <summary>Opens the editor of the focused cell, laid over the cell.</summary>
        private bool ShowEditor()
        {
            GridColumn column = _focusedColumn;
            if (_editor != null || _dgv == null || _dgv.CurrentCell == null || !CanEdit(column)
                || _dgv.Columns[_dgv.CurrentCell.ColumnIndex] is DataGridViewCheckBoxColumn || !RaiseShowingEditor())
                return false;
            RepositoryItem repositoryItem = column.ColumnEdit;
            CustomRowCellEditEventArgs custom = new CustomRowCellEditEventArgs(_focusedHandle, column, repositoryItem);
            if (CustomRowCellEdit != null)
                CustomRowCellEdit(this, custom);
            if (CustomRowCellEditForEditing != null)
                CustomRowCellEditForEditing(this, custom);
            repositoryItem = custom.RepositoryItem;
            object value = GetValue(_focusedHandle, column);
            Control editor;
            if (repositoryItem != null)
            {
                BaseEdit edit = repositoryItem.CreateEditor();
                edit.EditValue = value;
                edit.EditValueChanged += Editor_ValueChanged;
                editor = edit;
            }
            else
            {
                TextBox box = new TextBox();
                box.Text = value == null ? "" : Convert.ToString(value);
                box.TextChanged += Editor_ValueChanged;
                editor = box;
            }
            _editor = editor;
            _editColumn = column;
            _editHandle = _focusedHandle;
            Rectangle cell = _dgv.GetCellDisplayRectangle(_dgv.CurrentCell.ColumnIndex, _dgv.CurrentCell.RowIndex, false);
            editor.Bounds = new Rectangle(_dgv.Left + cell.X, _dgv.Top + cell.Y, cell.Width, Math.Max(cell.Height, editor.Height));
            editor.KeyDown += Editor_KeyDown;
            editor.Validating += Editor_Validating;
            editor.Validated += Editor_Validated;
            GridControl.Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
            if (editor is TextBox)
                ((TextBox)editor).SelectAll();
            if (ShownEditor != null)
                ShownEditor(this, EventArgs.Empty);
            return true;
        }

        private object EditorValue()
        {
            BaseEdit edit = _editor as BaseEdit;
            if (edit != null)
                return edit.EditValue;
            PropertyDescriptor property = Property(_editColumn);
            string text = _editor.Text;
            return property == null ? text : ConvertValue(text, property.PropertyType);
        }

        private void Editor_ValueChanged(object sender, EventArgs e)
        {
            if (CellValueChanging == null || _editor == null)
                return;
            object value;
            try
            {
                value = EditorValue();
            }
            catch (Exception)
            {
                return;
            }
            CellValueChanging(this, new CellValueChangedEventArgs(_editHandle, _editColumn, value));
        }

        /// <summary>Checks the editor value (ValidatingEditor) and stores it; false when it is refused.</summary>
        private bool PostEditor()
        {
            object value;
            string error = null;
            try
            {
                value = EditorValue();
            }
            catch (Exception ex)
            {
                value = null;
                error = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
            }
            BaseContainerValidateEditorEventArgs e = new BaseContainerValidateEditorEventArgs(value);
            if (error == null && ValidatingEditor != null)
                ValidatingEditor(this, e);
            if (error != null || !e.Valid)
            {
                if (_errorTip == null)
                    _errorTip = new ToolTip();
                _errorTip.Show(error ?? e.ErrorText, _editor, 0, _editor.Height, 3000);
                return false;
            }
            if (!Holds(_editHandle, _editColumn, e.Value))
                SetValue(_editHandle, _editColumn, e.Value);
            return true;
        }

        /// <summary>Closes the open editor, storing its value first when post is true.</summary>
        private void CloseEditor(bool post)
        {
            if (_editor == null)
                return;
            if (post)
                PostEditor();
            RemoveEditor();
        }

        private void RemoveEditor()
        {
            Control editor = _editor;
            if (editor == null)
                return;
            _editor = null;
            editor.Validating -= Editor_Validating;
            editor.Validated -= Editor_Validated;
            bool hadFocus = editor.ContainsFocus;
            editor.Parent.Controls.Remove(editor);
            editor.Dispose();
            if (hadFocus && _dgv != null)
                _dgv.Focus();
            if (HiddenEditor != null)
                HiddenEditor(this, EventArgs.Empty);
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (PostEditor())
                    RemoveEditor();
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                RemoveEditor();
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        private void Editor_Validating(object sender, CancelEventArgs e)
        {
            if (sender == _editor && !PostEditor())
                e.Cancel = true;
        }

        private void Editor_Validated(object sender, EventArgs e)
        {
            Control editor = (Control)sender;
            if (editor == _editor && _dgv.IsHandleCreated)
                _dgv.BeginInvoke(new MethodInvoker(delegate
                {
                    if (editor == _editor)
                        RemoveEditor();
                }));
        }
        #endregion
    }
}
