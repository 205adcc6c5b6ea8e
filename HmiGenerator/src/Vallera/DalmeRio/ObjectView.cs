/*
 * A dockable pad that shows the component tree of the screen open in the active design window.
 * Each time the active document changes, it moves its handlers from the previous project's
 * designer host to the new one and rebuilds the tree from the surface frame. After that, the
 * host's rename, add and remove events patch single nodes, which FindNode locates by walking the
 * tree. Icons are made once per component type and reused through a cache. Undo and redo are
 * passed to a private command history, and the context menu is rebuilt from the selected node's
 * own menu each time it opens.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project;
using Component = Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using System.Resources;

namespace Vallera.DalmeRio
{
	public class ObjectView : UserControl , IRedrawAllContent, IUndoRedo, IPadView
	{
		SF_TreeViewEx treeView1;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ToolTip toolTip1;
		
		IProject _project;
		/// <summary>
		/// Maps a component's runtime Type to the image index its icon received in imageList1.
		/// </summary>
		Hashtable _iconTable = new Hashtable();
		CommandHistoryList _history = new CommandHistoryList(10);
		
		public ObjectView()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// The handler is called once right after subscribing, so the tree is filled for a document
		/// that was already active.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			if (ws == null) {
				return;
			}
			ws.ActiveDocumentChanged += ws_ActiveDocumentChanged;
			ws_ActiveDocumentChanged(ws, EventArgs.Empty);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_project != null)
				{
					// Handlers are removed so the project's designer host no longer holds a
					// reference to this view.
					_project.DesignerHost.NameChanged -= new NameChangedEventHandler(DesignerHost_NameChanged);
					_project.DesignerHost.Added -= new AddEventHandler(DesignerHost_Added);
					_project.DesignerHost.Removed -= new RemoveEventHandler(DesignerHost_Removed);
					_project.PageCodeChanged -= new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(project_PageCodeChanged);
					_project = null;
				}

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ObjectView));
			this.treeView1 = new Vallera.DalmeRio.UI.SF_TreeViewEx();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView1.ContextMenu = this.contextMenu1;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.treeView1.HideSelection = false;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.ItemHeight = 20;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(192, 336);
			this.treeView1.TabIndex = 0;
			this.treeView1.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
			this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
			this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
			this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// imageList2
			// 
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// ObjectView
			// 
			this.Controls.Add(this.treeView1);
			this.Name = "ObjectView";
			this.Size = new System.Drawing.Size(192, 336);
			this.VisibleChanged += new System.EventHandler(this.ObjectView_VisibleChanged);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Builds the node for a component and, recursively, for all of its children. Group
		/// containers use the fixed image 3. Any other type has its icon created from its ClassID
		/// on first use and cached, so later components of the same type share that image index.
		/// </summary>
		ObjectTreeNode BuildNode(IProject project, Component.BaseComponent c)
		{
			ObjectTreeNode node, childNode;
			Type type = c.GetType();
			node = new ObjectTreeNode(project, c);
			node.Text = c.Name;
			if (c is GroupContainer) {
				node.ImageIndex = 3;
				node.SelectedImageIndex = 3;
			} else {
				if (!_iconTable.ContainsKey(type)) {
					ComponentService cs = (ComponentService)ServiceManager.GetService("ComponentService");
					string id = c.ClassID;
					// ImageList.Images.Add returns the new index, and magenta is treated as
					// transparent.
					int key = imageList1.Images.Add(cs.CreateImage(id), Color.FromArgb(255, 0, 255));
					_iconTable.Add(type, key);
				}
			
				node.ImageIndex = (int)_iconTable[type];
				node.SelectedImageIndex = (int)_iconTable[type];
			}
			// A component with no Components collection becomes a leaf node.
			if (c.Components == null) {
				return node;
			}
			foreach (Component.BaseComponent child in c.Components) {
				childNode = BuildNode(project, child);
				node.Nodes.Add(childNode);          
			}

			return node;
		}

		public TreeNode BuildScreenItem(IProject project, Component.BaseScreen screen)
		{
			ObjectTreeNode node = BuildNode(project, screen);
			treeView1.Nodes.Add(node);
			return node;
		}

		void ws_ActiveDocumentChanged(object sender, EventArgs e)
		{
			// The project stays null unless the active document is a design surface form.
			IProject project = null;
			WorkbenchService ws = (WorkbenchService)sender;
			if (ws.ActiveDocument is DesignSurfaceForm) {
				project = ((DesignSurfaceForm)ws.ActiveDocument).Project;
			}
			
			// Handlers are moved only when the project really changes, so a project is never
			// subscribed twice.
			if (project != _project)
			{
				if (_project != null)
				{
					_project.DesignerHost.NameChanged -= new NameChangedEventHandler(DesignerHost_NameChanged);
					_project.DesignerHost.Added -= new AddEventHandler(DesignerHost_Added);
					_project.DesignerHost.Removed -= new RemoveEventHandler(DesignerHost_Removed);
					_project.PageCodeChanged -= new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(project_PageCodeChanged);	
				}
				_project = project;
				if (_project != null)
				{
					_project.DesignerHost.NameChanged += new NameChangedEventHandler(DesignerHost_NameChanged);
					_project.DesignerHost.Added += new AddEventHandler(DesignerHost_Added);
					_project.DesignerHost.Removed += new RemoveEventHandler(DesignerHost_Removed);	
					_project.PageCodeChanged += new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(project_PageCodeChanged);	
				}
			}
			// The tree is rebuilt even for the same project, since a different screen of it may
			// now be active.
			treeView1.Nodes.Clear();
			if (_project != null) {
				// The cast holds because _project is non-null only when the active document is a
				// DesignSurfaceForm.
				BuildScreenItem(_project, ((DesignSurfaceForm)ws.ActiveDocument).DesignSurface.Frame);
				treeView1.ExpandAll();
			}
		}

		/// <summary>
		/// Walks each root's subtree in pre-order without recursion and returns the first node
		/// whose IsEqual accepts the value. From a node it goes to its first child, otherwise to
		/// its next sibling, otherwise it climbs parents until one has a next sibling. Example: in
		/// A(B, C) with B a leaf, the order is A, B, C. It returns null when nothing matches.
		/// </summary>
		public TreeNode FindNode(object value)
		{
			foreach (CustomTreeNode node in treeView1.Nodes)
			{
				TreeNode child = node;
				while (child != null)
				{
					if (((CustomTreeNode)child).IsEqual(value))
					{
					   return child;
					}
					if (child.Nodes.Count > 0)
					{
						child = child.Nodes[0];
					}
					else if (child.NextNode == null)
					{
						while (child.NextNode == null)
						{
							child = child.Parent;
							if (child == null)
							{
								// Climbing past a root leaves child null, which ends this walk.
								break;
							}
						}
						if (child != null)
						{
							child = child.NextNode;
						}
					}
					else
					{
						child = child.NextNode;
					}
				}
			}
			return null;
		}

		void ShowDesignForm(IProject project, Component.BaseScreen screen)
		{
			ActionService actionService = (ActionService)ServiceManager.GetService("ActionService");
			actionService["ActShowDesignSurface"].Run(new ShowDesignSurfaceArgs(project, screen, null));
		}
		
		void treeView1_DoubleClick(object sender, EventArgs e)
		{
			if (this.treeView1.SelectedNode == null) {
				return;
			}
			CustomTreeNode node = this.treeView1.SelectedNode as CustomTreeNode;
			node.ExecuteOpen();
		}

		void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			CustomTreeNode node = e.Node as CustomTreeNode;
			// WinForms reports a null label when an edit ends without a new text; an empty name is
			// also rejected.
			if (e.Label == null || e.Label == "") {
				e.CancelEdit = true;
				return;
			}
			node.AfterLabelEdit(sender, e);
		}
		
		void DesignerHost_NameChanged(object sender, Component.BaseComponent component)
		{
			CustomTreeNode node = (CustomTreeNode)FindNode(component);
			if (node == null) {
				return;
			}
			// Only the matching node's text follows the component's new name.
			node.Text = component.Name;
		}
		
		void DesignerHost_Added (object sender, Component.BaseComponent[] list)
		{
			TreeNode parentNode, newNode;
			foreach (Component.BaseComponent c in list) {
				parentNode = null;
				// Components without a parent have no place in the tree and are skipped.
				if (c.Parent == null) {
					continue;
				}
				parentNode = FindNode(c.Parent);
				newNode = BuildNode(_project, c);
				// When the parent is not shown in the tree, the freshly built node is dropped.
				if (parentNode == null) {
					continue;
				}
				parentNode.Nodes.Add(newNode);
				parentNode.Expand();
			}
		}

		void DesignerHost_Removed (object sender, Component.BaseComponent[] list)
		{
			TreeNode node;
			foreach (Component.BaseComponent c in list) {
				node = FindNode(c);
				// Components that have no node are ignored.
				if (node != null) {
					node.Remove();
				}
			}
		}

		void treeView1_KeyDown(object sender, KeyEventArgs e)
		{
			// F2 starts a label edit on the selected node.
			if (e.KeyCode == Keys.F2) {
				treeView1.BeginEdit();
			}
		}
		
		void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			((CustomTreeNode)e.Node).BeforeLabelEdit(sender, e);
		}
		
		void Command_NewScreen()
		{	
		}
		
		void Command_DelScreen()
		{
		}
		
		void Command_CopyScreen()
		{
		}
		
		void Command_ExportScreen()
		{
		}
		
		void Command_ImportScreen()
		{
		}

		void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
		}

		void project_PageCodeChanged(object sender, int oldCode, int newCode) 
		{
		}

		// IRedrawAllContent interface
		public void RedrawAllContent()
		{
			PropertyService ps = (PropertyService)ServiceManager.GetService("PropertyService");
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			if (ps == null || rs == null) {
				return;
			}
			// The font name comes from the SystemFontName property, defaulting to Tahoma, while
			// the existing sizes are kept.
			this.Font = new Font((string)ps.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);
			this.treeView1.Font = new Font(this.Font.Name, this.treeView1.Font.Size);
			ResourceManager rm = rs.CreateResourceManager("ObjectView.Resource");
			// The pad title is read from resource key "0" of ObjectView.Resource.
			this.Text = rm.GetString("0" );	
		}

		// IUndoRedo interface
		public bool CanUndo()
		{
			return _history.CanUndo();
		}
		
		public void Undo()
		{
			_history.Undo();
		}
		
		public bool CanRedo()
		{
			return _history.CanRedo();
		}
		
		public void Redo()
		{
			_history.Redo();
		}

		#region Context menu

		void contextMenu1_Popup(object sender, EventArgs e)
		{
			CustomTreeNode node = this.treeView1.SelectedNode as CustomTreeNode;
			if (node == null) {
				return;
			}
			// Items are cleared before merging, so menus from earlier popups do not pile up.
			contextMenu1.MenuItems.Clear();
			
			contextMenu1.MergeMenu(node.GetContextMenu());
		}

		#endregion
		
		void treeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) {
				// A right click first selects the node under the cursor, so the context menu built
				// on popup belongs to that node.
				treeView1.SelectedNode = treeView1.GetNodeAt(e.X, e.Y);
				treeView1_AfterSelect(sender, new TreeViewEventArgs(treeView1.SelectedNode,
				                                                    TreeViewAction.ByMouse));
			}
		}

		void ObjectView_VisibleChanged(object sender, System.EventArgs e)
		{
		}

		#region IService interface
		public void RaiseLanguageChanged(string langID)
		{
			RedrawAllContent();
		}
		#endregion
		
		#region IDockContent interface
		public string ID {
			get {
				// Fixed identifier under which this pad is docked.
				return "ObjectPad";
			}
		}
		public Control ControlHandle
		{
			get {
				return this;
			}
		}
		#endregion
	}
}
