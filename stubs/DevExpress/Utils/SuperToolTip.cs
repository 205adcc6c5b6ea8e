// Stand-in for DevExpress DevExpress.Utils.SuperToolTip, written from this project's callers.
namespace DevExpress.Utils
{
    /// <summary>A tooltip of several lines of text.</summary>
    public class SuperToolTip
    {
        private readonly ToolTipItemCollection items = new ToolTipItemCollection();

        /// <summary>Whether the tooltip keeps a fixed width; held only.</summary>
        public bool FixedTooltipWidth { get; set; }

        public ToolTipItemCollection Items
        {
            get { return items; }
        }

        /// <summary>The lines of the tooltip joined into one text.</summary>
        public override string ToString()
        {
            return string.Join("\n", items.ToArray());
        }
    }
}
