/*
 * Event data describing one recipe edit: the action type plus the affected rows or columns, and,
 * for a single row or column, its old and new index.
 */
using System;

namespace Vallera.DalmeRio.Project.F7000
{
    public class RecipeActionArgs : EventArgs
    {
        private RecipeActionType _action;
        /// <summary>
        /// Rows and columns stay null unless a constructor sets them, so a handler should read only
        /// the one that fits Action.
        /// </summary>
        private RecipeRow[] _rows = null;
        private RecipeColumn[] _columns = null;
        /// <summary>
        /// Both indexes are set only by the single-row and single-column constructors; the other
        /// constructors leave them at 0.
        /// </summary>
        private int _oldIndex;
        private int _newIndex;
        public RecipeActionType Action
        {
            get
            {
                return _action;
            }
        }

        public RecipeColumn[] Columns
        {
            get
            {
                return _columns;
            }
        }

        public RecipeRow[] Rows
        {
            get
            {
                return _rows;
            }
        }

        
        public int OldIndex
        {
            get
            {
                return _oldIndex;
            }
        }

        public int NewIndex
        {
            get
            {
                return _newIndex;
            }
        }

        public RecipeActionArgs(RecipeActionType action)
        {
            _action = action;
        }

        public RecipeActionArgs(RecipeActionType action, RecipeRow[] rows) : this(action)
        {
            _rows = rows;
        }

        public RecipeActionArgs(RecipeActionType action, RecipeColumn[] columns) : this(action)
        {
            _columns = columns;
        }

        /// <summary>
        /// Wraps the one column in a one-element array, so handlers read it through Columns just as
        /// for multi-column actions.
        /// </summary>
        public RecipeActionArgs(RecipeActionType action, RecipeColumn column ,int oldIndex ,int newIndex) : this(action)
        {
            _columns = new RecipeColumn[] { column };
            _oldIndex = oldIndex;
            _newIndex = newIndex;
        }

        public RecipeActionArgs(RecipeActionType action, RecipeRow row, int oldIndex, int newIndex) : this(action)
        {
            _rows = new RecipeRow[] { row };
            _oldIndex = oldIndex;
            _newIndex = newIndex;
        }

    }
}
