using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Win32.IPC;
using Xunit;

namespace Vallera.Tests.Project
{
	/// <summary>
	/// ProjectConvert as the designer's Open hands it a project older than version 2000: started with the UI language, a
	/// mail slot and both paths, it converts when its Start is clicked and replies through the slot on Finish.
	/// </summary>
	public class ProjectConvertTests
	{
		static int Version(string file)
		{
			using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
			{
				r.ReadBytes(4);		// file ID and its mark
				return r.ReadInt32();
			}
		}

		/// <summary>In the converter's domain: once its window is up, Start and then Finish, as the user clicks them.</summary>
		static void ClickStartThenFinish()
		{
			Application.Idle += delegate
			{
				if (Application.OpenForms.Count == 0 || AppDomain.CurrentDomain.GetData("clicked") != null)
					return;
				AppDomain.CurrentDomain.SetData("clicked", true);
				Button next = (Button)Application.OpenForms[0].Controls.Find("simpleButton1", false)[0];
				next.PerformClick();
				next.PerformClick();
			};
		}

		[Fact]
		public void ProjectOfVersion1005IsConvertedToTheCurrentVersion()
		{
			F7Project project = Designer.NewProject();
			string dir = Path.Combine(Path.GetTempPath(), "convert-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string old = Path.Combine(dir, "Plant.sfp");
			Assert.True(project.SaveToFile(old));
			int current = Version(old);
			// a 1005 file: the header and sections of today, but no folder tree after the screens
			MemoryStream tree = new MemoryStream();
			project.Folders.SaveToStream(tree);
			using (FileStream f = new FileStream(old, FileMode.Open))
			{
				f.SetLength(f.Length - tree.Length);
				f.Position = 4;
				f.Write(BitConverter.GetBytes(1005), 0, 4);
			}

			// as ActOpenProject starts bin/Convert/ProjectConvert.exe and reads its reply
			string converted = Path.Combine(dir, "Plant_New.sfp");
			string slotName = "SmartBuilder" + Win32.Kernel.GetTickCount();
			MailSlotServer slot = new MailSlotServer();
			slot.CreateMailSlotServer(slotName);
			AppDomain convert = AppDomain.CreateDomain("ProjectConvert", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				convert.DoCallBack(ClickStartThenFinish);
				convert.ExecuteAssembly(Path.Combine(Application.StartupPath, "ProjectConvert.exe"), new string[] { "ENG", slotName, old, converted });
				string reply = "";
				Assert.True(slot.ReadFromSlot(ref reply));
				Assert.Equal("1," + converted, reply);
			}
			finally
			{
				AppDomain.Unload(convert);
				slot.CloseSlot();
			}

			Assert.Equal(current, Version(converted));
			F7Project opened = new F7Project();
			Assert.True(opened.LoadFromFile(converted));
			Assert.Equal("Screen1", opened.Screens[0].Name);
			Assert.Same(opened.Screens[0], opened.Folders.Root.Files[0].Value);	// the tree the 1005 file had not
			Directory.Delete(dir, true);
		}
	}
}
