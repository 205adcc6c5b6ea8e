using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.UI;
using System.Resources;
using Vallera.DalmeRio.ToolBox;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Summary description for DesignPatternForm.
	/// </summary>
	public class DesignSurfaceForm : DevExpress.XtraEditors.XtraForm,
        IGroupEditing,
								 IBaseEditing,
								 Vallera.DalmeRio.Design.IDesignWindow,
								 Vallera.DalmeRio.ILayerEditing,
								 Vallera.DalmeRio.IOrderEditing,
								 Vallera.DalmeRio.UI.IRedrawAllContent,
								 Vallera.DalmeRio.Command.IUndoRedo
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Vallera.DalmeRio.Project.IProject _project = null;

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;

        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem miUndo;
        private DevExpress.XtraBars.BarButtonItem miRedo;
        private DevExpress.XtraBars.BarSubItem miSelect;
        private DevExpress.XtraBars.BarButtonItem miCopy;
        private DevExpress.XtraBars.BarButtonItem miPaste;
        private DevExpress.XtraBars.BarButtonItem miCut;
        private DevExpress.XtraBars.BarButtonItem miDelete;
        private DevExpress.XtraBars.BarButtonItem miGroup;
        private DevExpress.XtraBars.BarButtonItem miUngroup;
        private DevExpress.XtraBars.BarButtonItem miBringToFront;
        private DevExpress.XtraBars.BarButtonItem miMoveToUp;
        private DevExpress.XtraBars.BarButtonItem miMoveToDown;
        private DevExpress.XtraBars.BarButtonItem miSendToBack;
        private DevExpress.XtraBars.BarButtonItem miSameWidth;
        private DevExpress.XtraBars.BarButtonItem miSameHeight;
        private DevExpress.XtraBars.BarButtonItem miSameSize;
        private DevExpress.XtraBars.BarButtonItem miAlignLeft;
        private DevExpress.XtraBars.BarButtonItem miAlignRight;
        private DevExpress.XtraBars.BarButtonItem miAlignHorizCenter;
        private DevExpress.XtraBars.BarButtonItem miSpaceEquallyHoriz;
        private DevExpress.XtraBars.BarButtonItem miAlignTop;
        private DevExpress.XtraBars.BarButtonItem miAlignBottom;
        private DevExpress.XtraBars.BarButtonItem miAlignVertCenter;
        private DevExpress.XtraBars.BarButtonItem miSpaceEquallyVert;
        private DevExpress.XtraBars.BarButtonItem miInsertToLibrary;
        private DevExpress.XtraBars.BarButtonItem miEdit;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarSubItem barSubItem5;

        private DesignSurface designSurface1;
        private Point _mousePos = new Point(0,0);
		private bool _canUndoRedo = true;
        private Vallera.DalmeRio.Service.ActionService _actionService;
        private ArrayList _buttons = new ArrayList();

		private Hashtable _actionTable = new Hashtable();
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private Part _part = null;

		#region 繪製頁面
		/// <summary>
		/// Wires the form to the project, designer host, services and command history, then applies
		/// the stored grid settings and view mode.
		/// </summary>
		public DesignSurfaceForm(Vallera.DalmeRio.Project.IProject project)
		{

      
			//
			// Required for Windows Form Designer support
			//
            this.InitializeComponent();
            Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.LanguageChanged += new EventHandler(WorkbenchService_LanguageChanged);
			_actionService = (Vallera.DalmeRio.Service.ActionService)Vallera.DalmeRio.Service.ServiceManager.GetService("ActionService");

            _project = project;
            _project.Closed += new EventHandler(_project_Closed);
            _project.HmiChanged += new EventHandler(_project_HmiChanged);
            _project.LanguageChanged += new EventHandler(_project_LanguageChanged);

            _project.DesignerHost.NameChanged += new Vallera.DalmeRio.NameChangedEventHandler(DesignerHost_NameChanged);

            _project.DesignerHost.Added += new Vallera.DalmeRio.AddEventHandler(DesignerHost_Added);

            _project.DesignerHost.Removing += new Vallera.DalmeRio.RemoveEventHandler(DesignerHost_Removing);

            _project.RemoveScreenEvent += new Vallera.DalmeRio.Project.RemoveScreenEventHandler(_project_RemoveScreenEvent);

            _project.PageCodeChanged += new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(_project_PageCodeChanged);
            
			// The designer host must be set on the surface before surface events can reference
			// components.
			this.designSurface1.DesignerHost = _project.DesignerHost;
			this.designSurface1.FrameChanged += new EventHandler(designSurface1_FrameChanged);
            this.designSurface1.ZoomChanged += new EventHandler(designSurface1_ZoomChanged);


			Vallera.DalmeRio.Service.ActionService actService = (Vallera.DalmeRio.Service.ActionService)Vallera.DalmeRio.Service.ServiceManager.GetService("ActionService");

			Vallera.DalmeRio.Service.PropertyService ps = (Vallera.DalmeRio.Service.PropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
			ps.PropertyChanged += new Vallera.DalmeRio.PropertyChangingEventHandler(ps_PropertyChanged);
			Vallera.DalmeRio.Service.ToolBoxServiceEx toolBoxService = (Vallera.DalmeRio.Service.ToolBoxServiceEx)Vallera.DalmeRio.Service.ServiceManager.GetService("ToolBoxService");
			toolBoxService.SelectedChanged += new EventHandler(service_SelectedComponentChanged);

			// The grid size defaults to 8 by 8 when no setting is stored.
			int gridWidth =  (int)ps.GetProperty("DesignSurface_GridSize_Width",8);
			int gridHeight =  (int)ps.GetProperty("DesignSurface_GridSize_Height",8);
			int displayGrid = Convert.ToInt32(ps.GetProperty("DesignSurface_DisplayGrid",true));
			int snapToGrid = Convert.ToInt32(ps.GetProperty("DesignSurface_SnapToGrid",true));
            int defaultMode = (int)ps.GetProperty("DesignSurface_DefaultMode", 1);
			designSurface1.Project = project;
			designSurface1.DataChanged += new EventHandler(designSurface1_DataChanged);
			designSurface1.GridSize = new System.Drawing.Size(gridWidth,gridHeight);
			designSurface1.DisplyGrid = Convert.ToBoolean(displayGrid);
			designSurface1.SnapToGrid = Convert.ToBoolean(snapToGrid);

            // A stored mode of 0 opens the first tab. Any other value opens the second. Changing
            // the tab can raise SelectedPageChanged, which assigns a design pattern.
            if (defaultMode == 0)
            { 
                this.xtraTabControl1.SelectedTabPageIndex = 0;
            }
            else
            {
                this.xtraTabControl1.SelectedTabPageIndex = 1;
            }

            // All four history events share one handler, so the Undo/Redo enabled state is
            // refreshed after an insert, clear, undo or redo.
            this.designSurface1.CommandHistory.InsertEvent += new EventHandler(CommandHistory_InsertEvent);
            this.designSurface1.CommandHistory.ClearEvent += new EventHandler(CommandHistory_InsertEvent);
            this.designSurface1.CommandHistory.RedoEvent += new EventHandler(CommandHistory_InsertEvent);
            this.designSurface1.CommandHistory.UndoEvent += new EventHandler(CommandHistory_InsertEvent);

            // The action links must exist before the toolbox selection is applied and the pattern
            // is assigned.
            MenuItemInitial();

            // Applies the current toolbox selection once, so a tool already picked before the form
            // opened takes effect.
            service_SelectedComponentChanged(toolBoxService,EventArgs.Empty);
            // Runs last so that the pattern matches the tab chosen above and the project is
            // already set.
            this.AssignDesignPattern();
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void  Dispose(bool disposing)
		{
			// Each handler is detached with a new delegate. This works because delegate removal
			// matches on target and method, not on the delegate instance.
			// Mono disposes a closed MDI child twice; the second call finds the project dropped.
			if(disposing && _project != null)
			{
                _project.Closed -= new EventHandler(_project_Closed);
                _project.HmiChanged -= new EventHandler(_project_HmiChanged);
                _project.LanguageChanged -= new EventHandler(_project_LanguageChanged);
                Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.LanguageChanged -= new EventHandler(WorkbenchService_LanguageChanged);

                _project.DesignerHost.NameChanged -= new Vallera.DalmeRio.NameChangedEventHandler(DesignerHost_NameChanged);

                _project.DesignerHost.Added -= new Vallera.DalmeRio.AddEventHandler(DesignerHost_Added);

                _project.DesignerHost.Removing -= new Vallera.DalmeRio.RemoveEventHandler(DesignerHost_Removing);

                _project.RemoveScreenEvent -= new Vallera.DalmeRio.Project.RemoveScreenEventHandler(_project_RemoveScreenEvent);

                _project.PageCodeChanged -= new Vallera.DalmeRio.Project.PageCodeChangedEventHandler(_project_PageCodeChanged);

				// Detaches this form's menu items from the shared actions. The actions outlive the
				// form and would otherwise keep updating disposed items.
				foreach (DevExpress.XtraBars.BarButtonItem item in _actionTable.Keys)
				{
					string actionName = (string)_actionTable[item];
					Vallera.DalmeRio.Command.IAction action = _actionService[actionName];

					if (action.GetActionLink(item) != null)
						action.RemoveLink(action.GetActionLink(item));
				}

				Vallera.DalmeRio.Service.PropertyService ps = (Vallera.DalmeRio.Service.PropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
			    ps.PropertyChanged -= new Vallera.DalmeRio.PropertyChangingEventHandler(ps_PropertyChanged);

				Vallera.DalmeRio.Service.ToolBoxServiceEx toolBoxService = (Vallera.DalmeRio.Service.ToolBoxServiceEx)Vallera.DalmeRio.Service.ServiceManager.GetService("ToolBoxService");
			    toolBoxService.SelectedChanged -= new EventHandler(service_SelectedComponentChanged);

			    // The frame's resources are released before the project reference is dropped.
			    this.designSurface1.Frame.FreeResource();

				_project = null;

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignSurfaceForm));
            this.designSurface1 = new DesignSurface();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.miSelect = new DevExpress.XtraBars.BarSubItem();
            this.miUndo = new DevExpress.XtraBars.BarButtonItem();
            this.miRedo = new DevExpress.XtraBars.BarButtonItem();
            this.miCopy = new DevExpress.XtraBars.BarButtonItem();
            this.miPaste = new DevExpress.XtraBars.BarButtonItem();
            this.miCut = new DevExpress.XtraBars.BarButtonItem();
            this.miDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.miGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miUngroup = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.miBringToFront = new DevExpress.XtraBars.BarButtonItem();
            this.miMoveToUp = new DevExpress.XtraBars.BarButtonItem();
            this.miMoveToDown = new DevExpress.XtraBars.BarButtonItem();
            this.miSendToBack = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.miAlignLeft = new DevExpress.XtraBars.BarButtonItem();
            this.miAlignRight = new DevExpress.XtraBars.BarButtonItem();
            this.miAlignVertCenter = new DevExpress.XtraBars.BarButtonItem();
            this.miSpaceEquallyHoriz = new DevExpress.XtraBars.BarButtonItem();
            this.miAlignTop = new DevExpress.XtraBars.BarButtonItem();
            this.miAlignBottom = new DevExpress.XtraBars.BarButtonItem();
            this.miAlignHorizCenter = new DevExpress.XtraBars.BarButtonItem();
            this.miSpaceEquallyVert = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.miSameWidth = new DevExpress.XtraBars.BarButtonItem();
            this.miSameHeight = new DevExpress.XtraBars.BarButtonItem();
            this.miSameSize = new DevExpress.XtraBars.BarButtonItem();
            this.miInsertToLibrary = new DevExpress.XtraBars.BarButtonItem();
            this.miEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // designSurface1
            // 
            this.designSurface1.AllowDrop = true;
            this.designSurface1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.designSurface1.BackColor = System.Drawing.SystemColors.Control;
            this.designSurface1.Cursor = System.Windows.Forms.Cursors.Default;
            this.designSurface1.EdgeSize = new System.Drawing.Size(5, 5);
            this.designSurface1.FocusObject = null;
            this.designSurface1.Frame = null;
            this.designSurface1.GridSize = new System.Drawing.Size(8, 8);
            this.designSurface1.HideSelection = false;
            this.designSurface1.Location = new System.Drawing.Point(2, 2);
            this.designSurface1.Name = "designSurface1";
            this.barManager1.SetPopupContextMenu(this.designSurface1, this.popupMenu1);
            this.designSurface1.Project = null;
            this.designSurface1.Size = new System.Drawing.Size(583, 444);
            this.designSurface1.StateIndex = 0;
            this.designSurface1.TabIndex = 0;
            this.designSurface1.Tool = new Vallera.DalmeRio.Design.SelectionToolEx();
            this.designSurface1.DoubleClick += new System.EventHandler(this.designSurface1_DoubleClick);
            this.designSurface1.DragOver += new System.Windows.Forms.DragEventHandler(this.designSurface1_DragOver);
            this.designSurface1.ResetToolState += new System.EventHandler(this.designSurface1_ResetToolState);
            this.designSurface1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.designSurface1_MouseMove);
            this.designSurface1.DataChanged += new System.EventHandler(this.designSurface1_DataChanged);
            this.designSurface1.DragDrop += new System.Windows.Forms.DragEventHandler(this.designSurface1_DragDrop);
            this.designSurface1.FocusObjectChanged += new System.EventHandler(this.designSurface1_OnActiveChange);
            this.designSurface1.DragLeave += new System.EventHandler(this.designSurface1_DragLeave);
            this.designSurface1.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.designSurface1_GiveFeedback);
            this.designSurface1.DragEnter += new System.Windows.Forms.DragEventHandler(this.designSurface1_DragEnter);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miUndo,
            this.miRedo,
            this.miSelect,
            this.miCopy,
            this.miPaste,
            this.miCut,
            this.miDelete,
            this.barSubItem2,
            this.barSubItem3,
            this.barSubItem4,
            this.barSubItem5,
            this.miInsertToLibrary,
            this.miGroup,
            this.miUngroup,
            this.miAlignLeft,
            this.miAlignRight,
            this.miAlignHorizCenter,
            this.miSpaceEquallyHoriz,
            this.miAlignTop,
            this.miAlignBottom,
            this.miAlignVertCenter,
            this.miSpaceEquallyVert,
            this.miBringToFront,
            this.miMoveToUp,
            this.miMoveToDown,
            this.miSendToBack,
            this.miSameWidth,
            this.miSameHeight,
            this.miSameSize,
            this.miEdit});
            this.barManager1.MaxItemId = 32;
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miSelect),
            new DevExpress.XtraBars.LinkPersistInfo(this.miUndo, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miRedo),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCut),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.miInsertToLibrary, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miEdit)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu1_BeforePopup);
            // 
            // miSelect
            // 
            this.miSelect.Caption = "Select...";
            this.miSelect.Id = 3;
            this.miSelect.Name = "miSelect";
            // 
            // miUndo
            // 
            this.miUndo.Caption = "Undo";
            this.miUndo.Id = 0;
            this.miUndo.ImageIndex = 4;
            this.miUndo.Name = "miUndo";
            this.miUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miUndo_ItemClick);
            // 
            // miRedo
            // 
            this.miRedo.Caption = "Redo";
            this.miRedo.Id = 1;
            this.miRedo.ImageIndex = 5;
            this.miRedo.Name = "miRedo";
            this.miRedo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miRedo_ItemClick);
            // 
            // miCopy
            // 
            this.miCopy.Caption = "Copy";
            this.miCopy.Id = 4;
            this.miCopy.ImageIndex = 0;
            this.miCopy.Name = "miCopy";
            this.miCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCopy_ItemClick);
            // 
            // miPaste
            // 
            this.miPaste.Caption = "Paste";
            this.miPaste.Id = 5;
            this.miPaste.ImageIndex = 3;
            this.miPaste.Name = "miPaste";
            this.miPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miPaste_ItemClick);
            // 
            // miCut
            // 
            this.miCut.Caption = "Cut";
            this.miCut.Id = 6;
            this.miCut.ImageIndex = 1;
            this.miCut.Name = "miCut";
            this.miCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miCut_ItemClick);
            // 
            // miDelete
            // 
            this.miDelete.Caption = "Delete";
            this.miDelete.Id = 7;
            this.miDelete.ImageIndex = 2;
            this.miDelete.Name = "miDelete";
            this.miDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDelete_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Group";
            this.barSubItem2.Id = 8;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miUngroup)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // miGroup
            // 
            this.miGroup.Caption = "Group";
            this.miGroup.Id = 14;
            this.miGroup.ImageIndex = 6;
            this.miGroup.Name = "miGroup";
            this.miGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miGroup_ItemClick);
            // 
            // miUngroup
            // 
            this.miUngroup.Caption = "Ungroup";
            this.miUngroup.Id = 15;
            this.miUngroup.ImageIndex = 7;
            this.miUngroup.Name = "miUngroup";
            this.miUngroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miUngroup_ItemClick);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Layer";
            this.barSubItem3.Id = 9;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miBringToFront),
            new DevExpress.XtraBars.LinkPersistInfo(this.miMoveToUp),
            new DevExpress.XtraBars.LinkPersistInfo(this.miMoveToDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSendToBack)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // miBringToFront
            // 
            this.miBringToFront.Caption = "Bring To Front";
            this.miBringToFront.Id = 24;
            this.miBringToFront.ImageIndex = 10;
            this.miBringToFront.Name = "miBringToFront";
            this.miBringToFront.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miBringToFront_ItemClick);
            // 
            // miMoveToUp
            // 
            this.miMoveToUp.Caption = "Move To Up";
            this.miMoveToUp.Id = 25;
            this.miMoveToUp.ImageIndex = 11;
            this.miMoveToUp.Name = "miMoveToUp";
            this.miMoveToUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miMoveToUp_ItemClick);
            // 
            // miMoveToDown
            // 
            this.miMoveToDown.Caption = "Move To Down";
            this.miMoveToDown.Id = 26;
            this.miMoveToDown.ImageIndex = 9;
            this.miMoveToDown.Name = "miMoveToDown";
            this.miMoveToDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miMoveToDown_ItemClick);
            // 
            // miSendToBack
            // 
            this.miSendToBack.Caption = "Send To Back";
            this.miSendToBack.Id = 27;
            this.miSendToBack.ImageIndex = 8;
            this.miSendToBack.Name = "miSendToBack";
            this.miSendToBack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSendToBack_ItemClick);
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Align";
            this.barSubItem4.Id = 10;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignLeft),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignVertCenter),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSpaceEquallyHoriz),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignTop, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignBottom),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAlignHorizCenter),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSpaceEquallyVert)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // miAlignLeft
            // 
            this.miAlignLeft.Caption = "Align Left";
            this.miAlignLeft.Id = 16;
            this.miAlignLeft.ImageIndex = 13;
            this.miAlignLeft.Name = "miAlignLeft";
            this.miAlignLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAlignLeft_ItemClick);
            // 
            // miAlignRight
            // 
            this.miAlignRight.Caption = "Align Right";
            this.miAlignRight.Id = 17;
            this.miAlignRight.ImageIndex = 14;
            this.miAlignRight.Name = "miAlignRight";
            this.miAlignRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAlignRight_ItemClick);
            // 
            // miAlignVertCenter
            // 
            this.miAlignVertCenter.Caption = "Align Vert. Center";
            this.miAlignVertCenter.Id = 22;
            this.miAlignVertCenter.ImageIndex = 12;
            this.miAlignVertCenter.Name = "miAlignVertCenter";
            this.miAlignVertCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAlignVertCenter_ItemClick);
            // 
            // miSpaceEquallyHoriz
            // 
            this.miSpaceEquallyHoriz.Caption = "Space equally, Horiz.";
            this.miSpaceEquallyHoriz.Id = 19;
            this.miSpaceEquallyHoriz.ImageIndex = 15;
            this.miSpaceEquallyHoriz.Name = "miSpaceEquallyHoriz";
            this.miSpaceEquallyHoriz.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSpaceEquallyHoriz_ItemClick);
            // 
            // miAlignTop
            // 
            this.miAlignTop.Caption = "Align Top";
            this.miAlignTop.Id = 20;
            this.miAlignTop.ImageIndex = 21;
            this.miAlignTop.Name = "miAlignTop";
            this.miAlignTop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAlignTop_ItemClick);
            // 
            // miAlignBottom
            // 
            this.miAlignBottom.Caption = "Align Bottom";
            this.miAlignBottom.Id = 21;
            this.miAlignBottom.ImageIndex = 19;
            this.miAlignBottom.Name = "miAlignBottom";
            this.miAlignBottom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAlignBottom_ItemClick);
            // 
            // miAlignHorizCenter
            // 
            this.miAlignHorizCenter.Caption = "Aligh Horiz. Center";
            this.miAlignHorizCenter.Id = 18;
            this.miAlignHorizCenter.ImageIndex = 20;
            this.miAlignHorizCenter.Name = "miAlignHorizCenter";
            this.miAlignHorizCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miAlignHorizCenter_ItemClick);
            // 
            // miSpaceEquallyVert
            // 
            this.miSpaceEquallyVert.Caption = "Space equally, Vert.";
            this.miSpaceEquallyVert.Id = 23;
            this.miSpaceEquallyVert.ImageIndex = 22;
            this.miSpaceEquallyVert.Name = "miSpaceEquallyVert";
            this.miSpaceEquallyVert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSpaceEquallyVert_ItemClick);
            // 
            // barSubItem5
            // 
            this.barSubItem5.Caption = "Size";
            this.barSubItem5.Id = 11;
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miSameWidth),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSameHeight),
            new DevExpress.XtraBars.LinkPersistInfo(this.miSameSize)});
            this.barSubItem5.Name = "barSubItem5";
            // 
            // miSameWidth
            // 
            this.miSameWidth.Caption = "Same Width";
            this.miSameWidth.Id = 28;
            this.miSameWidth.ImageIndex = 18;
            this.miSameWidth.Name = "miSameWidth";
            this.miSameWidth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSameWidth_ItemClick);
            // 
            // miSameHeight
            // 
            this.miSameHeight.Caption = "Same Height";
            this.miSameHeight.Id = 29;
            this.miSameHeight.ImageIndex = 16;
            this.miSameHeight.Name = "miSameHeight";
            this.miSameHeight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSameHeight_ItemClick);
            // 
            // miSameSize
            // 
            this.miSameSize.Caption = "Same Size";
            this.miSameSize.Id = 30;
            this.miSameSize.ImageIndex = 17;
            this.miSameSize.Name = "miSameSize";
            this.miSameSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miSameSize_ItemClick);
            // 
            // miInsertToLibrary
            // 
            this.miInsertToLibrary.Caption = "Insert To Library";
            this.miInsertToLibrary.Id = 12;
            this.miInsertToLibrary.Name = "miInsertToLibrary";
            this.miInsertToLibrary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miInsertToLibrary_ItemClick);
            // 
            // miEdit
            // 
            this.miEdit.Caption = "Edit";
            this.miEdit.Id = 31;
            this.miEdit.Name = "miEdit";
            this.miEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(20, 20);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(593, 476);
            this.xtraTabControl1.TabIndex = 6;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.xtraTabControl1.Text = "xtraTabControl1";
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(584, 445);
            this.xtraTabPage1.Text = "精簡";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(584, 445);
            this.xtraTabPage2.Text = "完整";
            // 
            // DesignSurfaceForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(593, 476);
            this.Controls.Add(this.designSurface1);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DesignSurfaceForm";
            this.ShowInTaskbar = false;
            this.Text = "DesignPatternForm";
            this.Deactivate += new System.EventHandler(this.DesignSurfaceForm_Deactivate);
            this.Load += new System.EventHandler(this.DesignSurfaceForm_Load);
            this.Activated += new System.EventHandler(this.DesignSurfaceForm_Activated);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(DesignSurfaceForm_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Rebuilds the Select submenu from the components under the last mouse position seen by
        /// MouseMove, in surface client coordinates.
        /// </summary>
        private void popupMenu1_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BaseComponent[] list = designSurface1.EnumerateAt(_mousePos.X,_mousePos.Y);
            // Removing an item from the bar manager also removes its link, which shrinks
            // ItemLinks. That is why the loop re-reads index 0 until the list is empty.
            while (miSelect.ItemLinks.Count>0)
            {
                barManager1.Items.Remove(miSelect.ItemLinks[0].Item);
            }

            // A null result hides the Select submenu. A non-null result, even an empty one, shows
            // it.
            if (list!=null)
            {
                foreach (BaseComponent item in list)
                {
                    // The component is stored in Tag so that m_ItemClick can focus it.
                    DevExpress.XtraBars.BarButtonItem buttonItem = new DevExpress.XtraBars.BarButtonItem(barManager1,item.Name,-1);
                    buttonItem.Tag = item;
                    buttonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_ItemClick);
                    miSelect.ItemLinks.Add(buttonItem);
                }
                miSelect.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                miSelect.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            miEdit.Enabled = designSurface1.CanEdit();

            // Every mapped action refreshes its state so the menu reflects the current selection
            // and clipboard.
            foreach (string strActId in _actionTable.Values)
            {
                _actionService[strActId].UpdateState();
            }
        }

        #region 繪製頁面
        public Vallera.DalmeRio.Project.IProject Project
        {
            get
            {
                return _project;
            }
        }

        public Vallera.DalmeRio.Design.IDesignSurface DesignSurface
        {
            get
            {
                return designSurface1;
            }
        }

        public BaseComponent[] SelectedComponent
        {
            get
            {
                return designSurface1.SelectedComponent;
            }
        }

		/// <summary>
		/// Does nothing while no frame is shown or after the project has been released in Dispose.
		/// </summary>
		private void ResetScreenColor()
		{
			if(designSurface1.Frame == null)
			{
				return;
			}
			if(_project == null)
			{
				return;
			}
            designSurface1.Frame.ColorType = _project.HmiDevice.ColorType;
		}
		public void SetFrame(Vallera.DalmeRio.Component.BaseScreen frame)
		{
            designSurface1.Frame = frame;
		}

        public void SetZoom(float zoom)
        {
            designSurface1.ZoomValue = zoom;
        }
        #endregion
        #region
        /// <summary>
        /// When nothing is focused, the property pad shows the frame and the selection-dependent
        /// actions are disabled. Otherwise it shows the focused component.
        /// </summary>
        private void designSurface1_OnActiveChange(object sender, System.EventArgs e)
		{
			// The pad's new page takes the place of the old one, whose control had been the pad's
			// active one: Mono then gives the pad the focus, so the surface takes its keys back.
			bool keys = designSurface1.Focused;
			Vallera.DalmeRio.Service.ActionService actionService = (Vallera.DalmeRio.Service.ActionService)Vallera.DalmeRio.Service.ServiceManager.GetService("ActionService");

			Vallera.DalmeRio.Component.IAttributeView iav = null;
			Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			Vallera.DalmeRio.UI.IPropertyPad pp = (Vallera.DalmeRio.UI.IPropertyPad)ws.PadViewManager.FindViewByID("PropertyPad");
			if (designSurface1.FocusObject == null)
			{
				SetActionState(false);
				iav = this.designSurface1.Frame.GetPropertyPanel();
				iav.DataSource(this.Project,this.designSurface1.Frame,this.designSurface1);
				pp.ShowPad(iav.ControlHandle);
			}
			else
			{
				SetActionState(true);
                iav = this.designSurface1.FocusObject.GetPropertyPanel();
                iav.DataSource(this.Project, this.designSurface1.FocusObject, this.designSurface1);
				pp.ShowPad(iav.ControlHandle);
			}
			actionService["ActLocked"].UpdateState();
			if (keys)
				designSurface1.Focus();
		}

		/// <summary>
		/// When c is already selected, the multi-selection is kept and only the focus moves. When c
		/// is null, the selection is kept and the focus is cleared.
		/// </summary>
		public void SetActiveComponent(Vallera.DalmeRio.Component.BaseComponent c)
		{
            if (!designSurface1.Selections.Contains(c) && c!=null)
			{
				designSurface1.ClearSelection();
                designSurface1.Selections.Add(new BaseComponent[] { c });
			}
			designSurface1.FocusObject = c;
            designSurface1.RedrawContent(false);
		}


		private void _project_Closed(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Paste does not follow enable. It depends only on whether the surface has something to
		/// paste.
		/// </summary>
		private void SetActionState(bool enable)
		{
			_actionService["ActGroup"].Enabled = enable;
			_actionService["ActUngroup"].Enabled = enable;
			_actionService["ActCopy"].Enabled = enable;		
			_actionService["ActPaste"].Enabled = designSurface1.IsPaste();
			_actionService["ActLocked"].Enabled = enable;
			_actionService["ActDelete"].Enabled = enable;
			_actionService["ActCut"].Enabled = enable;

			_actionService["ActMoveToFront"].Enabled = enable;
			_actionService["ActMoveToUp"].Enabled = enable;		
			_actionService["ActMoveToDown"].Enabled = enable;
			_actionService["ActMoveToBack"].Enabled = enable;
		}
		/// <summary>
		/// Delete Screen is enabled only while this window is active. Deactivate turns it off
		/// again.
		/// </summary>
		private void DesignSurfaceForm_Activated(object sender, System.EventArgs e)
		{
			Vallera.DalmeRio.Service.ActionService actionService = (Vallera.DalmeRio.Service.ActionService)Vallera.DalmeRio.Service.ServiceManager.GetService("ActionService");
			Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			Vallera.DalmeRio.UI.IPropertyPad pp = (Vallera.DalmeRio.UI.IPropertyPad)ws.PadViewManager.FindViewByID("PropertyPad");
			Vallera.DalmeRio.Component.IAttributeView iav = null;
			if(this.designSurface1.FocusObject == null)
			{
				SetActionState(false);
                actionService["ActPaste"].Enabled = designSurface1.IsPaste();

				iav = this.designSurface1.Frame.GetPropertyPanel();
				iav.DataSource(this.Project,this.designSurface1.Frame,this.designSurface1);
				pp.ShowPad(iav.ControlHandle);
			}
			else
			{
				SetActionState(true);
				iav = this.designSurface1.FocusObject.GetPropertyPanel();
				iav.DataSource(this.Project,this.designSurface1.FocusObject,this.designSurface1);
				pp.ShowPad(iav.ControlHandle);
			}
			actionService["ActDeleteScreen"].Enabled = true;
		}
		private void DesignSurfaceForm_Deactivate(object sender, System.EventArgs e)
		{
            Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
            Vallera.DalmeRio.UI.IPropertyPad pp = (Vallera.DalmeRio.UI.IPropertyPad)ws.PadViewManager.FindViewByID("PropertyPad");
            Vallera.DalmeRio.Service.ActionService actionService = (Vallera.DalmeRio.Service.ActionService)Vallera.DalmeRio.Service.ServiceManager.GetService("ActionService");
			SetActionState(false);
            actionService["ActDeleteScreen"].Enabled = false;
			// Clears the property pad so that it never shows data from an inactive window.
			pp.ShowPad(null);
		}


		public bool Ungroup()
		{
			return designSurface1.Ungroup();
		}
		public bool Group()
		{
			return designSurface1.Group();
		}
		public bool IsPaste()
		{
			return designSurface1.IsPaste();
		}
		/// <summary>
		/// Paste is re-enabled immediately, so it becomes available without waiting for a focus
		/// change.
		/// </summary>
		public bool Copy()
		{
			designSurface1.Command_Copy();
			Vallera.DalmeRio.Service.ActionService actionService = (Vallera.DalmeRio.Service.ActionService)Vallera.DalmeRio.Service.ServiceManager.GetService("ActionService");
			actionService["ActPaste"].Enabled = designSurface1.IsPaste();
			return true;
		}

		public bool IsCopy()
		{
			return designSurface1.IsCopy();
		}
		/// <summary>
		/// Returns false and deletes nothing when no component has focus.
		/// </summary>
		public bool Delete()
		{
			if (designSurface1.FocusObject == null)
				return false;
			designSurface1.Command_Delete();
			return true;
		}
		public bool IsDelete()
		{
			return designSurface1.IsCopy();
		}
		public bool Paste()
		{
			designSurface1.Command_Paste();
			return true;
		}

		public bool IsCut()
		{
			return designSurface1.IsCopy();
		}
		public bool Cut()
		{
			designSurface1.Command_Cut();
			return true;
		}



		public void MoveToFront()
		{
			designSurface1.MoveToFront();
		}
		public void MoveToUp()
		{
			designSurface1.MoveToUp();
		}
		public void MoveToBack()
		{
			designSurface1.MoveToBack();
		}
		public void MoveToDown()
		{
			designSurface1.MoveToDown();
		}

		public void HorizontalLeanRight()
		{
			designSurface1.HorizontalLeanRight();
		}
		public void VerticalLeanTop()
		{
			designSurface1.VerticalLeanTop();
		}
		public void SameSize()
		{
			designSurface1.SameSize();
		}
		public void SameWidth()
		{
			designSurface1.SameWidth();
		}

		public void SameHeight()
		{
			designSurface1.SameHeight();
		}
		public void HorizontalLeanCenter()
		{
			designSurface1.HorizontalLeanCenter();
		}
		public void VerticalLeanCenter()
		{
			designSurface1.VerticalLeanCenter();
		}
		public void VerticalLeanBottom()
		{
			designSurface1.VerticalLeanBottom();
		}
		public void HorizontalLeanLeft()
		{
			designSurface1.HorizontalLeanLeft();
		}
		public void HorizontalAverage()
		{
			designSurface1.HorizontalAverage();
		}
		public void VerticalAverage()
		{
			designSurface1.VerticalAverage();
		}

		#endregion
		#region events
		/// <summary>
		/// Rebuilds the design pattern from the device size and rotation in the first tab. The
		/// second tab uses the project's stored pattern.
		/// </summary>
		private void _project_HmiChanged(object sender, System.EventArgs e)
		{
			Vallera.DalmeRio.Project.F7Project f7Project = _project as Vallera.DalmeRio.Project.F7Project;
			ResetScreenColor();
            if(xtraTabControl1.SelectedTabPage == xtraTabPage1)
            {
                //刷新design
                HmiDevice hmi = f7Project.HmiDevice;

                DefaultDesignPattern pattern = new DefaultDesignPattern(new Rectangle(0, 0, hmi.Width, hmi.Height));
                pattern.Rotation(f7Project.Settings.RotationAngle);
                designSurface1.DesignPattern = pattern;
            }
            else
            {
                //刷新design
                designSurface1.DesignPattern = f7Project.DesignPattern;
            }
            designSurface1.RedrawContent(true);
        }
		private void _project_LanguageChanged(object sender, System.EventArgs e)
		{
            designSurface1.Frame.Refresh();
            designSurface1.RedrawContent(true);
		}

		private void designSurface1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_mousePos = new Point(e.X,e.Y);
		}

        /// <summary>
        /// The title format is "PageCode : Name", for example "3 : Main". It is updated only when
        /// the renamed component is the shown frame.
        /// </summary>
        private void DesignerHost_NameChanged(object sender, BaseComponent component)
        {
            if (component == designSurface1.Frame)
            {
                this.Text = designSurface1.Frame.PageCode.ToString() + " : " + component.Name;
            }
        }
        private void designSurface1_DoubleClick(object sender, System.EventArgs e)
        {
            Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
            Vallera.DalmeRio.UI.IPropertyPad pp = (Vallera.DalmeRio.UI.IPropertyPad)ws.PadViewManager.FindViewByID("PropertyPad");
            ws.PadViewManager.ShowPadView("PropertyPad"); 
        }

        public void RedrawAllContent()
        {
            Vallera.DalmeRio.Service.ResourceService resourceService = (Vallera.DalmeRio.Service.ResourceService)Vallera.DalmeRio.Service.ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager rm = resourceService.CreateResourceManager("Menu.DesignSurfaceMenu");
            miSelect.Caption = rm.GetString("Select");
            barSubItem2.Caption = rm.GetString("Group");
            barSubItem3.Caption = rm.GetString("Layer");
            barSubItem4.Caption = rm.GetString("Align");
            barSubItem5.Caption = rm.GetString("Size");
            miEdit.Caption = rm.GetString("Edit");

            xtraTabPage1.Text = rm.GetString("xtraTabPage1.Text");
            xtraTabPage2.Text = rm.GetString("xtraTabPage2.Text");
            rm.ReleaseAllResources();
        }

        /// <summary>
        /// Only the first component's screen is checked, so a batch is assumed to belong to one
        /// screen. An empty list is ignored.
        /// </summary>
        private void DesignerHost_Added(object sender, BaseComponent[] list)
        {
            if (list.Length == 0)
                return;
            if (designSurface1.Frame == list[0].GetScreen())
            {
                designSurface1.RedrawContent(true);
            }
        }

        /// <summary>
        /// The selection and focus are cleared before the components are removed, so neither refers
        /// to a removed component.
        /// </summary>
        private void DesignerHost_Removing(object sender, BaseComponent[] list)
        {
            if (list.Length == 0)
                return;
            if (designSurface1.Frame == list[0].GetScreen())
            {
                designSurface1.ClearSelection();
                designSurface1.FocusObject = null;
                designSurface1.RedrawContent(true);
            }
        }
        /// <summary>
        /// Closes this window only when its own screen is removed. The property pad is cleared
        /// first so that it does not show the removed screen.
        /// </summary>
        private void _project_RemoveScreenEvent(object sender, Vallera.DalmeRio.Component.BaseScreen screen)
        {
            if (screen == designSurface1.Frame)
            {
                Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
                Vallera.DalmeRio.UI.IPropertyPad pp = (Vallera.DalmeRio.UI.IPropertyPad)ws.PadViewManager.FindViewByID("PropertyPad");
                pp.ShowPad(null);
                this.Close();
            }
        }
        private void designSurface1_ComponentMoved(object sender, ref bool CancelMove)
        {
            SetActionState(true);
        }

        private void designSurface1_ComponentMoving(object sender, ref bool CancelMove)
        {
            SetActionState(false);
        }
        private void designSurface1_ComponentSizeChanged(object sender, System.EventArgs e)
        {
            SetActionState(true);
        }

        private void designSurface1_ComponentSizeChanging(object sender, ref bool CancelChange)
        {
            SetActionState(false);
        }
		/// <summary>
		/// The width and height settings arrive separately. Each one replaces one axis and keeps
		/// the other. Unknown keys are ignored.
		/// </summary>
		private void ps_PropertyChanged(object sender, string key, object value)
		{
			switch(key)
			{
				case "DesignSurface_GridSize_Width":
					designSurface1.GridSize = new Size((int)value,designSurface1.GridSize.Height);
					break;
				case "DesignSurface_GridSize_Height":
					designSurface1.GridSize = new Size(designSurface1.GridSize.Width,(int)value);
					break;
				case "DesignSurface_SnapToGrid":
					designSurface1.SnapToGrid = Convert.ToBoolean(value);
					break;
				case "DesignSurface_DisplayGrid":
					designSurface1.DisplyGrid = Convert.ToBoolean(value);
					break;
				case "DesignSurface_DisplayHint":
					designSurface1.DisplyHint = Convert.ToBoolean(value);
					break;
			}
		}
		/// <summary>
		/// While _canUndoRedo is false, both undo and redo report that they are unavailable,
		/// whatever the history holds.
		/// </summary>
		public bool CanUndo()
		{
			if (!_canUndoRedo)
				return false;
			return this.designSurface1.CanUndo();
		}
		public void Undo()
		{
			designSurface1.Undo();
		}
		public bool CanRedo()
		{
			if (!_canUndoRedo)
				return false;
			return this.designSurface1.CanRedo();
		}
		public void Redo()
		{
			designSurface1.Redo();
		}

		/// <summary>
		/// Any edit marks the current project unsaved. Nothing happens when no project is current.
		/// </summary>
		private void designSurface1_DataChanged(object sender, EventArgs e)
		{
			Vallera.DalmeRio.Service.ProjectService projService = (Vallera.DalmeRio.Service.ProjectService)Vallera.DalmeRio.Service.ServiceManager.GetService("ProjectService");
			if(projService.CurrentProject!=null)
			{
				projService.CurrentProject.ProjectSaved = false;
			}
		}

		/// <summary>
		/// Clearing the toolbox selection returns the surface to its default tool. Otherwise the
		/// selected item builds a new tool.
		/// </summary>
		private void service_SelectedComponentChanged(object sender, EventArgs e)
		{
			Vallera.DalmeRio.Service.ToolBoxServiceEx toolBoxService = (Vallera.DalmeRio.Service.ToolBoxServiceEx)Vallera.DalmeRio.Service.ServiceManager.GetService("ToolBoxService");
			if( toolBoxService.SelectedItem == null )
			{
				designSurface1.ResetTool();
				return;
			}
			designSurface1.Tool = toolBoxService.SelectedItem.CreateTool();
		}

		/// <summary>
		/// Drops a library part onto the shown screen. Only Part data is accepted; anything else
		/// returns before a component is created. The new components are added to the designer host
		/// before they are positioned, and the undo command is recorded only after they are placed,
		/// so an undo removes them from where they were dropped.
		/// </summary>
		private void designSurface1_DragDrop(object sender, DragEventArgs e)
		{
			if( !e.Data.GetDataPresent(typeof(Part)) )
				return;

			Part part = (Part)e.Data.GetData(typeof(Part));

			BaseComponent[] partComponents = part.CreatePart(this.Project.Screens);

			this.Project.DesignerHost.Add((BaseComponent)designSurface1.Frame,partComponents);

			// calc component loc
			Point mouseLoc = designSurface1.PointToScreen(new Point(0,0));
			// e.X and e.Y are screen coordinates. Subtracting the surface's screen origin turns
			// them into surface client coordinates. For example, an origin at (100, 200) and a
			// drop at (350, 260) give (250, 60), which ScreenToDocument then maps into
			// screen-document units.
			mouseLoc.X = e.X - mouseLoc.X;
			mouseLoc.Y = e.Y - mouseLoc.Y;
			mouseLoc = designSurface1.ScreenToDocument(mouseLoc.X,mouseLoc.Y);
			foreach (BaseComponent c in  partComponents)
			{
				// Each component keeps its own Left/Top as an offset from the drop point, so a
				// multi-component part keeps its internal layout.
				c.Transform(new Point(mouseLoc.X+c.Left,mouseLoc.Y+c.Top),new Size(c.Width,c.Height));

				// adjust component location
				if(c.Right >= designSurface1.Frame.Width)
				{
					c.Left = designSurface1.Frame.Width - c.Width;
				}
				if(c.Bottom >= designSurface1.Frame.Height)
				{
					c.Top = designSurface1.Frame.Height - c.Height;
				}
				// State, vector location and vector size are set after the final clamped position,
				// so they match where the component actually lands.
				c.SetState(designSurface1.StateIndex);
				c.CalculateVectorLocation();
				c.CalculateVectorSize();
			}


			// release the cached Part
			_part = null;

			{
				// The command is added to CommandHistory, which raises InsertEvent and so
				// refreshes the Undo/Redo enabled state.
				Vallera.DalmeRio.Command.Cmd_NewComponent cmd = new Vallera.DalmeRio.Command.Cmd_NewComponent(partComponents,(BaseComponent)designSurface1.Frame,this.Project.DesignerHost);
				designSurface1.CommandHistory.Add(cmd);
				// This marks the project unsaved through designSurface1_DataChanged before the
				// frame is redrawn.
				designSurface1.OnDataChanged();
				designSurface1.Frame.Refresh();
				designSurface1.RedrawContent(true);
			}
		}

		private void designSurface1_DragOver(object sender, DragEventArgs e)
		{
			// Uses the same screen-to-document conversion as the drop. Copy is allowed only while
			// the pointer is inside the frame, on the half-open range 0 <= x < Width and 0 <= y <
			// Height.
			if( e.Data.GetDataPresent(typeof(Part)) )
			{
				// check location
				Point mouseLoc = designSurface1.PointToScreen(new Point(0,0));
				mouseLoc.X = e.X - mouseLoc.X;
				mouseLoc.Y = e.Y - mouseLoc.Y;
				mouseLoc = designSurface1.ScreenToDocument(mouseLoc.X,mouseLoc.Y);
				
				if(mouseLoc.X < 0 || mouseLoc.X >= designSurface1.Frame.Width || mouseLoc.Y < 0 || mouseLoc.Y >= designSurface1.Frame.Height)
				{
					e.Effect = DragDropEffects.None;
				}
				else
				{
					e.Effect = DragDropEffects.Copy;
				}
				designSurface1.Invalidate();
			}
			else
				e.Effect = DragDropEffects.None;
		}

		private void designSurface1_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			// While a copy is allowed, the default cursors are turned off, so the surface supplies
			// its own drag cursor.
			if (e.Effect == DragDropEffects.Copy)
			{
				e.UseDefaultCursors = false;
			}
			else
				e.UseDefaultCursors = true;
		}

		private void designSurface1_DragEnter(object sender, DragEventArgs e)
		{
			if( e.Data.GetDataPresent(typeof(Part)) )
			{
				e.Effect = DragDropEffects.Copy;
				// The dragged part is kept for the duration of the drag. It is cleared on leave
				// and on drop.
				_part = (Part)e.Data.GetData(typeof(Part));
				designSurface1.Invalidate();
			}
		}

		private void designSurface1_DragLeave(object sender, System.EventArgs e)
		{
			_part = null;
			designSurface1.Invalidate();
		}


		/// <summary>
		/// When the surface resets its tool, the toolbox selection is cleared to match. That raises
		/// SelectedChanged back into service_SelectedComponentChanged.
		/// </summary>
		private void designSurface1_ResetToolState(object sender, System.EventArgs e)
		{
			Vallera.DalmeRio.Service.ToolBoxServiceEx toolBoxService = (Vallera.DalmeRio.Service.ToolBoxServiceEx)Vallera.DalmeRio.Service.ServiceManager.GetService("ToolBoxService");
			toolBoxService.SelectedItem = null;
		}

        /// <summary>
        /// A null frame is ignored. Otherwise the colour type and window title follow the new
        /// frame.
        /// </summary>
        private void designSurface1_FrameChanged(object sender, EventArgs e)
        {
            Vallera.DalmeRio.Component.BaseComponent frame = designSurface1.Frame;
 
            if (frame == null)
            {
                return;
            }

            frame.ColorType = _project.HmiDevice.ColorType;
            this.Text = designSurface1.Frame.PageCode.ToString() + " : " + frame.Name;
            ResetScreenColor();
        }

        private void CommandHistory_InsertEvent(object sender, EventArgs e)
        {
            _actionService["ActUndo"].Enabled = CanUndo();
            _actionService["ActRedo"].Enabled = CanRedo();
        }

        private void _project_PageCodeChanged(object sender, int oldCode, int newCode)
        {
            this.Text = designSurface1.Frame.PageCode.ToString() + " : " + designSurface1.Frame.Name;
        }

        /// <summary>
        /// Maps each menu item to a shared action name and links the item to that action, so the
        /// action controls the item's enabled state. Hashtable.Add throws if an item is added
        /// twice.
        /// </summary>
        private void MenuItemInitial()
        {
             _actionTable.Add(miUndo,"ActUndo");
             _actionTable.Add(miRedo,"ActRedo");
             _actionTable.Add(miCopy,"ActCopy");
             _actionTable.Add(miPaste,"ActPaste");
             _actionTable.Add(miCut,"ActCut");
             _actionTable.Add(miDelete,"ActDelete");
             _actionTable.Add(miGroup,"ActGroup");
             _actionTable.Add(miUngroup,"ActUngroup");
             _actionTable.Add(miBringToFront,"ActMoveToFront");
             _actionTable.Add(miMoveToUp,"ActMoveToUp");
             _actionTable.Add(miMoveToDown,"ActMoveToDown");
             _actionTable.Add(miSendToBack,"ActMoveToBack");
             _actionTable.Add(miAlignLeft,"ActHLeanLeft");
             _actionTable.Add(miAlignRight,"ActHLeanRight");
             _actionTable.Add(miAlignHorizCenter,"ActHLeanCenter");
             _actionTable.Add(miSpaceEquallyHoriz, "ActHorizontalAverage");
             _actionTable.Add(miAlignTop, "ActVLeanTop");
             _actionTable.Add(miAlignBottom, "ActVLeanBottom");
             _actionTable.Add(miAlignVertCenter, "ActVLeanCenter");
             _actionTable.Add(miSpaceEquallyVert, "ActVerticalAverage");
             _actionTable.Add(miSameWidth, "ActSameWidth");
             _actionTable.Add(miSameHeight, "ActSameHeight");
             _actionTable.Add(miSameSize, "ActSameSize");
             _actionTable.Add(miInsertToLibrary,"ActAddToLibrary");

             foreach (DevExpress.XtraBars.BarButtonItem item in _actionTable.Keys)
             {
				string actionName = (string)_actionTable[item];

				_actionService[actionName].AddLink(new Vallera.DalmeRio.Command.XtraButtonItemLink(item));
			}

        }

        /// <summary>
        /// Runs whichever action is mapped to the clicked item in _actionTable.
        /// </summary>
        private void MenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
			string actionName = (string)_actionTable[sender];

            _actionService[actionName].Run(null);
        }

        private void miUndo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActUndo"].Run(null);
        }

        private void miRedo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActRedo"].Run(null);
        }

        private void miCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActCopy"].Run(null);
        }

        private void miPaste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActPaste"].Run(null);
        }

        private void miCut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActCut"].Run(null);
        }

        private void miDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActDelete"].Run(null);
        }

        private void miGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActGroup"].Run(null);
        }

        private void miUngroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActUngroup"].Run(null);
        }

        private void miBringToFront_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActMoveToFront"].Run(null);
        }

        private void miMoveToUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActMoveToUp"].Run(null);
        }

        private void miMoveToDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActMoveToDown"].Run(null);
        }

        private void miSendToBack_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActMoveToBack"].Run(null);
        }

        private void miAlignLeft_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActHLeanLeft"].Run(null);
        }

        private void miAlignRight_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActHLeanRight"].Run(null);
        }

        private void miAlignHorizCenter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActHLeanCenter"].Run(null);
        }

        private void miSpaceEquallyHoriz_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActHorizontalAverage"].Run(null);
        }

        private void miAlignTop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActVLeanTop"].Run(null);
        }

        private void miAlignBottom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActVLeanBottom"].Run(null);
        }

        private void miAlignVertCenter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActVLeanCenter"].Run(null);
        }

        private void miSpaceEquallyVert_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActVerticalAverage"].Run(null);
        }

        private void miSameWidth_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActSameWidth"].Run(null);
        }

        private void miSameHeight_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActSameHeight"].Run(null);
        }

        private void miSameSize_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActSameSize"].Run(null);
        }

        private void miInsertToLibrary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _actionService["ActAddToLibrary"].Run(null);
        }

        /// <summary>
        /// This has the same body as the CancelEventArgs overload above. The designer wires
        /// BeforePopup to that overload.
        /// </summary>
        private void popupMenu1_BeforePopup(object sender, EventArgs e)
        {
            BaseComponent[] list = designSurface1.EnumerateAt(_mousePos.X, _mousePos.Y);
            while (miSelect.ItemLinks.Count > 0)
            {
                barManager1.Items.Remove(miSelect.ItemLinks[0].Item);
            }

            if (list != null)
            {
                foreach (BaseComponent item in list)
                {
                    DevExpress.XtraBars.BarButtonItem buttonItem = new DevExpress.XtraBars.BarButtonItem(barManager1, item.Name, -1);
                    buttonItem.Tag = item;
                    buttonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.m_ItemClick);
                    miSelect.ItemLinks.Add(buttonItem);
                }
                miSelect.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                miSelect.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            miEdit.Enabled = designSurface1.CanEdit();

            foreach (string strActId in _actionTable.Values)
            {
                _actionService[strActId].UpdateState();
            }
        }

        private void m_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraBars.BarButtonItem bbItem = (DevExpress.XtraBars.BarButtonItem)e.Item;

            SetActiveComponent((Vallera.DalmeRio.Component.BaseComponent)bbItem.Tag);
        }

        /// <summary>
        /// Menu captions and tab texts are reloaded from resources on every layout pass.
        /// </summary>
        private void DesignSurfaceForm_Layout(object sender, LayoutEventArgs e)
        {
            RedrawAllContent();
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            designSurface1.StartEdit();
        }

        private void DesignSurfaceForm_Load(object sender, EventArgs e)
        {
            UpdateUiLanguage(); 
            
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            AssignDesignPattern();
        }

        /// <summary>
        /// Does nothing unless the project is an F7Project. The first tab uses a device-sized
        /// pattern rotated by the project angle. The second tab uses the project's stored pattern.
        /// </summary>
        private void AssignDesignPattern()
        {           
            Vallera.DalmeRio.Project.F7Project f7Project = _project as Vallera.DalmeRio.Project.F7Project;
            if (f7Project == null)
                return;

            if (xtraTabControl1.SelectedTabPage == xtraTabPage1)
            {
                //刷新design
                HmiDevice hmi = f7Project.HmiDevice;

                designSurface1.DesignPattern = new DefaultDesignPattern(new Rectangle(0, 0, hmi.Width, hmi.Height));
                designSurface1.DesignPattern.Rotation(f7Project.Settings.RotationAngle);
                designSurface1.Refresh();
            }
            else
            {
                //刷新design
                designSurface1.DesignPattern = f7Project.DesignPattern;
                designSurface1.Refresh();
            }
        }

        private void WorkbenchService_LanguageChanged(object sender, EventArgs e)
        {
            UpdateUiLanguage();
        }
        /// <summary>
        /// Sets the tab captions from CommonText. RedrawAllContent also sets these captions from
        /// the menu resources, and whichever runs last wins.
        /// </summary>
        private void UpdateUiLanguage()
        {
            ResourceManager manager = Vallera.DalmeRio.Service.ServiceManager.ResourceService.GetResourceManager("CommonText");
            xtraTabPage1.Text = manager.GetString("Simple"); 
            xtraTabPage2.Text = manager.GetString("Complete"); 

        }
        private void designSurface1_ZoomChanged(object sender, System.EventArgs e)
        {
            InternalEvents.RaiseZoomChanged(this, e);
        }
        #endregion
    }
}
