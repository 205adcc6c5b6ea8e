/*
 * Provides a DevExpress text-edit repository item for choosing a variable. Its filter settings,
 * the project plus an array flag and one flag per data type, live in a VariableFilter. Those
 * settings are copied onto a new VarComboBox each time an editor is created. The public properties
 * only read and write that filter, so changing them affects editors created later and not ones
 * already handed out.
 */
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using System.Collections;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio
{
    public class RepositoryItemVarLookUp : RepositoryItemTextEdit
    {
        #region Fields


        private VarComboBox _editor;
        /// <summary>
        /// Backing store for every filter property below; it exists from construction, so
        /// properties can be set before any editor is made.
        /// </summary>
        private VariableFilter _filter = new VariableFilter();
        private ArrayList _types = new ArrayList();

        #endregion

        #region Constructor

        public RepositoryItemVarLookUp()
        {
        }

        #endregion

        #region
        public IProject Project
        {
            // The project and the type flags pass straight through to _filter, with no other
            // effect here.
            get { return this._filter.Project; }
            set { this._filter.Project = value; }
        }
        public bool FilterArray
        {
            get { return this._filter.FilterArray; }
            set { this._filter.FilterArray = value; }
        }
        public bool Bool
        {
            get { return this._filter.Bool; }
            set { this._filter.Bool = value; }
        }
        public bool Byte
        {
            get { return this._filter.Byte; }
            set { this._filter.Byte = value; }
        }
        public bool Char
        {
            get { return this._filter.Char; }
            set { this._filter.Char = value; }
        }
        public bool Word
        {
            get { return this._filter.Word; }
            set { this._filter.Word = value; }
        }
        public bool Int
        {
            get { return this._filter.Int; }
            set { this._filter.Int = value; }
        }
        public bool Dword
        {
            get { return this._filter.Dword; }
            set { this._filter.Dword = value; }
        }
        public bool Long
        {
            get { return this._filter.Long; }
            set { this._filter.Long = value; }
        }
        public bool Float
        {
            get { return this._filter.Float; }
            set { this._filter.Float = value; }
        }
        #endregion

        /// <summary>
        /// Keeps the last created VarComboBox, handed the item's type flags and project, and returns
        /// its first child control as the actual editor. That first child must be a BaseEdit, or
        /// null is returned.
        /// </summary>
        public override BaseEdit CreateEditor()
        {
            _editor = new VarComboBox();
            // The flags are copied by value, so later property changes do not reach this editor.
            _editor.fArray = _filter.FilterArray;
            _editor.fBool = _filter.Bool;
            _editor.fByte = _filter.Byte;
            _editor.fChar = _filter.Char;
            _editor.fWord = _filter.Word;
            _editor.fInt = _filter.Int;
            _editor.fDWord = _filter.Dword;
            _editor.fLong = _filter.Long;
            _editor.fFloat = _filter.Float;
            // Set last: setting the project filters the variables with the flags above.
            _editor.Project = _filter.Project;
            return (_editor.Controls[0] as BaseEdit);
        }


    }


}
