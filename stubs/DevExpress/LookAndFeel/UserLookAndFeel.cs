// Stand-in for DevExpress DevExpress.LookAndFeel.UserLookAndFeel, written from this project's callers.
namespace DevExpress.LookAndFeel
{
    /// <summary>Painting style and skin of a control or of the application; held only.</summary>
    public class UserLookAndFeel
    {
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;
        private string skinName = "";

        public LookAndFeelStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public string SkinName
        {
            get { return skinName; }
            set { skinName = value ?? ""; }
        }

        public bool UseWindowsXPTheme { get; set; }

        /// <summary>
        /// Only the fields change in this stub; DevExpress also raises StyleChanged so that
        /// controls repaint.
        /// </summary>
        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
            style = LookAndFeelStyle.Skin;
        }

        public void SetOffice2003Style()
        {
            style = LookAndFeelStyle.Office2003;
        }

        public void SetStyle3D()
        {
            style = LookAndFeelStyle.Style3D;
        }

        public void SetWindowsXPStyle()
        {
            style = LookAndFeelStyle.WindowsXP;
        }

        public void SetUltraFlatStyle()
        {
            style = LookAndFeelStyle.UltraFlat;
        }

        public void SetFlatStyle()
        {
            style = LookAndFeelStyle.Flat;
        }
    }
}
