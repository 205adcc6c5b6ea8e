/*
 * Shows every loaded project as a tree of project, folder and screen nodes, and keeps that tree in
 * step with the project model. The constructor subscribes to ProjectService. Each inserted project
 * then has its rename, page-code and folder events hooked, and its subtree built. Those handlers
 * locate nodes with FindNode, patch the tree and re-sort the siblings through TreeViewSort.
 * Toolbar buttons, context-menu items, double-click, label edits and drops are handed to the
 * selected CustomTreeNode subclass. Copying a screen round-trips it through the persistence layer.
 * Dragging draws its own image through DragHelper and uses a timer to auto-scroll.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Command;

using DevExpress.XtraBars;

namespace Vallera.DalmeRio
{

    public class ScreenViewEx : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent, IPadView
    {
        #region controls

        /// <summary>
        /// Node being dragged. ItemDrag sets it only when the node allows dragging, and every exit
        /// path of DragDrop clears it. DragOver compares hovered ancestors against it.
        /// </summary>
        private System.Windows.Forms.TreeNode dragNode;
        /// <summary>
        /// Last node DragOver selected under the cursor, so the selection and the hidden/shown drag
        /// image only change when the hovered node changes.
        /// </summary>
        private System.Windows.Forms.TreeNode tempDropNode;
        
        /// <summary>
        /// Enabled only while a drag is over the tree (DragEnter to DragLeave/DragDrop). Each 200
        /// ms tick scrolls the tree when the cursor is near its top or bottom edge.
        /// </summary>
        private Timer timer = new Timer();
        
        private System.Windows.Forms.ImageList imageList1;
        
        private System.ComponentModel.IContainer components;

        private Hashtable _iconTable = new Hashtable();

        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.MenuItem menuItem8;
        private Vallera.DalmeRio.UI.SF_TreeViewEx treeView1;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem9;
        /// <summary>
        /// Snapshot of the designer-built context-menu items taken in the constructor.
        /// contextMenu1_Popup clears the menu on every popup and re-adds these after the node's own
        /// items, so they survive repeated popups.
        /// </summary>
        private MenuItem[] _copyMenu;
        private ImageList imageListDrag;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem miNewFolder;
        private DevExpress.XtraBars.BarButtonItem miNewScreen;
        private DevExpress.XtraBars.BarButtonItem miDelete;
        private DevExpress.XtraBars.BarButtonItem miCopyScreen;        
        
        #endregion

        #region private data

        /// <summary>
        /// Undo and redo members below only forward to this list.
        /// </summary>
        private DalmeRio.Command.CommandHistoryList _history = new CommandHistoryList(10);

        #endregion

        #region ctor and dtor
        
        /// <summary>
        /// ToolBarButton with its own Click event. ToolBar clicks arrive through the owning
        /// ToolBar's ButtonClick, which toolBar1_ButtonClick turns into OnClick.
        /// </summary>
        public class CustomToolBarButton : System.Windows.Forms.ToolBarButton
        {
            public event EventHandler Click;

            public CustomToolBarButton() : base()
            {
            }

            public void OnClick()
            {
                // The event field is null when nothing subscribed, so raising it unchecked would
                // throw.
                if (Click != null)
                {
                    Click(this, EventArgs.Empty);
                }
            }

        }

        public ScreenViewEx() 
        {
            // Must run first: the lines below read contextMenu1.MenuItems, which
            // InitializeComponent creates.
            InitializeComponent();            

            timer.Interval = 200;
            timer.Tick += new EventHandler(timer_Tick);
                        
            // When ProjectService is not registered the constructor returns here, before any
            // project events are hooked and before _copyMenu is filled.
            ProjectService ps = ServiceManager.GetService("ProjectService") as ProjectService;
            if (ps == null)
                return;

            ps.InserProjectEvent += new InsertProjectEventHandler(ps_InserProjectEvent);
            ps.RemoveProjectEvent += new RemoveProjectEventHandler(ps_RemoveProjectEvent);
            ps.CurrentProjectChanged += 
                new EventHandler(ps_CurrentProjectChanged);          

            // Array sized to the current item count; CopyTo fills it in menu order.
            _copyMenu = new MenuItem[contextMenu1.MenuItems.Count];
            contextMenu1.MenuItems.CopyTo(this._copyMenu, 0);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a newly created delegate works because delegates compare equal by
                // target and method, so these lines detach the handlers added in the constructor.
                ProjectService ps = ServiceManager.GetService("ProjectService") as ProjectService;
                if (ps != null)
                {
                    ps.InserProjectEvent -= new InsertProjectEventHandler(ps_InserProjectEvent);
                    ps.RemoveProjectEvent -=new RemoveProjectEventHandler(ps_RemoveProjectEvent);
                    ps.CurrentProjectChanged -= new EventHandler(ps_CurrentProjectChanged);
                }
                
                if (components != null)
                {
                    components.Dispose();
                }

                
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenViewEx));
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.treeView1 = new Vallera.DalmeRio.UI.SF_TreeViewEx();
            this.imageListDrag = new System.Windows.Forms.ImageList(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.miNewFolder = new DevExpress.XtraBars.BarButtonItem();
            this.miNewScreen = new DevExpress.XtraBars.BarButtonItem();
            this.miDelete = new DevExpress.XtraBars.BarButtonItem();
            this.miCopyScreen = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem8,
            this.menuItem6,
            this.menuItem9});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 0;
            this.menuItem8.OwnerDraw = true;
            this.menuItem8.Text = "重新整理";
            this.menuItem8.Visible = false;
            this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 1;
            this.menuItem6.OwnerDraw = true;
            this.menuItem6.Text = "展開";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 2;
            this.menuItem9.OwnerDraw = true;
            this.menuItem9.Text = "收起";
            this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            this.imageList2.Images.SetKeyName(4, "");
            this.imageList2.Images.SetKeyName(5, "");
            this.imageList2.Images.SetKeyName(6, "");
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView1.ContextMenu = this.contextMenu1;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.ItemHeight = 20;
            this.treeView1.LabelEdit = true;
            this.treeView1.Location = new System.Drawing.Point(0, 26);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(288, 310);
            this.treeView1.TabIndex = 0;
            this.treeView1.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.treeView1_GiveFeedback);
            this.treeView1.DragLeave += new System.EventHandler(this.treeView1_DragLeave);
            this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
            this.treeView1.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
            this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
            // 
            // imageListDrag
            // 
            this.imageListDrag.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListDrag.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDrag.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miNewFolder,
            this.miNewScreen,
            this.miDelete,
            this.miCopyScreen});
            this.barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewScreen),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCopyScreen)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 2";
            // 
            // miNewFolder
            // 
            this.miNewFolder.Id = 0;
            this.miNewFolder.ImageIndex = 0;
            this.miNewFolder.Name = "miNewFolder";
            this.miNewFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // miNewScreen
            // 
            this.miNewScreen.Id = 1;
            this.miNewScreen.ImageIndex = 1;
            this.miNewScreen.Name = "miNewScreen";
            this.miNewScreen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // miDelete
            // 
            this.miDelete.Id = 2;
            this.miDelete.ImageIndex = 2;
            this.miDelete.Name = "miDelete";
            this.miDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // miCopyScreen
            // 
            this.miCopyScreen.Id = 3;
            this.miCopyScreen.ImageIndex = 3;
            this.miCopyScreen.Name = "miCopyScreen";
            this.miCopyScreen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // ScreenViewEx
            // 
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ScreenViewEx";
            this.Size = new System.Drawing.Size(288, 336);
            this.Load += new System.EventHandler(this.ScreenViewEx_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region public methods

        /// <summary>
        /// Depth-first walk that appends each component's Guid and then, recursively, those of its
        /// nested Components, so a parent always precedes its children in the table.
        /// </summary>
        private void BuildGuidTable(BaseComponent[] list, ArrayList table)
        {
            foreach (BaseComponent comp in list)
            {
                table.Add(comp.Guid);
                if (comp.Components != null)
                {
                    BuildGuidTable(
                        (BaseComponent[])comp.Components.ToArray(typeof(BaseComponent)), table);
                }
            }
        }

        /// <summary>
        /// Deep-copies a screen by saving it to an in-memory stream and loading it back through the
        /// project's designer host. The result is a new component graph, not a shared reference.
        /// Returns null when the first loaded component is not a BaseScreen.
        /// </summary>
        private BaseScreen CopyScreen(IProject project, int pagecode)
        {

            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            ComponentPersistentArgs args = new ComponentPersistentArgs(
                Vallera.DalmeRio.PersistentAction.Save, project.DesignerHost);

            PersistentHelper helper = new PersistentHelper();

            // Writer and reader share one stream, so the load step reads exactly the bytes the
            // save step wrote.
            PersistentWriter writer = new PersistentWriter(stream, System.Text.Encoding.Unicode);
            PersistentReader reader = new PersistentReader(stream, System.Text.Encoding.Unicode);

            // SaveToStream takes an array, so the single source screen is wrapped in a one-element
            // array.
            BaseComponent[] sourceScreens = {
                project.Screens.GetScreen(pagecode),
            };            
            helper.SaveToStream(sourceScreens, writer, args);
            
            // Rewinds after saving; without it the reader would start at the end of the written
            // data.
            stream.Position = 0;
            args = new ComponentPersistentArgs(
                Vallera.DalmeRio.PersistentAction.Load, project.DesignerHost);
            
            BaseComponent[] loadedComponents = helper.LoadFromStream(reader, args);
            return loadedComponents[0] as BaseScreen;
        }

        /// <summary>
        /// Builds a leaf node for a file at the project root. Text defaults to the file name. For a
        /// screen it becomes page code and name, e.g. page 3 named Main gives "3: Main". The image
        /// index is 0 when IsUse is true and 5 otherwise.
        /// </summary>
        private TreeNode BuildNode(IProject project, FileItem file)
        {
            TreeNode node = new ScreenTreeNode(project, file);
            node.Text = file.Name;
            node.ImageIndex = 0;
            node.SelectedImageIndex = 0;
            BaseScreen screen = file.Value as BaseScreen;
            if (screen != null)
            {
                node.Text = screen.PageCode + ": " + screen.Name;
                node.ImageIndex = screen.IsUse?0:5;
                node.SelectedImageIndex = screen.IsUse ? 0 : 5;
            }
            return node;
        }

        /// <summary>
        /// Builds a folder node recursively: subfolders first, then files as ScreenTreeNode
        /// children, then the children are sorted. Each level is sorted once as it is built, so the
        /// whole subtree ends up ordered.
        /// </summary>
        private TreeNode BuildNode(IProject project, FolderItem folder)
        {
            TreeNode node = new FolderTreeNode(project,folder);
            node.Text = folder.Name;
            node.ImageIndex = 4;
            node.SelectedImageIndex = 4;

            TreeNode childNode;
            foreach (FolderItem f in folder.Folders)
            {
                childNode = BuildNode(project, f);
                node.Nodes.Add(childNode);
            }

            foreach (FileItem file in folder.Files)
            {
                childNode = new ScreenTreeNode(project, file);                
                childNode.ImageIndex = 0;
                childNode.SelectedImageIndex = 0;
                BaseScreen screen = file.Value as BaseScreen;
                if (screen != null)
                {
                    childNode.Text = screen.PageCode + ": " + screen.Name;
                }
                node.Nodes.Add(childNode);
            }
                        
            // Re-orders the children that were just added through NodeCompare.
            TreeViewSort(node);

            return node;
        }

        /// <summary>
        /// Builds the top-level node for one project from the root folder's folders and files. It
        /// adds the node to the tree, expands it and selects it. Called on project insertion and by
        /// the full rebuild in menuItem8_Click.
        /// </summary>
        public TreeNode BuildScreenItem(IProject project)
        {
            ProjectTreeNode node = new ProjectTreeNode(project);

            TreeNode childNode;
            foreach (FolderItem folder in project.Folders.Root.Folders)
            {
                childNode = BuildNode(project, folder);
                node.Nodes.Add(childNode);
            }

            foreach (FileItem file in project.Folders.Root.Files)
            {
                childNode = BuildNode(project, file);
                node.Nodes.Add(childNode);
            }

            node.Text = project.Title;
            node.ImageIndex = 2;
            node.SelectedImageIndex = 2;

            TreeViewSort(node);

            treeView1.Nodes.Add(node);
            node.Expand();
            this.treeView1.SelectedNode = node;

            return node;
        }
        #endregion

        #region event handler

        /// <summary>
        /// Hooks the project's events before building its subtree, so later renames, page-code
        /// changes and folder or file changes are reflected in the tree.
        /// </summary>
        private void ps_InserProjectEvent(object sender, IProject project)
        {
            
            project.DesignerHost.NameChanged += 
                new NameChangedEventHandler(DesignerHost_NameChanged);
            project.PageCodeChanged +=
                new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(project_PageCodeChanged);

            project.Folders.InsertFolder += 
                new FolderDataChangedHandler(Folders_InsertFolder);
            project.Folders.RemoveFolder += 
                new FolderDataChangedHandler(Folders_RemoveFolder);
            project.Folders.InsertFile += 
                new FileDataChangedHandler(Folders_InsertFile);
            project.Folders.RemoveFile += 
                new FileDataChangedHandler(Folders_RemoveFile);
            BuildScreenItem(project);
        }


        /// <summary>
        /// Detaches the project's handlers and removes its top-level node.
        /// </summary>
        private void ps_RemoveProjectEvent(object sender, IProject project)
        {
            project.DesignerHost.NameChanged -= 
                new NameChangedEventHandler(DesignerHost_NameChanged);

            project.PageCodeChanged -=
                new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(project_PageCodeChanged);


            project.Folders.InsertFolder -=
                new FolderDataChangedHandler(Folders_InsertFolder);
            project.Folders.RemoveFolder -=
                new FolderDataChangedHandler(Folders_RemoveFolder);

            // Only top-level nodes are checked, since project nodes live at the root of the tree.
            foreach (CustomTreeNode node in treeView1.Nodes)
            {
                if (node.IsEqual(project))
                {
                    treeView1.Nodes.Remove(node);
                    // Leaving at once matters: the collection was just modified, and continuing
                    // the foreach would fail.
                    break;
                }
            }

            ProjectService ps = ServiceManager.GetService("ProjectService") as ProjectService;

        }

        /// <summary>
        /// Searches only top-level nodes, so it finds project nodes but never folders or screens.
        /// </summary>
        public TreeNode FindProjectNode(object value)
        {
            foreach (CustomTreeNode node in treeView1.Nodes)
            {
                if (node.IsEqual(value))
                    return node;
            }

            return null;
        }

        /// <summary>
        /// Pre-order search without recursion. It tests a node, descends to its first child, else
        /// moves to its next sibling, else climbs parents until one has a next sibling. Because a
        /// top-level node's NextNode is the next project node, the walk from one root also covers
        /// the later roots. It ends when climbing passes the last root. Every node must be a
        /// CustomTreeNode for the cast to succeed. Returns the first match in pre-order, or null.
        /// </summary>
        public TreeNode FindNode(object value)
        {
            foreach (CustomTreeNode node in treeView1.Nodes)
            {
                TreeNode current = node;

                while (current != null)
                {

                    if ((current as CustomTreeNode).IsEqual(value))
                        return current;

                    if (current.Nodes.Count > 0)
                    {
                        current = current.Nodes[0];
                    }
                    else if (current.NextNode == null)
                    {
                        while (current.NextNode == null)
                        {
                            current = current.Parent;
                            // Climbing past a top-level node yields null, which ends this walk.
                            if (current == null)
                                break;
                        }

                        if (current != null)
                            current = current.NextNode;
                    }
                    else
                    {
                        current = current.NextNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Climbs to the top-level ancestor and returns its Tag as an IProject. Returns null when
        /// the input node is null or the Tag is not a project.
        /// </summary>
        private IProject FindProject(TreeNode node)
        {
            TreeNode current = node;
            while (current != null)
            {
                if (current.Parent == null)
                    return current.Tag as IProject;
                
                current = current.Parent;
            }

            return null;
        }

        /// <summary>
        /// Opens a screen's design surface by running the registered "ActShowDesignSurface" action
        /// with the project and screen.
        /// </summary>
        private void ShowDesignForm(IProject project, BaseScreen screen)
        {
            ActionService actionService = (ActionService)
                ServiceManager.GetService("ActionService");
            actionService["ActShowDesignSurface"].Run(                
                new ShowDesignSurfaceArgs(project, screen,null));
        }


        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            if (this.treeView1.SelectedNode == null)
                return;

            CustomTreeNode node = this.treeView1.SelectedNode as CustomTreeNode;
            // Opening is node-specific: each CustomTreeNode subclass decides what ExecuteOpen
            // does.
            node.ExecuteOpen();            
        }

        /// <summary>
        /// A null Label means the edit ended without a new text; an empty one is rejected too.
        /// Setting CancelEdit restores the old text. Otherwise the node applies the rename and its
        /// siblings are re-sorted, since the new text can change its position.
        /// </summary>
        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            CustomTreeNode node = e.Node as CustomTreeNode;
            
            if (e.Label == null || e.Label == "")
            {                
                e.CancelEdit = true;
                return;
            }

            node.AfterLabelEdit(sender, e);
            TreeViewSort(node.Parent);
        }

        /// <summary>
        /// Runs when any designer component is renamed. Only screens matter; the matching node's
        /// text is rebuilt from page code and new name.
        /// </summary>
        private void DesignerHost_NameChanged(object sender, BaseComponent component)
        {
            if (component is BaseScreen)
            {
                BaseScreen screen = component as BaseScreen;

                CustomTreeNode node =
                    FindNode(component) as CustomTreeNode;

                node.Text = screen.PageCode + ":" + screen.Name;
            }
        }

        private void treeView1_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // The node may set e.CancelEdit to refuse editing its label.
            CustomTreeNode node = (CustomTreeNode)e.Node;
            node.BeforeLabelEdit(sender, e);
        }

        /// <summary>
        /// Does nothing without a selection; the selected node type decides where the new screen
        /// goes.
        /// </summary>
        private void Command_NewScreen()
        {
            CustomTreeNode node = this.treeView1.SelectedNode as CustomTreeNode;
            if (node == null)
                return;

            node.ExecuteNewScreen();
        }

        /// <summary>
        /// Recursively collects the Value of each file: a folder's own files first, then those of
        /// each subfolder in order.
        /// </summary>
        private void FindAllFile(FolderItem root, ArrayList list)
        {
            foreach (FileItem file in root.Files)
                list.Add(file.Value);

            foreach (FolderItem folder in root.Folders)
                FindAllFile(folder, list);
        }

        private void Command_DelScreen()
        {
            CustomTreeNode node = this.treeView1.SelectedNode as CustomTreeNode;
            if (node == null)
                return;

            node.ExecuteDelete();

        }

        /// <summary>
        /// Only screen nodes can be copied. The dialog is pre-filled with the next valid page code
        /// and a matching name, e.g. code 12 gives "Screen12", plus the source back color.
        /// Cancelling leaves the project untouched.
        /// </summary>
        private void Command_CopyScreen()
        {
            ScreenTreeNode node = this.treeView1.SelectedNode as ScreenTreeNode;
            
            
            if (node == null)
                return;

            CreateScreenDialog dlg = new CreateScreenDialog();
            dlg.Project = node.Project;
            dlg.PageCode = node.Project.Screens.GetValidPageCode();            
            dlg.ScreenName = "Screen" + dlg.PageCode;
            dlg.ScreenBackColor = (node.File.Value as BaseScreen).BackColor;
            if (dlg.ShowDialog(null) != DialogResult.OK)
                return;
                       
            // Read from the source node before the copy so the assist buttons below are fetched
            // for the original page.
            int sourcePageCode = (node.File.Value as BaseScreen).PageCode;

            // Only page code, name and back color are overridden from the dialog; all other screen
            // content comes from the serialized copy.
            BaseScreen screen = CopyScreen(node.Project, sourcePageCode);
            screen.PageCode = dlg.PageCode;
            screen.Name = dlg.ScreenName;
            screen.BackColor = dlg.ScreenBackColor;
            node.Project.Screens.Add(screen);

            FileItem item = new FileItem();
            item.Name = screen.Name;
            item.Value = screen;
            // The new file is placed in the same folder as the source screen's file.
            node.File.Parent.Files.Add(item);            

            AssistButtonManager manager = (AssistButtonManager)
                node.Project.GetManager("AssistButtonManager");

            // Each source assist button is copied onto the button with the same key code on the
            // new page.
            AssistButton[] buttons = manager.GetButtons(sourcePageCode);

            foreach (AssistButton src in buttons)
            {
                AssistButton dst = manager.GetButton(screen.PageCode, src.KeyCode);
                src.AssignTo(dst);
            }

            // Marks the project as having unsaved changes after the copy.
            node.Project.ProjectSaved = false;
        }

        private void Command_ExportScreen()
        {
            
        }

        private void Command_ImportScreen()
        {
            
        }

        private void ps_CurrentProjectChanged(object sender, EventArgs e)
        {
            ProjectService ps = (ProjectService)sender;
            
        }

        /// <summary>
        /// Looks the screen up by its new code, then refreshes the node text and re-sorts the
        /// node's siblings through NodeCompare.
        /// </summary>
        private void project_PageCodeChanged(object sender, int oldCode, int newCode)
        {
            IProject project = (IProject)sender;
            BaseScreen screen = project.Screens.GetScreen(newCode);
            TreeNode screenNode = this.FindNode(screen);
            screenNode.Text = screen.PageCode + ": " + screen.Name;
            TreeViewSort(screenNode.Parent);
        }



        #endregion

        #region IRedrawAllContent 成員

        /// <summary>
        /// Re-applies the configured font and localized texts. Does nothing when either service is
        /// missing.
        /// </summary>
        public void RedrawAllContent()
        {
            DalmeRio.Service.PropertyService ps =
                (DalmeRio.Service.PropertyService)
                DalmeRio.Service.ServiceManager.GetService("PropertyService");

            DalmeRio.Service.IResourceService rm =
                (DalmeRio.Service.IResourceService)
                DalmeRio.Service.ServiceManager.GetService("ResourceService");

            if (ps == null || rm == null)
                return;

            // Takes the face name from the SystemFontName property, defaulting to Tahoma, and
            // keeps the current size.
            this.Font = new Font((string)ps.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);

            // The tree keeps its own size, e.g. the designer's 9.75 pt, and only takes the face
            // name.
            treeView1.Font = new Font(Font.Name, treeView1.Font.Size);

            System.Resources.ResourceManager res =
                rm.CreateResourceManager("ScreenView.Resource");

            // Texts are looked up by resource key in the "ScreenView.Resource" set, and the
            // resources are released once they have been assigned.
            this.Text = res.GetString("0");
            miNewFolder.Hint = res.GetString("6");
            miNewScreen.Hint = res.GetString("7");
            miDelete.Hint = res.GetString("9");
            miCopyScreen.Hint = res.GetString("10");
            menuItem6.Text = res.GetString("13");
            menuItem9.Text = res.GetString("14");
            res.ReleaseAllResources();

        }

        #endregion

        #region IUndo 成員

        public bool CanUndo()
        {
            return _history.CanUndo() ;
        }

        public void Undo()
        {
            _history.Undo();
        }

        #endregion

        #region IRedo 成員

        public bool CanRedo()
        {
            return _history.CanRedo();
        }

        public void Redo()
        {
            _history.Redo();
        }

        #endregion

        #region data struct and procedure
        
        /// <summary>
        /// Orders nodes by depth first, shallower nodes before deeper ones, then by
        /// CustomTreeNode.CompareTo. When sorting children of one parent every node has the same
        /// Level, so CompareTo alone decides.
        /// </summary>
        internal class NodeCompare : IComparer
        {
            #region IComparer 成員

            public int Compare(object x, object y)
            {
                CustomTreeNode left = (CustomTreeNode)x;
                CustomTreeNode right = (CustomTreeNode)y;

                if (left.Level > right.Level)
                    return 1;
                else if (left.Level < right.Level)
                    return -1;

                return (left as CustomTreeNode).CompareTo(right);
            }

            #endregion
        }

        /// <summary>
        /// Sorts a node's children by copying them out, sorting the copy, clearing and re-adding.
        /// The selection is saved and restored because clearing the children drops it. Lists with 0
        /// or 1 children are left alone.
        /// </summary>
        private void TreeViewSort(TreeNode root)
        {
            if (root.Nodes.Count <= 1)
                return;
            TreeNode[] nodes = new TreeNode[root.Nodes.Count];
            root.Nodes.CopyTo(nodes, 0);
            ArrayList list = new ArrayList(nodes);
            // ArrayList.Sort is not stable, so children that compare equal may swap places.
            list.Sort(new NodeCompare());

            TreeNode curNode = this.treeView1.SelectedNode;

            root.Nodes.Clear();
            foreach (TreeNode node in list)
            {                
                root.Nodes.Add(node);
            }

            this.treeView1.SelectedNode = curNode;
            
        }


        /// <summary>
        /// Builds the new folder's subtree and attaches it under its parent folder's node. When the
        /// parent has no node of its own (as for the root folder), it goes under the project node.
        /// </summary>
        private void Folders_InsertFolder(FolderManager sender, FolderItem item)
        {
            TreeNode parent = FindNode(item.Parent);            
            TreeNode child = BuildNode(sender.Project, item);

            if (parent == null)
            {
                parent = FindProjectNode(sender.Project);
            }
            parent.Nodes.Add(child);

            TreeViewSort(parent);
        }

        /// <summary>
        /// Detaches the folder's node, with its whole subtree, from its parent node.
        /// </summary>
        private void Folders_RemoveFolder(FolderManager sender, FolderItem item)
        {
            TreeNode node = this.FindNode(item);
            node.Parent.Nodes.Remove(node);
        }

        /// <summary>
        /// Like the other commands, the selected node decides how a new folder is created.
        /// </summary>
        public void CreateNewFolder()
        {
            CustomTreeNode node = this.treeView1.SelectedNode as CustomTreeNode;
            if (node == null)
                return;

            node.ExecuteNewFolder();
        }


        /// <summary>
        /// Same placement rule as Folders_InsertFolder, but for a single file node.
        /// </summary>
        private void Folders_InsertFile(FolderManager sender, FileItem file)
        {
            TreeNode parent = FindNode(file.Parent);
            TreeNode child = BuildNode(sender.Project, file);

            if (parent == null)
            {
                parent = FindProjectNode(sender.Project);
            }
            parent.Nodes.Add(child);

            TreeViewSort(parent);
        }

        private void Folders_RemoveFile(FolderManager sender, FileItem file)
        {
            // The lookup uses the file's Value rather than the FileItem itself.
            TreeNode fileNode = this.FindNode(file.Value);
            fileNode.Remove();

        }
        #endregion

        #region event handler
        /// <summary>
        /// Rebuilds every project tree from scratch from ProjectService.GetProject. The designer
        /// hides this item.
        /// </summary>
        private void menuItem8_Click(object sender, EventArgs e)
        {
            ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
            TreeNode previousSelection = this.treeView1.SelectedNode;
            treeView1.Nodes.Clear();
            foreach (IProject project in ps.GetProject())
            {
                BuildScreenItem(project);
            }
            this.treeView1.SelectedNode = previousSelection;

        }

        private void menuItem5_Click(object sender, EventArgs e)
        {
            CustomTreeNode node = this.treeView1.SelectedNode as CustomTreeNode;
            if (node == null)
                return;
            node.ExecuteOpen();
        }

        private void menuItem3_Click(object sender, EventArgs e)
        {
            treeView1.BeginEdit();
        }

        /// <summary>
        /// Expands the selected node and all its descendants.
        /// </summary>
        private void menuItem6_Click(object sender, EventArgs e)
        {
            CustomTreeNode node = treeView1.SelectedNode as CustomTreeNode;
            if (node == null)
                return;

            node.ExpandAll();
        }

        /// <summary>
        /// Collapses only the selected node; descendants keep their own expanded state.
        /// </summary>
        private void menuItem9_Click(object sender, EventArgs e)
        {
            CustomTreeNode node = treeView1.SelectedNode as CustomTreeNode;
            if (node == null)
                return;
            node.Collapse();
        }

        /// <summary>
        /// Rebuilds the menu on every popup so it matches the selected node. With no selection the
        /// menu stays empty. Otherwise the node's own items come first, then the shared items from
        /// _copyMenu.
        /// </summary>
        private void contextMenu1_Popup(object sender, EventArgs e)
        {
            CustomTreeNode node = this.treeView1.SelectedNode as CustomTreeNode;
            contextMenu1.MenuItems.Clear();
            if (node == null)
                return;

            ContextMenu menu = node.GetContextMenu();

            this.contextMenu1.MergeMenu(menu);
            
            contextMenu1.MenuItems.AddRange(_copyMenu);

            // Expand and collapse are offered only for nodes that have children.
            menuItem6.Visible = node.Nodes.Count > 0;
            menuItem9.Visible = node.Nodes.Count > 0;
        }

        

        /// <summary>
        /// Hides the drag image before anything repaints. A drop onto the dragged node itself, onto
        /// empty space, or onto a node that refuses drops, does nothing. Those early returns still
        /// clear dragNode and stop the timer.
        /// </summary>
        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            DragHelper.ImageList_DragLeave(this.treeView1.Handle);
            TreeNode targetNode = this.treeView1.GetNodeAt(this.treeView1.PointToClient(new Point(e.X,e.Y)));
            if (dragNode == targetNode)
            {
                dragNode = null;
                timer.Enabled = false;
                return;
            }

            if (targetNode == null || !(targetNode as CustomTreeNode).CanDrop)
            {
                dragNode = null;
                timer.Enabled = false;
                return;
            }

            // A drag source that is not a CustomTreeNode is ignored; the move itself is
            // node-specific.
            CustomTreeNode customNode = dragNode as CustomTreeNode;
            if (customNode != null)
            {
                customNode.DragDrop(targetNode);
            }
            dragNode = null;
            timer.Enabled = false;
        }             

        /// <summary>
        /// Shows the drag image as the drag enters the tree and starts the auto-scroll timer.
        /// </summary>
        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            DragHelper.ImageList_DragEnter(this.treeView1.Handle,
                e.X - this.treeView1.Left,e.Y - this.treeView1.Top);

            timer.Enabled = true;
        }

        /// <summary>
        /// Hides the drag image and stops auto-scroll when the cursor leaves the tree.
        /// </summary>
        private void treeView1_DragLeave(object sender, EventArgs e)
        {
            DragHelper.ImageList_DragLeave(this.treeView1.Handle);
            timer.Enabled = false;

        }

        /// <summary>
        /// For moves the normal arrow cursor is shown, since the drag image drawn by DragHelper
        /// already shows what is being dragged. Other effects use the system drag cursors.
        /// </summary>
        private void treeView1_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
            {
                e.UseDefaultCursors = false;
                this.treeView1.Cursor = Cursors.Default;
            }
            else
                e.UseDefaultCursors = true;
        }

        /// <summary>
        /// Auto-scroll while dragging. The cursor within 30 px of the top reveals the previous
        /// visible node, and within 30 px of the bottom the next. With the designer height of 310
        /// the bottom zone starts above y = 280. Nothing happens when the cursor is not over a
        /// node.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            Point pt = treeView1.PointToClient(Control.MousePosition);
            TreeNode node = treeView1.GetNodeAt(pt);
            if (node == null)
                return;

            if (pt.Y < 30)
            {
                if (node.PrevVisibleNode != null)
                {
                    node = node.PrevVisibleNode;
                    // The drag image is hidden during scroll and repaint so the refresh leaves no
                    // stale copies of it on screen.
                    DragHelper.ImageList_DragShowNolock(false);
                    node.EnsureVisible();
                    treeView1.Refresh();
                    DragHelper.ImageList_DragShowNolock(true);
                }
            }
            else if (pt.Y > treeView1.Size.Height - 30)
            {
                if (node.NextVisibleNode != null)
                {
                    node = node.NextVisibleNode;
                    DragHelper.ImageList_DragShowNolock(false);
                    node.EnsureVisible();
                    treeView1.Refresh();
                    DragHelper.ImageList_DragShowNolock(true);
                }
            }
        }

        /// <summary>
        /// Moves the drag image and decides the drop effect. Empty space and nodes that refuse
        /// drops get None. Hovering selects the node under the cursor.
        /// </summary>
        private void treeView1_DragOver(object sender, DragEventArgs e)
        {
            Point formPoint = this.PointToClient(new Point(e.X, e.Y));
            
            // The image position is taken relative to this control and then shifted by the tree's
            // offset inside it.
            DragHelper.ImageList_DragMove(formPoint.X - this.treeView1.Left, formPoint.Y - this.treeView1.Top);
            
            TreeNode node = this.treeView1.GetNodeAt(this.treeView1.PointToClient(new Point(e.X, e.Y)));

            if (node == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if ((node is CustomTreeNode) && !(node as CustomTreeNode).CanDrop)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = DragDropEffects.Move;
            if (tempDropNode != node)
            {
                DragHelper.ImageList_DragShowNolock(false);
                this.treeView1.SelectedNode = node;
                DragHelper.ImageList_DragShowNolock(true);
                tempDropNode = node;
            }

            TreeNode current = node;
            // Walks up from the hovered node. If the dragged node is among its ancestors the
            // effect becomes None, so a node cannot be moved into its own subtree.
            while (current.Parent != null)
            {
                if (current.Parent == dragNode)
                    e.Effect = DragDropEffects.None;
                current = current.Parent;
            }

        }

        /// <summary>
        /// Starts a drag only for nodes whose CanDrag is true. It builds a one-image list holding
        /// the node's icon and text and hands it to DragHelper.
        /// </summary>
        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!(e.Item as CustomTreeNode).CanDrag)
                return;

            this.dragNode = e.Item as TreeNode;
            this.treeView1.SelectedNode = dragNode;
            this.imageListDrag.Images.Clear();
            // Image width is the label width plus the indent reserved for the icon, e.g. bounds 80
            // x 20 with indent 19 give 99 x 20.
            this.imageListDrag.ImageSize = new Size(dragNode.Bounds.Size.Width + treeView1.Indent, dragNode.Bounds.Height);

            Bitmap bmp;
            Graphics graphics;
            {
                Rectangle bounds = dragNode.Bounds;
                bmp = new Bitmap(bounds.Width + this.treeView1.Indent, dragNode.Bounds.Height);
                graphics = Graphics.FromImage(bmp);

                graphics.DrawImage(this.treeView1.ImageList.Images[dragNode.ImageIndex], 0, 0);
                graphics.DrawString(dragNode.Text, this.treeView1.Font, new SolidBrush(this.treeView1.ForeColor),
                    (float)this.treeView1.Indent, 1.0f);
                this.imageListDrag.Images.Add(bmp);

                Point p = this.treeView1.PointToClient(Control.MousePosition);
                // Hotspot offset keeps the cursor at the same place on the image as on the node.
                // The indent is added because the image starts with the icon, left of the label
                // bounds.
                int dragX = p.X + this.treeView1.Indent - dragNode.Bounds.Left;
                int dragY = p.Y - dragNode.Bounds.Top;

                if (DragHelper.ImageList_BeginDrag(this.imageListDrag.Handle, 0, dragX, dragY))
                {
                    // DoDragDrop blocks until the drop or cancel completes, so EndDrag runs after
                    // DragDrop has already handled the node. When BeginDrag fails, no drag starts.
                    this.treeView1.DoDragDrop(bmp, DragDropEffects.Move);
                    DragHelper.ImageList_EndDrag();
                }

             
            }
        }

        /// <summary>
        /// A right click selects the node under the cursor, or nothing over empty space, so the
        /// context menu and toolbar act on it. AfterSelect is called directly so the toolbar states
        /// update even when the selection did not change.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {

                treeView1.SelectedNode = treeView1.GetNodeAt(e.X, e.Y);
                treeView1_AfterSelect(sender, new TreeViewEventArgs(treeView1.SelectedNode, TreeViewAction.ByMouse));
            }
        }

        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Buttons that are not CustomToolBarButton are ignored.
            CustomToolBarButton button = e.Button as CustomToolBarButton;
            if (button != null)
            {
                button.OnClick();
            }            
        }

        private void toolBarButton1_Click(object sender, EventArgs e)
        {
            Command_NewScreen();
        }

        private void toolBarButton2_Click(object sender, EventArgs e)
        {
            Command_NewScreen();
        }

        private void toolBarButton3_Click(object sender, EventArgs e)
        {
            Command_DelScreen();
        }

        private void toolBarButton4_Click(object sender, EventArgs e)
        {
            Command_CopyScreen();
        }

        private void toolBarButton5_Click(object sender, EventArgs e)
        {
            this.CreateNewFolder();
        }

        #endregion

        /// <summary>
        /// Copy needs a screen node, delete is allowed for anything except a project node, and new
        /// screen/new folder need any selection.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.miCopyScreen.Enabled = (e.Node as ScreenTreeNode) != null;
            this.miNewScreen.Enabled = e.Node != null;
            this.miDelete.Enabled = (e.Node as ProjectTreeNode) == null;
            this.miNewFolder.Enabled = e.Node != null;
        }

        private void ScreenViewEx_Load(object sender, EventArgs e)
        {
            

        }

        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 starts label editing on the selected node, subject to treeView1_BeforeLabelEdit.
            if (e.KeyCode == Keys.F2)
            {

                this.treeView1.BeginEdit();
            }
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.CreateNewFolder();
        }

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Command_NewScreen();
        }

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Command_DelScreen();
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Command_CopyScreen();
        }

        #region ILanguageChanged 成員

        /// <summary>
        /// A language switch simply re-reads every localized text and the font through
        /// RedrawAllContent.
        /// </summary>
        public void RaiseLanguageChanged(string langID)
        {
            RedrawAllContent();
        }

        #endregion

        #region IPadView 成員

        /// <summary>
        /// Fixed identifier this pad reports through IPadView.
        /// </summary>
        public string ID
        {
            get
            {
                return "ScreenPad";
            }
        }

        /// <summary>
        /// The pad's hosted control is this control itself.
        /// </summary>
        public System.Windows.Forms.Control ControlHandle
        {
            get
            {
                return this;
            }
        }
        #endregion
    }
}
