// Stand-in for DevExpress DevExpress.XtraEditors.ImageListBoxControl, written from this project's callers.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>List box of image list box items.</summary>
    public class ImageListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
