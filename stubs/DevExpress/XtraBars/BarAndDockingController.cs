// Stand-in for DevExpress DevExpress.XtraBars.BarAndDockingController, written from this project's callers.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    /// <summary>Shared look settings of bar and dock managers; they are held only.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        private BarManagerProperties _propertiesBar = new BarManagerProperties();

        public BarAndDockingController()
        {
        }

        public BarAndDockingController(IContainer container)
        {
            container.Add(this);
        }

        public BarManagerProperties PropertiesBar
        {
            get { return _propertiesBar; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
