/*
 * Round-trips a screen holding one group through PersistentHelper into a memory stream and back,
 * then checks the copy field by field. A second test runs add, move and delete commands, records
 * them in a CommandHistoryList, and walks undo and redo over them. Both tests call
 * RegisterComponents first so that the class IDs resolve.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Core
{
	public class ComponentTests
	{
		/// <summary>The component service as the designer registers it, with the designer's ClassRegister.xml.</summary>
		static void RegisterComponents()
		{
			Designer.Start();
		}

		/// <summary>
		/// A null result passes the cast as null; any other object that is not a BaseComponent
		/// throws.
		/// </summary>
		static BaseComponent Create(string id)
		{
			return (BaseComponent)ServiceManager.ComponentService.CreateObject(id);
		}

		[Fact]
		public void ScreenWithGroupSavedByPersistentHelperLoadsBackEqual()
		{
			RegisterComponents();
			BaseScreen screen = (BaseScreen)Create("F7_Screen");
			screen.Name = "Main";
			screen.PageCode = 3;
			screen.Width = 800;
			screen.Height = 480;
			screen.BackColor = Color.Navy;
			BaseComponent group = Create("F7_GroupContainer");
			group.Name = "Group1";
			group.Left = 10;
			group.Top = 20;
			group.Width = 100;
			group.Height = 50;
			group.Locked = true;
			group.Parent = screen;

			MemoryStream ms = new MemoryStream();
			new PersistentHelper().SaveToStream(new BaseComponent[] { screen }, new PersistentWriter(ms),
				new ComponentPersistentArgs(PersistentAction.Save, null));
			// Without rewinding, the reader would start at the end of what the writer put there.
			ms.Position = 0;
			BaseComponent[] loaded = new PersistentHelper().LoadFromStream(new PersistentReader(ms),
				new ComponentPersistentArgs(PersistentAction.Load, null));

			BaseScreen copy = Assert.IsAssignableFrom<BaseScreen>(Assert.Single(loaded));
			Assert.Equal(screen.Guid, copy.Guid);
			Assert.Equal("Main", copy.Name);
			Assert.Equal(3, copy.PageCode);
			// The screen's Left and Top were never set, so its bounds start at 0,0 and carry the
			// set size.
			Assert.Equal(new Rectangle(0, 0, 800, 480), copy.Bounds);
			// The colours are compared as ARGB values because Color equality also weighs whether a
			// colour is a named one, which the loaded value need not keep.
			Assert.Equal(Color.Navy.ToArgb(), copy.BackColor.ToArgb());
			BaseComponent child = Assert.IsAssignableFrom<BaseComponent>(Assert.Single(copy.Components));
			Assert.Equal("F7_GroupContainer", child.ClassID);
			Assert.Equal(group.Guid, child.Guid);
			Assert.Equal(new Rectangle(10, 20, 100, 50), child.Bounds);
			Assert.True(child.Locked);
			Assert.Same(copy, child.Parent);
		}

		[Fact]
		public void MoveAndDeleteAreUndoneAndRedoneThroughTheHistory()
		{
			RegisterComponents();
			DesignerHost host = new DesignerHost(null);
			BaseScreen screen = new BaseScreen();
			host.Add(null, screen);
			BaseComponent a = Create("F7_GroupContainer");
			BaseComponent b = Create("F7_GroupContainer");
			a.Left = 5;
			a.Top = 6;
			CommandHistoryList history = new CommandHistoryList(10);
			ICommandEx add = new Cmd_NewComponent(new BaseComponent[] { a, b }, screen, host);
			add.Execute();
			history.Add(add);
			// The point is an offset, not a target: a at 5,6 moved by 30,40 ends at 35,46, as the
			// redo check shows.
			ICommandEx move = new Cmd_LocationChange(new BaseComponent[] { a }, new Point(30, 40));
			move.Execute();
			history.Add(move);
			ICommandEx delete = new Cmd_DeleteComponent(new BaseComponent[] { a }, host);
			delete.Execute();
			history.Add(delete);
			Assert.Equal(new object[] { b }, screen.Components.ToArray());

			history.Undo();
			Assert.Equal(new object[] { a, b }, screen.Components.ToArray());	// back at its layer
			Assert.Same(a, host.GetComponent(a.Guid));
			history.Undo();
			Assert.Equal(new Point(5, 6), new Point(a.Left, a.Top));
			Assert.True(history.CanRedo());
			history.Redo();
			Assert.Equal(new Point(35, 46), new Point(a.Left, a.Top));	// moved by the offset
			// The first undo reverses the redone move and the second reverses the add, which is
			// the oldest entry, so nothing is left to undo.
			history.Undo();
			history.Undo();
			Assert.Empty(screen.Components);
			Assert.False(history.CanUndo());
		}
	}
}
