/*
 * Builds the designer's main window out of DevExpress bars, dock panels and a tabbed MDI manager,
 * then ties them to the workbench, property, project and action services, which it looks up by
 * name through ServiceManager. The constructor attaches the window to the workbench service.
 * Initial, part of IMainWindow, restores placement and skin, pairs each pad view with its dock
 * panel, subscribes to document, project, idle and settings events, and links menu items to
 * actions. Load then applies the workbench style, the language bar, the saved dock layout,
 * translated captions, the startup page and any project named on the command line. Zoom always
 * passes through the zoom combo: the buttons and UpdateZoomBarStatus write percentage text into
 * it, and its change handler parses, clamps and applies that value to the active design surface.
 * On close, the project is closed first, and the window placement and dock layout are written back
 * for the next start.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Tutorials.Controls;

using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;

namespace HmiGenerator
{
	/// <summary>
	/// Main workbench window. It hosts the docked pads, menus and toolbars, and routes almost every
	/// command to a named action in ActionService rather than doing the work itself.
	/// </summary>
	public class NewMainForm : DevExpress.XtraEditors.XtraForm, IRedrawAllContent, IMainWindow
	{
        /// <summary>
        /// Shared by every instance of this form and kept for the life of the process, so the
        /// recipe test dialog reopens with the same table each time.
        /// </summary>
        private static RecipeTable _recipeTable
            = new RecipeTable();

		/// <summary>
		/// InitializeComponent runs before the attach call, so every bar item, pad view and dock
		/// panel already exists when the workbench first holds a reference to this window.
		/// </summary>
		public NewMainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The workbench must already be registered with ServiceManager, because the result is
            // used without a null check.
            WorkbenchService ws
                = ServiceManager.GetService("WorkbenchService")
                    as WorkbenchService;
            // The workbench gets this window before Initial or Load runs, so it can call back
            // through IMainWindow during its own setup.
            ws.Attach(this);
            // The bar state is refreshed whenever zoom changes elsewhere, not only when it changes
            // through this toolbar.
            InternalEvents.ZoomChanged += InternalEventsZoomChanged;



		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit Dispose. During finalization
			// the other managed objects may already be collected, so they are not touched.
			if( disposing )
			{
				// The container holds the non-visual components built with it, such as the bar
				// manager, dock manager, tab manager and image collections, so one call frees them
				// all.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call runs in both cases, so the form's own handle and child controls are
			// released whether or not disposing is true.
			base.Dispose( disposing );
		}
	
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::HmiGenerator.NewMainForm));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barStandard = new DevExpress.XtraBars.Bar();
            this.miNewProject = new DevExpress.XtraBars.BarButtonItem();
            this.miOpenProject = new DevExpress.XtraBars.BarButtonItem();
            this.miSaveProject = new DevExpress.XtraBars.BarButtonItem();
            this.miCompiler = new DevExpress.XtraBars.BarButtonItem();
            this.miDownload = new DevExpress.XtraBars.BarButtonItem();
            this.miOnLineSimulate = new DevExpress.XtraBars.BarButtonItem();
            this.miOffLineSimulate = new DevExpress.XtraBars.BarButtonItem();
            this.miUndo = new DevExpress.XtraBars.BarButtonItem();
            this.miRedo = new DevExpress.XtraBars.BarButtonItem();
            this.miCopy = new DevExpress.XtraBars.BarButtonItem();
            this.miPaste = new DevExpress.XtraBars.BarButtonItem();
            this.miCut = new DevExpress.XtraBars.BarButtonItem();
            this.miDelete = new DevExpress.XtraBars.BarButtonItem();
            this.miSearch = new DevExpress.XtraBars.BarButtonItem();
            this.miGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miUngroup = new DevExpress.XtraBars.BarButtonItem();
            this.miZoomList = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.miZoomIncrease = new DevExpress.XtraBars.BarButtonItem();
            this.miZoomReduce = new DevExpress.XtraBars.BarButtonItem();
            this.miZoom = new DevExpress.XtraBars.BarButtonItem();
            this.miDisplayGrid = new DevExpress.XtraBars.BarButtonItem();
            this.miSnapToGrid = new DevExpress.XtraBars.BarButtonItem();
            this.miLocked = new DevExpress.XtraBars.BarButtonItem();
            this.barMainMenu = new DevExpress.XtraBars.Bar();
            this.miProject = new DevExpress.XtraBars.BarSubItem();
            this.miCloseProject = new DevExpress.XtraBars.BarButtonItem();
            this.miSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.miQuit = new DevExpress.XtraBars.BarButtonItem();
            this.miEdit = new DevExpress.XtraBars.BarSubItem();
            this.miLayer = new DevExpress.XtraBars.BarSubItem();
            this.miBringToFront = new DevExpress.XtraBars.BarButtonItem();
            this.miMoveToUpLayer = new DevExpress.XtraBars.BarButtonItem();
            this.miMoveToDownLayer = new DevExpress.XtraBars.BarButtonItem();
            this.miSendToBack = new DevExpress.XtraBars.BarButtonItem();
            this.miAdjust = new DevExpress.XtraBars.BarSubItem();
            this.miAlignLeft = new DevExpress.XtraBars.BarButtonItem();
            this.miAlignRight = new DevExpress.XtraBars.BarButtonItem();
            this.miAlignHorizCenter = new DevExpress.XtraBars.BarButtonItem();
            this.miHorizSpaceEqually = new DevExpress.XtraBars.BarButtonItem();
            this.miAlignTop = new DevExpress.XtraBars.BarButtonItem();
            this.miAlignBottom = new DevExpress.XtraBars.BarButtonItem();
            this.miAlignVertCenter = new DevExpress.XtraBars.BarButtonItem();
            this.miVertSpaceEqually = new DevExpress.XtraBars.BarButtonItem();
            this.miSize = new DevExpress.XtraBars.BarSubItem();
            this.miSameWidth = new DevExpress.XtraBars.BarButtonItem();
            this.miSameHeight = new DevExpress.XtraBars.BarButtonItem();
            this.miSameSize = new DevExpress.XtraBars.BarButtonItem();
            this.miScreen = new DevExpress.XtraBars.BarSubItem();
            this.miSaveScreenImage = new DevExpress.XtraBars.BarButtonItem();
            this.miView = new DevExpress.XtraBars.BarSubItem();
            this.miProjectView = new DevExpress.XtraBars.BarButtonItem();
            this.miScreenView = new DevExpress.XtraBars.BarButtonItem();
            this.miObjectView = new DevExpress.XtraBars.BarButtonItem();
            this.miPropertyView = new DevExpress.XtraBars.BarButtonItem();
            this.miOutputView = new DevExpress.XtraBars.BarButtonItem();
            this.miSearchView = new DevExpress.XtraBars.BarButtonItem();
            this.miToolBox = new DevExpress.XtraBars.BarButtonItem();
            this.miLibraryView = new DevExpress.XtraBars.BarButtonItem();
            this.miToolBar = new DevExpress.XtraBars.BarSubItem();
            this.barToolbarsListItem1 = new DevExpress.XtraBars.BarToolbarsListItem();
            this.miTools = new DevExpress.XtraBars.BarSubItem();
            this.miUpload = new DevExpress.XtraBars.BarButtonItem();
            this.miOpenRecipeEditor = new DevExpress.XtraBars.BarButtonItem();
            this.miConfiguare = new DevExpress.XtraBars.BarButtonItem();
            this.miWindow = new DevExpress.XtraBars.BarMdiChildrenListItem();
            this.miHelp = new DevExpress.XtraBars.BarSubItem();
            this.miShowStartup = new DevExpress.XtraBars.BarButtonItem();
            this.miConnectHelp = new DevExpress.XtraBars.BarButtonItem();
            this.miAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem16 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem19 = new DevExpress.XtraBars.BarButtonItem();
            this.barSwitchLanguage = new DevExpress.XtraBars.Bar();
            this.barButtonItem24 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem25 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem26 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem27 = new DevExpress.XtraBars.BarButtonItem();
            this.barStatusBar = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barDesign = new DevExpress.XtraBars.Bar();
            this.barLanguage = new DevExpress.XtraBars.Bar();
            this.miLang = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barScreenState = new DevExpress.XtraBars.Bar();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.miState = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.miState_0 = new DevExpress.XtraBars.BarButtonItem();
            this.miState_1 = new DevExpress.XtraBars.BarButtonItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.hideContainerBottom = new DevExpress.XtraBars.Docking.AutoHideContainer();
            this.dockPanel5 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel5_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.outputView1 = new Vallera.DalmeRio.OutputView();
            this.dockPanel7 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel7_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.partLibraryView1 = new Vallera.DalmeRio.PartLibraryView();
            this.dockPanel6 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel6_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.searchView1 = new Vallera.DalmeRio.SearchView();
            this.imageCollection3 = new DevExpress.Utils.ImageCollection(this.components);
            this.dockPanel4 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel4_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.toolBoxView1 = new Vallera.DalmeRio.ToolBoxView();
            this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.projectView1 = new Vallera.DalmeRio.ProjectView();
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.screenViewEx1 = new Vallera.DalmeRio.ScreenViewEx();
            this.dockPanel8 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel8_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.objectView1 = new Vallera.DalmeRio.ObjectView();
            this.dockPanel3 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.propertyView1 = new Vallera.DalmeRio.PropertyView();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.miUpdateFirmware = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem21 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem22 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem23 = new DevExpress.XtraBars.BarButtonItem();
            this.xtraTabbedMdiManager1 = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.hideContainerBottom.SuspendLayout();
            this.dockPanel5.SuspendLayout();
            this.dockPanel5_Container.SuspendLayout();
            this.dockPanel7.SuspendLayout();
            this.dockPanel7_Container.SuspendLayout();
            this.dockPanel6.SuspendLayout();
            this.dockPanel6_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection3)).BeginInit();
            this.dockPanel4.SuspendLayout();
            this.dockPanel4_Container.SuspendLayout();
            this.panelContainer1.SuspendLayout();
            this.dockPanel2.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.dockPanel8.SuspendLayout();
            this.dockPanel8_Container.SuspendLayout();
            this.dockPanel3.SuspendLayout();
            this.dockPanel3_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barStandard,
            this.barMainMenu,
            this.barSwitchLanguage,
            this.barStatusBar,
            this.barDesign,
            this.barLanguage,
            this.barScreenState});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockManager = this.dockManager1;
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItem1,
            this.miProject,
            this.miEdit,
            this.miView,
            this.miTools,
            this.miHelp,
            this.miNewProject,
            this.miOpenProject,
            this.miSaveProject,
            this.miSaveAs,
            this.miQuit,
            this.miUndo,
            this.miRedo,
            this.miCopy,
            this.miPaste,
            this.miCut,
            this.miDelete,
            this.miSearch,
            this.miGroup,
            this.miUngroup,
            this.miLayer,
            this.miBringToFront,
            this.miMoveToUpLayer,
            this.miMoveToDownLayer,
            this.miSendToBack,
            this.miProjectView,
            this.miAdjust,
            this.miScreenView,
            this.miObjectView,
            this.miPropertyView,
            this.miOutputView,
            this.miSearchView,
            this.miToolBox,
            this.miLibraryView,
            this.miToolBar,
            this.barToolbarsListItem1,
            this.miCompiler,
            this.miDownload,
            this.miUpload,
            this.miOffLineSimulate,
            this.miOnLineSimulate,
            this.miConfiguare,
            this.miAbout,
            this.miSameWidth,
            this.miSameHeight,
            this.miSameSize,
            this.miSize,
            this.miAlignLeft,
            this.miAlignRight,
            this.miAlignTop,
            this.miAlignBottom,
            this.miAlignVertCenter,
            this.miAlignHorizCenter,
            this.miHorizSpaceEqually,
            this.miVertSpaceEqually,
            this.miZoomList,
            this.miDisplayGrid,
            this.miSnapToGrid,
            this.miLocked,
            this.miZoomIncrease,
            this.miZoomReduce,
            this.miZoom,
            this.miShowStartup,
            this.miCloseProject,
            this.barSubItem2,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barSubItem1,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barButtonItem7,
            this.barButtonItem8,
            this.barButtonItem9,
            this.barButtonItem10,
            this.barSubItem3,
            this.barButtonItem11,
            this.barButtonItem12,
            this.barButtonItem13,
            this.barButtonItem14,
            this.barButtonItem15,
            this.miLang,
            this.miState_0,
            this.miState_1,
            this.miState,
            this.barStaticItem2,
            this.miWindow,
            this.miUpdateFirmware,
            this.barButtonItem1,
            this.barButtonItem16,
            this.barButtonItem17,
            this.barButtonItem18,
            this.miSaveScreenImage,
            this.miScreen,
            this.miOpenRecipeEditor,
            this.barButtonItem19,
            this.barButtonItem21,
            this.barButtonItem22,
            this.barButtonItem23,
            this.barButtonItem24,
            this.barSubItem6,
            this.barButtonItem25,
            this.barButtonItem26,
            this.barButtonItem27,
            this.miConnectHelp});
            this.barManager1.MainMenu = this.barMainMenu;
            this.barManager1.MaxItemId = 140;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.repositoryItemComboBox3});
            this.barManager1.StatusBar = this.barStatusBar;
            // 
            // barStandard
            // 
            this.barStandard.BarName = "Standard";
            this.barStandard.DockCol = 0;
            this.barStandard.DockRow = 1;
            this.barStandard.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barStandard.FloatLocation = new System.Drawing.Point(21, 165);
            this.barStandard.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.miOpenProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSaveProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCompiler, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDownload),
            new DevExpress.XtraBars.LinkPersistInfo(this.miOnLineSimulate),
            new DevExpress.XtraBars.LinkPersistInfo(this.miOffLineSimulate),
            new DevExpress.XtraBars.LinkPersistInfo(this.miUndo, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miRedo),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCut),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSearch, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miUngroup),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.miZoomList, "", true, true, true, 79),
            new DevExpress.XtraBars.LinkPersistInfo(this.miZoomIncrease),
            new DevExpress.XtraBars.LinkPersistInfo(this.miZoomReduce),
            new DevExpress.XtraBars.LinkPersistInfo(this.miZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDisplayGrid, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSnapToGrid),
            new DevExpress.XtraBars.LinkPersistInfo(this.miLocked)});
            this.barStandard.OptionsBar.AllowQuickCustomization = false;
            this.barStandard.OptionsBar.DisableCustomization = true;
            this.barStandard.Text = "Standard";
            // 
            // miNewProject
            // 
            this.miNewProject.Caption = "New Project";
            this.miNewProject.Description = "New a project";
            this.miNewProject.Id = 7;
            this.miNewProject.ImageIndex = 0;
            this.miNewProject.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.miNewProject.Name = "miNewProject";
            this.miNewProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miNewProject_ItemClick);
            // 
            // miOpenProject
            // 
            this.miOpenProject.Caption = "Open Project";
            this.miOpenProject.Id = 8;
            this.miOpenProject.ImageIndex = 19;
            this.miOpenProject.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.miOpenProject.Name = "miOpenProject";
            this.miOpenProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miOpenProject_ItemClick);
            // 
            // miSaveProject
            // 
            this.miSaveProject.Caption = "Save Project";
            this.miSaveProject.Id = 9;
            this.miSaveProject.ImageIndex = 1;
            this.miSaveProject.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.miSaveProject.Name = "miSaveProject";
            this.miSaveProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSaveProject_ItemClick);
            // 
            // miCompiler
            // 
            this.miCompiler.Caption = "Compiler";
            this.miCompiler.Id = 41;
            this.miCompiler.ImageIndex = 15;
            this.miCompiler.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.miCompiler.Name = "miCompiler";
            this.miCompiler.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCompiler_ItemClick);
            // 
            // miDownload
            // 
            this.miDownload.Caption = "Download";
            this.miDownload.Id = 42;
            this.miDownload.ImageIndex = 18;
            this.miDownload.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F6);
            this.miDownload.Name = "miDownload";
            this.miDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDownload_ItemClick);
            // 
            // miOnLineSimulate
            // 
            this.miOnLineSimulate.Caption = "OnLine-Simulate";
            this.miOnLineSimulate.Id = 45;
            this.miOnLineSimulate.ImageIndex = 12;
            this.miOnLineSimulate.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F7);
            this.miOnLineSimulate.Name = "miOnLineSimulate";
            this.miOnLineSimulate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miOnLineSimulate_ItemClick);
            // 
            // miOffLineSimulate
            // 
            this.miOffLineSimulate.Caption = "OffLine-Simulate";
            this.miOffLineSimulate.Id = 44;
            this.miOffLineSimulate.ImageIndex = 11;
            this.miOffLineSimulate.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F8);
            this.miOffLineSimulate.Name = "miOffLineSimulate";
            this.miOffLineSimulate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miOffLineSimulate_ItemClick);
            // 
            // miUndo
            // 
            this.miUndo.Caption = "Undo";
            this.miUndo.Id = 12;
            this.miUndo.ImageIndex = 8;
            this.miUndo.Name = "miUndo";
            this.miUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miUndo_ItemClick);
            // 
            // miRedo
            // 
            this.miRedo.Caption = "Redo";
            this.miRedo.Id = 13;
            this.miRedo.ImageIndex = 9;
            this.miRedo.Name = "miRedo";
            this.miRedo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miRedo_ItemClick);
            // 
            // miCopy
            // 
            this.miCopy.Caption = "Copy";
            this.miCopy.Id = 14;
            this.miCopy.ImageIndex = 2;
            this.miCopy.Name = "miCopy";
            this.miCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCopy_ItemClick);
            // 
            // miPaste
            // 
            this.miPaste.Caption = "Paste";
            this.miPaste.Id = 15;
            this.miPaste.ImageIndex = 4;
            this.miPaste.Name = "miPaste";
            this.miPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miPaste_ItemClick);
            // 
            // miCut
            // 
            this.miCut.Caption = "Cut";
            this.miCut.Id = 16;
            this.miCut.ImageIndex = 3;
            this.miCut.Name = "miCut";
            this.miCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCut_ItemClick);
            // 
            // miDelete
            // 
            this.miDelete.Caption = "Delete";
            this.miDelete.Id = 17;
            this.miDelete.ImageIndex = 5;
            this.miDelete.Name = "miDelete";
            this.miDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDelete_ItemClick);
            // 
            // miSearch
            // 
            this.miSearch.Caption = "Search";
            this.miSearch.Id = 18;
            this.miSearch.ImageIndex = 13;
            this.miSearch.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.miSearch.Name = "miSearch";
            this.miSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSearch_ItemClick);
            // 
            // miGroup
            // 
            this.miGroup.Caption = "Group";
            this.miGroup.Id = 21;
            this.miGroup.ImageIndex = 6;
            this.miGroup.Name = "miGroup";
            this.miGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miGroup_ItemClick);
            // 
            // miUngroup
            // 
            this.miUngroup.Caption = "Ungroup";
            this.miUngroup.Id = 22;
            this.miUngroup.ImageIndex = 7;
            this.miUngroup.Name = "miUngroup";
            this.miUngroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miUngroup_ItemClick);
            // 
            // miZoomList
            // 
            this.miZoomList.Caption = "miZoomList";
            this.miZoomList.Edit = this.repositoryItemComboBox1;
            this.miZoomList.Id = 62;
            this.miZoomList.Name = "miZoomList";
            this.miZoomList.VisibleWhenVertical = true;
            this.miZoomList.EditValueChanged += new System.EventHandler(this.miZoomList_EditValueChanged);
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "50%",
            "100%",
            "125%",
            "150%",
            "175%",
            "200%",
            "250%",
            "300%"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // miZoomIncrease
            // 
            this.miZoomIncrease.Caption = "+";
            this.miZoomIncrease.Id = 70;
            this.miZoomIncrease.ImageIndex = 35;
            this.miZoomIncrease.Name = "miZoomIncrease";
            this.miZoomIncrease.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miZoomIncrease_ItemClick);
            // 
            // miZoomReduce
            // 
            this.miZoomReduce.Caption = "-";
            this.miZoomReduce.Id = 71;
            this.miZoomReduce.ImageIndex = 36;
            this.miZoomReduce.Name = "miZoomReduce";
            this.miZoomReduce.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miZoomReduce_ItemClick);
            // 
            // miZoom
            // 
            this.miZoom.Caption = "1:1";
            this.miZoom.Id = 72;
            this.miZoom.ImageIndex = 37;
            this.miZoom.Name = "miZoom";
            this.miZoom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miZoom_ItemClick);
            // 
            // miDisplayGrid
            // 
            this.miDisplayGrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.miDisplayGrid.Id = 67;
            this.miDisplayGrid.ImageIndex = 16;
            this.miDisplayGrid.Name = "miDisplayGrid";
            this.miDisplayGrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDisplayGrid_ItemClick);
            // 
            // miSnapToGrid
            // 
            this.miSnapToGrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.miSnapToGrid.Id = 68;
            this.miSnapToGrid.ImageIndex = 17;
            this.miSnapToGrid.Name = "miSnapToGrid";
            this.miSnapToGrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSnapToGrid_ItemClick);
            // 
            // miLocked
            // 
            this.miLocked.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.miLocked.Id = 69;
            this.miLocked.ImageIndex = 10;
            this.miLocked.Name = "miLocked";
            this.miLocked.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miLocked_ItemClick);
            // 
            // barMainMenu
            // 
            this.barMainMenu.BarName = "Main Menu";
            this.barMainMenu.DockCol = 0;
            this.barMainMenu.DockRow = 0;
            this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.miEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.miView),
            new DevExpress.XtraBars.LinkPersistInfo(this.miTools),
            new DevExpress.XtraBars.LinkPersistInfo(this.miWindow),
            new DevExpress.XtraBars.LinkPersistInfo(this.miHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
            this.barMainMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMainMenu.OptionsBar.MultiLine = true;
            this.barMainMenu.Text = "Main Menu";
            // 
            // miProject
            // 
            this.miProject.Caption = "Project";
            this.miProject.Id = 1;
            this.miProject.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.miOpenProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCloseProject, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSaveProject, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSaveAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.miQuit, true)});
            this.miProject.Name = "miProject";
            this.miProject.Tag = "miProject";
            // 
            // miCloseProject
            // 
            this.miCloseProject.Caption = "Close Project";
            this.miCloseProject.Id = 74;
            this.miCloseProject.Name = "miCloseProject";
            this.miCloseProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCloseProject_ItemClick);
            // 
            // miSaveAs
            // 
            this.miSaveAs.Caption = "Save As..";
            this.miSaveAs.Id = 10;
            this.miSaveAs.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift));
            this.miSaveAs.Name = "miSaveAs";
            this.miSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSaveAs_ItemClick);
            // 
            // miQuit
            // 
            this.miQuit.Caption = "Quit";
            this.miQuit.Id = 11;
            this.miQuit.Name = "miQuit";
            this.miQuit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miQuit_ItemClick);
            // 
            // miEdit
            // 
            this.miEdit.Caption = "Edit";
            this.miEdit.Id = 2;
            this.miEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miUndo),
            new DevExpress.XtraBars.LinkPersistInfo(this.miRedo),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCut),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSearch, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miGroup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miUngroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miLayer, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAdjust),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSize),
            new DevExpress.XtraBars.LinkPersistInfo(this.miScreen)});
            this.miEdit.Name = "miEdit";
            this.miEdit.Tag = "miEdit";
            // 
            // miLayer
            // 
            this.miLayer.Caption = "Layer";
            this.miLayer.Id = 23;
            this.miLayer.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miBringToFront),
            new DevExpress.XtraBars.LinkPersistInfo(this.miMoveToUpLayer),
            new DevExpress.XtraBars.LinkPersistInfo(this.miMoveToDownLayer),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSendToBack)});
            this.miLayer.Name = "miLayer";
            this.miLayer.Tag = "miLayer";
            // 
            // miBringToFront
            // 
            this.miBringToFront.Caption = "Bring To Front";
            this.miBringToFront.Id = 24;
            this.miBringToFront.ImageIndex = 22;
            this.miBringToFront.Name = "miBringToFront";
            this.miBringToFront.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miBringToFront_ItemClick);
            // 
            // miMoveToUpLayer
            // 
            this.miMoveToUpLayer.Caption = "Move To Up";
            this.miMoveToUpLayer.Id = 25;
            this.miMoveToUpLayer.ImageIndex = 23;
            this.miMoveToUpLayer.Name = "miMoveToUpLayer";
            this.miMoveToUpLayer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miMoveToUpLayer_ItemClick);
            // 
            // miMoveToDownLayer
            // 
            this.miMoveToDownLayer.Caption = "Move To Down";
            this.miMoveToDownLayer.Id = 26;
            this.miMoveToDownLayer.ImageIndex = 21;
            this.miMoveToDownLayer.Name = "miMoveToDownLayer";
            this.miMoveToDownLayer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miMoveToDownLayer_ItemClick);
            // 
            // miSendToBack
            // 
            this.miSendToBack.Caption = "Send To Back";
            this.miSendToBack.Id = 27;
            this.miSendToBack.ImageIndex = 20;
            this.miSendToBack.Name = "miSendToBack";
            this.miSendToBack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSendToBack_ItemClick);
            // 
            // miAdjust
            // 
            this.miAdjust.Caption = "Align";
            this.miAdjust.Id = 29;
            this.miAdjust.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignLeft),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignHorizCenter),
            new DevExpress.XtraBars.LinkPersistInfo(this.miHorizSpaceEqually),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignTop, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignBottom),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignVertCenter),
            new DevExpress.XtraBars.LinkPersistInfo(this.miVertSpaceEqually)});
            this.miAdjust.Name = "miAdjust";
            this.miAdjust.Tag = "miAdjust";
            // 
            // miAlignLeft
            // 
            this.miAlignLeft.Caption = "Align Left";
            this.miAlignLeft.Id = 54;
            this.miAlignLeft.ImageIndex = 25;
            this.miAlignLeft.Name = "miAlignLeft";
            this.miAlignLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAlignLeft_ItemClick);
            // 
            // miAlignRight
            // 
            this.miAlignRight.Caption = "Align Right";
            this.miAlignRight.Id = 55;
            this.miAlignRight.ImageIndex = 26;
            this.miAlignRight.Name = "miAlignRight";
            this.miAlignRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAlignRight_ItemClick);
            // 
            // miAlignHorizCenter
            // 
            this.miAlignHorizCenter.Caption = "Align Horiz. Center";
            this.miAlignHorizCenter.Id = 59;
            this.miAlignHorizCenter.ImageIndex = 32;
            this.miAlignHorizCenter.Name = "miAlignHorizCenter";
            this.miAlignHorizCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAlignHorizCenter_ItemClick);
            // 
            // miHorizSpaceEqually
            // 
            this.miHorizSpaceEqually.Caption = "Space equally, Horiz.";
            this.miHorizSpaceEqually.Id = 60;
            this.miHorizSpaceEqually.ImageIndex = 27;
            this.miHorizSpaceEqually.Name = "miHorizSpaceEqually";
            this.miHorizSpaceEqually.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miHorizSpaceEqually_ItemClick);
            // 
            // miAlignTop
            // 
            this.miAlignTop.Caption = "Align Top";
            this.miAlignTop.Id = 56;
            this.miAlignTop.ImageIndex = 33;
            this.miAlignTop.Name = "miAlignTop";
            this.miAlignTop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAlignTop_ItemClick);
            // 
            // miAlignBottom
            // 
            this.miAlignBottom.Caption = "Align Bottom";
            this.miAlignBottom.Id = 57;
            this.miAlignBottom.ImageIndex = 31;
            this.miAlignBottom.Name = "miAlignBottom";
            this.miAlignBottom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAlignBottom_ItemClick);
            // 
            // miAlignVertCenter
            // 
            this.miAlignVertCenter.Caption = "Align Vert. Center";
            this.miAlignVertCenter.Id = 58;
            this.miAlignVertCenter.ImageIndex = 24;
            this.miAlignVertCenter.Name = "miAlignVertCenter";
            this.miAlignVertCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAlignVertCenter_ItemClick);
            // 
            // miVertSpaceEqually
            // 
            this.miVertSpaceEqually.Caption = "Space equally, Vert.";
            this.miVertSpaceEqually.Id = 61;
            this.miVertSpaceEqually.ImageIndex = 34;
            this.miVertSpaceEqually.Name = "miVertSpaceEqually";
            this.miVertSpaceEqually.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miVertSpaceEqually_ItemClick);
            // 
            // miSize
            // 
            this.miSize.Caption = "Size";
            this.miSize.Id = 53;
            this.miSize.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miSameWidth),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSameHeight),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSameSize)});
            this.miSize.Name = "miSize";
            this.miSize.Tag = "miSize";
            // 
            // miSameWidth
            // 
            this.miSameWidth.Caption = "Same Width";
            this.miSameWidth.Id = 50;
            this.miSameWidth.ImageIndex = 30;
            this.miSameWidth.Name = "miSameWidth";
            this.miSameWidth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSameWidth_ItemClick);
            // 
            // miSameHeight
            // 
            this.miSameHeight.Caption = "Same Height";
            this.miSameHeight.Id = 51;
            this.miSameHeight.ImageIndex = 28;
            this.miSameHeight.Name = "miSameHeight";
            this.miSameHeight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSameHeight_ItemClick);
            // 
            // miSameSize
            // 
            this.miSameSize.Caption = "Same Size";
            this.miSameSize.Id = 52;
            this.miSameSize.ImageIndex = 29;
            this.miSameSize.Name = "miSameSize";
            this.miSameSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSameSize_ItemClick);
            // 
            // miScreen
            // 
            this.miScreen.Caption = "Screen";
            this.miScreen.Id = 124;
            this.miScreen.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miSaveScreenImage)});
            this.miScreen.Name = "miScreen";
            // 
            // miSaveScreenImage
            // 
            this.miSaveScreenImage.Caption = "輸出畫面圖片";
            this.miSaveScreenImage.Id = 123;
            this.miSaveScreenImage.Name = "miSaveScreenImage";
            this.miSaveScreenImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSaveScreenImage_ItemClick);
            // 
            // miView
            // 
            this.miView.Caption = "View";
            this.miView.Id = 3;
            this.miView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miProjectView),
            new DevExpress.XtraBars.LinkPersistInfo(this.miScreenView),
            new DevExpress.XtraBars.LinkPersistInfo(this.miObjectView),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPropertyView),
            new DevExpress.XtraBars.LinkPersistInfo(this.miOutputView),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSearchView),
            new DevExpress.XtraBars.LinkPersistInfo(this.miToolBox),
            new DevExpress.XtraBars.LinkPersistInfo(this.miLibraryView, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miToolBar)});
            this.miView.Name = "miView";
            this.miView.Tag = "miView";
            // 
            // miProjectView
            // 
            this.miProjectView.Caption = "Project View";
            this.miProjectView.Id = 28;
            this.miProjectView.Name = "miProjectView";
            this.miProjectView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miProjectView_ItemClick);
            // 
            // miScreenView
            // 
            this.miScreenView.Caption = "Screen View";
            this.miScreenView.Id = 30;
            this.miScreenView.Name = "miScreenView";
            this.miScreenView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miScreenView_ItemClick);
            // 
            // miObjectView
            // 
            this.miObjectView.Caption = "Object View";
            this.miObjectView.Id = 31;
            this.miObjectView.Name = "miObjectView";
            this.miObjectView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miObjectView_ItemClick);
            // 
            // miPropertyView
            // 
            this.miPropertyView.Caption = "Property View";
            this.miPropertyView.Id = 32;
            this.miPropertyView.Name = "miPropertyView";
            this.miPropertyView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miPropertyView_ItemClick);
            // 
            // miOutputView
            // 
            this.miOutputView.Caption = "Output View";
            this.miOutputView.Id = 33;
            this.miOutputView.Name = "miOutputView";
            this.miOutputView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miOutputView_ItemClick);
            // 
            // miSearchView
            // 
            this.miSearchView.Caption = "Search View";
            this.miSearchView.Id = 34;
            this.miSearchView.Name = "miSearchView";
            this.miSearchView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSearchView_ItemClick);
            // 
            // miToolBox
            // 
            this.miToolBox.Caption = "ToolBox";
            this.miToolBox.Id = 35;
            this.miToolBox.Name = "miToolBox";
            this.miToolBox.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miToolBox_ItemClick);
            // 
            // miLibraryView
            // 
            this.miLibraryView.Caption = "Library View";
            this.miLibraryView.Id = 36;
            this.miLibraryView.Name = "miLibraryView";
            this.miLibraryView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miLibraryView_ItemClick);
            // 
            // miToolBar
            // 
            this.miToolBar.Caption = "ToolBar";
            this.miToolBar.Id = 38;
            this.miToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barToolbarsListItem1)});
            this.miToolBar.Name = "miToolBar";
            this.miToolBar.Tag = "miToolBar";
            // 
            // barToolbarsListItem1
            // 
            this.barToolbarsListItem1.Caption = "ToolBar";
            this.barToolbarsListItem1.Id = 39;
            this.barToolbarsListItem1.Name = "barToolbarsListItem1";
            this.barToolbarsListItem1.ShowCustomizationItem = false;
            // 
            // miTools
            // 
            this.miTools.Caption = "Tools";
            this.miTools.Id = 5;
            this.miTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miCompiler),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDownload),
            new DevExpress.XtraBars.LinkPersistInfo(this.miUpload),
            new DevExpress.XtraBars.LinkPersistInfo(this.miOffLineSimulate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miOnLineSimulate),
            new DevExpress.XtraBars.LinkPersistInfo(this.miOpenRecipeEditor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miConfiguare, true)});
            this.miTools.Name = "miTools";
            this.miTools.Tag = "miTools";
            // 
            // miUpload
            // 
            this.miUpload.Caption = "Upload";
            this.miUpload.Id = 43;
            this.miUpload.Name = "miUpload";
            this.miUpload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miUpload_ItemClick);
            // 
            // miOpenRecipeEditor
            // 
            this.miOpenRecipeEditor.Caption = "Recipe Editor";
            this.miOpenRecipeEditor.Id = 127;
            this.miOpenRecipeEditor.Name = "miOpenRecipeEditor";
            this.miOpenRecipeEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miOpenRecipeEditor_ItemClick);
            // 
            // miConfiguare
            // 
            this.miConfiguare.Caption = "Configuare";
            this.miConfiguare.Id = 46;
            this.miConfiguare.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G));
            this.miConfiguare.Name = "miConfiguare";
            this.miConfiguare.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miConfiguare_ItemClick);
            // 
            // miWindow
            // 
            this.miWindow.Caption = "Window";
            this.miWindow.Id = 106;
            this.miWindow.Name = "miWindow";
            // 
            // miHelp
            // 
            this.miHelp.Caption = "Help";
            this.miHelp.Id = 6;
            this.miHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miShowStartup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAbout)});
            this.miHelp.Name = "miHelp";
            this.miHelp.Tag = "miHelp";
            // 
            // miShowStartup
            // 
            this.miShowStartup.Caption = "Show Startup";
            this.miShowStartup.Id = 73;
            this.miShowStartup.Name = "miShowStartup";
            this.miShowStartup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miShowStartup_ItemClick);
            // 
            // miConnectHelp
            // 
            this.miConnectHelp.Caption = "Connect Help";
            this.miConnectHelp.Id = 139;
            this.miConnectHelp.Name = "miConnectHelp";
            this.miConnectHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miOpenConnectManual_ItemClick);
            // 
            // miAbout
            // 
            this.miAbout.Caption = "About";
            this.miAbout.Id = 47;
            this.miAbout.Name = "miAbout";
            this.miAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAbout_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Test";
            this.barSubItem2.Id = 76;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem16),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem18),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem19)});
            this.barSubItem2.Name = "barSubItem2";
            this.barSubItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Output Menu Item";
            this.barButtonItem2.Id = 77;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "BarLayout";
            this.barButtonItem3.Id = 78;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Set Style";
            this.barSubItem3.Id = 87;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem13),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem14),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem15)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "SetOffice2003Style";
            this.barButtonItem11.Id = 88;
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem11_ItemClick);
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Caption = "SetFlatStyle";
            this.barButtonItem12.Id = 89;
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);
            // 
            // barButtonItem13
            // 
            this.barButtonItem13.Caption = "SetUltraFlatStyle";
            this.barButtonItem13.Id = 90;
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem13_ItemClick);
            // 
            // barButtonItem14
            // 
            this.barButtonItem14.Caption = "SetWindowsXPStyle";
            this.barButtonItem14.Id = 91;
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem14_ItemClick);
            // 
            // barButtonItem15
            // 
            this.barButtonItem15.Caption = "SetStyle3D";
            this.barButtonItem15.Id = 92;
            this.barButtonItem15.Name = "barButtonItem15";
            this.barButtonItem15.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Skin";
            this.barSubItem1.Id = 79;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Caramel";
            this.barButtonItem4.Id = 80;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Money Twins";
            this.barButtonItem5.Id = 81;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Lilian";
            this.barButtonItem6.Id = 82;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "The Asphalt World";
            this.barButtonItem7.Id = 83;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "iMaginary";
            this.barButtonItem8.Id = 84;
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "Black";
            this.barButtonItem9.Id = 85;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Blue";
            this.barButtonItem10.Id = 86;
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Recipe Test";
            this.barButtonItem1.Id = 108;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick_1);
            // 
            // barButtonItem16
            // 
            this.barButtonItem16.Caption = "Convert Part";
            this.barButtonItem16.Id = 109;
            this.barButtonItem16.Name = "barButtonItem16";
            this.barButtonItem16.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem16_ItemClick_1);
            // 
            // barButtonItem18
            // 
            this.barButtonItem18.Caption = "Font Test";
            this.barButtonItem18.Id = 113;
            this.barButtonItem18.Name = "barButtonItem18";
            this.barButtonItem18.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem18_ItemClick);
            // 
            // barButtonItem19
            // 
            this.barButtonItem19.Caption = "ImageEditor";
            this.barButtonItem19.Id = 128;
            this.barButtonItem19.Name = "barButtonItem19";
            this.barButtonItem19.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem19_ItemClick);
            // 
            // barSwitchLanguage
            // 
            this.barSwitchLanguage.BarName = "Custom 4";
            this.barSwitchLanguage.DockCol = 1;
            this.barSwitchLanguage.DockRow = 0;
            this.barSwitchLanguage.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barSwitchLanguage.FloatLocation = new System.Drawing.Point(715, 155);
            this.barSwitchLanguage.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem24, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem6)});
            this.barSwitchLanguage.Offset = 940;
            this.barSwitchLanguage.OptionsBar.DrawDragBorder = false;
            this.barSwitchLanguage.Text = "Custom 4";
            // 
            // barButtonItem24
            // 
            this.barButtonItem24.Id = 134;
            this.barButtonItem24.ImageIndex = 46;
            this.barButtonItem24.Name = "barButtonItem24";
            // 
            // barSubItem6
            // 
            this.barSubItem6.Caption = "Chinese (Traditional)";
            this.barSubItem6.Id = 135;
            this.barSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem25),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem26),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem27)});
            this.barSubItem6.Name = "barSubItem6";
            // 
            // barButtonItem25
            // 
            this.barButtonItem25.Caption = "English            ";
            this.barButtonItem25.Id = 136;
            this.barButtonItem25.ImageIndex = 45;
            this.barButtonItem25.Name = "barButtonItem25";
            this.barButtonItem25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SwitchLanguage_ItemClick);
            // 
            // barButtonItem26
            // 
            this.barButtonItem26.Caption = "Chinese (Traditional)";
            this.barButtonItem26.Id = 137;
            this.barButtonItem26.ImageIndex = 46;
            this.barButtonItem26.Name = "barButtonItem26";
            this.barButtonItem26.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SwitchLanguage_ItemClick);
            // 
            // barButtonItem27
            // 
            this.barButtonItem27.Caption = "Chinese (Simplified)";
            this.barButtonItem27.Id = 138;
            this.barButtonItem27.ImageIndex = 47;
            this.barButtonItem27.Name = "barButtonItem27";
            this.barButtonItem27.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SwitchLanguage_ItemClick);
            // 
            // barStatusBar
            // 
            this.barStatusBar.BarName = "Status";
            this.barStatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatusBar.DockCol = 0;
            this.barStatusBar.DockRow = 0;
            this.barStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1)});
            this.barStatusBar.OptionsBar.AllowQuickCustomization = false;
            this.barStatusBar.OptionsBar.DrawDragBorder = false;
            this.barStatusBar.OptionsBar.UseWholeRow = true;
            this.barStatusBar.Text = "Status";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStaticItem1.Id = 0;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItem1.Width = 32;
            // 
            // barDesign
            // 
            this.barDesign.BarName = "Design";
            this.barDesign.DockCol = 0;
            this.barDesign.DockRow = 2;
            this.barDesign.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barDesign.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miBringToFront),
            new DevExpress.XtraBars.LinkPersistInfo(this.miMoveToUpLayer),
            new DevExpress.XtraBars.LinkPersistInfo(this.miMoveToDownLayer),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSendToBack),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignLeft, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignTop),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignBottom),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignHorizCenter),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignVertCenter),
            new DevExpress.XtraBars.LinkPersistInfo(this.miHorizSpaceEqually),
            new DevExpress.XtraBars.LinkPersistInfo(this.miVertSpaceEqually),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSameWidth, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSameHeight),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSameSize)});
            this.barDesign.OptionsBar.AllowQuickCustomization = false;
            this.barDesign.OptionsBar.DisableCustomization = true;
            this.barDesign.Text = "Design";
            // 
            // barLanguage
            // 
            this.barLanguage.BarName = "Language";
            this.barLanguage.DockCol = 2;
            this.barLanguage.DockRow = 2;
            this.barLanguage.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barLanguage.FloatLocation = new System.Drawing.Point(804, 230);
            this.barLanguage.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miLang)});
            this.barLanguage.Offset = 595;
            this.barLanguage.OptionsBar.AllowQuickCustomization = false;
            this.barLanguage.OptionsBar.DisableCustomization = true;
            this.barLanguage.Text = "Language";
            // 
            // miLang
            // 
            this.miLang.Caption = "barEditItem1";
            this.miLang.Edit = this.repositoryItemComboBox2;
            this.miLang.Id = 94;
            this.miLang.Name = "miLang";
            this.miLang.UseOwnFont = true;
            this.miLang.Width = 150;
            this.miLang.EditValueChanged += new System.EventHandler(this.miLang_EditValueChanged);
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            this.repositoryItemComboBox2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemComboBox2.ValidateOnEnterKey = true;
            // 
            // barScreenState
            // 
            this.barScreenState.BarName = "State";
            this.barScreenState.DockCol = 1;
            this.barScreenState.DockRow = 2;
            this.barScreenState.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barScreenState.FloatLocation = new System.Drawing.Point(330, 263);
            this.barScreenState.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem2, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.miState, "", false, true, true, 60),
            new DevExpress.XtraBars.LinkPersistInfo(this.miState_0),
            new DevExpress.XtraBars.LinkPersistInfo(this.miState_1)});
            this.barScreenState.Offset = 443;
            this.barScreenState.OptionsBar.AllowQuickCustomization = false;
            this.barScreenState.OptionsBar.DisableCustomization = true;
            this.barScreenState.Text = "State";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Caption = "State";
            this.barStaticItem2.Id = 104;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // miState
            // 
            this.miState.Caption = "miState";
            this.miState.Edit = this.repositoryItemComboBox3;
            this.miState.EditValue = 0;
            this.miState.Id = 103;
            this.miState.Name = "miState";
            this.miState.Width = 60;
            this.miState.EditValueChanged += new System.EventHandler(this.miState_EditValueChanged);
            // 
            // repositoryItemComboBox3
            // 
            this.repositoryItemComboBox3.AutoHeight = false;
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox3.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31"});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            // 
            // miState_0
            // 
            this.miState_0.Caption = "OFF";
            this.miState_0.Id = 95;
            this.miState_0.ImageIndex = 38;
            this.miState_0.Name = "miState_0";
            this.miState_0.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // miState_1
            // 
            this.miState_1.Caption = "ON";
            this.miState_1.Id = 96;
            this.miState_1.ImageIndex = 39;
            this.miState_1.Name = "miState_1";
            this.miState_1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem16_ItemClick);
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // dockManager1
            // 
            this.dockManager1.AutoHideContainers.AddRange(new DevExpress.XtraBars.Docking.AutoHideContainer[] {
            this.hideContainerBottom});
            this.dockManager1.AutoHideSpeed = 100;
            this.dockManager1.Controller = this.barAndDockingController1;
            this.dockManager1.DockModeVS2005FadeSpeed = 100;
            this.dockManager1.Form = this;
            this.dockManager1.Images = this.imageCollection3;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel4,
            this.panelContainer1,
            this.dockPanel3});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // hideContainerBottom
            // 
            this.hideContainerBottom.Controls.Add(this.dockPanel5);
            this.hideContainerBottom.Controls.Add(this.dockPanel7);
            this.hideContainerBottom.Controls.Add(this.dockPanel6);
            this.hideContainerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hideContainerBottom.Location = new System.Drawing.Point(0, 544);
            this.hideContainerBottom.Name = "hideContainerBottom";
            this.hideContainerBottom.Size = new System.Drawing.Size(1094, 22);
            // 
            // dockPanel5
            // 
            this.dockPanel5.Controls.Add(this.dockPanel5_Container);
            this.dockPanel5.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel5.ID = new System.Guid("4e87580e-68d1-4fad-b7d2-96ec1f877fe5");
            this.dockPanel5.ImageIndex = 1;
            this.dockPanel5.Location = new System.Drawing.Point(0, 0);
            this.dockPanel5.Name = "dockPanel5";
            this.dockPanel5.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel5.SavedIndex = 0;
            this.dockPanel5.Size = new System.Drawing.Size(1072, 214);
            this.dockPanel5.Text = "Output View";
            this.dockPanel5.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            // 
            // dockPanel5_Container
            // 
            this.dockPanel5_Container.Controls.Add(this.outputView1);
            this.dockPanel5_Container.Location = new System.Drawing.Point(3, 29);
            this.dockPanel5_Container.Name = "dockPanel5_Container";
            this.dockPanel5_Container.Size = new System.Drawing.Size(1066, 182);
            this.dockPanel5_Container.TabIndex = 0;
            // 
            // outputView1
            // 
            this.outputView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputView1.Location = new System.Drawing.Point(0, 0);
            this.outputView1.Name = "outputView1";
            this.outputView1.Size = new System.Drawing.Size(1066, 182);
            this.outputView1.TabIndex = 0;
            // 
            // dockPanel7
            // 
            this.dockPanel7.Controls.Add(this.dockPanel7_Container);
            this.dockPanel7.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel7.ID = new System.Guid("4afafd32-2d25-4203-a2e2-aff3fd1189a1");
            this.dockPanel7.ImageIndex = 0;
            this.dockPanel7.Location = new System.Drawing.Point(0, 0);
            this.dockPanel7.Name = "dockPanel7";
            this.dockPanel7.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel7.SavedIndex = 0;
            this.dockPanel7.Size = new System.Drawing.Size(1072, 214);
            this.dockPanel7.Text = "dockPanel7";
            this.dockPanel7.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            // 
            // dockPanel7_Container
            // 
            this.dockPanel7_Container.Controls.Add(this.partLibraryView1);
            this.dockPanel7_Container.Location = new System.Drawing.Point(3, 29);
            this.dockPanel7_Container.Name = "dockPanel7_Container";
            this.dockPanel7_Container.Size = new System.Drawing.Size(1066, 182);
            this.dockPanel7_Container.TabIndex = 0;
            // 
            // partLibraryView1
            // 
            this.partLibraryView1.AutoScroll = true;
            this.partLibraryView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.partLibraryView1.Location = new System.Drawing.Point(0, 0);
            this.partLibraryView1.Name = "partLibraryView1";
            this.partLibraryView1.Size = new System.Drawing.Size(1066, 182);
            this.partLibraryView1.TabIndex = 0;
            // 
            // dockPanel6
            // 
            this.dockPanel6.Controls.Add(this.dockPanel6_Container);
            this.dockPanel6.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel6.ID = new System.Guid("c1b6a142-86cf-40cd-ac4a-03e90f7fafd5");
            this.dockPanel6.ImageIndex = 2;
            this.dockPanel6.Location = new System.Drawing.Point(0, 0);
            this.dockPanel6.Name = "dockPanel6";
            this.dockPanel6.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel6.SavedIndex = 0;
            this.dockPanel6.Size = new System.Drawing.Size(1072, 214);
            this.dockPanel6.Text = "dockPanel6";
            this.dockPanel6.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            // 
            // dockPanel6_Container
            // 
            this.dockPanel6_Container.Controls.Add(this.searchView1);
            this.dockPanel6_Container.Location = new System.Drawing.Point(3, 29);
            this.dockPanel6_Container.Name = "dockPanel6_Container";
            this.dockPanel6_Container.Size = new System.Drawing.Size(1066, 182);
            this.dockPanel6_Container.TabIndex = 0;
            // 
            // searchView1
            // 
            this.searchView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchView1.Location = new System.Drawing.Point(0, 0);
            this.searchView1.Name = "searchView1";
            this.searchView1.Size = new System.Drawing.Size(1066, 182);
            this.searchView1.TabIndex = 0;
            // 
            // imageCollection3
            // 
            this.imageCollection3.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection3.ImageStream")));
            this.imageCollection3.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // dockPanel4
            // 
            this.dockPanel4.Controls.Add(this.dockPanel4_Container);
            this.dockPanel4.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel4.ID = new System.Guid("7fa2db8f-a4ef-4df5-8cdc-c49d827f0c9b");
            this.dockPanel4.ImageIndex = 3;
            this.dockPanel4.Location = new System.Drawing.Point(854, 93);
            this.dockPanel4.Name = "dockPanel4";
            this.dockPanel4.Size = new System.Drawing.Size(240, 247);
            this.dockPanel4.Text = "Tool Box";
            // 
            // dockPanel4_Container
            // 
            this.dockPanel4_Container.Controls.Add(this.toolBoxView1);
            this.dockPanel4_Container.Location = new System.Drawing.Point(3, 29);
            this.dockPanel4_Container.Name = "dockPanel4_Container";
            this.dockPanel4_Container.Size = new System.Drawing.Size(234, 419);
            this.dockPanel4_Container.TabIndex = 0;
            // 
            // toolBoxView1
            // 
            this.toolBoxView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolBoxView1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolBoxView1.Location = new System.Drawing.Point(0, 0);
            this.toolBoxView1.Name = "toolBoxView1";
            this.toolBoxView1.Size = new System.Drawing.Size(234, 419);
            this.toolBoxView1.TabIndex = 0;
            // 
            // panelContainer1
            // 
            this.panelContainer1.ActiveChild = this.dockPanel2;
            this.panelContainer1.Controls.Add(this.dockPanel2);
            this.panelContainer1.Controls.Add(this.dockPanel1);
            this.panelContainer1.Controls.Add(this.dockPanel8);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.panelContainer1.FloatVertical = true;
            this.panelContainer1.ID = new System.Guid("a4867d9d-bf2b-4a91-a679-63aafe158d8f");
            this.panelContainer1.Location = new System.Drawing.Point(0, 93);
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.Size = new System.Drawing.Size(240, 451);
            this.panelContainer1.Tabbed = true;
            this.panelContainer1.Text = "panelContainer1";
            // 
            // dockPanel2
            // 
            this.dockPanel2.Controls.Add(this.dockPanel2_Container);
            this.dockPanel2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel2.FloatVertical = true;
            this.dockPanel2.ID = new System.Guid("0b9c3840-f484-499f-b56b-4450f167c9ea");
            this.dockPanel2.Location = new System.Drawing.Point(3, 29);
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.Size = new System.Drawing.Size(234, 397);
            this.dockPanel2.Text = "Project View";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.projectView1);
            this.dockPanel2_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(234, 397);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // projectView1
            // 
            this.projectView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectView1.Location = new System.Drawing.Point(0, 0);
            this.projectView1.Name = "projectView1";
            this.projectView1.Size = new System.Drawing.Size(234, 397);
            this.projectView1.TabIndex = 0;
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel1.FloatVertical = true;
            this.dockPanel1.ID = new System.Guid("bbf2d978-dfcf-497e-b094-8c3905846dec");
            this.dockPanel1.ImageIndex = 4;
            this.dockPanel1.Location = new System.Drawing.Point(3, 29);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Size = new System.Drawing.Size(234, 397);
            this.dockPanel1.Text = "Screen View";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.screenViewEx1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(234, 397);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // screenViewEx1
            // 
            this.screenViewEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenViewEx1.Location = new System.Drawing.Point(0, 0);
            this.screenViewEx1.Name = "screenViewEx1";
            this.screenViewEx1.Size = new System.Drawing.Size(234, 397);
            this.screenViewEx1.TabIndex = 0;
            // 
            // dockPanel8
            // 
            this.dockPanel8.Controls.Add(this.dockPanel8_Container);
            this.dockPanel8.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel8.FloatVertical = true;
            this.dockPanel8.ID = new System.Guid("4cb54e63-cb2f-4383-9668-f0304651abb4");
            this.dockPanel8.Location = new System.Drawing.Point(3, 29);
            this.dockPanel8.Name = "dockPanel8";
            this.dockPanel8.Size = new System.Drawing.Size(234, 397);
            this.dockPanel8.Text = "Object View";
            // 
            // dockPanel8_Container
            // 
            this.dockPanel8_Container.Controls.Add(this.objectView1);
            this.dockPanel8_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel8_Container.Name = "dockPanel8_Container";
            this.dockPanel8_Container.Size = new System.Drawing.Size(234, 397);
            this.dockPanel8_Container.TabIndex = 0;
            // 
            // objectView1
            // 
            this.objectView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objectView1.Location = new System.Drawing.Point(0, 0);
            this.objectView1.Name = "objectView1";
            this.objectView1.Size = new System.Drawing.Size(234, 397);
            this.objectView1.TabIndex = 0;
            // 
            // dockPanel3
            // 
            this.dockPanel3.Controls.Add(this.dockPanel3_Container);
            this.dockPanel3.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel3.FloatSize = new System.Drawing.Size(200, 191);
            this.dockPanel3.ID = new System.Guid("5a193a70-a805-4b11-98b9-370517b8a78a");
            this.dockPanel3.Location = new System.Drawing.Point(240, 340);
            this.dockPanel3.Name = "dockPanel3";
            this.dockPanel3.Size = new System.Drawing.Size(854, 204);
            this.dockPanel3.Text = "Property View";
            this.dockPanel3.Click += new System.EventHandler(this.dockPanel3_Click);
            // 
            // dockPanel3_Container
            // 
            this.dockPanel3_Container.Controls.Add(this.propertyView1);
            this.dockPanel3_Container.Location = new System.Drawing.Point(3, 29);
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            this.dockPanel3_Container.Size = new System.Drawing.Size(608, 172);
            this.dockPanel3_Container.TabIndex = 0;
            // 
            // propertyView1
            // 
            this.propertyView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyView1.Location = new System.Drawing.Point(0, 0);
            this.propertyView1.Name = "propertyView1";
            this.propertyView1.Size = new System.Drawing.Size(608, 172);
            this.propertyView1.TabIndex = 0;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(20, 20);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // miUpdateFirmware
            // 
            this.miUpdateFirmware.Caption = "Update Firmware";
            this.miUpdateFirmware.Id = 107;
            this.miUpdateFirmware.Name = "miUpdateFirmware";
            this.miUpdateFirmware.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miUpdateFirmware_ItemClick);
            // 
            // barButtonItem17
            // 
            this.barButtonItem17.Caption = "barButtonItem17";
            this.barButtonItem17.Id = 112;
            this.barButtonItem17.Name = "barButtonItem17";
            // 
            // barButtonItem21
            // 
            this.barButtonItem21.Caption = "English            ";
            this.barButtonItem21.Id = 131;
            this.barButtonItem21.ImageIndex = 45;
            this.barButtonItem21.Name = "barButtonItem21";
            // 
            // barButtonItem22
            // 
            this.barButtonItem22.Caption = "Chinese(Traditions)";
            this.barButtonItem22.Id = 132;
            this.barButtonItem22.ImageIndex = 46;
            this.barButtonItem22.Name = "barButtonItem22";
            // 
            // barButtonItem23
            // 
            this.barButtonItem23.Caption = "Chinese (Simplified)";
            this.barButtonItem23.Id = 133;
            this.barButtonItem23.ImageIndex = 47;
            this.barButtonItem23.Name = "barButtonItem23";
            // 
            // xtraTabbedMdiManager1
            // 
            this.xtraTabbedMdiManager1.Controller = this.barAndDockingController1;
            this.xtraTabbedMdiManager1.Images = this.imageCollection2;
            this.xtraTabbedMdiManager1.MdiParent = this;
            this.xtraTabbedMdiManager1.PageAdded += new DevExpress.XtraTabbedMdi.MdiTabPageEventHandler(this.xtraTabbedMdiManager1_PageAdded);
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            // 
            // defaultToolTipController1
            // 
            this.defaultToolTipController1.DefaultController.AutoPopDelay = 2000;
            this.defaultToolTipController1.DefaultController.InitialDelay = 200;
            this.defaultToolTipController1.DefaultController.ShowBeak = true;
            this.defaultToolTipController1.DefaultController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Black";
            // 
            // NewMainForm
            // 
            this.ClientSize = new System.Drawing.Size(1094, 589);
            this.Controls.Add(this.dockPanel4);
            this.Controls.Add(this.dockPanel3);
            this.Controls.Add(this.panelContainer1);
            this.Controls.Add(this.hideContainerBottom);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "NewMainForm";
            this.Text = "Creator";
            this.Load += new System.EventHandler(this.NewMainForm_Load);
            this.Closed += new System.EventHandler(this.NewMainForm_Closed);
            this.Activated += new System.EventHandler(this.NewMainForm_Activated);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.NewMainForm_Layout);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NewMainForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.hideContainerBottom.ResumeLayout(false);
            this.dockPanel5.ResumeLayout(false);
            this.dockPanel5_Container.ResumeLayout(false);
            this.dockPanel7.ResumeLayout(false);
            this.dockPanel7_Container.ResumeLayout(false);
            this.dockPanel6.ResumeLayout(false);
            this.dockPanel6_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection3)).EndInit();
            this.dockPanel4.ResumeLayout(false);
            this.dockPanel4_Container.ResumeLayout(false);
            this.panelContainer1.ResumeLayout(false);
            this.dockPanel2.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.dockPanel8.ResumeLayout(false);
            this.dockPanel8_Container.ResumeLayout(false);
            this.dockPanel3.ResumeLayout(false);
            this.dockPanel3_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Owns every bar item. RedrawAllContent walks its Items collection to translate captions,
        /// and the BarManager property exposes it through IMainWindow.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barStandard;
        private DevExpress.XtraBars.Bar barStatusBar;
        private DevExpress.XtraBars.Bar barMainMenu;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        
        /// <summary>
        /// Switched between tabbed and plain MDI by attaching its MdiParent to this form or setting
        /// it to null. The designer attaches it at startup.
        /// </summary>
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
        
        
        private DevExpress.XtraBars.BarSubItem miProject;
        private DevExpress.XtraBars.BarButtonItem miSaveAs;
        private DevExpress.XtraBars.BarButtonItem miQuit;
        private DevExpress.XtraBars.BarSubItem miEdit;
        
        private DevExpress.XtraBars.BarSubItem miLayer;
        
        private DevExpress.XtraBars.BarSubItem miView;
        private DevExpress.XtraBars.Bar barDesign;
        
        private DevExpress.XtraBars.BarSubItem miTools;
        private DevExpress.XtraBars.BarSubItem miHelp;
        
        
        private DevExpress.XtraBars.BarToolbarsListItem barToolbarsListItem1;
        
        
        
        /// <summary>
        /// Holds every pad panel. The DockManager property hands it out through IMainWindow.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        /// <summary>
        /// Each pad view in this group is registered with the workbench's PadViewManager in
        /// Initial, together with the dock panel that contains it.
        /// </summary>
        private Vallera.DalmeRio.ScreenViewEx screenViewEx1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel2;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private Vallera.DalmeRio.ProjectView projectView1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel3;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
        private Vallera.DalmeRio.PropertyView propertyView1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel4;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel4_Container;
        private Vallera.DalmeRio.ToolBoxView toolBoxView1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel5;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel5_Container;
        private Vallera.DalmeRio.OutputView outputView1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel6;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel6_Container;
        private Vallera.DalmeRio.SearchView searchView1;
        /// <summary>
        /// Bottom auto-hide strip that holds the output, library and search panels.
        /// </summary>
        private DevExpress.XtraBars.Docking.AutoHideContainer hideContainerBottom;
        /// <summary>
        /// Tabbed container docked on the left that holds the project, screen and object panels.
        /// The project panel is its active tab at start.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel7;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel7_Container;
        private Vallera.DalmeRio.PartLibraryView partLibraryView1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel8;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel8_Container;
        private Vallera.DalmeRio.ObjectView objectView1;

        /// <summary>
        /// Stays null until Initial fetches the action service. Every click handler, the idle
        /// handler and RedrawAllContent dereference it, so they rely on Initial having run first.
        /// </summary>
        private ActionService _actionService 
            = null;
        private DevExpress.XtraBars.BarButtonItem miNewProject;
        private DevExpress.XtraBars.BarButtonItem miOpenProject;
        private DevExpress.XtraBars.BarButtonItem miSaveProject;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem miCompiler;
        private DevExpress.XtraBars.BarButtonItem miDownload;
        private DevExpress.XtraBars.BarButtonItem miOnLineSimulate;
        private DevExpress.XtraBars.BarButtonItem miOffLineSimulate;
        private DevExpress.XtraBars.BarButtonItem miUpdateFirmware;
        private DevExpress.XtraBars.Bar barLanguage;
        private DevExpress.XtraBars.Bar barScreenState;
        /// <summary>
        /// Language combo linked to ActSelectPrjLang. Its values are LngItem objects supplied by
        /// that action.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem miLang;
        /// <summary>
        /// State combo offering 0 to 31. The designer sets its starting EditValue to 0.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem miState;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        /// <summary>
        /// OFF button. The designer wires it to barButtonItem1_ItemClick.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem miState_0;
        /// <summary>
        /// ON button. The designer wires it to barButtonItem16_ItemClick.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem miState_1;
        private DevExpress.XtraBars.BarButtonItem miUndo;
        private DevExpress.XtraBars.BarButtonItem miRedo;
        private DevExpress.XtraBars.BarButtonItem miCopy;
        private DevExpress.XtraBars.BarButtonItem miPaste;
        private DevExpress.XtraBars.BarButtonItem miCut;
        private DevExpress.XtraBars.BarButtonItem miDelete;
        private DevExpress.XtraBars.BarButtonItem miSearch;
        private DevExpress.XtraBars.BarButtonItem miGroup;
        private DevExpress.XtraBars.BarButtonItem miUngroup;
        private DevExpress.XtraBars.BarButtonItem miBringToFront;
        private DevExpress.XtraBars.BarButtonItem miMoveToUpLayer;
        private DevExpress.XtraBars.BarButtonItem miMoveToDownLayer;
        private DevExpress.XtraBars.BarButtonItem miSendToBack;
        private DevExpress.XtraBars.BarButtonItem miProjectView;
        private DevExpress.XtraBars.BarSubItem miAdjust;
        private DevExpress.XtraBars.BarButtonItem miScreenView;
        private DevExpress.XtraBars.BarButtonItem miObjectView;
        private DevExpress.XtraBars.BarButtonItem miPropertyView;
        private DevExpress.XtraBars.BarButtonItem miOutputView;
        private DevExpress.XtraBars.BarButtonItem miSearchView;
        private DevExpress.XtraBars.BarButtonItem miToolBox;
        private DevExpress.XtraBars.BarButtonItem miLibraryView;
        private DevExpress.XtraBars.BarButtonItem miUpload;
        private DevExpress.XtraBars.BarButtonItem miConfiguare;
        private DevExpress.XtraBars.BarButtonItem miAbout;
        private DevExpress.XtraBars.BarButtonItem miAlignTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        /// <summary>
        /// Maps each MDI child Type to its icon index in imageCollection2. The shown code only ever
        /// adds to it, so it grows by one entry for each new child type.
        /// </summary>
        private System.Collections.Hashtable pageTable = new System.Collections.Hashtable();
        private DevExpress.XtraBars.BarSubItem miToolBar;
        private DevExpress.XtraBars.BarButtonItem miSameWidth;
        private DevExpress.XtraBars.BarButtonItem miSameHeight;
        private DevExpress.XtraBars.BarButtonItem miSameSize;
        private DevExpress.XtraBars.BarButtonItem miAlignLeft;
        private DevExpress.XtraBars.BarButtonItem miAlignRight;
        private DevExpress.XtraBars.BarButtonItem miAlignVertCenter;
        private DevExpress.XtraBars.BarButtonItem miHorizSpaceEqually;
        private DevExpress.XtraBars.BarButtonItem miAlignBottom;
        private DevExpress.XtraBars.BarButtonItem miVertSpaceEqually;
        private DevExpress.XtraBars.BarButtonItem miAlignHorizCenter;
        /// <summary>
        /// Zoom combo. Every zoom change in this form is applied through its EditValueChanged
        /// handler.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem miZoomList;
        /// <summary>
        /// Preset list from 50% to 300%. Typed values outside this list still pass through the
        /// parse in miZoomList_EditValueChanged.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarButtonItem miZoomIncrease;
        private DevExpress.XtraBars.BarButtonItem miZoomReduce;
        private DevExpress.XtraBars.BarButtonItem miZoom;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarButtonItem miShowStartup;
        private DevExpress.XtraBars.BarButtonItem miDisplayGrid;
        private DevExpress.XtraBars.BarButtonItem miSnapToGrid;
        private DevExpress.XtraBars.BarButtonItem miLocked;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private DevExpress.XtraBars.BarButtonItem miCloseProject;
        /// <summary>
        /// Tab icons for MDI pages. Images are appended at run time by
        /// xtraTabbedMdiManager1_PageAdded.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        /// <summary>
        /// The "Test" menu. The designer gives it Visibility Never, so it and its entries do not
        /// appear on the main menu as configured.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarSubItem miSize;
        /// <summary>
        /// Language bar. Load moves it to the right end of the top row.
        /// </summary>
        private DevExpress.XtraBars.Bar barSwitchLanguage;
        /// <summary>
        /// Plain button that shows only the flag image of the current UI language. It has no click
        /// handler.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItem24;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.Utils.ImageCollection imageCollection3;
        /// <summary>
        /// Its caption shows the current UI language name, and its three entries switch the
        /// language.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem barSubItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem25;
        private DevExpress.XtraBars.BarButtonItem barButtonItem26;
        private DevExpress.XtraBars.BarButtonItem barButtonItem27;
        /// <summary>
        /// Lists the open MDI children under the Window menu.
        /// </summary>
        private DevExpress.XtraBars.BarMdiChildrenListItem miWindow;
        /// <summary>
        /// Bar image collection with 20x20 images. It supplies the flag indices 45 to 47 and the
        /// pad state icons 48 and 49.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.XtraBars.BarButtonItem barButtonItem21;
        private DevExpress.XtraBars.BarButtonItem barButtonItem22;
        private DevExpress.XtraBars.BarButtonItem barButtonItem23;
        private DevExpress.XtraBars.BarButtonItem miSaveScreenImage;
        private DevExpress.XtraBars.BarSubItem miScreen;
        private DevExpress.XtraBars.BarButtonItem miOpenRecipeEditor;
        private DevExpress.XtraBars.BarButtonItem miConnectHelp;

        #region IMainWindow 成員


        /// <summary>
        /// The tabbed MDI manager draws the document tabs only while its MdiParent is this form.
        /// </summary>
        public void SetMDIStyle()
        {
            // ps_PropertyChanged writes the same property for the "MDI" setting, so both paths
            // leave the manager in the same state.
            this.xtraTabbedMdiManager1.MdiParent = this;
        }

        /// <summary>
        /// Detaching the manager stops the tab strip. The form itself stays an MDI container.
        /// </summary>
        public void SetSDIStyle()
        {
            this.xtraTabbedMdiManager1.MdiParent = null ;
        }

        /// <summary>
        /// Children always become MDI children of this form, whichever style is set.
        /// </summary>
        public void ShowChildWindow(System.Windows.Forms.Form form)
        {
            // MdiParent is set before Show, so the form opens inside this window instead of as a
            // top-level window. This relies on IsMdiContainer, which the designer sets to true.
            form.MdiParent = this;
            form.Show();
        }

        /// <summary>
        /// Hands out the designer's dock manager, so code outside the form works on the same
        /// docking instance that holds the pads.
        /// </summary>
        public DevExpress.XtraBars.Docking.DockManager DockManager
        {
            get
            {
                return this.dockManager1;
            }
        }

        /// <summary>
        /// Hands out the bar manager that owns every menu and toolbar item in this form.
        /// </summary>
        public DevExpress.XtraBars.BarManager BarManager
        {
            get
            {
                return this.barManager1;
            }
        }

        /// <summary>
        /// Called by the workbench after it is attached. It restores window placement and skin,
        /// registers the pads, and hooks the events that keep menus current. The action service has
        /// to be fetched here, before MenuItemInitial and InitialPadViewEvent read it.
        /// </summary>
        public void Initial()
        {
            // Both services are fetched by name and used with no null check, so they must be
            // registered before Initial runs.
            WorkbenchService ws
                = ServiceManager.GetService("WorkbenchService")
                as WorkbenchService;
            PropertyService ps
                = ServiceManager.GetService("PropertyService")
                as PropertyService;

            // Lets style and skin changes made in the settings apply at once, without a restart.
            ps. PropertyChanged += 
                new Vallera.DalmeRio.PropertyChangingEventHandler(ps_PropertyChanged);

            // Each saved value falls back to the current designer value when it is missing. The
            // casts assume the stored objects keep their Size, Point and FormWindowState types.
            this.Size = (Size)ps.GetProperty("MainWindow.Size",this.Size);
            this.Location = (Point)ps.GetProperty("MainWindow.Location",this.Location); 
            // WindowState is applied after Size and Location. A saved Maximized state therefore
            // opens maximized over the restored normal bounds.
            this.WindowState=(FormWindowState)ps.GetProperty("MainWindow.WindowState",this.WindowState);
            // The skin defaults to "Black", which matches the designer default.
            this.defaultLookAndFeel1.LookAndFeel.SetSkinStyle((string)ps.GetProperty("LookAndFeelSkinName", "Black") );

            // ProcessCommandLines and NewMainForm_Closing look the service up again by name
            // instead of reading this field.
            _actionService 
                = ServiceManager.GetService("ActionService")
                as ActionService;

            // Each pad view is paired with the dock panel that holds it. The pad show/hide actions
            // act through these pairs, so a pad added without a panel cannot be toggled.
            ws.PadViewManager.Add(this.outputView1, this.dockPanel5);
            ws.PadViewManager.Add(this.searchView1, this.dockPanel6);
            // The screen, object and project pads are tabs of one container. Each is still paired
            // with its own tab panel, not with the container.
            ws.PadViewManager.Add(this.screenViewEx1, this.dockPanel1);
            ws.PadViewManager.Add(this.objectView1, this.dockPanel8);
            ws.PadViewManager.Add(this.projectView1, this.dockPanel2);
           
            ws.PadViewManager.Add(this.toolBoxView1, this.dockPanel4);
            ws.PadViewManager.Add(this.partLibraryView1, this.dockPanel7);
            ws.PadViewManager.Add(this.propertyView1, this.dockPanel3);
            // Zoom controls and action states must follow the active document, because zoom
            // applies only to design windows.
            ws.ActiveDocumentChanged += new EventHandler(ws_ActiveDocumentChanged);

            // Keeps the title in step with project open and close. Projects_CurrentProjectChanged
            // builds the title from the current project's file name.
            ProjectService.Projects.CurrentProjectChanged += new EventHandler(Projects_CurrentProjectChanged);

            // The title starts as the bare product name. The project handlers later add the file
            // name.
            this.Text = 
                (string)(AppConfigService.Properties["ProductName" ]);

            // Action enabled states are polled on every idle, so they stay current without
            // explicit notifications.
            Application.Idle += new EventHandler(Application_Idle);

            // Binding menu items to actions lets each action enable, disable or check its own
            // items.
            MenuItemInitial() ;

            // Comes after the menu links, and reads the same _actionService set above.
            InitialPadViewEvent();
        }

        #endregion
        
        /// <summary>
        /// Runs after Initial. The order matters: style, the language bar, the saved layout, a
        /// redraw in the current language, the startup page, and last any project named on the
        /// command line.
        /// </summary>
        private void NewMainForm_Load(object sender, System.EventArgs e)
		{
            // Load looks up its services again by name rather than keeping references from
            // Initial.
            WorkbenchService ws
                = ServiceManager.GetService("WorkbenchService")
                   as WorkbenchService;
            PropertyService ps
                    = ServiceManager.GetService("PropertyService")
                    as PropertyService;

            // Only the exact value "MDI" switches style. Any other value, including a missing one,
            // leaves the designer setting as it is.
            if ((string)ps.GetProperty("WorkbenchStyle", "SDI")=="MDI")
            {
                // The designer already attaches the tab manager to this form, so this call keeps
                // the tabbed style in place.
                SetMDIStyle();
            }
            // Pushes the language bar to the far right of row 0. The offset equals the form width
            // and the bar manager clamps it, so it sits against the right edge.
            barSwitchLanguage.FloatLocation = new System.Drawing.Point(
                this.Right, barSwitchLanguage.FloatLocation.Y);
            barSwitchLanguage.Offset = this.Width;
            // Runs before the layout file is read. The caption and flag set here come from the
            // saved UiLanguage value, not from the layout file.
            SwitchLanguage_Refresh();

            // The layout file lives beside the executable. It is written back in
            // NewMainForm_Closed.
            ws.LoadLayout(System.Windows.Forms.Application.StartupPath + "\\layout.dat");

            // Captions from the designer are English. This replaces them with the selected UI
            // language before the window is shown.
            ws.RedrawAllContent();

            ProjectService.Projects.CurrentProjectChanged +=new EventHandler(Projects_CurrentProjectChanged);

            // The startup page opens first, so a project opened from the command line follows it.
            StartupForm startupForm = new StartupForm();
            // A new StartupForm is created on each load and handed to the workbench as a document.
            ws.ShowDocument(startupForm);

            ( miUpload as DevExpress.XtraBars.BarItem ).Enabled = false;

            // Runs last, so the menus and the action service are ready before a project opens.
            this.ProcessCommandLines();
        }

        /// <summary>
        /// Opens the first command-line argument as a project. Extra arguments are ignored.
        /// </summary>
        private void ProcessCommandLines()
        {
            // Uses its own lookup of the action service rather than the _actionService field.
            ActionService actionService
                = ServiceManager.GetService("ActionService")
                as ActionService;

            // With no arguments the tool starts with no project.
            if (Start.CommandLines.Length==0)
            {
                return; 
            }

            // Only index 0 is read. For example, arguments {"a.prj", "b.prj"} open a.prj and
            // ignore b.prj.
            string fullname = Start.CommandLines[0];

            // A path that does not exist is ignored quietly, with no error shown.
            if (!System.IO.File.Exists(fullname))
            {
                return;
            }
            // The path is passed as the run argument, where the Open Project menu item passes
            // null.
            actionService["ActOpenProject"].Run (fullname) ;
        }

        /// <summary>
        /// Keeps the title as "Product [file.ext]". Only the file name is shown, not the folder.
        /// </summary>
        private void Projects_CurrentProjectChanged(object sender, EventArgs e)
        {
            // Reads the current project rather than the sender, so the title shows whatever
            // project is current when the event arrives.
            Vallera.DalmeRio.Project.IProject prj = 
                Vallera.DalmeRio.Service.ProjectService.Projects.CurrentProject ;

            if ( prj == null )
            {
                // With no project, for example after Close Project, the title goes back to the
                // bare product name.
                this.Text= ( string ) ( AppConfigService.Properties["ProductName" ] ) ;
                
                return;
            }

            // An empty file name means the project has never been saved. The title is then
            // finished by prj_FileNameChanged when it first gets a name.
            if (prj.ProjectFileName != "")
            {
                    // For example, a ProjectFileName of C:\Projects\Line1.prj gives the title
                    // "<ProductName> [Line1.prj]". The folder part is dropped by Path.GetFileName.
                    this.Text = (string)(AppConfigService.Properties["ProductName"]) + " ["+System.IO.Path.GetFileName(prj.ProjectFileName)+"]";
                return;
            }
            else
            {
            
                    // The title stays bare until the unsaved project gets a file name.
                    this.Text = (string)(AppConfigService.Properties["ProductName"]);

                // The handler is attached only to unsaved projects. A project that already has a
                // file name gets its title set directly.
                prj.FileNameChanged += new EventHandler ( prj_FileNameChanged );
            }

        }

        /// <summary>
        /// Reads the current project rather than the sender, so the title always shows the project
        /// that is current now.
        /// </summary>
        private void prj_FileNameChanged(object sender, EventArgs e)
        {
            Vallera.DalmeRio.Project.IProject prj = 
                Vallera.DalmeRio.Service.ProjectService.Projects.CurrentProject ;

            if ( prj == null )
            {               
                // With no current project the title is left as it was.
                return;
            }

            // Uses the same format that Projects_CurrentProjectChanged uses for a saved project.
            this.Text = (string)(AppConfigService.Properties["ProductName"]) + " ["+System.IO.Path.GetFileName(prj.ProjectFileName)+"]";
          
        }

        /// <summary>
        /// Every action key used here must exist in ActionService, because the indexer result is
        /// used without a check. A link lets the action set enabled and checked states on its item.
        /// </summary>
        private void MenuItemInitial()
        {
            // Project menu group. Each action name here matches the one its click handler runs, so
            // the item's enabled state and its click go through the same action.
            _actionService.Actions["ActNewProject"].AddLink(new XtraButtonItemLink(this.miNewProject));
            _actionService.Actions["ActOpenProject"].AddLink(new XtraButtonItemLink(this.miOpenProject ));
            _actionService.Actions["ActSaveProject"].AddLink(new XtraButtonItemLink(this.miSaveProject));
            _actionService.Actions["ActSaveAs"].AddLink(new XtraButtonItemLink(this.miSaveAs));
            _actionService.Actions["ActCloseProject"].AddLink(new XtraButtonItemLink(this.miCloseProject));
            _actionService.Actions["ActCloseApp"].AddLink(new XtraButtonItemLink(this.miQuit));

            // Edit group: undo, redo, clipboard, delete, search, group and ungroup.
            _actionService.Actions["ActUndo"].AddLink(new XtraButtonItemLink(this.miUndo));
            _actionService.Actions["ActRedo"].AddLink(new XtraButtonItemLink(this.miRedo));
            _actionService.Actions["ActCopy"].AddLink(new XtraButtonItemLink(this.miCopy));
            _actionService.Actions["ActPaste"].AddLink(new XtraButtonItemLink(this.miPaste));
            _actionService.Actions["ActCut"].AddLink(new XtraButtonItemLink(this.miCut));
            _actionService.Actions["ActDelete"].AddLink(new XtraButtonItemLink(this.miDelete));
            _actionService.Actions["ActSearch"].AddLink(new XtraButtonItemLink(this.miSearch));
            _actionService.Actions["ActGroup"].AddLink(new XtraButtonItemLink(this.miGroup));
            _actionService.Actions["ActUngroup"].AddLink(new XtraButtonItemLink(this.miUngroup));

            // Layer order. Front and back move to the ends, while Up and Down move one step.
            _actionService.Actions["ActMoveToFront"].AddLink(new XtraButtonItemLink(this.miBringToFront));
            _actionService.Actions["ActMoveToUp"].AddLink(new XtraButtonItemLink(this.miMoveToUpLayer));
            _actionService.Actions["ActMoveToDown"].AddLink(new XtraButtonItemLink(this.miMoveToDownLayer));
            _actionService.Actions["ActMoveToBack"].AddLink(new XtraButtonItemLink(this.miSendToBack));

            // Alignment. The horizontal align items map to the HLean actions, the vertical ones to
            // the VLean actions, and the space-equally items to the two Average actions.
            _actionService.Actions["ActHLeanLeft"].AddLink(new XtraButtonItemLink(this.miAlignLeft));
            _actionService.Actions["ActHLeanRight"].AddLink(new XtraButtonItemLink(this.miAlignRight));
            _actionService.Actions["ActHLeanCenter"].AddLink(new XtraButtonItemLink(this.miAlignHorizCenter));
            _actionService.Actions["ActHorizontalAverage"].AddLink(new XtraButtonItemLink(this.miHorizSpaceEqually));
            _actionService.Actions["ActVLeanTop"].AddLink(new XtraButtonItemLink(this.miAlignTop));
            _actionService.Actions["ActVLeanBottom"].AddLink(new XtraButtonItemLink(this.miAlignBottom));
            _actionService.Actions["ActVLeanCenter"].AddLink(new XtraButtonItemLink(this.miAlignVertCenter));
            _actionService.Actions["ActVerticalAverage"].AddLink(new XtraButtonItemLink(this.miVertSpaceEqually));

            // Size matching for the selected objects.
            _actionService.Actions["ActSameWidth"].AddLink(new XtraButtonItemLink(this.miSameWidth));
            _actionService.Actions["ActSameHeight"].AddLink(new XtraButtonItemLink(this.miSameHeight));
            _actionService.Actions["ActSameSize"].AddLink(new XtraButtonItemLink(this.miSameSize));

            // Pad toggles. These same actions also report dock visibility to the icon handlers
            // registered in InitialPadViewEvent.
            _actionService.Actions["ActShowProjectPad"].AddLink(new XtraButtonItemLink(miProjectView));
            _actionService.Actions["ActShowScreenPad"].AddLink(new XtraButtonItemLink(miScreenView));
            _actionService.Actions["ActShowObjectPad"].AddLink(new XtraButtonItemLink(miObjectView));
            _actionService.Actions["ActShowPropertyPad"].AddLink(new XtraButtonItemLink(miPropertyView));
            _actionService.Actions["ActShowOutputPad"].AddLink(new XtraButtonItemLink(miOutputView));
            _actionService.Actions["ActShowSearchPad"].AddLink(new XtraButtonItemLink(miSearchView));
            _actionService.Actions["ActShowToolBoxPad"].AddLink(new XtraButtonItemLink(miToolBox));
            _actionService.Actions["ActShowLibraryPad"].AddLink(new XtraButtonItemLink(miLibraryView));

            // Build, transfer and simulation items. The designer gives Compiler F5, Download F6,
            // online simulate F7 and offline simulate F8.
            _actionService.Actions["ActCompiler"].AddLink(new XtraButtonItemLink(miCompiler));
            _actionService.Actions["ActDownload"].AddLink(new XtraButtonItemLink(miDownload));
            _actionService.Actions["ActUpload"].AddLink(new XtraButtonItemLink(miUpload));
            _actionService.Actions["ActSimulate_Offline"].AddLink (new XtraButtonItemLink(miOffLineSimulate));
            _actionService.Actions["ActSimulate_Online"].AddLink (new XtraButtonItemLink(miOnLineSimulate));

            
            // Settings item, which also has Ctrl+G in the designer.
            _actionService.Actions["ActSoftwareSetting"].AddLink (new XtraButtonItemLink(miConfiguare));

            _actionService.Actions["ActShowVersion"].AddLink (new XtraButtonItemLink(miAbout));

            _actionService.Actions["ActShowStartup"].AddLink (new XtraButtonItemLink(miShowStartup));
            // The designer makes grid, snap and lock check-style buttons, so their links can show
            // the action's checked state.
            _actionService.Actions["ActDisplayGrid"].AddLink (new XtraButtonItemLink(miDisplayGrid));
            _actionService.Actions["ActSnapToGrid"].AddLink (new XtraButtonItemLink(miSnapToGrid));
            _actionService.Actions["ActLocked"].AddLink (new XtraButtonItemLink(miLocked));

            // The language list uses a combo link, because the action fills and reads its items.
            // The values are LngItem objects, which miLang_EditValueChanged relies on.
            _actionService.Actions["ActSelectPrjLang"].AddLink
                (new XtraComboBoxItemLink(this.miLang));

            // Three links feed one state action: the 0..31 combo, the OFF button and the ON
            // button.
            _actionService.Actions["ActSelectState"].AddLink
                (new XtraComboBoxEditItemLink(this.miState));

            // The OFF and ON buttons are linked as plain buttons. Their click handlers run the
            // action with 0 or 1.
            _actionService.Actions["ActSelectState"].AddLink 
                (new XtraButtonItemLink(this.miState_0));

            _actionService.Actions["ActSelectState"].AddLink
                (new XtraButtonItemLink(this.miState_1));

            _actionService.Actions["ActUpdateManagement"].AddLink
                (new XtraButtonItemLink(this.miUpdateFirmware));

            _actionService.Actions["ActSaveScreenImage"].AddLink
                (new XtraButtonItemLink(this.miSaveScreenImage));


            // Connect Help is linked here but does not appear in any menu or bar list in the
            // designer.
            _actionService.Actions["ActOpenConnectManual"].AddLink
                (new XtraButtonItemLink(this.miConnectHelp));

            _actionService.Actions["ActOpenRecipeEditor"].AddLink
                (new XtraButtonItemLink(this.miOpenRecipeEditor));
        }

        /// <summary>
        /// The item click handlers below only forward to the action of the same meaning with a null
        /// argument. The action decides what to do and whether it can run.
        /// </summary>
        private void miNewProject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Ctrl+N on this item also lands here.
            _actionService["ActNewProject"].Run (null);
        }

        private void miOpenProject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Ctrl+O on this item also lands here.
            _actionService["ActOpenProject"].Run (null);
        }

        private void miSaveProject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Ctrl+S on this item also lands here.
            _actionService["ActSaveProject"].Run (null);
        }

        private void miSaveAs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Ctrl+Shift+S on this item also lands here.
            _actionService["ActSaveAs"].Run( null);
        }

        private void miCloseProject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActCloseProject"].Run (null);
        }

        private void miQuit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Quit runs ActCloseApp. Closing the window by its frame goes through
            // NewMainForm_Closing instead, which runs ActCloseProject.
            _actionService["ActCloseApp"].Run (null);
        }

        private void miUndo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActUndo"].Run ( null);
        }

        private void miRedo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActRedo"].Run ( null);
        }

        private void miCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActCopy"].Run ( null);
        }

        private void miPaste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActPaste"].Run (null);
        }

        private void miCut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActCut"].Run ( null);
        }

        private void miDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActDelete"].Run (null);
        }

        private void miSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Ctrl+F on this item also lands here.
            _actionService["ActSearch"].Run (null);
        }

        private void miGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActGroup"].Run ( null);
        }

        private void miUngroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActUngroup"].Run (null);
        }

        private void miBringToFront_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActMoveToFront"].Run (null);
        }

        private void miMoveToUpLayer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActMoveToUp"].Run (null);
        }

        private void miMoveToDownLayer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActMoveToDown"].Run (null);
        }

        private void miSendToBack_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActMoveToBack"].Run (null);
        }

        private void miAlignLeft_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActHLeanLeft"].Run (null);
        }

        private void miAlignRight_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActHLeanRight"].Run (null);
        }

        private void miAlignHorizCenter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActHLeanCenter"].Run (null);
        }

        private void miHorizSpaceEqually_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActHorizontalAverage"].Run (null);
        }

        private void miAlignTop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActVLeanTop"].Run (null);
        }

        private void miAlignBottom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActVLeanBottom"].Run (null);
        }

        private void miAlignVertCenter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActVLeanCenter"].Run (null);
        }

        private void miVertSpaceEqually_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActVerticalAverage"].Run (null);
        }

        private void miSameWidth_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActSameWidth"].Run (null);
        }

        private void miSameHeight_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActSameHeight"].Run ( null);
        }

        private void miSameSize_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActSameSize"].Run ( null);
        }

        private void miProjectView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActShowProjectPad"].Run (null);
        }

        private void miScreenView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActShowScreenPad"].Run (null);
        }

        private void miObjectView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActShowObjectPad"].Run (null);
        }

        private void miPropertyView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActShowPropertyPad"].Run (null);
        }

        private void miOutputView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActShowOutputPad"].Run (null);
        }

        private void miSearchView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActShowSearchPad"].Run (null);
        }

        private void miToolBox_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActShowToolBoxPad"].Run (null);
        }

        private void miLibraryView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActShowLibraryPad"].Run (null);
        }

        private void miCompiler_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // F5 reaches this handler through the item's shortcut.
            _actionService["ActCompiler"].Run (null);
        }

        private void miDownload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActDownload"].Run (null);
        }

        private void miUpload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActUpload"].Run (null);
        }

        private void miOffLineSimulate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActSimulate_Offline"].Run (null);
        }

        private void miOnLineSimulate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActSimulate_Online"].Run (null);
        }

        private void miConfiguare_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Ctrl+G reaches this handler through the item's shortcut.
            _actionService["ActSoftwareSetting"].Run (null);
        }

        private void miAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActShowVersion"].Run (null);
        }

        private void miShowStartup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActShowStartup"].Run (null);
        }

        /// <summary>
        /// These go through Actions[...] instead of the service indexer. Both are used in this file
        /// for the same purpose.
        /// </summary>
        private void miDisplayGrid_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Grid, snap and lock are check buttons. The action is run with null, the same as the
            // plain buttons.
            _actionService.Actions["ActDisplayGrid"].Run (null);
        }

        private void miSnapToGrid_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService.Actions["ActSnapToGrid"].Run (null);
        }

        private void miLocked_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService.Actions["ActLocked"].Run (null);
        }

        private void miUpdateFirmware_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService.Actions["ActUpdateManagement"].Run (null);
        }

        private void miSaveScreenImage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService.Actions["ActSaveScreenImage"].Run (null);
        }

        private void miOpenConnectManual_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService.Actions["ActOpenConnectManual"].Run (null);
        }

        private void miOpenRecipeEditor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService.Actions["ActOpenRecipeEditor"].Run (null);
        }

        /// <summary>
        /// Parses entries such as "150%" or "150", clamps them to 50..400 and applies value/100 to
        /// the active design surface. For example, "320" becomes 3.2f. Text that is not a number is
        /// dropped quietly by the empty catch.
        /// </summary>
        private void miZoomList_EditValueChanged(object sender, EventArgs e)
        {
            // Stays null when the combo is cleared, and in that case nothing below runs.
            string strValue = null;
            int zoomValue = 0;
            Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)ServiceManager.GetService("WorkbenchService");
            // A cleared combo gives null and the zoom is left unchanged.
            if (this.miZoomList.EditValue != null)
            {
                // Outer spaces are trimmed first, so " 150% " is read as "150%".
                strValue = this.miZoomList.EditValue.ToString().Trim();
                try
                {
                    // The "%" is removed only for parsing. The combo keeps its text as shown.
                    if (strValue.EndsWith("%") == true)
                    {
                        // Drops the last character. For example, "150%" becomes "150".
                        strValue = strValue.Remove(strValue.Length - 1, 1);//捨去百分比符號，以便轉成數值
                    }
                    else
                    {
                        // Writing back the text with "%" added raises this event again. The second
                        // pass takes the branch above, so the zoom is applied twice with the same
                        // value.
                        this.miZoomList.EditValue = strValue + "%";
                    }
                    // A decimal such as "12.5" or any non-digit text throws a FormatException
                    // here, and the empty catch swallows it.
                    zoomValue = int.Parse(strValue);
                    // The drop-down list stops at 300%, but typed values are accepted up to 400.
                    if (zoomValue > 400)
                    {
                        zoomValue = 400;
                    }
                    else if (zoomValue < 50)
                    {
                        // Clamps to the floor. For example, "999%" becomes 400 and gives 4.0f on
                        // the surface, while "30" becomes 50 and gives 0.5f.
                        zoomValue = 50;
                    }
                    // The zoom is applied only when the active document is a design window. With
                    // no such window the combo text changes and nothing else happens.
                    IDesignWindow idw = ws.ActiveDocument as IDesignWindow;
                    if (idw != null)
                    {
                        // Dividing by 100f keeps the fraction. For example, 125 gives 1.25f, where
                        // integer division would give 1.
                        idw.DesignSurface.ZoomValue = zoomValue / 100f;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Steps up by 25 points from the current zoom, with a ceiling of 400. For example, 1.5f
        /// becomes (1.5+0.25)*100 = 175%. The change is made by setting the combo text, so
        /// miZoomList_EditValueChanged does the actual zoom.
        /// </summary>
        private void miZoomIncrease_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Does nothing unless a design window is active. UpdateZoomBarStatus also disables
            // this button in that case.
            Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IDesignWindow idw = ws.ActiveDocument as IDesignWindow;
            if (idw != null)
            {
                // The int cast truncates. A float sum just below a whole number can lose one
                // percent.
                int zoomValue = (int)((idw.DesignSurface.ZoomValue + 0.25F) * 100F);
                // For example, 3.9f gives (3.9+0.25)*100 = 415, which is clamped to 400.
                if (zoomValue > 400)
                {
                    zoomValue = 400;
                }
                // The text always carries "%", so the change handler takes its strip branch and
                // does not rewrite the combo a second time.
                this.miZoomList.EditValue = zoomValue.ToString() + "%";
            }
        }

        /// <summary>
        /// Steps down by 25 points, with a floor of 50. For example, 0.6f becomes 35, which is
        /// raised to 50%.
        /// </summary>
        private void miZoomReduce_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IDesignWindow idw = ws.ActiveDocument as IDesignWindow;
            if (idw != null)
            {
                // For example, 1.0f gives 75. The same truncation as in the increase handler
                // applies.
                int zoomValue = (int)((idw.DesignSurface.ZoomValue - 0.25F) * 100F);
                if (zoomValue < 50)
                {
                    zoomValue = 50;
                }
                // Goes through the combo handler, which clamps again and applies the new value to
                // the surface.
                this.miZoomList.EditValue = zoomValue.ToString() + "%";
            }
        }

        /// <summary>
        /// Resets to 100% through the combo, so the same parse and clamp path is used.
        /// </summary>
        private void miZoom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IDesignWindow idw = ws.ActiveDocument as IDesignWindow;
            if (idw != null)
            {
                // A fixed 100 means 1.0f on the surface once the combo handler runs.
                int zoomValue = 100;
                this.miZoomList.EditValue = zoomValue.ToString() + "%";
            }
        }

        /// <summary>
        /// Mirrors the active document's zoom into the combo and disables every zoom control when
        /// no design window is active.
        /// </summary>
        private void UpdateZoomBarStatus()
        {
            // Called on document changes and on zoom changes raised elsewhere, so the combo
            // matches whichever surface is active.
            Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IDesignWindow idw = ws.ActiveDocument as IDesignWindow;
            if (idw != null)
            {
                // The text written here raises EditValueChanged, which sets the same zoom back on
                // the surface.
                int zoomValue = (int)(idw.DesignSurface.ZoomValue * 100);
                // For example, a surface at 1.25f shows "125%".
                this.miZoomList.EditValue = zoomValue.ToString() + "%";
                this.miZoomList.Enabled = true;
                this.miZoomIncrease.Enabled = true;
                this.miZoomReduce.Enabled = true;
                this.miZoom.Enabled = true;
            }
            else
            {
                // Disabling the controls leaves the last percentage shown in the combo.
                this.miZoomList.Enabled = false;
                this.miZoomIncrease.Enabled = false;
                this.miZoomReduce.Enabled = false;
                this.miZoom.Enabled = false;
            }
        }

        /// <summary>
        /// The action states are recomputed at once instead of waiting for the next idle.
        /// </summary>
        private void ws_ActiveDocumentChanged(object sender, EventArgs e)
        {
            // The combo is synced first, so the zoom of the new document is on display before the
            // action states are recomputed.
            UpdateZoomBarStatus();
            _actionService.UpdateState();
        }

		#region IRedrawAllContent 成員
        /// <summary>
        /// Reloads every UI string from resources in the current language. Menu captions use the
        /// key "&lt;item Name&gt;.Caption", so renaming a bar item breaks its translation. Items
        /// with no entry keep the caption they had.
        /// </summary>
        public void RedrawAllContent()
        {
            // Fetched by name with no null check, so the resource service must be registered.
            ResourceService resource
                = ServiceManager.GetService("ResourceService")
                    as ResourceService;

            // One resource manager per base name. Each is released once its strings have been
            // read.
            System.Resources.ResourceManager rm
                = resource.CreateResourceManager("Menu.NewMenuText");
            PropertyService ps
                = ServiceManager.GetService("PropertyService")
                    as PropertyService;
            
            // Only the font family comes from settings. The size stays as it was.
            this.Font = new System.Drawing.Font(
                (string)ps.GetProperty("SystemFontName", "Microsoft Sans Serif")
                , this.Font.Size);

            foreach (DevExpress.XtraBars.BarItem item in this.barManager1.Items)
            {
                // For example, the item named miSaveAs is looked up as "miSaveAs.Caption".
                string key = item.Name + ".Caption";

                // ResourceManager.GetString returns null for a missing key, which the check below
                // uses to keep the old caption.
                string caption = rm.GetString(key);
                if (caption != null)
                {
                    item.Caption = caption;
                }
                
            }

            // Released before the second manager is created for the toolbar titles.
            rm.ReleaseAllResources();

            rm = resource.CreateResourceManager("ToolBar");

            // Toolbar titles are set with no null check, so a missing key leaves the title null.
            // The status bar key is "barStatus.Text", not the field name.
            barStandard.Text = rm.GetString("barStandard.Text");
            barDesign.Text = rm.GetString("barDesign.Text");
            barStatusBar.Text = rm.GetString("barStatus.Text");
            barLanguage.Text = rm.GetString("barLanguage.Text");
            barScreenState.Text = rm.GetString("barScreenState.Text");

            // The language bar's title comes from the same "ToolBar" resource set.
            barSwitchLanguage.Text = rm.GetString("barSwitchLanguage.Text");
            rm.ReleaseAllResources();

            // Actions redraw their own linked items last, so any caption they set replaces the one
            // loaded above.
            _actionService.RedrawAllContent();
        }

        #endregion

        /// <summary>
        /// Gives each MDI child type one tab icon, taken from the first form of that type and
        /// cached by type. Later forms of the same type reuse that image even if their own icon
        /// differs.
        /// </summary>
        private void xtraTabbedMdiManager1_PageAdded(object sender, DevExpress.XtraTabbedMdi.MdiTabPageEventArgs e)
        {
            // The key is the child's runtime Type, so two forms of one class share a single entry.
            if (!pageTable.ContainsKey(e.Page.MdiChild.GetType()))
            {
                // The index is recorded before the image is added, so it equals the new image's
                // position. For example, with 3 images the new one is stored at index 3.
                pageTable.Add(e.Page.MdiChild.GetType(), imageCollection2.Images.Count);
                // ToBitmap converts the form icon into the bitmap that the image collection
                // stores.
                this.imageCollection2.AddImage(e.Page.MdiChild.Icon.ToBitmap());
            }
            // For example, the first StartupForm page records index 0 and appends its icon. A
            // second StartupForm page finds the Type and reuses index 0.
            e.Page.ImageIndex = (int)pageTable[e.Page.MdiChild.GetType()];
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void NewMainForm_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closing the window first closes the project. Exit goes ahead only when no project is
        /// left afterwards. If the close is refused, for example when the user cancels a save
        /// prompt, the window stays open.
        /// </summary>
        private void NewMainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Fetched by name and used with no null check.
            ActionService actionService = ServiceManager.GetService("ActionService") as ActionService;
            // Here ps is the project service, not the property service that the other handlers
            // name ps.
            ProjectService ps
                = ServiceManager.GetService("ProjectService")
                as ProjectService;

            // Runs on every close attempt, also when no project is open.
            actionService["ActCloseProject"].Run(null);
            if (ps.CurrentProject == null)
            {
                // No project left, so the close is allowed to continue and NewMainForm_Closed
                // follows.
                e.Cancel = false;
                return;
            }
            // A project still open means its close did not complete, so the window stays open.
            e.Cancel = true;

        }

        /// <summary>
        /// The bar layout is restored only from an XML file beside the executable. If the file is
        /// missing, nothing happens.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The file is looked up beside the executable, the same folder that layout.dat uses.
            if (System.IO.File.Exists(Application.StartupPath + "\\BarLayout.xml") == true)
            {
                this.barManager1.RestoreLayoutFromXml(Application.StartupPath + "\\BarLayout.xml"); 
            }
        }

        private void NewMainForm_Layout(object sender, LayoutEventArgs e)
        {
        }

        /// <summary>
        /// Persists window placement and the dock layout that Initial and Load read back.
        /// </summary>
        private void NewMainForm_Closed(object sender, EventArgs e)
        {
            PropertyService ps
                   = ServiceManager.GetService("PropertyService")
                   as PropertyService;

            // WindowState is always saved, so a window closed maximized reopens maximized with the
            // last normal bounds from Initial.
            ps.SetProperty("MainWindow.WindowState", this.WindowState);

            // Size and location are saved only in the normal state. The maximized or minimized
            // bounds would otherwise replace the restore bounds.
            if (this.WindowState == FormWindowState.Normal)
            {
                ps.SetProperty("MainWindow.Size", this.Size);
                ps.SetProperty("MainWindow.Location", this.Location);
            }

            WorkbenchService ws
                = ServiceManager.GetService("WorkbenchService")
                as WorkbenchService;

            // Writes the same file that LoadLayout reads in Load.
            ws.SaveLayout(
                System.Windows.Forms.Application.StartupPath + "\\layout.dat");

        }

        /// <summary>
        /// All the skin menu items share this handler. The item's caption is passed as the skin
        /// name, so each caption must match a skin name exactly.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The hard cast holds because all seven skin entries are BarButtonItems wired to this
            // one handler.
            DevExpress.XtraBars.BarButtonItem item
                = ( DevExpress.XtraBars.BarButtonItem ) e.Item;
            
            // For example, "Money Twins" selects that skin and "Black" selects the designer's
            // default.
            defaultLookAndFeel1.LookAndFeel.SetSkinStyle(item.Caption);

        }

        private void barButtonItem11_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Each of the five style entries calls one fixed LookAndFeel method. Unlike the skin
            // entries, they do not read the caption.
            defaultLookAndFeel1.LookAndFeel.SetOffice2003Style();
        }

        private void barButtonItem15_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            defaultLookAndFeel1.LookAndFeel.SetStyle3D();
        }

        private void barButtonItem14_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            defaultLookAndFeel1.LookAndFeel.SetWindowsXPStyle();
        }

        private void barButtonItem13_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            defaultLookAndFeel1.LookAndFeel.SetUltraFlatStyle();
        }

        private void barButtonItem12_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            defaultLookAndFeel1.LookAndFeel.SetFlatStyle();
        }

        /// <summary>
        /// Applies style and skin setting changes at the moment they are made. Other keys are
        /// ignored. A style value other than "SDI" or "MDI" changes nothing.
        /// </summary>
        private void ps_PropertyChanged(object sender, string key, object value)
        {
            // Uses the same key that Load reads at startup, so a change made later takes effect at
            // once.
            if (key == "WorkbenchStyle")
            {
                if ((string)value == "SDI")
                {
                    xtraTabbedMdiManager1.MdiParent = null;
                }
                else if ((string)value == "MDI")
                {
                    xtraTabbedMdiManager1.MdiParent = this;
                }
            }
            else if (key == "LookAndFeelSkinName")
            {
                // The same call Initial makes with the saved skin name.
                defaultLookAndFeel1.LookAndFeel.SetSkinStyle((string)value);
            }
        }

        private void miLang_EditValueChanged(object sender, EventArgs e)
        {
            // A cleared combo gives null, and the action is not told anything.
            if (this.miLang.EditValue != null)
            {
                // The cast assumes the combo holds LngItem objects, which the ActSelectPrjLang
                // action provides.
                Vallera.DalmeRio.Project.F7000.LngItem pl =
                    ( Vallera.DalmeRio.Project.F7000.LngItem) this.miLang.EditValue;

                // The choice is handed over through EditValue, not through Run.
                _actionService["ActSelectPrjLang"].EditValue = pl;
            }
        }

        /// <summary>
        /// Holds the last state number parsed from the state combo.
        /// </summary>
        private int _state = 0;
        /// <summary>
        /// Passes a typed state number to the state action. Empty or non-numeric text is ignored
        /// and the previous _state is kept.
        /// </summary>
        private void miState_EditValueChanged(object sender, EventArgs e)
        {
            // A cleared state combo leaves both _state and the action unchanged.
            if (this.miState.EditValue == null)
            {
                return;
            }
            try
            {
                // The text is parsed as base-10. The list offers 0..31, but any typed integer
                // passes through.
                _state = Convert.ToInt32(this.miState.EditValue.ToString(), 10);
            }
            catch
            {
                return;
            }

            // For example, typing "12" stores 12 and passes it to the action. Typing "x" leaves
            // _state as it was, and the action is not told.
            _actionService["ActSelectState"].EditValue = _state;
        }

        /// <summary>
        /// Wired to the ON button. It runs the state action with 1.
        /// </summary>
        private void barButtonItem16_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs the action with a fixed value, where the state combo sets EditValue instead.
            _actionService["ActSelectState"].Run (1);
        }

        /// <summary>
        /// Wired to the OFF button. It runs the state action with 0.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The OFF value 0 is also the state combo's starting value in the designer.
            _actionService["ActSelectState"].Run(0);
        }

        /// <summary>
        /// Opens the recipe editor on the current project with the shared static table.
        /// </summary>
        private void barButtonItem1_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The current project is passed as is, with no null check. The dialog reuses the same
            // static table on every opening.
            RecipeEditorDialog dlg = new RecipeEditorDialog (Vallera.DalmeRio.Service.ProjectService.Projects.CurrentProject
                , _recipeTable);
            // Modal, with this form as its owner.
            dlg.ShowDialog (this) ;
        }

        /// <summary>
        /// Rebuilds every part in each loaded library. Each part is created, placed on the first
        /// screen of the current project, captured into a new catalog and removed again. This needs
        /// an open project with at least one screen.
        /// </summary>
        private void barButtonItem16_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Fetched by name and used with no null check, so both the library service and an open
            // project are assumed.
            LibraryService libSrv = ServiceManager.GetService("LibraryService") as LibraryService;
            IProject prj = Vallera.DalmeRio.Service.ProjectService.Projects.CurrentProject;

            //儲存原系統元件庫
            foreach (PartLibrary lib in libSrv.Get_Library())
            {
                // A new library per source library, keeping the same name and holding a rebuilt
                // copy of each catalog.
                PartLibrary exportLib = new PartLibrary();
                exportLib.Name = lib.Name;
                // Every library is written to this one fixed path, so each later library
                // overwrites the one before it.
                exportLib.SourceFile = @"c:\SysLib.lib";
                // The copy is unlocked and marked saved before its catalogs are filled.
                exportLib.Lock = false;
                exportLib.Saved = true;

                foreach (LibraryCatalog catalog in lib.Get_Catalog())
                {
                    // Each catalog is recreated under its original name before its parts are
                    // added.
                    LibraryCatalog exportCatalog = exportLib.New_Catalog(catalog.Name);
                    foreach (Vallera.DalmeRio.Part part in catalog.Get_Part())
                    {
                        // CreatePart receives the whole screen collection, while the placement
                        // below uses only the first screen.
                        BaseComponent[] partComponents = part.CreatePart(prj.Screens);
                        // Parts are added to the designer before capture, because Add_Part reads
                        // them from the project.
                        prj.DesignerHost.Add(prj.Screens[0], partComponents);
                        // The export keeps the part's name and thumbnail and captures the
                        // components that are now on the screen.
                        exportCatalog.Add_Part(prj, part.Name, part.ThumbnailImage, partComponents);
                        // Removing each part again leaves the screen as it was before the export.
                        prj.DesignerHost.Remove(partComponents);
                    }
                }

                // Saved once per library, after all of its catalogs are filled.
                exportLib.SaveToSourceFile();
            }
        }

        private void barButtonItem18_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            XtraFontDialog dlg = new XtraFontDialog(this.Font);
            dlg.ShowDialog();
        }

        private void barButtonItem19_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            XtraForm1 dlg = new XtraForm1();
            // The owner is Form.ActiveForm, which may be a window other than this one.
            dlg.ShowDialog(Form.ActiveForm);
        }

        /// <summary>
        /// Runs on every idle message, so UpdateState must stay cheap.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            // Application.Idle is a static event, so this handler fires on idle for the whole
            // application, not only when this form is focused.
            _actionService.UpdateState();
        }

        private void InternalEventsZoomChanged(object sender, EventArgs e)
        {
            // Keeps the combo in step when zoom changes from outside the toolbar, for example on
            // the design surface itself.
            UpdateZoomBarStatus();

        }

        #region IMainWindow 成員


        /// <summary>
        /// Returns this form, so callers that hold only IMainWindow can use it as a Form.
        /// </summary>
        public Form FormHandle
        {
            get 
            {
                return this;
            }
        }

        #endregion
        #region 多國語言切換
        /// <summary>
        /// Shared by the three language items. The chosen code ("ENG", "CHT" or "CHS") is stored
        /// under "UiLanguage", and the bar button copies the chosen item's caption and flag image.
        /// A sender outside the three stores an empty code.
        /// </summary>
        private void SwitchLanguage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Fetched through the interface by name and used with no null check.
            Vallera.DalmeRio.Service.IPropertyService ps =
                ServiceManager.GetService("PropertyService") as Vallera.DalmeRio.Service.IPropertyService;

            string uiLang = ""; 
            string itemCaption="";
            int itemImageIndex = 0;

            // Matching is by item reference, not caption, so translated captions do not affect
            // which code is chosen.
            if (object.ReferenceEquals(e.Item,this.barButtonItem25))
            {
                uiLang = "ENG";
                itemCaption = this.barButtonItem25.Caption;
                itemImageIndex = this.barButtonItem25.ImageIndex;
            }
            else if (object.ReferenceEquals(e.Item,this.barButtonItem26))
            {
                uiLang = "CHT";
                itemCaption = this.barButtonItem26.Caption;

                itemImageIndex = this.barButtonItem26.ImageIndex;
            }
            else if (object.ReferenceEquals(e.Item,this.barButtonItem27))
            {
                uiLang = "CHS";
                itemCaption = this.barButtonItem27.Caption;
                itemImageIndex = this.barButtonItem27.ImageIndex;
            }
            // Stored under the same key that SwitchLanguage_Refresh reads at startup.
            ps.SetProperty("UiLanguage", uiLang);
            // For example, choosing the simplified Chinese entry sets the caption "Chinese
            // (Simplified)" and flag index 47. The English caption keeps its trailing spaces.
            this.barSubItem6.Caption = itemCaption;
            this.barButtonItem24.ImageIndex = itemImageIndex;
        }

        /// <summary>
        /// Shows the saved UI language on the language bar at startup. An unknown or missing code
        /// returns early, so the designer caption is kept.
        /// </summary>
        private void SwitchLanguage_Refresh()
        {
            int itemImageIndex = 0;
            string itemCaption = "";

            Vallera.DalmeRio.Service.IPropertyService ps =
                ServiceManager.GetService("PropertyService") as Vallera.DalmeRio.Service.IPropertyService;

            // The default is null when nothing has been saved, and a null string in the switch
            // goes to the default branch.
            string uiLang = (string)ps.GetProperty("UiLanguage",null); 
            switch (uiLang)
            {
                case "ENG":
                    itemImageIndex = this.barButtonItem25.ImageIndex;
                    itemCaption = this.barButtonItem25.Caption;
                    break;
                case "CHT":
                    itemImageIndex = this.barButtonItem26.ImageIndex;
                    itemCaption = this.barButtonItem26.Caption;
                    break;
                case "CHS":
                    itemImageIndex = this.barButtonItem27.ImageIndex;
                    itemCaption = this.barButtonItem27.Caption;
                    break;
                default:
                    // Returns before the bar is touched, so the designer caption and flag stay.
                    return;
            }
            this.barSubItem6.Caption = itemCaption;
            this.barButtonItem24.ImageIndex = itemImageIndex;
        }
        #endregion

        /// <summary>
        /// Keeps each View menu item's icon in step with its pad's dock state. The two arrays are
        /// matched by index, so their order must stay the same.
        /// </summary>
        private void InitialPadViewEvent()
        {
            // The order matches the View menu. For example, index 3 pairs ActShowPropertyPad with
            // PropertyPadVisibleChanged.
            string[] padViewAct = new string[]{
                "ActShowProjectPad",
                "ActShowScreenPad",
                "ActShowObjectPad",
                "ActShowPropertyPad",
                "ActShowOutputPad",
                "ActShowSearchPad",
                "ActShowToolBoxPad",
                "ActShowLibraryPad"};
            DevExpress.XtraBars.Docking.VisibilityChangedEventHandler[] visibilityHandlers = new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler[]{
                this.ProjectPadVisibleChanged,
                this.ScreenPadVisibleChanged,
                this.ObjectPadVisibleChanged,
                this.PropertyPadVisibleChanged,
                this.OutputPadVisibleChanged,
                this.SearchPadVisibleChanged,
                this.ToolBoxPadVisibleChanged,
                this.LibraryPadVisibleChanged};
            // Uses the length of the first array, so both arrays must hold the same number of
            // entries.
            for (int i = 0; i < padViewAct.Length; i++)
            {
                // Each pad action reports dock visibility changes to the handler at the same
                // index.
                _actionService[padViewAct[i]].AddEventHandler_VisibleChanged(visibilityHandlers[i]);
            }
        }

        /// <summary>
        /// Icon 48 marks a visible pad, 49 an auto-hidden one, and -1 clears the icon for a hidden
        /// pad. The seven handlers below follow the same rule.
        /// </summary>
        private void ProjectPadVisibleChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            switch (e.Visibility)
            {
                case DevExpress.XtraBars.Docking.DockVisibility.Visible:
                    this.miProjectView.ImageIndex = 48;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.Hidden:
                    // An image index of -1 means no image, so a hidden pad's menu item shows text
                    // only.
                    this.miProjectView.ImageIndex = -1;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.AutoHide:
                    this.miProjectView.ImageIndex = 49;
                    break;
            }
        }

        /// <summary>
        /// Same mapping as for the project pad, applied to the Screen View item.
        /// </summary>
        private void ScreenPadVisibleChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            switch (e.Visibility)
            {
                case DevExpress.XtraBars.Docking.DockVisibility.Visible:
                    this.miScreenView.ImageIndex = 48;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.Hidden:
                    this.miScreenView.ImageIndex = -1;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.AutoHide:
                    this.miScreenView.ImageIndex = 49;
                    break;
            }
        }

        /// <summary>
        /// Same mapping, applied to the Object View item.
        /// </summary>
        private void ObjectPadVisibleChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            switch (e.Visibility)
            {
                case DevExpress.XtraBars.Docking.DockVisibility.Visible:
                    this.miObjectView.ImageIndex = 48;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.Hidden:
                    this.miObjectView.ImageIndex = -1;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.AutoHide:
                    this.miObjectView.ImageIndex = 49;
                    break;
            }
        }

        /// <summary>
        /// Same mapping, applied to the Property View item.
        /// </summary>
        private void PropertyPadVisibleChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            switch (e.Visibility)
            {
                case DevExpress.XtraBars.Docking.DockVisibility.Visible:
                    this.miPropertyView.ImageIndex = 48;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.Hidden:
                    this.miPropertyView.ImageIndex = -1;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.AutoHide:
                    this.miPropertyView.ImageIndex = 49;
                    break;
            }
        }

        /// <summary>
        /// Same mapping, applied to the Output View item.
        /// </summary>
        private void OutputPadVisibleChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            switch (e.Visibility)
            {
                case DevExpress.XtraBars.Docking.DockVisibility.Visible:
                    this.miOutputView.ImageIndex = 48;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.Hidden:
                    this.miOutputView.ImageIndex = -1;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.AutoHide:
                    this.miOutputView.ImageIndex = 49;
                    break;
            }
        }

        /// <summary>
        /// Same mapping, applied to the Search View item.
        /// </summary>
        private void SearchPadVisibleChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            switch (e.Visibility)
            {
                case DevExpress.XtraBars.Docking.DockVisibility.Visible:
                    this.miSearchView.ImageIndex = 48;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.Hidden:
                    this.miSearchView.ImageIndex = -1;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.AutoHide:
                    this.miSearchView.ImageIndex = 49;
                    break;
            }
        }

        /// <summary>
        /// Same mapping, applied to the ToolBox item.
        /// </summary>
        private void ToolBoxPadVisibleChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            switch (e.Visibility)
            {
                case DevExpress.XtraBars.Docking.DockVisibility.Visible:
                    this.miToolBox.ImageIndex = 48;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.Hidden:
                    this.miToolBox.ImageIndex = -1;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.AutoHide:
                    this.miToolBox.ImageIndex = 49;
                    break;
            }
        }

        /// <summary>
        /// Same mapping, applied to the Library View item.
        /// </summary>
        private void LibraryPadVisibleChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            switch (e.Visibility)
            {
                case DevExpress.XtraBars.Docking.DockVisibility.Visible:
                    this.miLibraryView.ImageIndex = 48;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.Hidden:
                    this.miLibraryView.ImageIndex = -1;
                    break;
                case DevExpress.XtraBars.Docking.DockVisibility.AutoHide:
                    this.miLibraryView.ImageIndex = 49;
                    break;
            }
        }

        private void dockPanel3_Click(object sender, EventArgs e)
        {

        }

        
    }
}
