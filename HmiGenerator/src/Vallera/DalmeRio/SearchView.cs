/*
 * Dockable pad that shows search results as a tree, with one top-level group node per group name
 * under a caption label. Each result node keeps its SearchResultItem in Tag, and a double-click
 * calls its OnClick. Group nodes keep their plain name in Tag so they can be found again after
 * their text gains a count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Pad listing the results of a search, grouped (screens, alarms, variables, ...) under a
	/// caption naming what was searched. Double-clicking a result runs its action (e.g. opens the
	/// screen and selects the component).
	/// </summary>
	public class SearchView : UserControl, ISearchPad, IRedrawAllContent, IPadView
	{
		private Label labelCaption;
		private TreeView treeView1;

		public SearchView()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelCaption = new Label();
			this.treeView1 = new TreeView();
			this.SuspendLayout();
			this.labelCaption.Dock = DockStyle.Top;
			this.labelCaption.Height = 20;
			this.labelCaption.TextAlign = ContentAlignment.MiddleLeft;
			this.labelCaption.Name = "labelCaption";
			this.treeView1.Dock = DockStyle.Fill;
			this.treeView1.HideSelection = false;
			this.treeView1.FullRowSelect = true;
			this.treeView1.Name = "treeView1";
			this.treeView1.DoubleClick += new EventHandler(treeView1_DoubleClick);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.labelCaption);
			this.Name = "SearchView";
			this.Size = new Size(600, 180);
			this.Text = "Search View";
			this.ResumeLayout(false);
		}

		#region ISearchPad
		public void AddGroup(string groupName)
		{
			// Creating the group here makes it appear even before any result is added to it.
			GetGroup(groupName);
		}

		/// <summary>
		/// The group is made when it is not there yet. The line shows name, location and comment.
		/// </summary>
		public void AddItem(string groupName, SearchResultItem item)
		{
			TreeNode group = GetGroup(groupName);
			string text = item.Name;
			// Location and comment are appended only when non-empty, each after four spaces, for
			// example "Lamp1    Screen2    door sensor".
			if (item.Location != null && item.Location != "")
				text += "    " + item.Location;
			if (item.Comment != null && item.Comment != "")
				text += "    " + item.Comment;
			TreeNode node = new TreeNode(text);
			node.Tag = item;
			group.Nodes.Add(node);
			// The text shows the running count, for example "Alarms (3)". Tag still holds
			// "Alarms", so lookups by name keep matching.
			group.Text = groupName + " (" + group.Nodes.Count.ToString() + ")";
			group.Expand();
		}

		public void Clear()
		{
			treeView1.Nodes.Clear();
			// Clear also empties the caption, so a new search starts blank.
			labelCaption.Text = "";
		}

		public void SetCaption(string text)
		{
			labelCaption.Text = text;
		}
		#endregion

		private TreeNode GetGroup(string groupName)
		{
			// Searches the top-level nodes in order by their Tag. Every top-level node is a group
			// created below with a string Tag, so the cast holds.
			foreach (TreeNode node in treeView1.Nodes)
			{
				if ((string)node.Tag == groupName)
					return node;
			}
			TreeNode group = new TreeNode(groupName);
			group.Tag = groupName;
			treeView1.Nodes.Add(group);
			return group;
		}

		private void treeView1_DoubleClick(object sender, EventArgs e)
		{
			if (treeView1.SelectedNode == null)
				return;
			// Group nodes have a string Tag, so the cast gives null and double-clicking a group
			// runs nothing.
			SearchResultItem item = treeView1.SelectedNode.Tag as SearchResultItem;
			if (item != null)
				item.OnClick();
		}

		#region IRedrawAllContent
		public void RedrawAllContent()
		{
			PropertyService ps = (PropertyService)ServiceManager.GetService("PropertyService");
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			// Without either service, the current font and caption are kept.
			if (ps == null || rs == null)
				return;
			// Changes only the font family and keeps the current size. A missing resource string
			// leaves the caption as it is.
			this.Font = new Font((string)ps.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);
			ResourceManager rm = rs.CreateResourceManager("Menu.NewMenuText");
			string text = rm.GetString("miSearchView.Caption");
			if (text != null)
				this.Text = text;
		}
		#endregion

		#region IPadView
		public string ID
		{
			get { return "SearchPad"; }
		}

		public Control ControlHandle
		{
			get { return this; }
		}

		public void RaiseLanguageChanged(string langID)
		{
			RedrawAllContent();
		}
		#endregion
	}
}
