/*
 * Root node of the screen tree for one project, holding the project in both a field and Tag. It
 * refuses label edits and deletion. It creates new screens and folders in the project's root
 * folder, from its own context menu or from the calls the view passes on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Components = Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Top node of the screen tree for one project; new screens and folders made here go into the
	/// project's root folder.
	/// </summary>
	public class ProjectTreeNode : CustomTreeNode
	{
		IProject _project;

		public override int Level
		{
			// 0 is the lowest sort level, so this node comes before siblings of any higher level.
			get { return 0; }
		}

		public override bool CanDrop
		{
			get { return true; }
		}

		public IProject Project
		{
			get { return _project; }
		}

		public ProjectTreeNode(IProject project)
		{
			_project = project;
			// Tag also holds the project, so code that only sees the TreeNode can reach it.
			this.Tag = project;
		}

		/// <summary>
		/// The project node shows the project title and is not renamed in the tree.
		/// </summary>
		public override void AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// Both label-edit handlers cancel, so the project node's text cannot be changed in the
			// tree.
			e.CancelEdit = true;
		}

		public override void BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			e.CancelEdit = true;
		}

		public override void ExecuteNewScreen()
		{
			CreateScreenDialog dlg = new CreateScreenDialog();
			dlg.Project = _project;
			// Proposes a free page code and the name "Screen" followed by that code, for example
			// "Screen3" for code 3. The user may change both in the dialog.
			dlg.PageCode = _project.Screens.GetValidPageCode();
			dlg.ScreenName = "Screen" + dlg.PageCode.ToString();
			dlg.ScreenBackColor = Color.Black;
			if (dlg.ShowDialog() != DialogResult.OK)
				return;

			// The screen goes into the screen list, and a FileItem wrapping it goes into the root
			// folder so it appears in the folder tree. Marking the project unsaved then flags the
			// change.
			Components.BaseScreen screen = _project.CreateScreenInstance(Components.ScreenTypes.BaseScreen);
			screen.PageCode = dlg.PageCode;
			screen.Name = dlg.ScreenName;
			screen.BackColor = dlg.ScreenBackColor;
			_project.Screens.Add(screen);
			FileItem file = new FileItem();
			file.Name = screen.Name;
			file.Value = screen;
			_project.Folders.Root.Files.Add(file);
			_project.ProjectSaved = false;
		}

		public override void ExecuteNewFolder()
		{
			// Adds a default FolderItem to the root folder's folder list.
			_project.Folders.Root.Folders.Add(new FolderItem());
		}

		/// <summary>
		/// The project node is not deleted from the tree; closing the project removes it.
		/// </summary>
		public override void ExecuteDelete()
		{
		}

		public override bool IsEqual(object value)
		{
			// Reference equality: the node matches only the exact project instance it was built
			// for.
			return (_project == value);
		}

		public override int CompareTo(CustomTreeNode value)
		{
			// Orders by the displayed text using string.CompareTo, which is culture-sensitive.
			return this.Text.CompareTo(value.Text);
		}

		public override ContextMenu GetContextMenu()
		{
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			ResourceManager rm = rs.CreateResourceManager("ScreenView.Resource");
			ContextMenu contextMenu = new ContextMenu();
			MenuItem item;

			item = new MenuItem();
			// Captions come from the ScreenView.Resource manager. The first item runs
			// ExecuteNewScreen and the second runs ExecuteNewFolder.
			item.Text = rm.GetString("7");
			item.Click += new EventHandler(MenuNewScreen_Click);
			contextMenu.MenuItems.Add(item);

			item = new MenuItem();
			item.Text = rm.GetString("6");
			item.Click += new EventHandler(MenuNewFolder_Click);
			contextMenu.MenuItems.Add(item);

			return contextMenu;
		}

		void MenuNewScreen_Click(object sender, EventArgs e)
		{
			ExecuteNewScreen();
		}

		void MenuNewFolder_Click(object sender, EventArgs e)
		{
			ExecuteNewFolder();
		}
	}
}
