// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.GridOptionsBehavior, written from this project's callers.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Behaviour options of a grid view: whether cells can be edited.</summary>
    public class GridOptionsBehavior
    {
        private bool _editable = true;
        internal Action Changed;

        public bool AllowIncrementalSearch { get; set; }

        public bool Editable
        {
            get { return _editable; }
            set
            {
                _editable = value;
                if (Changed != null)
                    Changed();
            }
        }

        public EditorShowMode EditorShowMode { get; set; }
    }
}
