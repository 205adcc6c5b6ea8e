using System;
using System.Drawing;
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

		static bool Press(DesignSurface s, Keys key)
		{
			Message m = Message.Create(s.Handle, WM_KEYDOWN, (IntPtr)(int)key, IntPtr.Zero);
			return s.PreFilterMessage(ref m);
		}

		[Fact]
		public void FocusedSurfaceMovesTheSelectionByArrowsAndDeletesIt()
		{
			F7Project project = Designer.NewProject();
			using (Form form = new Form())
			using (DesignSurface s = new DesignSurface())
			using (TextBox pad = new TextBox())
			{
				s.DesignerHost = project.DesignerHost;
				s.Project = project;
				s.Frame = project.Screens[0];
				BaseComponent r = (BaseComponent)ServiceManager.ComponentService.CreateObject("F7_Rectangle", project);
				r.Transform(new Point(40, 20), new Size(100, 60));
				s.Frame.DesignerHost.Add(s.Frame, r);
				s.Selections.Add(new BaseComponent[] { r });
				s.FocusObject = r;
				form.Controls.Add(s);
				form.Controls.Add(pad);
				form.Show();
				pad.Focus();

				Assert.False(Press(s, Keys.Right));	// keys belong to the surface only while it has the focus
				s.Focus();
				Assert.True(s.Focused);
				Assert.True(Press(s, Keys.Right));
				Assert.True(Press(s, Keys.Down));
				Assert.Equal(new Point(41, 21), r.Bounds.Location);
				Assert.True(Press(s, Keys.Delete));
				Assert.Empty(s.Frame.Components);
			}
		}
	}
}
