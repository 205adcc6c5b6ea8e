// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemTrackBar, written from this project's callers.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a track bar editor in a grid cell.</summary>
    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int maximum = 10;

        public int Minimum { get; set; }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }

        public int LargeChange { get; set; } = 5;

        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;
    }
}
