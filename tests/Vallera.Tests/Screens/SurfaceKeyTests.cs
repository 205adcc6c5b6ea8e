using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Screens
{
	/// <summary>The design surface's key map, as the application's message filter hands it the keys.</summary>
	public class SurfaceKeyTests
	{
		const int WM_KEYDOWN = 0x0100;
		const int WM_LBUTTONDOWN = 0x0201;
		const int WM_LBUTTONUP = 0x0202;

		static bool Press(DesignSurface s, Keys key)
		{
			Message m = Message.Create(s.Handle, WM_KEYDOWN, (IntPtr)(int)key, IntPtr.Zero);
			return s.PreFilterMessage(ref m);
		}

		/// <summary>A left click at a point of the document, as the window system hands it to the surface.</summary>
		static void Click(DesignSurface s, Point document)
		{
			Point origin = s.ScreenToDocument(0, 0);
			IntPtr at = (IntPtr)(((document.Y - origin.Y) << 16) | (document.X - origin.X));
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			wndProc.Invoke(s, new object[] { Message.Create(s.Handle, WM_LBUTTONDOWN, (IntPtr)1, at) });
			wndProc.Invoke(s, new object[] { Message.Create(s.Handle, WM_LBUTTONUP, IntPtr.Zero, at) });
		}

		/// <summary>
		/// A screen's design window in the main window beside the property pad, as the designer opens it: a click on a
		/// component gives the surface the keys after a field of the pad had the focus (the pad then shows the clicked
		/// component's page) and after a dialog had it.
		/// </summary>
		[Fact]
		public void ClickedSurfaceTakesTheKeysAfterAPropertyFieldOrADialog()
		{
			F7Project project = Designer.NewProject();
			Form main = Designer.MainForm;
			DesignSurfaceForm window = new DesignSurfaceForm(project);
			window.SetFrame(project.Screens[0]);
			main.Show();
			try
			{
				ServiceManager.WorkbenchService.ShowDocument(window);
				DesignSurface s = (DesignSurface)window.DesignSurface;
				BaseComponent r = DesignSurfaceTests.Place(s, "F7_Rectangle", "R", 40, 20, 100, 60);
				BaseComponent circle = DesignSurfaceTests.Place(s, "F7_Circle", "C", 200, 20, 100, 60);
				window.SetActiveComponent(circle);
				Control pad = Designer.Pad<Control>("PropertyPad");
				NumericUpDown field = Descendants(pad).OfType<NumericUpDown>().First(c => c.CanFocus);
				field.Focus();

				Assert.False(Press(s, Keys.Right));	// keys belong to the surface only while it has the focus
				Click(s, new Point(90, 50));
				Assert.Same(r, s.FocusObject);
				Assert.True(Press(s, Keys.Right));
				Assert.True(Press(s, Keys.Down));
				Assert.Equal(new Point(41, 21), r.Bounds.Location);

				using (Form dialog = new Form())
				using (TextBox text = new TextBox())
				{
					dialog.Controls.Add(text);
					dialog.Show();
					text.Focus();	// a dialog had the focus and is gone: no control of the main window has it
				}
				Click(s, new Point(90, 50));
				Assert.True(Press(s, Keys.Delete));
				Assert.DoesNotContain(r, s.Frame.Components.Cast<BaseComponent>());
				Assert.True(Press(s, Keys.Z | Keys.Control));
				Assert.Contains(r, s.Frame.Components.Cast<BaseComponent>());
			}
			finally
			{
				window.Close();
				main.Hide();
			}
		}

		static Control[] Descendants(Control c)
		{
			return c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child))).ToArray();
		}
	}
}
