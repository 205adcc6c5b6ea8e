// Stand-in for DevExpress DevExpress.LookAndFeel.DefaultLookAndFeel, written from this project's callers.
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    /// <summary>Component holding the application's painting style.</summary>
    public class DefaultLookAndFeel : Component
    {
        private static readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public DefaultLookAndFeel()
        {
        }

        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>The application-wide style, shared by every instance.</summary>
        public UserLookAndFeel LookAndFeel
        {
            get { return lookAndFeel; }
        }
    }
}
