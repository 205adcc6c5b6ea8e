using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.ToolBox;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Pad showing the tools of ToolBoxServiceEx.Groups, one branch per catalog, under a pointer
	/// entry. Clicking a tool makes it the service's SelectedItem, which the design surface builds
	/// with; the pointer clears it. The view follows the service when the surface resets the tool.
	/// </summary>
	public class ToolBoxView : UserControl, IRedrawAllContent, IPadView
	{
		private TreeView treeView1;
		private ImageList imageList1;
		private TreeNode _pointerNode;
		private bool _updating;

		public ToolBoxView()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.treeView1 = new TreeView();
			this.imageList1 = new ImageList();
			this.SuspendLayout();
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new Size(16, 16);
			this.treeView1.Dock = DockStyle.Fill;
			this.treeView1.HideSelection = false;
			this.treeView1.FullRowSelect = true;
			this.treeView1.ShowLines = false;
			this.treeView1.ShowNodeToolTips = true;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.ItemHeight = 20;
			this.treeView1.Name = "treeView1";
			this.treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
			this.Controls.Add(this.treeView1);
			this.Name = "ToolBoxView";
			this.Size = new Size(234, 419);
			this.Text = "Toolbox";
			this.ResumeLayout(false);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ToolBoxServiceEx service = (ToolBoxServiceEx)ServiceManager.GetService("ToolBoxService");
			if (service == null)
				return;
			service.SelectedChanged += new EventHandler(service_SelectedChanged);
			BuildTree(service);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ToolBoxServiceEx service = (ToolBoxServiceEx)ServiceManager.GetService("ToolBoxService");
				if (service != null)
					service.SelectedChanged -= new EventHandler(service_SelectedChanged);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Image 0 is left blank for the pointer and the catalogs; each tool with an icon adds
		/// its own.
		/// </summary>
		private void BuildTree(ToolBoxServiceEx service)
		{
			_updating = true;
			treeView1.BeginUpdate();
			treeView1.Nodes.Clear();
			imageList1.Images.Clear();
			imageList1.Images.Add(new Bitmap(16, 16));

			_pointerNode = new TreeNode("Pointer", 0, 0);
			treeView1.Nodes.Add(_pointerNode);

			foreach (GroupInformation group in service.Groups)
			{
				foreach (CatalogInformation catalog in group.Catalogs)
				{
					TreeNode catalogNode = new TreeNode(catalog.Name, 0, 0);
					foreach (ToolBoxInformation tool in catalog.Tools)
					{
						int image = 0;
						if (tool.IconImage != null)
						{
							imageList1.Images.Add(tool.IconImage);
							image = imageList1.Images.Count - 1;
						}
						TreeNode toolNode = new TreeNode(tool.Name, image, image);
						toolNode.Tag = tool;
						toolNode.ToolTipText = tool.Hint;
						catalogNode.Nodes.Add(toolNode);
					}
					treeView1.Nodes.Add(catalogNode);
					catalogNode.Expand();
				}
			}
			treeView1.EndUpdate();
			treeView1.SelectedNode = _pointerNode;
			_updating = false;
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (_updating)
				return;
			ToolBoxServiceEx service = (ToolBoxServiceEx)ServiceManager.GetService("ToolBoxService");
			// The pointer and the catalog entries select no tool.
			service.SelectedItem = (e.Node == null) ? null : e.Node.Tag as ToolBoxInformation;
		}

		/// <summary>
		/// The surface clears the tool after a component is placed; the pointer is shown again.
		/// </summary>
		private void service_SelectedChanged(object sender, EventArgs e)
		{
			ToolBoxServiceEx service = (ToolBoxServiceEx)sender;
			if (service.SelectedItem != null || _pointerNode == null || treeView1.SelectedNode == _pointerNode)
				return;
			_updating = true;
			treeView1.SelectedNode = _pointerNode;
			_updating = false;
		}

		#region IRedrawAllContent
		public void RedrawAllContent()
		{
			PropertyService ps = (PropertyService)ServiceManager.GetService("PropertyService");
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			if (ps == null || rs == null)
				return;
			this.Font = new Font((string)ps.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);
			ResourceManager rm = rs.CreateResourceManager("Menu.NewMenuText");
			string text = rm.GetString("miToolBox.Caption");
			if (text != null)
				this.Text = text;
		}
		#endregion

		#region IPadView
		public string ID
		{
			get { return "ToolBoxPad"; }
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
