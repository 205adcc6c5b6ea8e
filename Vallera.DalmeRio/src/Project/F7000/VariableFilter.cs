/*
 * Keeps a type-filtered list of a project's variables as TagRecord rows and rebuilds it when the
 * project's variable manager reports changes. Assigning Project moves the manager event
 * subscriptions to the new project and runs FilterData. FilterData turns the public type flags
 * into a DataTypes array, asks the variable manager for matching variables, resolves each one's
 * connection name through the connection manager and raises OnRefresh. Inserts and updates rebuild
 * the whole list, while removals only drop the matching rows. Most of the type flags are also
 * copied into the variable editor dialog that the two Command methods open.
 */
using System;
using System.Collections.Generic;
using Vallera.DalmeRio.Project.F7000;
using System.Collections;

namespace Vallera.DalmeRio.Project.F7000
{
    public class VariableFilter : IDisposable
    {
        private VariableManager _vm = null;
        private ConnectManager _cm = null;
        private IProject _project;
        /// <summary>
        /// Rows are TagRecord objects built by FilterData. The field is null while no project is
        /// set, and a new instance is created each time a non-null project is assigned.
        /// </summary>
        private ArrayList _list;
        /// <summary>
        /// Scratch buffer that UpdateFilterType refills from the flags on every FilterData call.
        /// </summary>
        private ArrayList _filterTypeList = new ArrayList();
        /// <summary>
        /// These flags are only read when FilterData runs, so changing one has no effect until the
        /// next FilterData call or manager event.
        /// </summary>
        public bool FilterArray = false;
        public bool Bool = false;
        public bool Byte = false;
        public bool Char = false;
        public bool Word = false;
        public bool Int = false;
        public bool Long = false;
        public bool Dword = false;
        public bool Float = false;
        public bool String = false;

        public VariableFilter()
        {

        }

        /// <summary>
        /// Raised after every successful rebuild and after each removal. It is not raised when
        /// FilterData clears the list because a manager or project is missing.
        /// </summary>
        public event EventHandler OnRefresh;

        public ArrayList List
        {
            get { return _list; }
        }

        public IProject Project
        {
            get { return _project; }
            set
            {
                // Assigning the same project again returns here, so no resubscription or refresh
                // happens.
                if (_project == value) return;

                // Unhooking before _project changes keeps the old manager from calling back into
                // this filter once it is no longer current.
                if (_vm != null)
                {
                    _vm.InsertVariable -= new VariableChangedEventHandler(_vm_InsertVariable);
                    _vm.RemoveVariable -= new VariableChangedEventHandler(_vm_RemoveVariable);
                    _vm.UpdateVariable -= new VariableChangedEventHandler(_vm_UpdateVariable);
                    _vm = null;
                }

                _project = value;

                if (_project != null)
                {
                    // Replacing the list means a view bound to the previous instance keeps that
                    // object until OnRefresh lets it rebind.
                    _list = new ArrayList();
                    _vm = (VariableManager)_project.GetManager("VariableManager");
                    _cm = (ConnectManager)_project.GetManager("ConnectManager");
                }

                if (_vm != null)
                {
                    _vm.InsertVariable += new VariableChangedEventHandler(_vm_InsertVariable);
                    _vm.RemoveVariable += new VariableChangedEventHandler(_vm_RemoveVariable);
                    _vm.UpdateVariable += new VariableChangedEventHandler(_vm_UpdateVariable);
                }

                // Runs for a null project too, which clears the list and sets it to null.
                FilterData();
            }
        }

        /// <summary>
        /// Flags are read in a fixed order. For example, with only Bool and Float set, the list
        /// becomes [Bit, Float].
        /// </summary>
        private void UpdateFilterType()
        {
            _filterTypeList.Clear();

            if (Bool)
                _filterTypeList.Add(DataTypes.Bit);
            if (Byte)
                _filterTypeList.Add(DataTypes.Byte);
            if (Char)
                _filterTypeList.Add(DataTypes.Char);
            if (Word)
                _filterTypeList.Add(DataTypes.Word);
            if (Int)
                _filterTypeList.Add(DataTypes.Int);
            if (Long)
                _filterTypeList.Add(DataTypes.Long);
            if (Dword)
                _filterTypeList.Add(DataTypes.DWord);
            if (Float)
                _filterTypeList.Add(DataTypes.Float);
            if (String)
                _filterTypeList.Add(DataTypes.String);
        }

        /// <summary>
        /// Rebuilds _list from the variable manager's current matches and then notifies listeners
        /// through OnRefresh.
        /// </summary>
        public void FilterData()
        {
            // Any missing piece empties and drops the list with no OnRefresh, so a bound view
            // still holds the old, now empty list object.
            if (_vm == null || _cm == null || _project == null)
            {
                if (_list != null)
                    _list.Clear();
                _list = null;
                return;
            }

            UpdateFilterType();
            // FilterArray is passed through to the manager next to the type array.
            Variable[] list = _vm.Filter((DataTypes[])_filterTypeList.ToArray(typeof(DataTypes)), FilterArray);

            // Covers the case of a project assigned through the setter and the list later set to
            // null on the early-return path.
            if (_list == null)
                _list = new ArrayList();

            _list.Clear();
            for (int ni = 0; ni < list.Length; ni++)
            {
                TagRecord var = new TagRecord();
                var.Id = list[ni].ID;
                var.Name = list[ni].Name;
                // Internal variables get a fixed label instead of a connection lookup. A
                // connection id with no match gives an empty name.
                if (list[ni].IsInternal)
                    var.Connection = "Internal HMI";
                else
                {
                    Connection conn = _cm.GetConnection(list[ni].ConnectID);
                    if (conn != null)
                        var.Connection = conn.Name;
                    else
                        var.Connection = "";
                }

                var.Length = list[ni].Length;
                var.Comment = list[ni].Comment;
                var.AddressSymbol = list[ni].RegisterString;
                // The stored type code is cast to DataTypes, so the row shows the enum member's
                // name, for example "Float" rather than a number.
                var.Type = ((DataTypes)list[ni].Type).ToString();
                _list.Add(var);
            }
            if (OnRefresh != null)
                OnRefresh(this, EventArgs.Empty);
        }

        /// <summary>
        /// Both lookups go straight to the variable manager, not to the filtered list, so they can
        /// return variables the current flags hide. They return null while no project is set.
        /// </summary>
        public Variable GetVariable(Guid id)
        {
            if (_vm == null) return null;
            return _vm.GetVariable(id);
        }

        public Variable GetVariable(String name)
        {
            if (_vm == null) return null;
            return _vm.GetVariable(name);
        }

        private void _vm_InsertVariable(object sender, Guid[] list)
        {
            FilterData();
        }

        /// <summary>
        /// Removal edits _list in place instead of calling FilterData. Ids with no matching row are
        /// ignored.
        /// </summary>
        private void _vm_RemoveVariable(object sender, Guid[] list)
        {
            if (_list == null)
                _list = new ArrayList();
            foreach (Guid id in list)
                foreach (TagRecord var in _list)
                {
                    if (id == var.Id)
                    {
                        _list.Remove(var);
                        // Leaving the inner foreach right after Remove is required, because
                        // continuing to enumerate a modified ArrayList throws
                        // InvalidOperationException.
                        break;
                    }
                }
            if (OnRefresh != null)
                OnRefresh(this, EventArgs.Empty);
        }

        private void _vm_UpdateVariable(object sender, Guid[] list)
        {
            FilterData();
        }

        /// <summary>
        /// Returns the variable from the editor dialog only when it closes with OK. It returns null
        /// on cancel or when no project is set.
        /// </summary>
        public Variable Command_NewVariable(System.Windows.Forms.IWin32Window window)
        {
            if (_project == null) return null;
            VariableEditorDialog dialog = new VariableEditorDialog(_project);
            // Guid.Empty marks a new variable, while the edit command passes the existing id.
            dialog.CorrIndex = Guid.Empty;
            dialog.BoolFlage = this.Bool;
            dialog.ByteFlage = this.Byte;
            dialog.CharFlage = this.Char;
            dialog.WordFlage = this.Word;
            dialog.IntFlage = this.Int;
            dialog.DwordFlage = this.Dword;
            dialog.LongFlage = this.Long;
            dialog.FloatFlage = this.Float;
            dialog.ArrayFlage = this.FilterArray;
            System.Windows.Forms.DialogResult result = dialog.ShowDialog(window);
            if (result != System.Windows.Forms.DialogResult.OK) return null;
            return dialog.Variable;
        }

        public Variable Command_EditVariable(System.Windows.Forms.IWin32Window window, Guid varID)
        {
            if (_project == null) return null;
            VariableEditorDialog dialog = new VariableEditorDialog(_project);
            dialog.CorrIndex = varID;
            dialog.BoolFlage = this.Bool;
            dialog.ByteFlage = this.Byte;
            dialog.CharFlage = this.Char;
            dialog.WordFlage = this.Word;
            dialog.IntFlage = this.Int;
            dialog.DwordFlage = this.Dword;
            dialog.LongFlage = this.Long;
            dialog.FloatFlage = this.Float;
            dialog.ArrayFlage = this.FilterArray;

            System.Windows.Forms.DialogResult result = dialog.ShowDialog(window);
            if (result != System.Windows.Forms.DialogResult.OK) return null;
            return dialog.Variable;
        }

        #region IDisposable 成员

        /// <summary>
        /// Unhooks the manager events so the manager no longer holds this filter through its
        /// delegates.
        /// </summary>
        public void Dispose()
        {
            if (_vm != null)
            {
                _vm.InsertVariable -= new VariableChangedEventHandler(_vm_InsertVariable);
                _vm.RemoveVariable -= new VariableChangedEventHandler(_vm_RemoveVariable);
                _vm.UpdateVariable -= new VariableChangedEventHandler(_vm_UpdateVariable);
            }
        }
        #endregion
    }
}
