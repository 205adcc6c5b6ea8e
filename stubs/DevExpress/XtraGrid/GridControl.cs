// Stand-in for DevExpress DevExpress.XtraGrid.GridControl, written from this project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A data grid: a DataGridView that its MainView fills from DataSource / DataMember. The
    /// DataGridView's mouse and key events are raised as this control's own.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView();
        private ViewRepositoryCollection _viewCollection = new ViewRepositoryCollection();
        private List<RepositoryItem> _repositoryItems = new List<RepositoryItem>();
        private GridControlNavigator _embeddedNavigator = new GridControlNavigator();
        private BaseView _mainView;
        private object _dataSource;
        private string _dataMember = "";
        private int _updateCount;

        public event ViewFocusEventHandler FocusedViewChanged;

        public GridControl()
        {
            Grid.Dock = DockStyle.Fill;
            Grid.VirtualMode = true;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AllowUserToResizeRows = false;
            Grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            // The view edits through its own editor; Mono's DataGridView would open its own on a
            // click of the current cell (and swallow the double click), so its cells stay read-only.
            Grid.ReadOnly = true;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.MultiSelect = false;
            Grid.RowHeadersWidth = 24;
            Grid.BackgroundColor = System.Drawing.SystemColors.Window;
            Grid.Click += delegate(object sender, EventArgs e) { OnClick(e); };
            Grid.DoubleClick += delegate(object sender, EventArgs e) { OnDoubleClick(e); };
            Grid.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
            Grid.KeyUp += delegate(object sender, KeyEventArgs e) { OnKeyUp(e); };
            Grid.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
            Grid.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(e); };
            Grid.MouseMove += delegate(object sender, MouseEventArgs e) { OnMouseMove(e); };
            Controls.Add(Grid);
        }

        public ViewRepositoryCollection ViewCollection
        {
            get { return _viewCollection; }
        }

        public List<RepositoryItem> RepositoryItems
        {
            get { return _repositoryItems; }
        }

        public GridControlNavigator EmbeddedNavigator
        {
            get { return _embeddedNavigator; }
        }

        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                if (_mainView == value)
                    return;
                _mainView = value;
                if (value == null)
                    return;
                if (!_viewCollection.Contains(value))
                    _viewCollection.Add(value);
                if (value.GridControl != this)
                    value.GridControl = this;
                if (FocusedViewChanged != null)
                    FocusedViewChanged(this, new ViewFocusEventArgs(value));
            }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                if (_mainView != null)
                    _mainView.OnGridControlChanged();
            }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set
            {
                _dataMember = value == null ? "" : value;
                if (_mainView != null)
                    _mainView.OnGridControlChanged();
            }
        }

        internal bool IsUpdateLocked
        {
            get { return _updateCount > 0; }
        }

        /// <summary>Stops repainting until EndUpdate.</summary>
        public void BeginUpdate()
        {
            _updateCount++;
            Grid.SuspendLayout();
        }

        public void EndUpdate()
        {
            if (_updateCount > 0)
                _updateCount--;
            Grid.ResumeLayout();
            if (_updateCount == 0)
            {
                if (_mainView != null)
                    _mainView.OnGridControlChanged();
                Grid.Invalidate();
            }
        }

        /// <summary>
        /// BeginInit and EndInit are empty in this stub. Setting MainView, DataSource or DataMember
        /// between them updates the view at once. The DevExpress GridControl uses this pair to put
        /// off such updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
