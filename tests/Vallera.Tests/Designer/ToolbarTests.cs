using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTabbedMdi;
using HmiGenerator;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.DesignerProgram
{
	public class ToolbarTests
	{
		/// <summary>
		/// In a 1280 px wide main window the Standard toolbar does not fit its row; its last button, Lock,
		/// which no menu holds, stays inside the window: in the toolbar or behind its overflow button.
		/// </summary>
		[Fact]
		public void StandardToolbarKeepsLockReachableAt1280()
		{
			NewMainForm form = Designer.MainForm;
			Size size = form.ClientSize;
			form.ClientSize = new Size(1280, 1000);
			try
			{
				foreach (Control dock in form.Controls)
				{
					if (!(dock is BarDockControl) || dock.Dock != DockStyle.Top)
						continue;
					foreach (ToolStrip strip in dock.Controls)
					{
						if (strip.Text != "Standard")
							continue;
						ToolStripItem locked = strip.Items[strip.Items.Count - 1];
						ToolStripItem shown = locked.Placement == ToolStripItemPlacement.Overflow ? strip.OverflowButton : locked;
						Assert.True(shown.Available);
						Assert.InRange(strip.Left + shown.Bounds.Right, 1, dock.ClientSize.Width);
						return;
					}
				}
				Assert.True(false, "no Standard toolbar");
			}
			finally
			{
				form.ClientSize = size;
			}
		}

		/// <summary>
		/// The workbench style changed in the software settings: MDI shows the document tabs, as SetMDIStyle does at
		/// the start, and SDI drops them, as SetSDIStyle does.
		/// </summary>
		[Fact]
		public void WorkbenchStyleChangeSwitchesTheDocumentTabs()
		{
			NewMainForm form = Designer.MainForm;
			XtraTabbedMdiManager tabs = (XtraTabbedMdiManager)typeof(NewMainForm).GetField("xtraTabbedMdiManager1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			PropertyService ps = (PropertyService)ServiceManager.GetService("PropertyService");
			object style = ps.GetProperty("WorkbenchStyle", "SDI");
			try
			{
				ps.SetProperty("WorkbenchStyle", "MDI");
				Assert.Same(form, tabs.MdiParent);
				ps.SetProperty("WorkbenchStyle", "SDI");
				Assert.Null(tabs.MdiParent);
			}
			finally
			{
				ps.SetProperty("WorkbenchStyle", style);
				tabs.MdiParent = form;
			}
		}
	}
}
