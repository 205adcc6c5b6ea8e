// Stand-in for DevExpress DevExpress.XtraBars.BarToolbarsListItem, written from this project's callers.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>A sub menu listing the manager's toolbars; a checked entry shows its toolbar.</summary>
    public class BarToolbarsListItem : BarItem
    {
        /// <summary>
        /// Only stored: the list built below never gets a customization entry, which DevExpress
        /// adds when this is true.
        /// </summary>
        public bool ShowCustomizationItem { get; set; }

        protected internal override ToolStripItem CreateStripItem(bool inMenu)
        {
            ToolStripMenuItem strip = new ToolStripMenuItem();
            strip.DropDownItems.Add(new ToolStripSeparator());
            strip.DropDownOpening += delegate
            {
                strip.DropDownItems.Clear();
                if (Manager == null)
                    return;
                foreach (Bar bar in Manager.Bars)
                {
                    if (bar == Manager.MainMenu || bar == Manager.StatusBar)
                        continue;
                    Bar target = bar;
                    ToolStripMenuItem entry = new ToolStripMenuItem(bar.Text);
                    entry.Checked = bar.Visible;
                    entry.Click += delegate { target.Visible = !target.Visible; };
                    strip.DropDownItems.Add(entry);
                }
            };
            return strip;
        }
    }
}
