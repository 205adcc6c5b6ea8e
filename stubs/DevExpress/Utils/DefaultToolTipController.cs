// Stand-in for DevExpress DevExpress.Utils.DefaultToolTipController, written from this project's callers.
using System.ComponentModel;

namespace DevExpress.Utils
{
    /// <summary>Component giving a form its tooltip controller.</summary>
    public class DefaultToolTipController : Component
    {
        private readonly ToolTipController defaultController = new ToolTipController();

        public DefaultToolTipController()
        {
        }

        public DefaultToolTipController(IContainer container)
        {
            container.Add(this);
        }

        public ToolTipController DefaultController
        {
            get { return defaultController; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                defaultController.Dispose();
            base.Dispose(disposing);
        }
    }
}
