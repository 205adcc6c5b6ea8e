/*
 * Builds a DesignSurface over a new project's first screen and exercises the editing commands a
 * design window offers: tool placement with grid snapping, alignment, same size, grouping, layer
 * order, delete and copy-paste, each checked against undo. Surface, Place and Select set up the
 * state each of these tests starts from; Select makes the focus object the reference that the
 * align and size commands measure against. The last tests open DesignSurfaceForm documents through
 * the workbench and check the search pad, the object pad and the LanguageChanged event, reaching
 * private members by reflection.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.ToolBox;
using Vallera.DalmeRio.UI;
using Xunit;

namespace Vallera.Tests.Screens
{
	/// <summary>Placing and editing components on a screen, as the design window does it.</summary>
	public class DesignSurfaceTests
	{
		/// <summary>A design surface on the new project's screen, as DesignSurfaceForm sets it up.</summary>
		static DesignSurface Surface(out F7Project project)
		{
			project = Designer.NewProject();
			DesignSurface s = new DesignSurface();
			s.DesignerHost = project.DesignerHost;
			s.Project = project;
			s.Frame = project.Screens[0];
			return s;
		}

		/// <summary>A component made from its ClassRegister id and added to the surface's screen.</summary>
		internal static BaseComponent Place(DesignSurface s, string classId, string name, int x, int y, int w, int h)
		{
			// The component service resolves the class id; Transform sets location and size
			// together, and the frame's DesignerHost adds the component to the screen's
			// Components.
			BaseComponent c = (BaseComponent)ServiceManager.ComponentService.CreateObject(classId, s.Project);
			c.Name = name;
			c.Transform(new Point(x, y), new Size(w, h));
			s.Frame.DesignerHost.Add(s.Frame, c);
			return c;
		}

		static void Select(DesignSurface s, BaseComponent focus, params BaseComponent[] list)
		{
			// Clearing first makes the list the whole selection; the focus is set after it, and
			// the align tests show the focus is the component the others line up with.
			s.Selections.Clear();
			s.Selections.Add(list);
			s.FocusObject = focus;
		}

		[Fact]
		public void ToolboxToolPlacesOnTheGridAndUndoTakesItAway()
		{
			F7Project project;
			using (DesignSurface s = Surface(out project))
			{
				ToolBoxInformation info = new ToolBoxInformation();
				info.ToolDll = "Vallera.DalmeRio.dll";
				info.ToolClassFullName = "Vallera.DalmeRio.ToolBox.GeneralBuildTool";
				info.ObjectID = "F7_Rectangle";
				BuildTool tool = info.CreateTool();
				s.SnapToGrid = true;
				// With SnapToGrid on, corners (13,13) and (115,75) are expected at (16,16) and
				// (112,72), each coordinate at the nearest multiple of 8, which gives the 96 by 56
				// size.
				tool.MouseDown(s, new MouseEventArgs(MouseButtons.Left, 1, 13, 13, 0));
				tool.MouseMove(s, new MouseEventArgs(MouseButtons.Left, 0, 115, 75, 0));
				tool.MouseUp(s, new MouseEventArgs(MouseButtons.Left, 1, 115, 75, 0));

				SF_Rectangle r = Assert.IsType<SF_Rectangle>(Assert.Single(s.Frame.Components));
				Assert.Equal(new Rectangle(16, 16, 96, 56), r.Bounds);
				Assert.Same(r, s.FocusObject);
				// One undo removes the whole drag placement, and Redo brings back the same
				// instance rather than a new one.
				s.Undo();
				Assert.Empty(s.Frame.Components);
				s.Redo();
				Assert.Same(r, Assert.Single(s.Frame.Components));
			}
		}

		[Fact]
		public void AlignLeftThenUndoRestoresThePositions()
		{
			F7Project project;
			using (DesignSurface s = Surface(out project))
			{
				BaseComponent a = Place(s, "F7_Rectangle", "A", 40, 20, 100, 60);
				BaseComponent b = Place(s, "F7_Circle", "B", 200, 100, 50, 50);
				Select(s, a, a, b);
				// a is the focus, so b moves to a's Left of 40; SameSize then gives b a's 100 by
				// 60, and two undos reverse both steps.
				s.HorizontalLeanLeft();
				Assert.Equal(40, b.Left);
				s.SameSize();
				Assert.Equal(a.Size, b.Size);
				s.Undo();
				s.Undo();
				Assert.Equal(new Rectangle(200, 100, 50, 50), b.Bounds);
				Assert.Equal(new Rectangle(40, 20, 100, 60), a.Bounds);
			}
		}

		[Fact]
		public void AlignBottomAndRightMeetTheReferenceEdges()
		{
			F7Project project;
			using (DesignSurface s = Surface(out project))
			{
				BaseComponent a = Place(s, "F7_Rectangle", "A", 40, 20, 100, 60);
				BaseComponent b = Place(s, "F7_Circle", "B", 200, 100, 50, 50);
				Select(s, a, a, b);
				// Reference edges come from a: Bottom 20+60 = 80 and Right 40+100 = 140; only b
				// moves, so a's bounds are asserted unchanged after each step.
				s.VerticalLeanBottom();
				Assert.Equal(new Rectangle(40, 20, 100, 60), a.Bounds);
				Assert.Equal(80, b.Bottom);
				s.HorizontalLeanRight();
				Assert.Equal(new Rectangle(40, 20, 100, 60), a.Bounds);
				Assert.Equal(140, b.Right);
			}
		}

		[Fact]
		public void WheelOverAScreenThatFitsDoesNotScroll()
		{
			F7Project project;
			using (DesignSurface s = Surface(out project))
			{
				// The surface is made far larger than the screen so nothing needs scrolling; the
				// private wheel handler is then invoked directly with a delta of -120, one notch
				// down.
				s.Size = new Size(3000, 3000);
				Point origin = s.ViewOrigin;
				typeof(DesignSurface).GetMethod("DesignSurface_MouseWheel", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(s, new object[] { s, new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120) });
				Assert.Equal(origin, s.ViewOrigin);
			}
		}

		[Fact]
		public void GroupAndUngroupKeepTheChildren()
		{
			F7Project project;
			using (DesignSurface s = Surface(out project))
			{
				BaseComponent a = Place(s, "F7_Rectangle", "A", 40, 20, 100, 60);
				BaseComponent b = Place(s, "F7_Circle", "B", 200, 100, 50, 50);
				Select(s, a, a, b);
				Assert.True(s.Group());
				GroupContainer g = Assert.IsType<GroupContainer>(Assert.Single(s.Frame.Components));
				// The group's bounds are the children's union: right max(140, 250) = 250 and
				// bottom max(80, 150) = 150 from left 40 and top 20, so 210 by 130.
				Assert.Equal(new Rectangle(40, 20, 210, 130), g.Bounds);
				Assert.Equal(new object[] { a, b }, g.Components.ToArray());

				Assert.True(s.Ungroup());
				Assert.Equal(2, s.Frame.Components.Count);
				Assert.Contains(a, s.Frame.Components.ToArray());
				Assert.Contains(b, s.Frame.Components.ToArray());
				Assert.Equal(new Rectangle(200, 100, 50, 50), b.Bounds);
			}
		}

		[Fact]
		public void LayerOrderAndDeleteAreUndone()
		{
			F7Project project;
			using (DesignSurface s = Surface(out project))
			{
				BaseComponent a = Place(s, "F7_Rectangle", "A", 40, 20, 100, 60);
				BaseComponent b = Place(s, "F7_Circle", "B", 60, 40, 50, 50);
				Select(s, b, b);
				// b was placed second, so it starts at index 1; MoveToBack moves it to index 0 and
				// undo returns it to index 1.
				s.MoveToBack();
				Assert.Same(b, s.Frame.Components[0]);
				s.Undo();
				Assert.Same(b, s.Frame.Components[1]);

				// The selection still holds b, so Delete removes b, and undoing it puts b back
				// after a.
				s.Command_Delete();
				Assert.Same(a, Assert.Single(s.Frame.Components));
				s.Undo();
				Assert.Equal(new object[] { a, b }, s.Frame.Components.ToArray());
			}
		}

		[Fact]
		public void PasteOfACopiedComponentGivesANewId()
		{
			F7Project project;
			using (DesignSurface s = Surface(out project))
			{
				BaseComponent a = Place(s, "F7_Rectangle", "A", 40, 20, 100, 60);
				Select(s, a, a);
				s.Command_Copy();
				Assert.True(s.IsPaste());
				s.Command_Paste();

				Assert.Equal(2, s.Frame.Components.Count);
				BaseComponent copy = (BaseComponent)s.Frame.Components[1];
				Assert.IsType<SF_Rectangle>(copy);
				Assert.NotEqual(a.Guid, copy.Guid);
				// The paste lands 8 pixels right and down from the copied 40,20, gets a fresh Guid
				// and becomes the focus; undo removes only the copy.
				Assert.Equal(new Rectangle(48, 28, 100, 60), copy.Bounds);
				Assert.Same(copy, s.FocusObject);
				s.Undo();
				Assert.Same(a, Assert.Single(s.Frame.Components));
			}
		}

		[Fact]
		public void PasteNearTheScreensCornerStaysOnTheScreen()
		{
			F7Project project;
			using (DesignSurface s = Surface(out project))
			{
				// a sits 4 pixels inside the right and bottom edges, so an 8-pixel paste offset
				// would overrun them by 4; the copy is expected flush with the screen's corner
				// instead.
				BaseComponent a = Place(s, "F7_Rectangle", "A", s.Frame.Right - 104, s.Frame.Bottom - 64, 100, 60);
				Select(s, a, a);
				s.Command_Copy();
				s.Command_Paste();
				Assert.Equal(new Rectangle(s.Frame.Right - 100, s.Frame.Bottom - 60, 100, 60), ((BaseComponent)s.Frame.Components[1]).Bounds);
			}
		}

		[Fact]
		public void SearchFindsAComponentByName()
		{
			F7Project project;
			using (DesignSurface s = Surface(out project))
			{
				BaseComponent lamp = Place(s, "F7_Circle", "Lamp", 40, 20, 50, 50);
				Place(s, "F7_Rectangle", "Frame", 100, 20, 50, 50);
				SearchView pad = Designer.Pad<SearchView>("SearchPad");
				// The pad is fetched before searching; results appear as one group node in the
				// pad's TreeView with a child per match whose Tag is the SearchResultItem, and
				// Frame is there to be left out by the name.
				project.Search(new SearchArgument(SearchType.Component, SearchRange.Project, "Lamp"));
				TreeNode group = Assert.Single(((TreeView)pad.Controls[0]).Nodes.Cast<TreeNode>());
				SearchResultItem item = (SearchResultItem)Assert.Single(group.Nodes.Cast<TreeNode>()).Tag;
				Assert.Same(lamp, item.Target);
				Assert.Equal("Lamp", item.Name);
			}
		}

		/// <summary>
		/// The object pad opened over a screen's design window, then a second screen of that project opened: a component
		/// placed there joins the pad's tree.
		/// </summary>
		[Fact]
		public void ObjectPadOpenedOverADesignWindowListsAPlacedComponent()
		{
			F7Project project = Designer.NewProject();
			BaseScreen second = project.CreateScreenInstance(ScreenTypes.BaseScreen);
			second.Name = "Screen2";
			second.PageCode = 2;
			project.Screens.Add(second);
			Form main = Designer.MainForm;
			DesignSurfaceForm first = new DesignSurfaceForm(project), next = new DesignSurfaceForm(project);
			first.SetFrame(project.Screens[0]);
			next.SetFrame(second);
			main.Show();
			try
			{
				// The first window is shown before the pad exists and the second after it, and the
				// component goes on the second, so the pad must pick up a document shown after it
				// was created.
				ServiceManager.WorkbenchService.ShowDocument(first);
				using (Form pad = new Form())
				{
					ObjectView view = new ObjectView();
					pad.Controls.Add(view);
					pad.Show();
					ServiceManager.WorkbenchService.ShowDocument(next);
					BaseComponent lamp = Place((DesignSurface)next.DesignSurface, "F7_Circle", "Lamp", 40, 20, 50, 50);
					Assert.NotNull(view.FindNode(lamp));
				}
			}
			finally
			{
				next.Close();
				first.Close();
				main.Hide();
			}
		}

		/// <summary>A screen's design window opened in the main window and closed no longer takes the workbench's language changes.</summary>
		[Fact]
		public void ClosedDesignWindowLeavesTheWorkbenchLanguageChange()
		{
			F7Project project = Designer.NewProject();
			Form main = Designer.MainForm;
			DesignSurfaceForm window = new DesignSurfaceForm(project);
			window.SetFrame(project.Screens[0]);
			main.Show();
			try
			{
				ServiceManager.WorkbenchService.ShowDocument(window);
				window.Close();
			}
			finally
			{
				main.Hide();
			}
			// LanguageChanged is read as a private delegate field of WorkbenchService; null, with
			// no subscribers, counts as no targets, otherwise no handler may target the closed
			// window.
			System.Delegate handlers = (System.Delegate)typeof(WorkbenchService).GetField("LanguageChanged", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ServiceManager.WorkbenchService);
			Assert.DoesNotContain(window, handlers == null ? new object[0] : handlers.GetInvocationList().Select(d => d.Target));
		}
	}
}
