/*
 * Inserts parts from a PartLibrary into other projects, checking by MD5 that their pictures come
 * along or reuse a copy kept under another name. It also resizes the template picker and drives
 * the picture page's Template button, checking that a saved and reloaded project holds the picked
 * template's pictures.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.GraphTemplate;
using Vallera.DalmeRio.GraphTemplate.Base;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Library
{
	/// <summary>Insert from the part library and graph templates, through the classes the designer's pads and pages use.</summary>
	public class LibraryTemplateTests
	{
		[Fact]
		public void PartOfTheLockedSystemLibraryInsertsIntoAnotherProjectWithItsPictures()
		{
			F7Project first = Designer.NewProject();
			MemoryStream png = new MemoryStream();
			new Bitmap(8, 8).Save(png, ImageFormat.Png);
			ImageItem red = new ImageItem("Red.png", Image.FromStream(png), png, true);
			((ImageManager)first.GetManager("ImageManager")).Add(red);
			BaseComponent lamp = (BaseComponent)ServiceManager.ComponentService.CreateObject("F7_BitSwitch", first);
			lamp.Name = "Lamp";
			((Prop_StaticPicture_2)lamp.GetProperty("PropOffPicture", typeof(Prop_StaticPicture_2))).ImageID = red.Name;
			// The part is placed at (40, 30), but the copy is expected at (0, 0) with the same
			// 32x32 size.
			lamp.Transform(new Point(40, 30), new Size(32, 32));
			first.DesignerHost.Add(first.Screens[0], lamp);
			string file = Path.GetTempFileName();
			PartLibrary library = new PartLibrary();
			library.Name = "Plant";
			library.SourceFile = file;
			Assert.True(library.New_Catalog("Lamps").Add_Part(first, "Lamp", new Bitmap(16, 16), new BaseComponent[] { lamp }));
			library.SaveToSourceFile();
			// These are the bytes as saved; the final comparison uses them to show the locked
			// library's file was left unwritten.
			byte[] saved = File.ReadAllBytes(file);

			// opened as Start opens SysLib.lib, then Insert to Screen as the library pad does it
			F7Project other = Designer.NewProject();
			PartLibrary system = new PartLibrary();
			system.SourceFile = file;
			system.Lock = true;
			system.Saved = true;
			Assert.True(system.LoadFromSourceFile());
			// CreatePart takes the target project's screen collection, not the project itself.
			BaseComponent[] parts = system.Get_Catalog("Lamps").Get_Part("Lamp").CreatePart(other.Screens);
			other.DesignerHost.Add(other.Screens[0], parts);
			BaseComponent copy = Assert.Single(parts);
			Assert.Equal(lamp.GetType(), copy.GetType());
			Assert.Equal(new Rectangle(0, 0, 32, 32), copy.Bounds);
			ArrayList pictures = new ArrayList();
			copy.GetRefImageID(pictures);
			Assert.Equal(red.Name, Assert.Single(pictures));
			// The picture is matched by MD5 in the target project's ImageManager, so its content
			// was carried, not only its name.
			Assert.Equal(red.MD5, ((ImageManager)other.GetManager("ImageManager")).GetImageItem(red.Name).MD5);

			// a locked library is dropped without being written back
			system.Name = "System";
			LibraryService service = new LibraryService();
			service.Add_Library(system);
			service.Remove_Library(system);
			Assert.Equal(saved, File.ReadAllBytes(file));
			File.Delete(file);
		}

		[Fact]
		public void PartInsertedWhereItsPictureIsKeptUnderAnotherNamePointsAtThatName()
		{
			F7Project first = Designer.NewProject();
			MemoryStream png = new MemoryStream();
			new Bitmap(8, 8).Save(png, ImageFormat.Png);
			((ImageManager)first.GetManager("ImageManager")).Add(new ImageItem("Red.png", Image.FromStream(png), png, true));
			SF_FunctionButton button = (SF_FunctionButton)ServiceManager.ComponentService.CreateObject("F7_FunctionButton", first);
			button.PropOffPicture.ImageID = "Red.png";
			first.DesignerHost.Add(first.Screens[0], button);
			PartLibrary library = new PartLibrary();
			// This library is never saved; the part is created from it in memory.
			Assert.True(library.New_Catalog("Buttons").Add_Part(first, "Button", new Bitmap(16, 16), new BaseComponent[] { button }));

			// the other project holds the same picture as Lamp.png
			F7Project other = Designer.NewProject();
			((ImageManager)other.GetManager("ImageManager")).Add(new ImageItem("Lamp.png", Image.FromStream(png), png, true));
			// The target already holds the same PNG bytes as Lamp.png, so the inserted button's
			// ImageID is rewritten from Red.png to that name.
			BaseComponent[] parts = library.Get_Catalog("Buttons").Get_Part("Button").CreatePart(other.Screens);
			Assert.Equal("Lamp.png", ((SF_FunctionButton)Assert.Single(parts)).PropOffPicture.ImageID);
		}

		[Fact]
		public void TemplatePickerNarrowedBelowOneColumnKeepsRunning()
		{
			using (PictureView view = new PictureView())
			{
				// Three items are added, then the view is narrowed to 60 pixels and widened again;
				// the test passes if neither resize throws.
				view.Add(3);
				view.Width = 60;
				view.Width = 320;
			}
		}

		[Fact]
		public void ShippedTemplatePickedOnThePicturePageGivesTheSwitchItsPictures()
		{
			F7Project project = Designer.NewProject();
			GraphTemplateService templates = ServiceManager.GetService("GraphTemplateService") as GraphTemplateService;
			// An earlier test in the same run may already have registered the service, so it is
			// added only when missing.
			if (templates == null)
			{
				templates = new GraphTemplateService();
				ServiceManager.AddService(templates, "GraphTemplateService");
			}
			// as Start loads them: the .gtl files of the program folder's Library, and the last pick
			string[] files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Library"), "*.gtl");
			Assert.NotEmpty(files);
			foreach (string f in files)
				templates.LoadLibrary(f);
			string log = Path.GetTempFileName();
			// The log holds two lines, the first library's name without .gtl and 0, giving the
			// picker a selection for OK to accept.
			File.WriteAllLines(log, new string[] { Path.GetFileNameWithoutExtension(files[0]), "0" });
			templates.Log_LoadFromFile(log);
			File.Delete(log);

			DesignSurface surface = new DesignSurface();
			surface.DesignerHost = project.DesignerHost;
			surface.Project = project;
			surface.Frame = project.Screens[0];
			BaseComponent button = (BaseComponent)ServiceManager.ComponentService.CreateObject("F7_BitSwitch", project);
			button.Name = "Switch";
			surface.Frame.DesignerHost.Add(surface.Frame, button);
			View_ButtonPicture page = new View_ButtonPicture();
			page.DataSource(project, button, surface);

			// the Template button, and OK in the picker
			Timer timer = new Timer();
			timer.Interval = 100;
			// The Template button opens a modal picker and does not return until it closes. This
			// timer keeps firing inside that modal loop, clicks the first modal form's accept
			// button or closes it, and stops itself so it acts once.
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.Modal)
					{
						timer.Stop();
						if (f.AcceptButton != null)
							f.AcceptButton.PerformClick();
						else
							f.Close();
						break;
					}
			};
			timer.Start();
			// The handler is private, so it is invoked by reflection with a null sender.
			typeof(View_ButtonPicture).GetMethod("button5_Click_1", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
			timer.Dispose();

			StateTemplate picked = templates.GetSelectPattern();
			Assert.NotNull(picked);
			string file = Path.GetTempFileName();
			// The project is saved and reloaded, and the button's ImageIDs are looked up in the
			// reloaded ImageManager, so the pictures must have been written to the file.
			Assert.True(project.SaveToFile(file));
			F7Project loaded = new F7Project();
			Assert.True(loaded.LoadFromFile(file));
			File.Delete(file);
			ImageManager images = (ImageManager)loaded.GetManager("ImageManager");
			string[] keys = { "PropOffPicture", "PropOnPicture" };
			// Template item 0 must match the off picture and item 1 the on picture, by MD5 and
			// image size.
			for (int i = 0; i < 2; i++)
			{
				Prop_StaticPicture_2 picture = (Prop_StaticPicture_2)button.GetProperty(keys[i], typeof(Prop_StaticPicture_2));
				Assert.Equal(picked.Items[i].ImageMD5, images.GetImageItem(picture.ImageID).MD5);
				Assert.Equal(picked.Items[i].Image.Size, images.GetImageItem(picture.ImageID).Image.Size);
			}
		}
	}
}
