// Stand-in for DevExpress DevExpress.XtraBars.BarOptions, written from this project's callers.
namespace DevExpress.XtraBars
{
    /// <summary>Options of a bar. UseWholeRow gives the bar a row of its own; the others are held.</summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool RotateWhenVertical { get; set; }
        public bool UseWholeRow { get; set; }
    }
}
