// Stand-in for DevExpress DevExpress.XtraGrid.Columns.OptionsColumn, written from this project's callers.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>What the user may do with a column: edit, focus, move, sort, resize.</summary>
    public class OptionsColumn
    {
        private bool _allowEdit = true;
        private bool _allowFocus = true;
        private bool _allowMove = true;
        private bool _showCaption = true;
        private bool _fixedWidth;

        internal GridColumn Owner;

        public bool AllowEdit
        {
            get { return _allowEdit; }
            set { _allowEdit = value; }
        }

        public bool ReadOnly { get; set; }

        public bool AllowFocus
        {
            get { return _allowFocus; }
            set { _allowFocus = value; }
        }

        public bool AllowMove
        {
            get { return _allowMove; }
            set { _allowMove = value; Changed(); }
        }

        public DefaultBoolean AllowSort { get; set; }

        /// <summary>Held only; the grid does not group.</summary>
        public DefaultBoolean AllowGroup { get; set; }

        public bool FixedWidth
        {
            get { return _fixedWidth; }
            set { _fixedWidth = value; Changed(); }
        }

        public bool ShowCaption
        {
            get { return _showCaption; }
            set { _showCaption = value; Changed(); }
        }

        public OptionsColumn()
        {
            AllowSort = DefaultBoolean.Default;
            AllowGroup = DefaultBoolean.Default;
        }

        private void Changed()
        {
            if (Owner != null)
                Owner.Changed();
        }
    }
}
