// Stand-in for DevExpress DevExpress.XtraBars.BarMdiChildrenListItem, written from this project's callers.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>A sub menu listing the MDI child windows of the manager's form; an entry activates its window.</summary>
    public class BarMdiChildrenListItem : BarItem
    {
        protected internal override ToolStripItem CreateStripItem(bool inMenu)
        {
            ToolStripMenuItem strip = new ToolStripMenuItem();
            strip.DropDownItems.Add(new ToolStripSeparator());
            strip.DropDownOpening += delegate
            {
                strip.DropDownItems.Clear();
                Form form = Manager != null ? Manager.Form as Form : null;
                if (form == null)
                    return;
                foreach (Form child in form.MdiChildren)
                {
                    Form target = child;
                    ToolStripMenuItem entry = new ToolStripMenuItem(child.Text);
                    entry.Checked = child == form.ActiveMdiChild;
                    entry.Click += delegate { target.Activate(); };
                    strip.DropDownItems.Add(entry);
                }
            };
            return strip;
        }
    }
}
