/*
 * Pad that shows one tree per open project, built from the XML tree stream each project supplies.
 * Each tree node carries a ProjectNode with a localization key and, from a Module element, an
 * assembly file and class name. Double-clicking a leaf makes its project current, then loads that
 * class from a file beside the executable and runs it with the project. ProjectService events add
 * and remove project roots and move the current-project highlight (underline and icon 3). Project
 * title events rename the roots, and RedrawAllContent re-localizes every node and reapplies the
 * system font.
 */
namespace Vallera.DalmeRio
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Reflection;
	using System.Resources;
	using System.Windows.Forms;
	using System.Xml;
	using Vallera.DalmeRio;
	using Vallera.DalmeRio.Service;
	using Vallera.DalmeRio.Project;
	using Vallera.DalmeRio.Command;
	using Vallera.DalmeRio.UI;

    public class ProjectView : System.Windows.Forms.UserControl, IRedrawAllContent,IPadView
    {
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView treeView;
		/// <summary>
		/// Root currently shown as the current project; reset to regular font and icon 2 when
		/// another takes over.
		/// </summary>
		private System.Windows.Forms.TreeNode _CurrentPrjNode;

		private IResourceService		_rs;

        public ProjectView()
        {
			InitializeComponent();

			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			_rs		  = (IResourceService)ServiceManager.GetService("ResourceService");
			// Without a ProjectService the pad still builds, but it never receives project events.
			if (ps == null)
				return;

			ps.InserProjectEvent	+= new InsertProjectEventHandler(ps_InserProjectEvent);
			ps.RemoveProjectEvent	+= new RemoveProjectEventHandler(ps_RemoveProjectEvent);
			ps.CurrentProjectChanged+= new EventHandler(ps_CurrentProjectChanged);
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			     
				if (ps != null)
				{
					// Unsubscribing with new delegates works because delegates are equal when
					// target and method match.
					ps.InserProjectEvent	-= new InsertProjectEventHandler(ps_InserProjectEvent);
					ps.RemoveProjectEvent	-= new RemoveProjectEventHandler(ps_RemoveProjectEvent);
					ps.CurrentProjectChanged-= new EventHandler(ps_CurrentProjectChanged);
				}

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProjectView));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.treeView = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// treeView
			// 
			this.treeView.BackColor = System.Drawing.SystemColors.Window;
			this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.treeView.FullRowSelect = true;
			this.treeView.ImageList = this.imageList1;
			this.treeView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.treeView.ItemHeight = 20;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(168, 312);
			this.treeView.TabIndex = 0;
			this.treeView.DoubleClick += new System.EventHandler(this.treeView_DoubleClick);
			// 
			// CProjectView
			// 
			this.Controls.Add(this.treeView);
			this.Name = "CProjectView";
			this.Size = new System.Drawing.Size(168, 312);
			this.ResumeLayout(false);

		}
		#endregion

		public void Clear()
		{
			treeView.Nodes.Clear();
		}

		private void FormCloseEvent(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Returns null when the node has no class name or when loading fails. Loading fails, for
		/// example, if the file is missing, the type is not found (GetType gives null and
		/// CreateInstance throws) or the class does not implement ICommand.
		/// </summary>
		private ICommand CreatingPlugIn( ProjectNode node)
		{
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			string pluginFolder = System.Windows.Forms.Application.StartupPath;

			if (node.ClassType == null)
				return null;

			ICommand plugin;

			try
			{
				Assembly pluginAssembly = Assembly.LoadFile(Path.Combine(pluginFolder, node.FileName));
				Type pluginType = pluginAssembly.GetType(node.ClassType);
			            
				plugin =(ICommand)Activator.CreateInstance(pluginType);

			}
			catch
			{
				return null;
			}

			return plugin;
		}

		private void treeView_DoubleClick(object sender, System.EventArgs e)
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");

			if (treeView.SelectedNode == null)
				return;

			// Group
			if (treeView.SelectedNode.Nodes.Count > 0 || treeView.SelectedNode.Tag is IProject)
			{
				if (treeView.SelectedNode.Tag is IProject)
					ps.CurrentProject = (IProject)treeView.SelectedNode.Tag;

				return;
			}

			// Find Project Node
			TreeNode rootNode = treeView.SelectedNode;
			// Walks up to the top-level node, whose Tag was replaced with its IProject in
			// ps_InserProjectEvent.
			for (; rootNode.Parent != null; rootNode = rootNode.Parent);

			ps.CurrentProject = (IProject)rootNode.Tag;

			// PlugIn

            ICommand cmd = CreatingPlugIn((ProjectNode)treeView.SelectedNode.Tag);

			// The command receives the owning project as its argument.
			if (cmd != null)
				cmd.Run(rootNode.Tag);
			
		}
		
		#region Public Method

		public void LoadFromFile(string title, string FileName)
		{
			Stream xmlStream = new FileStream(FileName, FileMode.Open, FileAccess.Read);

			LoadFromStream(title, xmlStream, null);
		}

		/// <summary>
		/// Builds one root from the XML. Each Node start adds a child and descends into it; a
		/// closing Node steps back up. A Module attaches its File and ClassType to the most
		/// recently read Node. Icons are 2 for the root, 1 for a leaf and 0 for an inner node. For
		/// example, &lt;Node Name="A"&gt;&lt;Node Name="B"&gt;&lt;Module File="x.dll"
		/// ClassType="T"/&gt;&lt;/Node&gt;&lt;/Node&gt; gives root &gt; A (icon 0) &gt; B (icon 1),
		/// with x.dll and T on B.
		/// </summary>
		public TreeNode LoadFromStream(string title, Stream stream, Assembly assembly)
		{
			ResourceManager rm = _rs.CreateResourceManager("Project.ProjectText");

			TreeNode tnRoot=null;
			TreeNode tnCur=null;
			TreeNode tnNew;
			XmlTextReader	reader = new XmlTextReader(stream);
			// With no resolver, external references in the XML are not fetched.
			reader.XmlResolver = null;
			ProjectNode node = null;
			String iconName = "";


			tnRoot = new TreeNode();
			tnRoot.Text = title;
			tnRoot.ImageIndex = 2;
			tnRoot.SelectedImageIndex = 2;

			treeView.Nodes.Add(tnRoot);

			tnCur = tnRoot;

			while (reader.Read())
			{    
				if(reader.NodeType == XmlNodeType.EndElement)
				{   
					if(reader.Name == "Node" && tnCur !=null)
							tnCur = tnCur.Parent;
					continue;
				}
				else
				{       
					switch(reader.Name)
					{
						case "Node":
							tnNew = new TreeNode();
							tnNew.Text = reader["Name"];
							tnNew.ImageIndex = 1;
							tnNew.SelectedImageIndex = 1;

							iconName = reader["icon"];
							// tnCur is null only after closing Node elements outnumber opening
							// ones past the root; the next Node then becomes a separate top-level
							// node.
							if (tnCur == null)
							{
								treeView.Nodes.Add(tnNew);
								tnCur = tnNew;
							}
							else
							{
								tnCur.Nodes.Add(tnNew);
								tnCur = tnNew;

								// A parent turns into a group icon when it gains a child, except
								// the root, which keeps icon 2.
								if (tnCur.Parent != tnRoot)
								{
									tnCur.Parent.ImageIndex = 0;
									tnCur.Parent.SelectedImageIndex = 0;
								}
							}

							// Get Image

							if (iconName != "" && iconName != null && assembly != null)
							{
								Stream st = assembly.GetManifestResourceStream(iconName);
								if (st != null)
								{
									Image img = Image.FromStream(st);
									// Magenta pixels become transparent; Add returns the new
									// image's index.
									tnCur.ImageIndex = imageList1.Images.Add(img,Color.FromArgb(255,0,255));
									tnCur.SelectedImageIndex = tnCur.ImageIndex;
								}
							}

							node = new ProjectNode();
							tnCur.Tag = node;
							node.Name = reader["Name"];
							// ProjectNode keeps the raw Name as a key, so UpdateTreeNodeInterface
							// can re-localize the text later.
							tnCur.Text = rm.GetString(reader["Name"]);
							// A self-closing Node has no closing element, so step back up here.
							if (reader.IsEmptyElement)
								tnCur = tnCur.Parent;
							break;

						case "Module":
							node.FileName  = reader["File"];
							node.ClassType = reader["ClassType"];
							break;
						}
				}
			}

			tnRoot.ExpandAll();

			return tnRoot;
		}

		private void Projects_ProjectListChanging(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Action Event
		private void ps_InserProjectEvent(object sender, IProject project)
		{
			// The root's Tag is replaced by the project, which FindProjectNode and the
			// double-click root lookup depend on.
			TreeNode tn = LoadFromStream(project.Title, project.GetProjectTree(),project.GetType().Assembly);

			tn.Tag = project;

			project.TitleChanged += new EventHandler(project_TitleChanged);
		}

		private void ps_RemoveProjectEvent(object sender, IProject project)
		{
			foreach(TreeNode tn in treeView.Nodes)
				if (tn.Tag == project)
				{
					treeView.Nodes.Remove(tn);

					project.TitleChanged -= new EventHandler(project_TitleChanged);
					// Leaving right after Remove keeps the foreach from continuing over a changed
					// collection.
					break;
				}
		}

		/// <summary>
		/// Only top-level nodes are searched, so this finds project roots only.
		/// </summary>
		private TreeNode FindProjectNode(object tag)
		{
			foreach(TreeNode node in treeView.Nodes)
				if (node.Tag == tag)
					return node;

			return null;
		}

		private void ps_CurrentProjectChanged(object sender, EventArgs e)
		{
			ProjectService ps  = (ProjectService)sender;

			TreeNode projectNode = FindProjectNode(ps.CurrentProject);
			if (projectNode == null)
				return;

			if (_CurrentPrjNode != null)
			{
				_CurrentPrjNode.NodeFont = new Font(treeView.Font, FontStyle.Regular);
				_CurrentPrjNode.ImageIndex = 2;
				_CurrentPrjNode.SelectedImageIndex = 2;
			}

			// The current project is shown underlined with icon 3.
			projectNode.NodeFont = new Font(treeView.Font, FontStyle.Underline);
			projectNode.ImageIndex = 3;
			projectNode.SelectedImageIndex = 3;


			_CurrentPrjNode = projectNode;

		}

		private void project_TitleChanged(object sender, EventArgs e)
		{
			TreeNode tn = FindProjectNode(sender);
			if (tn != null)
				tn.Text = ((IProject)sender).Title;
		}
		#endregion

        /// <summary>
        /// Recursive: nodes tagged with a ProjectNode take the localized text for its Name, and
        /// children are visited even under a project root.
        /// </summary>
        private void UpdateTreeNodeInterface(TreeNode node, ResourceManager rm)
        {
            if (node.Tag is ProjectNode)
            {
                ProjectNode projectNode = node.Tag as  ProjectNode;

                node.Text = rm.GetString(projectNode.Name);
            }
            
            foreach (TreeNode child in node.Nodes)
            {
                UpdateTreeNodeInterface(child, rm);
            }

        }

		#region IRedrawAllContent Members

        public void RedrawAllContent()
        {
            PropertyService ps = (PropertyService)ServiceManager.GetService("PropertyService");

            string langID = ServiceManager.WorkbenchService.UiLanguage;

            // The resource name is built from the language, e.g. "en" gives
            // "HmiGenerator.UI.ProjectView.Resource_en".
            ResourceManager titleResources = new ResourceManager("HmiGenerator.UI.ProjectView.Resource_" + langID, this.GetType().Assembly);

            this.Text = titleResources.GetString("Title");

            ResourceManager rm = _rs.CreateResourceManager("Project.ProjectText");

            foreach (TreeNode child in treeView.Nodes)
            {
                UpdateTreeNodeInterface(child, rm);
            }

            // The font name comes from SystemFontName, defaulting to "Tahoma"; both sizes are
            // kept.
            this.Font = new Font((string)ps.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);

            treeView.Font = new Font(this.Font.Name, treeView.Font.Size);
        }

		public void RaiseLanguageChanged(string langID)
		{
            RedrawAllContent();
		}

		#endregion

		
		#region IPadView Members

		/// <summary>
		/// Fixed ID under which this pad is identified.
		/// </summary>
		public string ID
		{
			get { return "ProjectPad"; }
		}

		public Control ControlHandle
		{
			get { return this; }
		}
		
		#endregion
	}
}
