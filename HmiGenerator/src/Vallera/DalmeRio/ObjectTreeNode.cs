/*
 * Tree node that stands for one component of a project at a fixed depth. Renaming the label
 * renames the component. Opening runs the "ActShowDesignSurface" action on the component's screen,
 * selecting the component unless it is the screen itself. New-screen and new-folder requests pass
 * up to the parent node. The context menu holds Open, a separator and Rename, with texts from
 * ObjectView.Resource.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio
{
	public class ObjectTreeNode : CustomTreeNode
	{
		private BaseComponent	_component;
		private IProject		_project;

		/// <summary>
		/// Always reports depth 2, whatever the node's real position.
		/// </summary>
		public override int Level
		{
			get{ return 2; }
		}

		public ObjectTreeNode(IProject project, BaseComponent component)
			:base()
		{
			_component = component;
			_project   = project;
		}

		public override void AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// An unchanged label is skipped; otherwise the node text is read back from Name after
			// assignment, so it shows whatever the component kept.
			if (_component.Name == e.Label)
				return;

			_component.Name = e.Label;
			e.Node.Text = _component.Name;
		}

		public override void BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// Editing starts from the component's current name, not from the node's displayed
			// text.
			e.Node.Text = _component.Name;
		}

		public override void ExecuteNewScreen()
		{
			((CustomTreeNode)Parent).ExecuteNewScreen();
		}

		public override void ExecuteDelete()
		{
		}

		public override void ExecuteOpen() 
		{
		    if (_component == null)
				return;

			BaseScreen 	_screen = _component.GetScreen();

			ActionService as_ = (ActionService)ServiceManager.GetService("ActionService");

			// A node for the screen itself opens the surface with no component to select.
			if (_component != _screen)
			{
				as_["ActShowDesignSurface"].Run(new Command.ShowDesignSurfaceArgs(_project, _screen, _component));
			}
			else
			{
				as_["ActShowDesignSurface"].Run(new Command.ShowDesignSurfaceArgs(_project, _screen, null));
			}
		}

		public override bool IsEqual(object value)
		{
			// Reference comparison: matches only this exact component object.
			return (_component == value);
		}

		public override void ExecuteNewFolder()
		{
			((CustomTreeNode)Parent).ExecuteNewFolder();
		}

		/// <summary>
		/// Every pair compares equal, so sorting imposes no order among these nodes.
		/// </summary>
		public override int CompareTo(CustomTreeNode value)
		{
			return 0;
		}

		public override ContextMenu GetContextMenu()
		{
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			
			ResourceManager rm = rs.CreateResourceManager("ObjectView.Resource");

			ContextMenu cm = new ContextMenu();

			MenuItem mi;

			mi = new MenuItem();
			// Menu texts come from keys "1" (Open) and "2" (Rename) in the ObjectView.Resource
			// set.
			mi.Text		= rm.GetString("1");
			mi.Click	+= new EventHandler(MenuOpen_Click);
			cm.MenuItems.Add(mi);


			// Line
			mi		= new MenuItem();
			mi.Text = "-";
			cm.MenuItems.Add(mi);


			// Rename
			mi = new MenuItem();
			mi.Text		= rm.GetString("2");
			mi.Click	+= new EventHandler(MenuRename_Click);
			cm.MenuItems.Add(mi);

			return cm;
		}

		private void MenuOpen_Click(object sender, EventArgs e)
		{
			ExecuteOpen();
		}


		private void MenuDelete_Click(object sender, EventArgs e)
		{
			ExecuteDelete();
		}

		private void MenuNewScreen_Click(object sender, EventArgs e)
		{
			ExecuteNewScreen();
		}

		private void MenuNewFolder_Click(object sender, EventArgs e)
		{
			ExecuteNewFolder();
		}

		/// <summary>
		/// Rename needs the owning tree to be an SF_TreeViewEx.
		/// </summary>
		private void MenuRename_Click(object sender, EventArgs e)
		{
			((SF_TreeViewEx)TreeView).BeginEdit();	
		}

	}
}
