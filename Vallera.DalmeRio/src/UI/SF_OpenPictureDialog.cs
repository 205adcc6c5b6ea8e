/*
 * A picture picker with a tree of every subfolder under RootPath plus a "(Cache)" node, and an
 * ImageListView beside it. Choosing a folder node shows that folder in folder mode. Choosing the
 * cache node switches the view to manual mode and shows the paths picked through the file dialog,
 * which are kept in a static list shared by all instances. The label and FileName both report the
 * view's selected path, and double-clicking presses OK. The caption and button texts are reloaded
 * from a per-language resource on every layout pass.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.UI
{
	public class SF_OpenPictureDialog : DevExpress.XtraEditors.XtraForm, IRedrawAllContent
	{
		#region temp pic app
		/// <summary>
		/// Static, so picked files stay listed for every dialog instance for the life of the
		/// process; duplicates are skipped when adding.
		/// </summary>
		private static ArrayList _tempList = new ArrayList();
		#endregion
    
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.SimpleButton simpleButton3;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private ImageListView imageListView1;
		private DevExpress.XtraEditors.SplitterControl splitterControl1;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		#region attributes

		/// <summary>
		/// 根目录
		/// </summary>
		private string _rootPath = null;

		/// <summary>
		/// Temp目录
		/// </summary>
		private TreeNode _tempNode = null;
		private DevExpress.XtraEditors.LabelControl labelControl1;

		#endregion

		#region constructor and destructor

		/// <summary>
		/// The thumbnail size is set before FindPath so the first load uses 128x128. The cache node
		/// is selected last, so the dialog opens on it rather than on the first folder.
		/// </summary>
		public SF_OpenPictureDialog()
		{
			InitializeComponent();

			_rootPath = Application.StartupPath;

			this.imageListView1.ImageSize = new System.Drawing.Size(128, 128);
			this.imageListView1.FindPath = RootPath;

			DoRootPathChanged();

			this.treeView1.SelectedNode = _tempNode;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#endregion

		#region public properties

		/// <summary>
		/// 根目录
		/// </summary>
		public string RootPath
		{
			// Rebuilds the tree only; the view changes folder through the node selection that
			// DoRootPathChanged makes.
			get { return _rootPath; }
			set
			{
				if (this._rootPath == value)
					return;

				this._rootPath = value;

				DoRootPathChanged();
			}
		}

		/// <summary>
		/// 缺省对话框
		/// </summary>
		public static SF_OpenPictureDialog DefaultDialog
		{
			get { return _defaultDialog; }
		}

		public string FileName
		{
			get { return this.imageListView1.SelectFile; }
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.imageListView1 = new Vallera.DalmeRio.UI.ImageListView();
			this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// simpleButton1
			// 
			this.simpleButton1.Location = new System.Drawing.Point(5, 4);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(105, 30);
			this.simpleButton1.TabIndex = 0;
			this.simpleButton1.Text = "Form File";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click_1);
			// 
			// simpleButton2
			// 
			this.simpleButton2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButton2.Location = new System.Drawing.Point(507, 401);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(72, 30);
			this.simpleButton2.TabIndex = 1;
			this.simpleButton2.Text = "Cancel";
			this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
			// 
			// simpleButton3
			// 
			this.simpleButton3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.simpleButton3.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButton3.Location = new System.Drawing.Point(430, 401);
			this.simpleButton3.Name = "simpleButton3";
			this.simpleButton3.Size = new System.Drawing.Size(72, 30);
			this.simpleButton3.TabIndex = 2;
			this.simpleButton3.Text = "OK";
			this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
			// 
			// panelControl1
			// 
			this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelControl1.Controls.Add(this.imageListView1);
			this.panelControl1.Controls.Add(this.splitterControl1);
			this.panelControl1.Controls.Add(this.treeView1);
			this.panelControl1.Location = new System.Drawing.Point(5, 39);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(574, 358);
			this.panelControl1.TabIndex = 3;
			// 
			// imageListView1
			// 
			this.imageListView1.AutoScroll = true;
			this.imageListView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imageListView1.FindPath = "C:\\Program Files (x86)\\Microsoft Visual Studio 9.0\\Common7\\IDE";
			this.imageListView1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListView1.Location = new System.Drawing.Point(215, 2);
			this.imageListView1.Mode = 1;
			this.imageListView1.Name = "imageListView1";
			this.imageListView1.Size = new System.Drawing.Size(357, 354);
			this.imageListView1.TabIndex = 5;
			this.imageListView1.DoubleClick += new System.EventHandler(this.imageListView1_DoubleClick);
			this.imageListView1.SelectChanged += new System.EventHandler(this.imageListView1_SelectChanged);
			// 
			// splitterControl1
			// 
			this.splitterControl1.Location = new System.Drawing.Point(209, 2);
			this.splitterControl1.Name = "splitterControl1";
			this.splitterControl1.Size = new System.Drawing.Size(6, 354);
			this.splitterControl1.TabIndex = 4;
			this.splitterControl1.TabStop = false;
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(2, 2);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(207, 354);
			this.treeView1.Sorted = true;
			this.treeView1.TabIndex = 6;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Image Files (*.BMP;*.JPG;*.JPEG;*.JPE;*.GIF)|*.BMP;*.JPG;*.JPEG;*.JPE;*.GIF";
			this.openFileDialog1.Multiselect = true;
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(10, 405);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(0, 14);
			this.labelControl1.TabIndex = 4;
			// 
			// SF_OpenPictureDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(584, 445);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.simpleButton3);
			this.Controls.Add(this.simpleButton2);
			this.Controls.Add(this.simpleButton1);
			this.MinimumSize = new System.Drawing.Size(600, 429);
			this.Name = "SF_OpenPictureDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Open Picture";
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SF_OpenPictureDialog_Layout);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region private functions
		private void DoRootPathChanged()
		{
			// The cache node is created anew on each rebuild, so _tempNode always refers to the
			// node currently in the tree.
			this.treeView1.Nodes.Clear();
			this.treeView1.Nodes.AddRange(GetSubNode(_rootPath));

			if (this.treeView1.Nodes.Count > 0)
			{
				this.treeView1.SelectedNode = this.treeView1.Nodes[0];
			}

			_tempNode = new TreeNode("(Cache)");

			this.treeView1.Nodes.Add(_tempNode);

		}

		private TreeNode[] GetSubNode(string path)
		{
			ArrayList nodes = new ArrayList();

			// Recurses through the whole folder tree at once, so a deep root costs time when the
			// tree is built; an unreadable folder is listed with no subfolders.
			string[] list;
			try
			{
				list = Directory.GetDirectories(path);
			}
			catch (UnauthorizedAccessException)
			{
				list = new string[0];
			}

			foreach (string dir in list)
			{
				TreeNode node = new TreeNode();

				// The full path goes in Tag, which the select handler passes to FindPath; Text
				// shows only the folder name.
				node.Tag = dir;
				node.Text = Path.GetFileName(dir);

				node.Nodes.AddRange(GetSubNode(dir));

				nodes.Add(node);
			}

			return (TreeNode[])nodes.ToArray(typeof(TreeNode));
		}
		
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (this.treeView1.SelectedNode == null)
				return;

			// Tested first because the cache node has no Tag holding a path.
			if (this.treeView1.SelectedNode == _tempNode)
			{

				// Mode must change before SetItems, which does nothing in folder mode.
				this.imageListView1.Mode = 0;
				this.imageListView1.SetItems((string[])_tempList.ToArray(typeof(string)));
				return;
			}

			// Leaving the cache node reloads the previous folder through Mode, and then FindPath
			// loads the new one if it differs.
			this.imageListView1.Mode = 1;
			this.imageListView1.FindPath = (string)this.treeView1.SelectedNode.Tag;
	
		}

		/// <summary>
		/// Adds the picked paths to the shared list, compared as exact strings. If the cache node
		/// is already selected, the view is refreshed directly, because selecting it again would
		/// not raise AfterSelect. Otherwise selecting it raises AfterSelect, which loads the list.
		/// </summary>
		private void simpleButton1_Click_1(object sender, System.EventArgs e)
		{
			DialogResult result = this.openFileDialog1.ShowDialog();

			if (result != DialogResult.OK)
				return;

			foreach (string filePath in openFileDialog1.FileNames)
			{
				if (!_tempList.Contains(filePath))
					_tempList.Add(filePath);
			}

			if (this.treeView1.SelectedNode == _tempNode)
			{
				this.imageListView1.Mode = 0;
				this.imageListView1.SetItems((string[])_tempList.ToArray(typeof(string)));
			}
			else
			{
				this.treeView1.SelectedNode = _tempNode;
			}

            this.imageListView1.Focus();
		}

		#endregion

		#region events
		private void imageListView1_DoubleClick(object sender, System.EventArgs e)
		{
			// The OK button has DialogResult.OK, so in a modal dialog this closes it with OK.
			this.simpleButton3.PerformClick();
		}
		#endregion

        #region static instance
        /// <summary>
        /// Static initializers run in textual order, so _tempList already exists when this
        /// instance's constructor runs.
        /// </summary>
        private static SF_OpenPictureDialog _defaultDialog = new SF_OpenPictureDialog();
        #endregion

		#region IRedrawAllContent 成员

		public void RedrawAllContent()
		{
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			
			// 通过资源文件设置标题
			string resourceName = "Common.SF_OpenPictureDialog.Resource." + ServiceManager.WorkbenchService.UiLanguage;

			// The resource set is looked up by the language suffix in this form's assembly;
			// because Layout calls this method, the texts are reloaded on every layout pass.
			ResourceManager resManager = new ResourceManager(resourceName, this.GetType().Assembly);

			this.Text = resManager.GetString("Title");
			this.simpleButton1.Text = resManager.GetString("FromFile");
			this.simpleButton2.Text = resManager.GetString("Cancel");
			this.simpleButton3.Text = resManager.GetString("OK");

		}

		#endregion

		private void SF_OpenPictureDialog_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			this.RedrawAllContent();
		}

		private void imageListView1_SelectChanged(object sender, System.EventArgs e)
		{
			// Shows the full path of the selection, or clears the label when nothing is selected.
			this.labelControl1.Text = this.imageListView1.SelectFile;
		}

		#region button事件
		private void simpleButton3_Click(object sender, System.EventArgs e)
		{
		}

		private void simpleButton2_Click(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
