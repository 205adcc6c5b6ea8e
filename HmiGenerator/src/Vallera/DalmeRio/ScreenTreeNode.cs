/*
 * A tree node for one screen file in a project, at fixed level 2, that can be dragged and can
 * accept drops. It reads the screen from the wrapped file item's Value and labels it as page code
 * plus name. While the label is being edited, it shows the bare name instead. Open, delete and
 * rename come from its context menu and run through the action service, a delete command or the
 * tree's label editing. New-screen and new-folder requests go to the parent node. A drop moves the
 * file item into the target folder, the target screen's folder or the project root.
 */
using System;
using System.Data ;
using System.Windows.Forms;
using System.Resources;

using DevExpress.XtraEditors;

using Vallera.DalmeRio.UI ;
using Vallera.DalmeRio.Project ;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio
{
	public class ScreenTreeNode : CustomTreeNode
	{
		private FileItem _file ;
		private IProject _project ;

		public override int Level
		{
			get { return 2 ; }
		}
		
		public override bool CanDrag
		{
			get { return true ; }
		}

		public override bool CanDrop
		{
			get { return true ; }
		}

		public FileItem File
		{
			get { return _file ; }
		}

		public IProject Project
		{
			get { return _project ; }
		}

		public ScreenTreeNode(IProject project, FileItem file)
		{
			_file = file ;
			_project = project ;
		}

		public override void AfterLabelEdit(object sender,NodeLabelEditEventArgs e)
		{
			BaseScreen screen = (BaseScreen)_file.Value ;

			// An unchanged name leaves everything as it is. Otherwise the label is rebuilt: page 3
			// renamed Main shows "3: Main".
			if(screen.Name == e.Label)
				return ;

			screen.Name = e.Label ;
			e.Node.Text = screen.PageCode.ToString() + ": " + screen.Name ;
		}

		public override void BeforeLabelEdit(object sender,NodeLabelEditEventArgs e)
		{
			BaseScreen screen = (BaseScreen)_file.Value ;
			// The edit box starts from the bare name without the page code, and AfterLabelEdit
			// adds the page code back.
			e.Node.Text = screen.Name ;
		}

		public override void ExecuteNewScreen()
		{
			(Parent as CustomTreeNode).ExecuteNewScreen() ;
		}

		public override void ExecuteDelete()
		{
			BaseScreen screen = _file.Value as BaseScreen ;
			// A file whose value is not a screen cannot be deleted from this node.
			if(screen == null)
				return ;

			WorkbenchService workBench = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService") ;
			ResourceManager res = rs.CreateResourceManager("MessageText");

			DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(Form.ActiveForm,
				res.GetString("$Msg_DeleteScreen"),
				res.GetString("$Msg_DeleteScreen_title"),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2);
			// Any answer other than Yes cancels, including closing the dialog. No is the default
			// button.
			if(result != DialogResult.Yes)
				return ;

			// The delete command is given a one-element screen array for this node's project.
			Command.Cmd_DeleteScreen cmd = new Cmd_DeleteScreen(new BaseScreen[]{screen},_project) ;
			cmd.Execute() ;
		}

		public override void ExecuteOpen()
		{
			if(_file == null)
				return ;

			ActionService actionService = (ActionService)ServiceManager.GetService("ActionService");
			// The screen opens through the ActShowDesignSurface action, with this node's project
			// and screen.
			actionService["ActShowDesignSurface"].Run(new ShowDesignSurfaceArgs(_project,(BaseScreen)(_file.Value),null));
		}

		public override bool IsEqual(object value)
		{
			// This is reference equality, true only for the exact object stored in the file item.
			return (object)(_file.Value) == value ;
		}

		public override void ExecuteNewFolder()
		{
			(Parent as CustomTreeNode).ExecuteNewFolder() ;
		}

		/// <summary>
		/// Nodes sort by ascending page code, and equal codes return 0. The cast throws if the
		/// argument is not a ScreenTreeNode.
		/// </summary>
		public override int CompareTo(CustomTreeNode value)
		{
			ScreenTreeNode node = (ScreenTreeNode)value ;
			BaseScreen me		= (BaseScreen)_file.Value ;
			BaseScreen other	= (BaseScreen)node._file.Value ;

			if(me.PageCode > other.PageCode)
				return 1 ;

			if(me.PageCode < other.PageCode)
				return -1 ;
			
			return 0 ;
		}

  		public override ContextMenu GetContextMenu()
  		{
  			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService") ;
  			ResourceManager res = rs.CreateResourceManager("ScreenView.Resource");
  
  			ContextMenu menu = new ContextMenu() ;
  			MenuItem item ;
  			item = new MenuItem() ;
  			item.Text = res.GetString("11");
  			item.Click +=new EventHandler(MenuOpen_Click);
  			menu.MenuItems.Add(item);


  			item = new MenuItem() ;
  			item.Text = res.GetString("4");
  			item.Click +=new EventHandler(MenuDelete_Click);
  			menu.MenuItems.Add(item);


  			// An item whose text is "-" shows as a separator between delete and rename.
  			item = new MenuItem() ;
  			item.Text ="-";
  			menu.MenuItems.Add(item);

			item = new MenuItem() ;
  			item.Text = res.GetString("12");
  			item.Click +=new EventHandler(MenuRename_Click) ;
  			menu.MenuItems.Add(item);
			
  			return menu ;
  		}
  
  		private void MenuOpen_Click(object sender,EventArgs e)
  		{
  			ExecuteOpen() ;
  		}
  
  		private void MenuDelete_Click(object sender,EventArgs e)
  		{
  			ExecuteDelete() ;
  		}
  
  		private void MenuNewScreen_Click(object sender,EventArgs e)
  		{
  			ExecuteNewScreen() ;
  		}
  
  		private void MenuNewFolder_Click(object sender,EventArgs e)
  		{
  			ExecuteNewFolder() ;
  		}

  		private void MenuRename_Click(object sender,EventArgs e)
		{
			SF_TreeViewEx view = TreeView as SF_TreeViewEx ;

			// Rename puts the owning tree into label editing for the selected node.
			view.BeginEdit() ;
		}

		public override void DragDrop(TreeNode parentNode)
		{
			// Each branch removes the file from its current folder before adding it to the target,
			// so it sits in only one file list at a time. A drop on any other node type moves
			// nothing but still expands that node.
			if(parentNode is FolderTreeNode)
			{
				_file.Parent.Files.Remove(_file) ;
				FolderTreeNode tn = (FolderTreeNode)parentNode ;
				tn.Folder.Files.Add(_file);
			}
			else if(parentNode is ScreenTreeNode)
			{
				_file.Parent.Files.Remove(_file) ;
				ScreenTreeNode tn = (ScreenTreeNode)parentNode ;
				// A drop on another screen places the file beside it, in that screen's parent
				// folder.
				tn._file.Parent.Files.Add(_file) ;
			}
			else if(parentNode is ProjectTreeNode)
			{
				_file.Parent.Files.Remove(_file) ;
				ProjectTreeNode tn = (ProjectTreeNode)parentNode ;
				// A drop on the project node puts the file in the project's root folder.
				tn.Project.Folders.Root.Files.Add(_file) ;
			}

			parentNode.Expand() ;
		}
	}
}
