/*
 * A docked pad for part libraries: a combo box picks a library, each of its catalogs becomes a
 * tab, and the selected catalog's parts are listed with thumbnails that can be dragged out or
 * inserted into the active design window. Libraries are reached through the LibraryService, and
 * the view subscribes to its library, catalog and part change events. Commands such as new
 * catalog, delete catalog or delete part only change the library, and the tabs and list are
 * updated in those event handlers. Changes cascade: selecting a library rebuilds the tabs,
 * changing the tab rebuilds the list and its image list, and zooming rebuilds only the thumbnails.
 * RedrawAllContent must run before the catalog dialogs, because it fills the localized texts they
 * read from _resText.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Serves as the library pad: RaiseLanguageChanged and ID belong to IPadView, and
	/// RedrawAllContent belongs to IRedrawAllContent.
	/// </summary>
	public class PartLibraryView : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent, IPadView
	{
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraBars.BarButtonItem miNew;
		private DevExpress.XtraBars.BarButtonItem miRename;
		private DevExpress.XtraBars.BarButtonItem miDelete;
		private DevExpress.XtraBars.PopupMenu popupMenu2;
		private System.ComponentModel.IContainer components;
		public Part SelectedPart;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ImageList imageList1;
		private DevExpress.Utils.ImageCollection imageCollection1;
		/// <summary>
		/// Resolved once in the constructor; it stays null when no LibraryService is registered,
		/// and then no change events reach this view.
		/// </summary>
		private LibraryService _manager;

		private DevExpress.XtraBars.BarButtonItem miInsertPart;
		private DevExpress.XtraBars.BarButtonItem miRenamePart;
		private DevExpress.XtraBars.BarButtonItem miDeletePart;
		private DevExpress.XtraBars.BarButtonItem miNewLibrary;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private DevExpress.XtraBars.BarButtonItem miOpenLibrary;
		private DevExpress.XtraBars.BarButtonItem miRemoveLibrary;
		private DevExpress.XtraBars.BarStaticItem barStaticItem1;
		private DevExpress.XtraBars.BarEditItem barEditItem1;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;

		/// <summary>
		/// Localized texts filled by RedrawAllContent: 0 is the message box caption, 1 is the
		/// delete-catalog confirmation format taking the catalog name as {0}, 3 and 4 are the input
		/// dialog caption and text. Entries stay null until RedrawAllContent runs.
		/// </summary>
		private string[] _resText = new string[5];

		private DevExpress.XtraBars.BarEditItem barEditItem3;
		private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup2;
		/// <summary>
		/// Thumbnail scale step used by the zoom buttons, kept between 1 and 4; the thumbnail edge
		/// is _zoom * 32 pixels.
		/// </summary>
		private int _zoom = 1;
		private DevExpress.XtraBars.PopupMenu popupMenu3;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBar1;


		public PartLibraryView()
		{
			InitializeComponent();
			// The combo's second editor button opens the library menu; see
			// repositoryItemComboBox1_ButtonPressed.
			repositoryItemComboBox1.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(repositoryItemComboBox1_ButtonPressed);
			_manager = ServiceManager.GetService("LibraryService") as LibraryService;
			if (_manager != null)
			{
				_manager.LibraryChanged += new LibraryService.LibraryChangedHandler(_manager_LibraryChanged);
				_manager.CatalogChanged += new LibraryService.LibraryChangedHandler(_manager_CatalogChanged);
				_manager.PartChanged += new LibraryService.LibraryChangedHandler(_manager_PartChanged);
				// Combo items are the PartLibrary objects themselves, so EditValue is the selected
				// library and handlers cast it back with "as".
				repositoryItemComboBox1.Items.AddRange(_manager.Get_Library());
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Unsubscribing matters because the service's events hold references to this control
			// and would keep calling it after disposal.
			if (disposing)
			{
				if( _manager != null )
				{
					_manager.LibraryChanged -= new LibraryService.LibraryChangedHandler(_manager_LibraryChanged);
					_manager.CatalogChanged -= new LibraryService.LibraryChangedHandler(_manager_CatalogChanged);
					_manager.PartChanged -= new LibraryService.LibraryChangedHandler(_manager_PartChanged);
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PartLibraryView));
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
			this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			this.miOpenLibrary = new DevExpress.XtraBars.BarButtonItem();
			this.miNewLibrary = new DevExpress.XtraBars.BarButtonItem();
			this.miNew = new DevExpress.XtraBars.BarButtonItem();
			this.miRename = new DevExpress.XtraBars.BarButtonItem();
			this.miDelete = new DevExpress.XtraBars.BarButtonItem();
			this.miInsertPart = new DevExpress.XtraBars.BarButtonItem();
			this.miRenamePart = new DevExpress.XtraBars.BarButtonItem();
			this.miDeletePart = new DevExpress.XtraBars.BarButtonItem();
			this.miRemoveLibrary = new DevExpress.XtraBars.BarButtonItem();
			this.barEditItem3 = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemRadioGroup2 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
			this.listView1 = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.popupMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.popupMenu3 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu3)).BeginInit();
			this.SuspendLayout();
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
																				  this.miOpenLibrary,
																				  this.miNewLibrary,
																				  this.miNew,
																				  this.miRename,
																				  this.miDelete,
																				  this.miInsertPart,
																				  this.miRenamePart,
																				  this.miDeletePart,
																				  this.miRemoveLibrary,
																				  this.barStaticItem1,
																				  this.barEditItem1,
																				  this.barEditItem3,
																				  this.barButtonItem1,
																				  this.barButtonItem2});
			this.barManager1.MaxItemId = 29;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																												 this.repositoryItemComboBox1,
																												 this.repositoryItemRadioGroup2,
																												 this.repositoryItemTrackBar1});
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 2";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem1),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Custom 2";
			// 
			// barStaticItem1
			// 
			this.barStaticItem1.Caption = "Library";
			this.barStaticItem1.Id = 16;
			this.barStaticItem1.Name = "barStaticItem1";
			this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// barEditItem1
			// 
			this.barEditItem1.Edit = this.repositoryItemComboBox1;
			this.barEditItem1.Id = 17;
			this.barEditItem1.Name = "barEditItem1";
			this.barEditItem1.Width = 150;
			this.barEditItem1.EditValueChanged += new System.EventHandler(this.barEditItem1_EditValueChanged);
			// 
			// repositoryItemComboBox1
			// 
			this.repositoryItemComboBox1.AutoHeight = false;
			this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
																												 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemTrackBar1
			// 
			this.repositoryItemTrackBar1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.repositoryItemTrackBar1.LargeChange = 1;
			this.repositoryItemTrackBar1.Maximum = 4;
			this.repositoryItemTrackBar1.Minimum = 1;
			this.repositoryItemTrackBar1.Name = "repositoryItemTrackBar1";
			this.repositoryItemTrackBar1.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// imageCollection1
			// 
			this.imageCollection1.ImageSize = new System.Drawing.Size(20, 20);
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			this.imageCollection1.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// miOpenLibrary
			// 
			this.miOpenLibrary.Caption = "Open";
			this.miOpenLibrary.Id = 0;
			this.miOpenLibrary.ImageIndex = 3;
			this.miOpenLibrary.Name = "miOpenLibrary";
			this.miOpenLibrary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
			// 
			// miNewLibrary
			// 
			this.miNewLibrary.Caption = "New";
			this.miNewLibrary.Id = 4;
			this.miNewLibrary.ImageIndex = 2;
			this.miNewLibrary.Name = "miNewLibrary";
			this.miNewLibrary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miNewLibrary_ItemClick);
			// 
			// miNew
			// 
			this.miNew.Caption = "New";
			this.miNew.Id = 5;
			this.miNew.Name = "miNew";
			this.miNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miNew_ItemClick);
			// 
			// miRename
			// 
			this.miRename.Caption = "Raname";
			this.miRename.Id = 6;
			this.miRename.Name = "miRename";
			this.miRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miRename_ItemClick);
			// 
			// miDelete
			// 
			this.miDelete.Caption = "Delete";
			this.miDelete.Id = 7;
			this.miDelete.Name = "miDelete";
			this.miDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDelete_ItemClick);
			// 
			// miInsertPart
			// 
			this.miInsertPart.Caption = "Insert";
			this.miInsertPart.Id = 8;
			this.miInsertPart.Name = "miInsertPart";
			this.miInsertPart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miInsertPart_ItemClick);
			// 
			// miRenamePart
			// 
			this.miRenamePart.Caption = "Rename";
			this.miRenamePart.Id = 9;
			this.miRenamePart.Name = "miRenamePart";
			this.miRenamePart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miRenamePart_ItemClick);
			// 
			// miDeletePart
			// 
			this.miDeletePart.Caption = "Delete";
			this.miDeletePart.Id = 10;
			this.miDeletePart.Name = "miDeletePart";
			this.miDeletePart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miDeletePart_ItemClick);
			// 
			// miRemoveLibrary
			// 
			this.miRemoveLibrary.Caption = "Remove";
			this.miRemoveLibrary.Id = 14;
			this.miRemoveLibrary.ImageIndex = 4;
			this.miRemoveLibrary.Name = "miRemoveLibrary";
			this.miRemoveLibrary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miRemove_ItemClick);
			// 
			// barEditItem3
			// 
			this.barEditItem3.Edit = this.repositoryItemRadioGroup2;
			this.barEditItem3.EditHeight = 100;
			this.barEditItem3.EditValue = 1;
			this.barEditItem3.Id = 23;
			this.barEditItem3.Name = "barEditItem3";
			this.barEditItem3.VisibleWhenVertical = true;
			this.barEditItem3.Width = 300;
			this.barEditItem3.EditValueChanged += new System.EventHandler(this.barEditItem3_EditValueChanged);
			// 
			// repositoryItemRadioGroup2
			// 
			this.repositoryItemRadioGroup2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.repositoryItemRadioGroup2.Columns = 1;
			this.repositoryItemRadioGroup2.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "32x32"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "64x64"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "96x96"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "128x128")});
			this.repositoryItemRadioGroup2.Name = "repositoryItemRadioGroup2";
			// 
			// listView1
			// 
			this.listView1.AllowDrop = true;
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.listView1.HideSelection = false;
			this.listView1.LabelEdit = true;
			this.listView1.LargeImageList = this.imageList1;
			this.listView1.Location = new System.Drawing.Point(0, 60);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.barManager1.SetPopupContextMenu(this.listView1, this.popupMenu2);
			this.listView1.Size = new System.Drawing.Size(776, 336);
			this.listView1.SmallImageList = this.imageList1;
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.StateImageList = this.imageList1;
			this.listView1.TabIndex = 9;
			this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.listView1.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_AfterLabelEdit);
			this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView1_ItemDrag);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// popupMenu2
			// 
			this.popupMenu2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									new DevExpress.XtraBars.LinkPersistInfo(this.miInsertPart),
																									new DevExpress.XtraBars.LinkPersistInfo(this.miRenamePart),
																									new DevExpress.XtraBars.LinkPersistInfo(this.miDeletePart, true)});
			this.popupMenu2.Manager = this.barManager1;
			this.popupMenu2.Name = "popupMenu2";
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.xtraTabControl1.Location = new System.Drawing.Point(0, 36);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.barManager1.SetPopupContextMenu(this.xtraTabControl1, this.popupMenu1);
			this.xtraTabControl1.Size = new System.Drawing.Size(776, 24);
			this.xtraTabControl1.TabIndex = 10;
			this.xtraTabControl1.Text = "xtraTabControl1";
			this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									new DevExpress.XtraBars.LinkPersistInfo(this.miRename),
																									new DevExpress.XtraBars.LinkPersistInfo(this.miNew),
																									new DevExpress.XtraBars.LinkPersistInfo(this.miDelete)});
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Library(*.lib)|*.lib";
			this.openFileDialog1.Title = "Open Part Library";
			// 
			// popupMenu3
			// 
			this.popupMenu3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									new DevExpress.XtraBars.LinkPersistInfo(this.miNewLibrary),
																									new DevExpress.XtraBars.LinkPersistInfo(this.miOpenLibrary),
																									new DevExpress.XtraBars.LinkPersistInfo(this.miRemoveLibrary)});
			this.popupMenu3.Manager = this.barManager1;
			this.popupMenu3.Name = "popupMenu3";
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Id = 27;
			this.barButtonItem1.ImageIndex = 0;
			this.barButtonItem1.Name = "barButtonItem1";
			this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick_1);
			// 
			// barButtonItem2
			// 
			this.barButtonItem2.Id = 28;
			this.barButtonItem2.ImageIndex = 1;
			this.barButtonItem2.Name = "barButtonItem2";
			this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick_1);
			// 
			// PartLibraryView
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "PartLibraryView";
			this.Size = new System.Drawing.Size(776, 396);
			this.Load += new System.EventHandler(this.PartLibraryView_Load);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fits the part's thumbnail into a width x height box, scaling down by the larger side to
		/// keep the aspect ratio and never scaling up, then adds the result to imageList1 and
		/// returns its index. Example: a 100x50 image in a 32x32 box gives scale 0.32 and is drawn
		/// at 32x16 in the top-left corner on white.
		/// </summary>
		private int Build_ThumbnailImage(Part part, int width, int height)
		{
			float scale = 1;
			int w, h;

			if( part.ThumbnailImage.Width > width || part.ThumbnailImage.Height > height)
			{
				if( part.ThumbnailImage.Width > part.ThumbnailImage.Height )
					scale = (float)width / (float)part.ThumbnailImage.Width;
				else
					scale = (float)height / (float)part.ThumbnailImage.Height;
				w = (int)(scale * part.ThumbnailImage.Width);
				h = (int)(scale * part.ThumbnailImage.Height);
			} else
			{
				w = part.ThumbnailImage.Width;
				h = part.ThumbnailImage.Height;
			}
			// The canvas is always the full box size, so every image in the list has the same size
			// whatever the part's proportions.
			System.Drawing.Image image = new System.Drawing.Bitmap(width, height);
			System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(image);
			gr.Clear(Color.White);
			gr.DrawImage(part.ThumbnailImage, 
				new System.Drawing.Rectangle(0, 0, w, h), 0, 0, 
				part.ThumbnailImage.Width, 
				part.ThumbnailImage.Height, System.Drawing.GraphicsUnit.Pixel);
			gr.Dispose();
			// The list may keep this bitmap until its handle is made, so it is not disposed here.
			return imageList1.Images.Add(image, Color.Transparent);
		}

		/// <summary>
		/// Tabs are rebuilt from scratch. Each tab's Tag holds its LibraryCatalog, which every
		/// other handler reads to find the current catalog. A null library leaves no tabs.
		/// </summary>
		private void Build_Catalog(PartLibrary lib)
		{
			xtraTabControl1.TabPages.Clear();
			if( lib != null )
			{
				XtraTabPage tabPage;

				foreach(LibraryCatalog catalog in lib.Get_Catalog())
				{
					tabPage = new XtraTabPage();
					tabPage.Text = catalog.Name;
					tabPage.Tag = catalog;
					xtraTabControl1.TabPages.Add(tabPage);
				}
			}
		}

		/// <summary>
		/// The item's Tag holds the Part, which drag, insert, rename and delete read back. A part
		/// without a thumbnail keeps the default image index.
		/// </summary>
		private ListViewItem CreatePartItem(Part part)
		{
			ListViewItem item = new ListViewItem(part.Name);
			item.Tag = part;
			if( part.ThumbnailImage != null )
			{
				item.ImageIndex = Build_ThumbnailImage(part, imageList1.ImageSize.Width, imageList1.ImageSize.Height);
			}
			return item;
		}
		/// <summary>
		/// The image list is cleared with the items, because image indexes only have meaning for
		/// the catalog being shown. A null catalog leaves both empty.
		/// </summary>
		private void Build_PartListView(LibraryCatalog catalog)
		{
			imageList1.Images.Clear();
			listView1.Items.Clear();
			if( catalog == null )
				return;

			Part[] parts = catalog.Get_Part();
			// All items are built first and added with one AddRange call, instead of being added
			// to the list one at a time.
			ListViewItem[] items = new ListViewItem[parts.Length];
			for(int i = 0; i < items.Length; i++)
			{
				items[i] = CreatePartItem(parts[i]);
			}
			listView1.Items.AddRange(items);
		}

		/// <summary>
		/// Regenerates every item's thumbnail at a new size from the parts stored in item Tags.
		/// LargeImageList is detached while images are rebuilt and reattached afterwards so the
		/// list view takes up the new image size.
		/// </summary>
		private void RebuildThumbnailImage(LibraryCatalog catalog, int width, int height)
		{
			imageList1.Images.Clear();
			// Images were cleared first, so new indexes restart at 0 in item order.
			imageList1.ImageSize = new Size(width, height);
			listView1.LargeImageList = null;
			Part part;
			foreach(ListViewItem item in listView1.Items)
			{
				part = item.Tag as Part;
				if( part.ThumbnailImage != null )
				{
					item.ImageIndex = Build_ThumbnailImage(part, width, height);
				} else
				{
					// -1 shows no image for parts without a thumbnail.
					item.ImageIndex = -1;
				}
			}
			listView1.LargeImageList = imageList1;
		}

		private void listView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			ListViewItem item = (ListViewItem)e.Item;
			// The drag payload is the Part object itself, offered as a copy.
			DoDragDrop(item.Tag, DragDropEffects.Copy);
		}

		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click acts like the Insert menu item; the null event args are never read
			// there.
			this.miInsertPart_ItemClick(sender, null);
		}

		/// <summary>
		/// Needs a selected item and an active document that is an IDesignWindow, and silently does
		/// nothing otherwise. The part builds new components against the frame's ScreenManager,
		/// they are added to the frame's designer host, and then the frame and window are
		/// repainted.
		/// </summary>
		private void miInsertPart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if( listView1.SelectedItems.Count == 0 ) return;

			WorkbenchService wb = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			Design.IDesignWindow designer = wb.ActiveDocument as Design.IDesignWindow;
			if( designer == null ) return;
			Part part = listView1.SelectedItems[0].Tag as Part;
			if( part == null ) return;
			
			// Create new components from library part and add to the designer
			BaseComponent[] partComponents = part.CreatePart(designer.DesignSurface.Frame.ScreenManager);
			designer.DesignSurface.Frame.DesignerHost.Add(designer.DesignSurface.Frame, partComponents);

			// New components take the state index currently shown on the design surface.
			foreach(BaseComponent component in partComponents)
				component.SetState(designer.DesignSurface.StateIndex);

			designer.DesignSurface.Frame.Refresh();
			(designer as System.Windows.Forms.Control).Invalidate();
		}

		/// <summary>
		/// Only starts the in-place label edit; the rename itself happens in
		/// listView1_AfterLabelEdit. A locked library blocks it.
		/// </summary>
		private void miRenamePart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			PartLibrary lib = barEditItem1.EditValue as PartLibrary;
			if( listView1.SelectedItems.Count == 0 ) return;
			if( lib.Lock ) return;
			ListViewItem item = listView1.SelectedItems[0];

			item.BeginEdit();
		}

		private void miDeletePart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Shared with the Delete key in listView1_KeyDown.
			CommandDeletePart();
		}

		private void miNewLibrary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			NewLibraryDialog dialog = new NewLibraryDialog();
			// The library file is written immediately after the dialog. Setting EditValue then
			// rebuilds the tabs through barEditItem1_EditValueChanged.
			if( dialog.ShowDialog(this) != DialogResult.OK ) return;
			PartLibrary lib = new PartLibrary();
			lib.SourceFile = dialog.LibraryFile;
			lib.Saved = false;
			lib.Name = dialog.LibraryName;
			lib.SaveToSourceFile();
			_manager.Add_Library(lib);
			barEditItem1.EditValue = lib;
		}
		
		/// <summary>
		/// Handler of the Open library item. A file whose path string equals that of an already
		/// opened library just selects that library. Otherwise the library is added only when
		/// LoadFromSourceFile succeeds.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if( openFileDialog1.ShowDialog(this) != DialogResult.OK ) return;
			PartLibrary[] libs = _manager.Get_Library();
			foreach(PartLibrary opened in libs)
			{
				if( opened.SourceFile == openFileDialog1.FileName )
				{
					barEditItem1.EditValue = opened;
					return;
				}
			}
			PartLibrary lib = new PartLibrary();
			lib.SourceFile = openFileDialog1.FileName;
			lib.Lock = false;
			if( lib.LoadFromSourceFile() )
			{
				_manager.Add_Library(lib);
				barEditItem1.EditValue = lib;
			}
		}
		private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			PartLibrary lib = barEditItem1.EditValue as PartLibrary;
			if( lib != null ) lib.SaveToSourceFile();
		}
		
		/// <summary>
		/// A locked library cannot be removed. The combo and the current selection are updated in
		/// _manager_LibraryChanged.
		/// </summary>
		private void miRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			PartLibrary lib = barEditItem1.EditValue as PartLibrary;
			if( lib == null ) return;
			if( lib.Lock ) return;
			_manager.Remove_Library(lib);
		}

		private void PartLibraryView_Load(object sender, System.EventArgs e)
		{
			// Selecting the first library on load builds its tabs through
			// barEditItem1_EditValueChanged.
			if( repositoryItemComboBox1.Items.Count > 0 )
				barEditItem1.EditValue = repositoryItemComboBox1.Items[0];
		}

		/// <summary>
		/// Renames the selected catalog. The tab text is set here directly, because
		/// _manager_CatalogChanged does nothing for updates.
		/// </summary>
		private void miRename_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Rename catalog
			if( xtraTabControl1.SelectedTabPage == null ) return;
			LibraryCatalog catalog = xtraTabControl1.SelectedTabPage.Tag as LibraryCatalog;
			PartLibrary lib = barEditItem1.EditValue as PartLibrary;
			if( catalog == null || lib == null ) return;
			if( lib.Lock ) return;
			InputTextDialog dialog = new InputTextDialog();
			dialog.Text = this._resText[4];
			dialog.Caption = this._resText[3];
			dialog.AcceptNull = false;
			dialog.StartPosition = FormStartPosition.CenterScreen;
			dialog.Value = catalog.Name;
			if( dialog.ShowDialog(this) != DialogResult.OK ) return;
			// An unchanged name returns early; otherwise the duplicate check below would find the
			// catalog itself and show the error.
			if( dialog.Value == catalog.Name ) return;

			if( lib.Get_Catalog(dialog.Value) == null )
			{
				// Rename_Catalog is given the old name while catalog.Name still holds it, so the
				// object's name is changed only afterwards.
				lib.Rename_Catalog(catalog.Name, dialog.Value);
				catalog.Name = dialog.Value;
				xtraTabControl1.SelectedTabPage.Text = dialog.Value;
				xtraTabControl1.SelectedTabPage.Tag = catalog;
				
			} else
			{
				XtraMessageBox.Show(this, "The name has already existed!",
					"Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

		}

		/// <summary>
		/// Proposes the first free name of the form Catalog&lt;n&gt;: with Catalog1 and Catalog2
		/// taken, the dialog starts with Catalog3. The new tab appears through the CatalogChanged
		/// Add event, which also selects it.
		/// </summary>
		private void miNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			PartLibrary lib = barEditItem1.EditValue as PartLibrary;
			string name = "Catalog";
			int i = 1;
			if( lib == null ) return;
			if( lib.Lock ) return;
			while( lib.Get_Catalog(name + i.ToString()) != null )
				i++;
			InputTextDialog dialog = new InputTextDialog();
			dialog.Text = this._resText[4];
			dialog.Caption = this._resText[3];
			dialog.AcceptNull = false;
			dialog.StartPosition = FormStartPosition.CenterScreen;
			dialog.Value = name + i.ToString();
			if( dialog.ShowDialog(this) != DialogResult.OK ) return;
			if( lib.Get_Catalog(dialog.Value) == null )
			{
				lib.New_Catalog(dialog.Value);
				
			} else
			{
				XtraMessageBox.Show(this, "The name has already existed!",
					"Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void miDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			PartLibrary lib = barEditItem1.EditValue as PartLibrary;
			if( xtraTabControl1.SelectedTabPage == null || lib == null ) return;
			if( lib.Lock ) return;
			LibraryCatalog catalog = xtraTabControl1.SelectedTabPage.Tag as LibraryCatalog;
			// The confirmation text is _resText[1] with the catalog name as {0}; the tab is
			// removed later by the CatalogChanged Remove event.
			string message = string.Format(_resText[1], catalog.Name);
			DialogResult result = XtraMessageBox.Show(this, message,
				_resText[0], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if( result != DialogResult.Yes )
				return;
			lib.Delete_Catalog(catalog.Name);
		}

		public void RedrawAllContent()
		{
			// This local is only used for the font lookup below.
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			// The resource set name ends with the workbench UI language, so each language has its
			// own resource set.
			string resource = @"HmiGenerator.UI.PartLibraryView.Resource." + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager(resource, this.GetType().Assembly);
			_resText[0] = rm.GetString("Message");
			_resText[1] = rm.GetString("Msg1");
			_resText[2] = rm.GetString("Msg2");
			_resText[3] = rm.GetString("InputCatalogName");
			_resText[4] = rm.GetString("InputName");

			// ResourceManager.GetString returns null for a missing key, which would leave that
			// caption null.
			miNew.Caption = rm.GetString("New");
			miInsertPart.Caption = rm.GetString("InsertToScreen");
			miDelete.Caption = rm.GetString("Delete");
			miDeletePart.Caption = rm.GetString("Delete");
			miRename.Caption = rm.GetString("Rename");
			miRenamePart.Caption = rm.GetString("Rename");

			miNewLibrary.Caption = rm.GetString("NewLibrary");
			miNewLibrary.Hint = miNewLibrary.Caption;
			miOpenLibrary.Caption = rm.GetString("OpenLibrary");
			miOpenLibrary.Hint = miOpenLibrary.Caption;
			miRemoveLibrary.Caption = rm.GetString("RemoveLibrary");
			miRemoveLibrary.Hint = miRemoveLibrary.Caption;
			barStaticItem1.Caption = rm.GetString("Library");
			
			
			this.Text = rm.GetString("Title");

			// Only the font family comes from the SystemFontName property, default Tahoma; the
			// size stays as it was.
			this.Font = new System.Drawing.Font(
				(string)propertyService.GetProperty("SystemFontName", "Tahoma"),
				this.Font.Size
				);
			UpdateAllFont(this.Controls);
		}

		/// <summary>
		/// Walks the whole control tree. Controls whose font equals this control's font get the
		/// same Font object; the others keep their own size and take this control's family name.
		/// </summary>
		private void UpdateAllFont(System.Windows.Forms.Control.ControlCollection list)
		{
			foreach(System.Windows.Forms.Control ctrl in list)
			{
				if(ctrl.Font.Equals(this.Font))
				{
					ctrl.Font = this.Font;
				} else
				{					
					ctrl.Font = new System.Drawing.Font(this.Font.Name, ctrl.Font.Size);
				}
				if( ctrl.Controls.Count > 0 )
					UpdateAllFont(ctrl.Controls);
			}
		}

		private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// Clearing or losing the selected tab gives an empty list.
			if( xtraTabControl1.SelectedTabPage != null )
				Build_PartListView(xtraTabControl1.SelectedTabPage.Tag as LibraryCatalog);
			else
				Build_PartListView(null);
		}

		private void barEditItem1_EditValueChanged(object sender, System.EventArgs e)
		{
			PartLibrary lib = barEditItem1.EditValue as PartLibrary;
			Build_Catalog(lib);
		}

		private void barEditItem3_EditValueChanged(object sender, System.EventArgs e)
		{
			LibraryCatalog catalog = null;

			if( xtraTabControl1.SelectedTabPage != null )
				catalog = xtraTabControl1.SelectedTabPage.Tag as LibraryCatalog;
			if( catalog == null ) return;

			// The radio values 1 to 4 map to 32, 64, 96 or 128 pixels; value 3 gives 96x96
			// thumbnails.
			int thumbSize = ((int)barEditItem3.EditValue) * 32;
			RebuildThumbnailImage(catalog, thumbSize, thumbSize);
		}

		#region property changed event
		private void _manager_LibraryChanged(object sender, LibraryChangedArgs e)
		{
			// Add puts the library in the combo once and selects it. On Remove, if the removed
			// library was selected, selection moves to the item that took its index, else to the
			// last item, else to null. Example: with A, B, C, removing B selects C, and removing C
			// selects B.
			switch(e.ActionType)
			{
				case LibraryActionType.Add:
					if( !repositoryItemComboBox1.Items.Contains(e.Library) )
					{
						repositoryItemComboBox1.Items.Add(e.Library);
					}
					barEditItem1.EditValue = e.Library;
					break;
				case LibraryActionType.Remove:
					if( repositoryItemComboBox1.Items.Contains(e.Library) )
					{
						int index = repositoryItemComboBox1.Items.IndexOf(e.Library);
						repositoryItemComboBox1.Items.Remove(e.Library);
						// EditValue is compared by reference with the removed library object.
						if( barEditItem1.EditValue == e.Library )
						{
							if( index < repositoryItemComboBox1.Items.Count )
							{
								barEditItem1.EditValue = repositoryItemComboBox1.Items[index];
							} else if( repositoryItemComboBox1.Items.Count > 0 )
							{
								barEditItem1.EditValue = repositoryItemComboBox1.Items[repositoryItemComboBox1.Items.Count - 1];
							} else
							{
								barEditItem1.EditValue = null;
							}
						}
					}
					break;
			}	
		}
		private void _manager_CatalogChanged(object sender, LibraryChangedArgs e)
		{
			// Events for libraries other than the one selected are ignored (reference comparison).
			if( e.Library != barEditItem1.EditValue ) return;
			XtraTabPage tabPage;
			switch(e.ActionType)
			{
				case LibraryActionType.Add:
					tabPage = new XtraTabPage();
					tabPage.Text = e.Catalog.Name;
					tabPage.Tag = e.Catalog;
					xtraTabControl1.TabPages.Add(tabPage);
					// Selecting the new tab fires SelectedPageChanged and shows the new catalog's
					// parts.
					xtraTabControl1.SelectedTabPage = tabPage;
					break;
				case LibraryActionType.Remove:
					foreach(XtraTabPage page in xtraTabControl1.TabPages)
					{
						if( page.Tag == e.Catalog )
						{
							xtraTabControl1.TabPages.Remove(page);
							// The break leaves the foreach right after the removal, so the loop
							// never continues over the modified collection.
							break;
						}
					}
					break;
				case LibraryActionType.Update:
					break;	// Not implement now
			}
		}
		private void _manager_PartChanged(object sender, LibraryChangedArgs e)
		{
			if( e.Library != barEditItem1.EditValue ) return;
			// Only changes to the catalog on the selected tab touch the list, since the list shows
			// just that catalog.
			if( xtraTabControl1.SelectedTabPage == null || xtraTabControl1.SelectedTabPage.Tag != e.Catalog ) return;
			ListViewItem item;
			switch(e.ActionType)
			{
				case LibraryActionType.Add:
					// CreatePartItem uses the image list's current size, so the new thumbnail
					// matches the current zoom.
					item = CreatePartItem(e.Part);
					listView1.Items.Add(item);
					break;
				case LibraryActionType.Remove:
					foreach(ListViewItem li in listView1.Items)
					{
						if( li.Tag == e.Part )
						{
							li.Remove();
							break;
						}
					}
					break;
				case LibraryActionType.Update:
					break;
			}	
		}

		private void repositoryItemComboBox1_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Index 1 is the plain button added after the Combo dropdown button.
			if( e.Button.Index == 1 )
			{
				this.popupMenu3.ShowPopup(Control.MousePosition);
			}
		}

		#endregion
		/// <summary>
		/// Deletes the selected part from the selected tab's catalog by name; the list item is
		/// removed later by the PartChanged Remove event.
		/// </summary>
		private void CommandDeletePart()
		{
			PartLibrary lib = barEditItem1.EditValue as PartLibrary;
			if( listView1.SelectedItems.Count == 0 ) return;
			if( xtraTabControl1.SelectedTabPage == null ) return;
			if( lib.Lock ) return;
			LibraryCatalog catalog = xtraTabControl1.SelectedTabPage.Tag as LibraryCatalog;
			ListViewItem item = listView1.SelectedItems[0];
			Part part = item.Tag as Part;
			catalog.Remove_Part(part.Name);
		}

		private void listView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyData must equal Keys.Delete exactly, so Delete with Shift, Ctrl or Alt does
			// nothing here.
			if( e.KeyData == Keys.Delete )
			{
				CommandDeletePart();
			}
		}

		private void listView1_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			PartLibrary lib = barEditItem1.EditValue as PartLibrary;
			if( lib == null || xtraTabControl1.SelectedTabPage == null ||lib.Lock ) return;
			LibraryCatalog catalog = xtraTabControl1.SelectedTabPage.Tag as LibraryCatalog;
			ListViewItem item = listView1.Items[e.Item];
			// Label is null when the user cancels the edit or leaves the text unchanged, so
			// nothing is renamed.
			if( e.Label == null ) return;
			if( catalog.Get_Part(e.Label) == null )
			{
				Part part = item.Tag as Part;
				catalog.Rename_Part(part.Name, e.Label);
				e.CancelEdit = false;
			} else
			{
				// A name already used in the catalog cancels the edit, and the item's label
				// reverts to the old text.
				e.CancelEdit = true;
			}

		}

		private void barButtonItem1_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			LibraryCatalog catalog = null;

			if( xtraTabControl1.SelectedTabPage != null )
				catalog = xtraTabControl1.SelectedTabPage.Tag as LibraryCatalog;
			if( catalog == null ) return;
			
			// Zoom in stops at step 4, 128 pixels; from step 2 it goes to 3 and rebuilds at 96x96.
			if( _zoom + 1 > 4 )	// Max scale
				return;
			_zoom++;
			int thumbSize = _zoom * 32;
			RebuildThumbnailImage(catalog, thumbSize, thumbSize);
		}
				
		private void barButtonItem2_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			LibraryCatalog catalog = null;

			if( xtraTabControl1.SelectedTabPage != null )
				catalog = xtraTabControl1.SelectedTabPage.Tag as LibraryCatalog;
			if( catalog == null ) return;
			
			// Zoom out stops at step 1, 32 pixels.
			if( _zoom - 1 <= 0 )	// Min scale
				return;
			_zoom--;
			int thumbSize = _zoom * 32;
			RebuildThumbnailImage(catalog, thumbSize, thumbSize);
		}

		#region IPadView Members

		public void RaiseLanguageChanged(string langID)
		{
			// langID is not read; RedrawAllContent takes the language from the workbench service.
			RedrawAllContent();
		}

		/// <summary>
		/// Fixed key identifying this pad.
		/// </summary>
		public string ID
		{
			get
			{
				return "LibraryPad";
			}
		}

		#endregion

		#region IPanel Members	

		/// <summary>
		/// The pad is its own hosted control.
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
