/*
 * The tests build projects whose screens live in two structures at once: the page-coded screen
 * list, and the folder tree of FileItems. They check that both stay in step through a save and
 * load, and through deleting a screen and undoing and redoing it. A further test opens the
 * password dialog. The shared helper adds one folder and one screen to a new project. The password
 * test drives the modal dialog from a WinForms timer, because ShowDialog does not return until the
 * dialog closes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Xunit;

namespace Vallera.Tests.Project
{
	/// <summary>Projects with screens in folders: saved and opened again, a screen deleted and undone, the open password.</summary>
	public class ProjectScreenTests
	{
		/// <summary>The project of Designer.NewProject with Screen2 in Folder1, as the screen pad's new folder and new screen make it.</summary>
		static F7Project TwoScreensAndAFolder()
		{
			F7Project project = Designer.NewProject();
			FolderItem folder = new FolderItem();
			folder.Name = "Folder1";
			project.Folders.Root.Folders.Add(folder);
			// The screen must be added both to project.Screens and as a FileItem under the folder.
			// The tests look it up through each, and FileItem.Value is what ties the two together.
			BaseScreen screen = project.CreateScreenInstance(ScreenTypes.BaseScreen);
			// The new project already holds Screen1 on page 1, so the page code given here is 2.
			// The tests then fetch the screen with GetScreen(2).
			screen.PageCode = project.Screens.GetValidPageCode();
			screen.Name = "Screen2";
			project.Screens.Add(screen);
			FileItem file = new FileItem();
			file.Name = screen.Name;
			file.Value = screen;
			folder.Files.Add(file);
			return project;
		}

		[Fact]
		public void TwoScreensAndAFolderAreSavedAndOpenedEqual()
		{
			F7Project project = TwoScreensAndAFolder();
			string file = Path.GetTempFileName();
			Assert.True(project.SaveToFile(file));

			F7Project opened = new F7Project();
			Assert.True(opened.LoadFromFile(file));
			File.Delete(file);

			Assert.Equal(2, opened.Screens.Count);
			Assert.Equal("Screen1", opened.Screens.GetScreen(1).Name);
			Assert.Equal("Screen2", opened.Screens.GetScreen(2).Name);
			Assert.Equal("Screen1", ((FileItem)Assert.Single(opened.Folders.Root.Files)).Name);
			FolderItem folder = (FolderItem)Assert.Single(opened.Folders.Root.Folders);
			Assert.Equal("Folder1", folder.Name);
			FileItem screen2 = (FileItem)Assert.Single(folder.Files);
			Assert.Equal("Screen2", screen2.Name);
			// Same rather than Equal: after loading, the folder's file must point at the very
			// screen object held in the screen list.
			Assert.Same(opened.Screens.GetScreen(2), screen2.Value);
		}

		[Fact]
		public void DeletedScreenComesBackInItsFolderOnUndoAndGoesAgainOnRedo()
		{
			F7Project project = TwoScreensAndAFolder();
			BaseScreen screen2 = project.Screens.GetScreen(2);
			Cmd_DeleteScreen delete = new Cmd_DeleteScreen(new BaseScreen[] { screen2 }, project);
			// The deletion is run by Execute first and recorded only after it, so the history
			// holds one step for Undo and Redo to act on.
			delete.Execute();
			project.DesignerHost.History.Add(delete);	// as ActDeleteScreen records it
			Assert.Null(project.Screens.GetScreen(2));
			Assert.Null(project.Folders.FindFile(screen2));

			Assert.True(project.DesignerHost.History.CanUndo());
			project.DesignerHost.History.Undo();
			Assert.Same(screen2, project.Screens.GetScreen(2));
			Assert.Equal(2, project.Screens.Count);
			// Undo puts the same instance back, and it goes under Folder1, the root's first
			// subfolder, rather than at the root.
			Assert.Same(project.Folders.Root.Folders[0], project.Folders.FindFile(screen2).Parent);

			project.DesignerHost.History.Redo();
			Assert.Null(project.Screens.GetScreen(2));
			Assert.Null(project.Folders.FindFile(screen2));
		}

		[Fact]
		public void WrongPasswordIsRefused()
		{
			F7Project project = Designer.NewProject();
			// Both settings go through the save, and the reopened copy is what supplies the
			// password to the dialog below.
			project.UseOpenPassword = true;
			project.OpenPassword = "1234";
			string file = Path.GetTempFileName();
			Assert.True(project.SaveToFile(file));
			F7Project opened = new F7Project();
			Assert.True(opened.LoadFromFile(file));
			File.Delete(file);
			Assert.True(opened.UseOpenPassword);

			// The open command's dialog: a wrong password and OK leave it open with a message; then Cancel.
			InputPasswordDialog dialog = new InputPasswordDialog();
			// The dialog is given the stored password 1234. The 9999 typed on the first tick
			// differs from it, so OK must be refused.
			dialog.Password = opened.OpenPassword;
			FieldInfo text = typeof(InputPasswordDialog).GetField("textBox1", BindingFlags.NonPublic | BindingFlags.Instance);
			FieldInfo ok = typeof(InputPasswordDialog).GetField("buttonOK", BindingFlags.NonPublic | BindingFlags.Instance);
			FieldInfo cancel = typeof(InputPasswordDialog).GetField("buttonCancel", BindingFlags.NonPublic | BindingFlags.Instance);
			// step counts timer ticks. Tick 1 types the password and clicks OK. Tick 2 closes the
			// refusal box titled Password. Any later tick stops the timer, notes whether the
			// dialog is still shown and clicks Cancel.
			int step = 0;
			bool refused = false, stayedOpen = false;
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				step++;
				if (step == 1)
				{
					((TextBox)text.GetValue(dialog)).Text = "9999";
					// clicked after this tick, so the timer goes on while the refusal is shown
					dialog.BeginInvoke((MethodInvoker)delegate { ((Button)ok.GetValue(dialog)).PerformClick(); });
				}
				else if (step == 2)
				{
					// The dialog itself is skipped, so only a second form with that title counts
					// as the refusal.
					foreach (Form f in Application.OpenForms)
						if (f != dialog && f.Text == "Password")
						{
							refused = true;
							f.Close();
							break;
						}
				}
				else
				{
					timer.Stop();
					stayedOpen = dialog.Visible;
					((Button)cancel.GetValue(dialog)).PerformClick();
				}
			};
			timer.Start();
			// ShowDialog runs its own message loop, in which the timer keeps ticking. It returns
			// only once the last tick clicks Cancel.
			Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
			Assert.True(refused);
			Assert.True(stayedOpen);
		}
	}
}
