// Stand-in for DevExpress DevExpress.XtraEditors.Controls.Localizer, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Supplies the built-in texts of the editors. Derived classes return translated texts;
    /// the one set as Active is used by all editors.
    /// </summary>
    public class Localizer
    {
        private static Localizer _active = new Localizer();

        public Localizer()
        {
        }

        /// <summary>The localizer in use; setting null restores the default one.</summary>
        public static Localizer Active
        {
            get { return _active; }
            set { _active = value == null ? new Localizer() : value; }
        }

        /// <summary>Name of the localizer's language.</summary>
        public virtual string Language
        {
            get { return "English"; }
        }

        /// <summary>Text for a string id; the default localizer has no texts besides None (empty).</summary>
        public virtual string GetLocalizedString(StringId id)
        {
            return "";
        }
    }
}
