// Stand-in for DevExpress DevExpress.Utils.AppearanceOptions, written from this project's callers.
namespace DevExpress.Utils
{
    /// <summary>Which settings of an appearance are in use.</summary>
    public class AppearanceOptions
    {
        private readonly AppearanceObject owner;
        private bool useFont, useBackColor, useForeColor, useTextOptions;

        internal AppearanceOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public bool UseFont
        {
            get { return useFont; }
            set { useFont = value; owner.OnChanged(); }
        }

        public bool UseBackColor
        {
            get { return useBackColor; }
            set { useBackColor = value; owner.OnChanged(); }
        }

        public bool UseForeColor
        {
            get { return useForeColor; }
            set { useForeColor = value; owner.OnChanged(); }
        }

        public bool UseTextOptions
        {
            get { return useTextOptions; }
            set { useTextOptions = value; owner.OnChanged(); }
        }
    }
}
