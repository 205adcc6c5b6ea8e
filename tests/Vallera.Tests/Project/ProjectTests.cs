/*
 * Builds a new designer project and pushes it through three paths: saving to a file and loading it
 * back, the F7000 data checker, and the compiler's output files. Each test starts from
 * Designer.NewProject, which the asserts expect to hold one screen named Screen1 with page code 1.
 * The save test compares screen, folder tree, settings and variable after reload. The compile test
 * reads Folder.dat and Variable.dat field by field in the order they were written.
 */
using System;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Project
{
	public class ProjectTests
	{
		[Fact]
		public void ProjectSavedToFileLoadsBackEqual()
		{
			F7Project project = Designer.NewProject();
			// The address text LW12 is expected back as the number 12, both after reloading and in
			// Variable.dat.
			Variable v = Designer.AddVariable(project, "Speed", DataTypes.Word, "LW12");
			string file = Path.GetTempFileName();
			Assert.True(project.SaveToFile(file));

			F7Project loaded = new F7Project();
			Assert.True(loaded.LoadFromFile(file));
			File.Delete(file);

			BaseScreen screen = Assert.IsAssignableFrom<BaseScreen>(Assert.Single(loaded.Screens));
			Assert.Equal("Screen1", screen.Name);
			Assert.Equal(1, screen.PageCode);
			Assert.Equal(project.Screens[0].Bounds, screen.Bounds);
			Assert.Equal("Screen1", ((FileItem)Assert.Single(loaded.Folders.Root.Files)).Name);
			Assert.Equal(1, loaded.Settings.InitialScreen);
			// The variable is looked up by its ID, so the reload has to keep the Guid, not only
			// the name.
			Variable copy = ((VariableManager)loaded.GetManager("VariableManager")).GetVariable(v.ID);
			Assert.Equal("Speed", copy.Name);
			Assert.Equal((int)DataTypes.Word, copy.Type);
			Assert.Equal(12, copy.Address);
		}

		[Fact]
		public void CheckerReportsAComponentWhoseVariableIsUnset()
		{
			F7Project project = Designer.NewProject();
			SF_Component circle = (SF_Component)ServiceManager.ComponentService.CreateObject("F7_Circle", project);
			circle.Name = "Lamp";
			// Turning visibility on without binding a variable is the case the checker is expected
			// to reject.
			circle.PropVisible.IsUse = true;
			circle.Parent = project.Screens[0];
			// Cleared so the Contains check sees only what this checker run reports.
			Designer.Messages.Clear();

			Assert.False(new DataChecked_F7000().DataChecked(project));
			Assert.Contains("Lamp: the visibility variable does not exist.", Designer.Messages);
		}

		[Fact]
		public void CompilerWritesTheOutputFilesOfAOneScreenProject()
		{
			F7Project project = Designer.NewProject();
			Variable v = Designer.AddVariable(project, "Speed", DataTypes.Word, "LW12");
			Designer.Compile(project);
			BinaryReader folder = Designer.Output("Folder.dat");
			Assert.Equal(1000, folder.ReadInt32());
			Assert.Equal(1, folder.ReadInt32());		// screens in the root
			Assert.Equal("Screen1", Designer.ReadText(folder));
			Assert.Equal(1, folder.ReadInt32());		// its page code
			Assert.Equal(0, folder.ReadInt32());		// no sub folders

			BinaryReader vars = Designer.Output("Variable.dat");
			Assert.Equal(1600, vars.ReadInt32());
			Assert.Equal(1, vars.ReadInt32());
			Assert.Equal(1, vars.ReadInt32());		// VarID
			Assert.Equal(v.ID, new Guid(vars.ReadBytes(16)));
			// Three ints skipped; the address follows, then an unchecked int, then the data type.
			vars.ReadBytes(12);							// port, connection, register
			Assert.Equal(12, vars.ReadInt32());
			vars.ReadInt32();
			Assert.Equal((int)DataTypes.Word, vars.ReadInt32());
		}
	}
}
