using System;
using System.IO;
using Vallera.DalmeRio.Project;
using Xunit;

namespace Vallera.Tests.Project
{
	/// <summary>ProjectConvert's conversion: an older project file loaded and saved again as the current version.</summary>
	public class OldVersionProjectTests
	{
		static int Version(string file)
		{
			using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
			{
				r.ReadBytes(4);		// file ID and its mark
				return r.ReadInt32();
			}
		}

		[Fact]
		public void OlderVersionFileIsSavedAsTheCurrentVersionThatOpensAgain()
		{
			F7Project project = Designer.NewProject();
			string old = Path.GetTempFileName(), converted = Path.GetTempFileName();
			Assert.True(project.SaveToFile(old));
			int current = Version(old);
			using (FileStream f = File.OpenWrite(old))
			{
				f.Position = 4;
				f.Write(BitConverter.GetBytes(1006), 0, 4);	// a 1006 file has the current layout
			}

			F7Project convert = new F7Project();
			Assert.True(convert.LoadFromFile(old) && convert.SaveToFile(converted));
			Assert.Equal(current, Version(converted));
			F7Project opened = new F7Project();
			Assert.True(opened.LoadFromFile(converted));
			Assert.Equal("Screen1", opened.Screens[0].Name);
			File.Delete(old);
			File.Delete(converted);
		}
	}
}
