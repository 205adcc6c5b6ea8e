// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.BaseView, written from this project's callers.
using System.ComponentModel;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A view that shows the data of a GridControl.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                if (_gridControl == value)
                    return;
                _gridControl = value;
                if (value != null && value.MainView == null)
                    value.MainView = this;
                OnGridControlChanged();
            }
        }

        /// <summary>Called when the view is attached to a grid control, or the grid's data source changes.</summary>
        protected internal abstract void OnGridControlChanged();

        public abstract void BeginInit();

        public abstract void EndInit();
    }
}
