using System;
using System.Collections;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Macro
{
	public class ButtonMacroTests
	{
		/// <summary>
		/// The press macro of a function button, as the Macro page sets it, is kept by save and open
		/// and compiles into the output files.
		/// </summary>
		[Fact]
		public void FunctionButtonPressMacroIsSavedAndCompiledIntoTheScreenAndTheMacroSources()
		{
			F7Project project = Designer.NewProject();
			Designer.AddVariable(project, "V1", DataTypes.Word, "LW0");
			SF_FunctionButton button = (SF_FunctionButton)ServiceManager.ComponentService.CreateObject("F7_FunctionButton", project);
			button.Parent = project.Screens[0];
			button.PropEventTable.GetEvent("MouseDown").MacroCode = "{V1} = 1";
			string file = Path.GetTempFileName();
			Assert.True(project.SaveToFile(file));
			F7Project loaded = new F7Project();
			Assert.True(loaded.LoadFromFile(file));
			File.Delete(file);
			Designer.Compile(loaded);

			BinaryReader r = Designer.Output("MacroSrc.dat");
			Assert.Equal(1000, r.ReadInt32());
			Assert.Equal(1, r.ReadInt32());
			Assert.Equal(1, r.ReadInt32());		// the source's ID
			Assert.Equal("{V1} = 1", new BinaryReader(r.BaseStream, System.Text.Encoding.Unicode).ReadString());

			// the screen holds the source ID, the code's length and the code the macro compiler makes of it
			MemoryStream code = new MemoryStream();
			Assert.True(MacroManager.GetMacroManager.MacroMacroTranslate(0, "{V1} = 1", new ArrayList(), code));
			MemoryStream expected = new MemoryStream();
			BinaryWriter w = new BinaryWriter(expected);
			w.Write(1);
			w.Write((uint)code.Length);
			w.Write(code.ToArray());
			string screen = BitConverter.ToString(((MemoryStream)Designer.Output("Screen.dat").BaseStream).ToArray());
			Assert.Contains(BitConverter.ToString(expected.ToArray()), screen);
		}
	}
}
