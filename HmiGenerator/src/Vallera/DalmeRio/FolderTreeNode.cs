/*
 * Represents one project folder as a node of the screen tree and applies every edit to the
 * underlying FolderItem. Renaming writes the new label to the folder. Creating a screen adds it
 * both to the project's screen list and to the folder's files. Deleting first removes from the
 * project every screen found under the folder and its subfolders, then detaches the folder from
 * its parent. Drag and drop moves the folder into a target folder, into the folder that holds a
 * target screen, or into the project root. The context menu offers delete and rename entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Vallera.DalmeRio.Properties;
using Vallera.DalmeRio.UI;
using Components = Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio
{
	public class FolderTreeNode : CustomTreeNode
	{
		FolderItem _folder;
		IProject _project;
		
		/// <summary>
		/// Folder nodes report a fixed tree level of 1 whatever their actual depth.
		/// </summary>
		public override int Level {
			get {
				return 1;
			}
		}

		public override bool CanDrag {
			get {
				return true;
			}
		}
		
		public override bool CanDrop {
			get {
				return true;
			}
		}

		public FolderItem Folder {
			get {
				return _folder;
			}
		}

		public FolderTreeNode(IProject project, FolderItem folder)
		{
			_folder = folder;
			_project = project;
			// Tag carries the same FolderItem so generic tree code can reach the model.
			this.Tag = folder;
		}
		
		public override void AfterLabelEdit (object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// An unchanged label returns early, so neither the node nor the folder is touched.
			if (_folder.Name == e.Label) {
				return;
			}
			e.Node.Text = e.Label;
			_folder.Name = e.Label;
		}

		public override void BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
		}
		
		public override void ExecuteNewScreen()
		{
			CreateScreenDialog dlg = new CreateScreenDialog();
			dlg.Project = _project;
			// The dialog's defaults come from the project's next valid page code, e.g. code 5
			// suggests the name "Screen5" on a black background.
			dlg.PageCode = _project.Screens.GetValidPageCode();
			dlg.ScreenName = "Screen" + dlg.PageCode.ToString();
			dlg.ScreenBackColor = Color.Black;
			if (dlg.ShowDialog() != DialogResult.OK) {
				return;
			}
			
			Components.BaseScreen screen = _project.CreateScreenInstance(Components.ScreenTypes.BaseScreen);
			screen.PageCode = dlg.PageCode;
			screen.Name = dlg.ScreenName;
			screen.BackColor = dlg.ScreenBackColor;
			_project.Screens.Add(screen);
			FileItem file = new FileItem();
			file.Name = screen.Name;
			file.Value = screen;
			_folder.Files.Add(file);
			// Marking the project unsaved is what lets the new screen be noticed as a pending
			// change.
			_project.ProjectSaved = false;
		}

		public override void ExecuteDelete()
		{
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			ResourceManager rm = rs.CreateResourceManager("MessageText");
			string msg = rm.GetString("$Msg_DeleteFolder");
			// The resource text takes the folder name as its {0} placeholder.
			msg = string.Format(msg, _folder.Name);
			if (XtraMessageBox.Show(TreeView.FindForm(), msg, rm.GetString("$Msg_Message"),
			                      MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			DoDeleteFolder(_folder);
			// Screens are removed from the project before the folder leaves its parent, while its
			// subtree can still be walked.
			_folder.Parent.Folders.Remove(_folder);
		}

		/// <summary>
		/// Recurses through all subfolders; each file's Value is cast to BaseScreen, so every file
		/// under the folder must hold a screen.
		/// </summary>
		void DoDeleteFolder(FolderItem folder)
		{
			foreach (FileItem file in folder.Files) {
				_project.Screens.Remove((Components.BaseScreen)file.Value);
			}
			foreach (FolderItem item in folder.Folders) {
				DoDeleteFolder(item);
			}
		}

		public override bool IsEqual (object value)
		{
			FolderItem item = value as FolderItem;
			// Reference comparison; a value that is not a FolderItem becomes null and does not
			// match.
			return (_folder == item);
		}
		
		public override void ExecuteNewFolder ()
		{
			FolderItem newItem = new FolderItem();
			_folder.Folders.Add(newItem);
		}
		
		public override int CompareTo (CustomTreeNode value)
		{
			// Sibling order is a culture-sensitive comparison of the node texts.
			return this.Text.CompareTo(value.Text);
		}
		
		public override ContextMenu GetContextMenu ()
		{
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			ResourceManager rm = rs.CreateResourceManager("ScreenView.Resource");
			ContextMenu contextMenu = new ContextMenu();
			MenuItem item;

			item = new MenuItem();
			item.Text = rm.GetString("4" );
			item.Click += this.MenuDelete_Click;
			contextMenu.MenuItems.Add(item);			
	
			item = new MenuItem();
			item.Text = rm.GetString("12" );
			item.Click += this.MenuRename_Click;
			contextMenu.MenuItems.Add(item);

			item = new MenuItem();
			item.Text = "-";
			// The trailing separator is shown only when the folder node has child nodes.
			item.Visible = this.Nodes.Count > 0;
			contextMenu.MenuItems.Add(item);
			
			return contextMenu;
		}

		void MenuDelete_Click(object sender, EventArgs e)
		{
			ExecuteDelete();
		}
		
		void MenuNewScreen_Click(object sender, EventArgs e)
		{
			ExecuteNewScreen();
		}
		
		void MenuNewFolder_Click(object sender, EventArgs e)
		{
			ExecuteNewFolder();
		}
		
		void MenuRename_Click(object sender, EventArgs e)
		{
			((SF_TreeViewEx)this.TreeView).BeginEdit();
		}

		/// <summary>
		/// Each branch detaches the folder from its current parent before adding it elsewhere.
		/// Dropping onto a screen node makes the folder a sibling of that screen's file, and
		/// dropping onto a project node puts it under the root folder. For any other node type the
		/// model is left as it is, but the target is still expanded.
		/// </summary>
		public override void DragDrop (TreeNode parentNode)
		{
			if (parentNode is FolderTreeNode)
			{
				this._folder.Parent.Folders.Remove(this._folder);
				FolderTreeNode folderNode = (FolderTreeNode)parentNode;
				folderNode._folder.Folders.Add(this._folder);
			}
			else if (parentNode is ScreenTreeNode)
			{
				this._folder.Parent.Folders.Remove(this._folder);
				ScreenTreeNode screenNode = (ScreenTreeNode)parentNode;
				screenNode.File.Parent.Folders.Add(this._folder);
			}
			else if (parentNode is ProjectTreeNode)
			{
				this._folder.Parent.Folders.Remove(this._folder);
				ProjectTreeNode projectNode = (ProjectTreeNode)parentNode;
				projectNode.Project.Folders.Root.Folders.Add(this._folder);
			}
			parentNode.Expand();
		}
	}
}
