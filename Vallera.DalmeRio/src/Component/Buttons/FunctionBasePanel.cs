/*
 * A designer-style panel that holds a project and a function object for derived panels, plus a
 * counter that marks when data is being refilled. UpdateData raises the counter, runs the
 * overridable OnUpdateData, then lowers it, so a subclass can read UpdateState during that call
 * and tell its own refills apart from user edits. RedrawAllContent is an empty virtual hook for
 * subclasses.
 */
namespace Vallera.DalmeRio.Component.Buttons
{
    public class FunctionBasePanel : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
    {
        private System.ComponentModel.Container components = null;
        private Vallera.DalmeRio.Project.IProject _project;
        private Vallera.DalmeRio.Component.Buttons.AbstractFunction _function;
        /// <summary>
        /// Nesting depth of BeginUpdate/EndUpdate pairs; nested pairs keep UpdateState true until
        /// the outermost EndUpdate brings this back to zero.
        /// </summary>
        private int _update = 0;

        public Vallera.DalmeRio.Project.IProject Project
        {
            set { _project = value; }
            get { return _project; }
        }

        public Vallera.DalmeRio.Component.Buttons.AbstractFunction Function
        {
            set { _function = value; }
            get { return _function; }
        }

        protected bool UpdateState
        {
            get
            {
                return (_update != 0);
            }
        }

        public FunctionBasePanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		
        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.Name = "FunctionBasePanel";
            this.Size = new System.Drawing.Size(228, 140);

        }
        #endregion

        #region IRedrawAllContent 成員

        public virtual void RedrawAllContent ()
        {

        }

        #endregion

        public void UpdateData()
        {
            BeginUpdate();
            OnUpdateData();
            EndUpdate();
        }

        protected virtual void OnUpdateData()
        {
        }

        /// <summary>
        /// Must be paired with EndUpdate; each call adds one level, so two BeginUpdate calls need
        /// two EndUpdate calls before UpdateState turns false.
        /// </summary>
        protected void BeginUpdate()
        {
            _update++;
        }

        protected void EndUpdate()
        {
            _update--;
        }
    }
}
