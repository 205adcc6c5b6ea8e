/*
 * Edits the records of recipe lists in a grid: a combo box picks one ListStructure from
 * RecipeListCollection, and GridShowData rebuilds the DataDisplayManager table and grid columns
 * from that list's elements and records. Grid edits, toolbar actions and CSV import change both
 * the manager's rows and the selected list's Record collection, matched by each record's Guid held
 * as text in the hidden "Index" column. Element values pass through CheckElementRange, which
 * clamps them to the element type's range and writes them as integer text scaled by 10 to the
 * element's DotPosition. Adding, deleting, cutting, pasting, importing and user cell edits set the
 * flag read through IsDataChangeFlage, and CSV import problems are reported through the
 * ErrorMessageActive event.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;

using Vallera.AnalyseRPFile.Define;

namespace Vallera.AnalyseRPFile
{
	/// <summary>
	/// Implements IRedrawAllContent so RedrawAllContent can be called again later to switch every
	/// caption, tooltip and message to another language.
	/// </summary>
	public class DataDisplayForm : DevExpress.XtraEditors.XtraForm,IRedrawAllContent
	{
		/// <summary>
		/// Backing delegate for the ErrorMessageActive event accessors; OnErrorMessageActive
		/// invokes it only when at least one handler is attached.
		/// </summary>
		private ErrorMessageActive ErorMsgDel = null;

		#region DesignPart
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarManager barManager2;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarButtonItem barButtonItem3;
		private DevExpress.XtraBars.BarButtonItem barButtonItem4;
		private DevExpress.XtraBars.BarButtonItem barButtonItem5;
		private DevExpress.XtraBars.BarButtonItem barButtonItem6;
		private DevExpress.XtraBars.BarButtonItem barButtonItem7;
		private DevExpress.XtraBars.BarButtonItem barButtonItem8;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Wires the grid's ValidatingEditor and CellValueChanged handlers, the combo's
		/// SelectedValueChanged handler and one ItemClick handler per toolbar button;
		/// barButtonItem6 gets no image and no SuperTip, unlike the other buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataDisplayForm));
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.barManager2 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			// 
			// gridControl1.EmbeddedNavigator
			// 
			this.gridControl1.EmbeddedNavigator.Name = "";
			this.gridControl1.Location = new System.Drawing.Point(8, 40);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(542, 286);
			this.gridControl1.TabIndex = 2;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
			this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(16, 8);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(64, 21);
			this.labelControl1.TabIndex = 3;
			this.labelControl1.Text = "Recipe List";
			// 
			// comboBoxEdit1
			// 
			this.comboBoxEdit1.Location = new System.Drawing.Point(88, 8);
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEdit1.Size = new System.Drawing.Size(120, 21);
			this.comboBoxEdit1.TabIndex = 4;
			this.comboBoxEdit1.SelectedValueChanged += new System.EventHandler(this.comboBoxEdit1_SelectedValueChanged);
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.gridControl1);
			this.panelControl2.Controls.Add(this.comboBoxEdit1);
			this.panelControl2.Controls.Add(this.labelControl1);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl2.Location = new System.Drawing.Point(0, 30);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(560, 335);
			this.panelControl2.TabIndex = 11;
			this.panelControl2.Text = "panelControl2";
			// 
			// barManager2
			// 
			this.barManager2.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																			 this.bar1});
			this.barManager2.DockControls.Add(this.barDockControlTop);
			this.barManager2.DockControls.Add(this.barDockControlBottom);
			this.barManager2.DockControls.Add(this.barDockControlLeft);
			this.barManager2.DockControls.Add(this.barDockControlRight);
			this.barManager2.Form = this;
			this.barManager2.Images = this.imageCollection1;
			this.barManager2.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																				  this.barButtonItem1,
																				  this.barButtonItem2,
																				  this.barButtonItem3,
																				  this.barButtonItem4,
																				  this.barButtonItem5,
																				  this.barButtonItem6,
																				  this.barButtonItem7,
																				  this.barButtonItem8});
			this.barManager2.MaxItemId = 9;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 3";
			this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3, true),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7, true),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Custom 3";
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Caption = "新增";
			this.barButtonItem1.Id = 0;
			this.barButtonItem1.ImageIndex = 0;
			this.barButtonItem1.Name = "barButtonItem1";
			superToolTip1.FixedTooltipWidth = false;
			this.barButtonItem1.SuperTip = superToolTip1;
			this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
			// 
			// barButtonItem2
			// 
			this.barButtonItem2.Caption = "刪除";
			this.barButtonItem2.Id = 1;
			this.barButtonItem2.ImageIndex = 4;
			this.barButtonItem2.Name = "barButtonItem2";
			superToolTip2.FixedTooltipWidth = false;
			this.barButtonItem2.SuperTip = superToolTip2;
			this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
			// 
			// barButtonItem3
			// 
			this.barButtonItem3.Caption = "複製";
			this.barButtonItem3.Id = 2;
			this.barButtonItem3.ImageIndex = 1;
			this.barButtonItem3.Name = "barButtonItem3";
			superToolTip3.FixedTooltipWidth = false;
			this.barButtonItem3.SuperTip = superToolTip3;
			this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
			// 
			// barButtonItem4
			// 
			this.barButtonItem4.Caption = "剪下";
			this.barButtonItem4.Id = 3;
			this.barButtonItem4.ImageIndex = 2;
			this.barButtonItem4.Name = "barButtonItem4";
			superToolTip4.FixedTooltipWidth = false;
			this.barButtonItem4.SuperTip = superToolTip4;
			this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
			// 
			// barButtonItem5
			// 
			this.barButtonItem5.Caption = "貼上";
			this.barButtonItem5.Id = 4;
			this.barButtonItem5.ImageIndex = 3;
			this.barButtonItem5.Name = "barButtonItem5";
			superToolTip5.FixedTooltipWidth = false;
			this.barButtonItem5.SuperTip = superToolTip5;
			this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
			// 
			// barButtonItem7
			// 
			this.barButtonItem7.Caption = "匯出";
			this.barButtonItem7.Id = 6;
			this.barButtonItem7.ImageIndex = 5;
			this.barButtonItem7.Name = "barButtonItem7";
			superToolTip6.FixedTooltipWidth = false;
			this.barButtonItem7.SuperTip = superToolTip6;
			this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
			// 
			// barButtonItem8
			// 
			this.barButtonItem8.Caption = "匯入";
			this.barButtonItem8.Id = 8;
			this.barButtonItem8.ImageIndex = 6;
			this.barButtonItem8.Name = "barButtonItem8";
			superToolTip7.FixedTooltipWidth = false;
			this.barButtonItem8.SuperTip = superToolTip7;
			this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem8_ItemClick);
			// 
			// barButtonItem6
			// 
			this.barButtonItem6.Caption = "全選";
			this.barButtonItem6.Id = 5;
			this.barButtonItem6.Name = "barButtonItem6";
			this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
			// 
			// imageCollection1
			// 
			this.imageCollection1.ImageSize = new System.Drawing.Size(20, 20);
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			this.imageCollection1.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// DataDisplayForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(560, 365);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "DataDisplayForm";
			this.ShowInTaskbar = false;
			this.Text = "DataDisplayForm";
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barManager2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Defind

		/// <summary>
		/// Raised at most once per CSV import, by LoadFromCSV, when element names went unmatched or
		/// values failed CheckRecordValue.
		/// </summary>
		public event ErrorMessageActive ErrorMessageActive
		{
			add
			{
				ErorMsgDel += value;
			}
			remove
			{
				ErorMsgDel -= value;
			}
		}

		#endregion

		#region Member

		/// <summary>
		/// Owns the DataSet table bound to the grid; each record change here is mirrored by hand in
		/// the selected list's Record collection so the two stay in step.
		/// </summary>
		private DataDisplayManager _manager = null;
		/// <summary>
		/// Message texts for dialogs, loaded by RedrawAllContent; import and the replace prompt
		/// read it, so the constructor has to set it first.
		/// </summary>
		private ResourceManager _message = null;
		private ListCollection _lists = null;
		private RecordCollection[] _SaveRecords = null;
		/// <summary>
		/// VisibleIndex for the next grid column; AddNewGridColumn increments it for each column it
		/// adds, and GridShowData does not reset it.
		/// </summary>
		private int _count = 0;
		private bool _dataChanged = false;
		/// <summary>
		/// True lets the next CellValueChanged set _dataChanged; the IsDataChangeFlage setter
		/// clears it, and one CellValueChanged sets it back to true.
		/// </summary>
		private bool _outsideflage = true;
		/// <summary>
		/// Passed on to ErrorMessageBox so the replace prompt uses the form's current language.
		/// </summary>
		private string _lang = "CHT";

		#endregion

		#region Properties

		public ListCollection RecipeListCollection
		{
			get{ return _lists; }
			// OriginElement refills the combo box and binds the grid; after that _SaveRecords is
			// sized to one slot per list.
			set
			{
				_lists = value;
				OriginElement();

				_SaveRecords = new RecordCollection[_lists.Count];
			}
		}

		#endregion

		/// <summary>
		/// InitializeComponent must run first because RedrawAllContent writes into the controls'
		/// captions and SuperTips; _manager must exist before a list is assigned.
		/// </summary>
		public DataDisplayForm(string LanguageCode)
		{
			InitializeComponent();

			_manager = new DataDisplayManager();

			this.RedrawAllContent(LanguageCode);
		}

		/// <summary>
		/// Setting this from outside makes the next CellValueChanged leave _dataChanged alone. That
		/// one change is taken as caused by the caller, not by the user.
		/// </summary>
		public bool IsDataChangeFlage
		{
			get{ return _dataChanged; }
			set
			{
				_dataChanged = value;
				_outsideflage = false;
			}
		}
		
		/// <summary>
		/// Moves focus to another row (row 1 if the focus was on row 0, otherwise row 0) and then
		/// back, so the focused row ends where it started but focus has actually changed twice.
		/// </summary>
		public void ChangeFocuse()
		{
			int OriginRowIndex = this.gridView1.FocusedRowHandle;
			if(OriginRowIndex == 0)
			{
				this.gridView1.FocusedRowHandle = 1;
			}
			else
			{
				this.gridView1.FocusedRowHandle = 0;
			}
			this.gridView1.FocusedRowHandle = OriginRowIndex;
		}

		# region private methonds

		/// <summary>
		/// Selecting index 0 picks the first list, and the grid is then bound to the manager's
		/// table, so the view shows whatever GridShowData put into that table.
		/// </summary>
		private void OriginElement()
		{
			if(_lists == null)
			{
				return;
			}

			this.comboBoxEdit1.Properties.Items.Clear();

			foreach(ListStructure list in _lists)
			{
				this.comboBoxEdit1.Properties.Items.Add(list);
			}

			this.comboBoxEdit1.SelectedIndex = 0;

			this.gridControl1.DataSource = _manager.DataSet;
			this.gridControl1.DataMember = _manager.TableName;
		}

		/// <summary>
		/// Rebuilds the table and columns from scratch; column order is Name first and then the
		/// elements in list order, which gridView1_CellValueChanged depends on when it maps a
		/// column to an element.
		/// </summary>
		private void GridShowData(ListStructure list)
		{
			_manager.ClearTable();
			this.gridView1.Columns.Clear();

			// The Name column's Tag is a blank ElementStructure, and it has no spin editor;
			// gridView1_ValidatingEditor skips column 0 and CellValueChanged maps it to DataName.
			ElementStructure name = new ElementStructure();
			name.ElementName = "Name";

			// "Index" exists only in the data table, with no grid column, so each row keeps its
			// record Guid without showing it.
			_manager.AddNewColumn("Index");
			AddNewGridColumn(name,100,null);

			RepositoryItemSpinEdit spin;
			foreach(ElementStructure element in list.Element)
			{
				spin = new RepositoryItemSpinEdit();
				// Limits are shown in display units: a Word element (raw range 0 to 65535) with
				// DotPosition 2 gets a spin range of 0 to 655.35.
				spin.MaxValue = GetMaxRange(element.TagIndex) / (decimal)Math.Pow(10,element.DotPosition);
				spin.MinValue = GetMinRange(element.TagIndex) / (decimal)Math.Pow(10,element.DotPosition);

				AddNewGridColumn(element,100,spin);
			}

			foreach(RecordStructure Record in list.Record)
			{
				_manager.NewRow(list.Element,Record);
			}
		}

		/// <summary>
		/// A fresh record gets a new Guid, an empty name and one 0 per element, so its Values line
		/// up index for index with the list's Element collection.
		/// </summary>
		private RecordStructure NewRecord(int ElementCount)
		{
			RecordStructure record = new RecordStructure();
			record.Index = Guid.NewGuid();
			record.DataName = "";

			for(int i = 0;i < ElementCount;i++)
			{
				record.Values.Add(0);
			}
			return record;
		}

		/// <summary>
		/// Limits of the stored value, keyed by the element TagIndex; the spin editors and the
		/// clamping divide them by the element's decimals. Float gives 0 for both limits. Unknown
		/// types get decimal.MaxValue here and -1 from GetMinRange.
		/// </summary>
		private decimal GetMaxRange(int type)
		{
			switch(type)
			{
				case (int)DataTypes.Bit:	//Boolean	
					return 1;
				case (int)DataTypes.Byte:	//UInt8
					return 255;
				case (int)DataTypes.Char:	//Int8
					return 127;
				case (int)DataTypes.Word:	//UInt16
					return 65535;
				case (int)DataTypes.Int:	//Int16
					return 32767;
				case (int)DataTypes.DWord:	//UInt32
					return 4294967295;
				case (int)DataTypes.Long:	//Int32
					return 2147483647;
				case (int)DataTypes.Float:	//Float
					return 0;
				default:
					return decimal.MaxValue;
			}
		}

		/// <summary>
		/// Lower limits matching GetMaxRange, per TagIndex: -128 for Char, -32768 for Int,
		/// -2147483648 for Long and 0 for the unsigned types, Bit and Float.
		/// </summary>
		private decimal GetMinRange(int type)
		{
			switch(type)
			{
				case (int)DataTypes.Bit:	//Boolean	
					return 0;
				case (int)DataTypes.Byte:	//UInt8
					return 0;
				case (int)DataTypes.Char:	//Int8
					return -128;
				case (int)DataTypes.Word:	//UInt16
					return 0;
				case (int)DataTypes.Int:	//Int16
					return -32768;
				case (int)DataTypes.DWord:	//UInt32
					return 0;
				case (int)DataTypes.Long:	//Int32
					return -2147483648;
				case (int)DataTypes.Float:	//Float
					return 0;
				default:
					return -1;
			}

		}
		/// <summary>
		/// The grid column and the data column share the element's name, which is how the cell
		/// binds to its data; Tag keeps the element so gridView1_ValidatingEditor can read its
		/// DotPosition.
		/// </summary>
		private void AddNewGridColumn(ElementStructure element, int Width,RepositoryItemSpinEdit spin)
		{
			DevExpress.XtraGrid.Columns.GridColumn datacolumn = new DevExpress.XtraGrid.Columns.GridColumn();
			datacolumn.Tag = element;
			datacolumn.Caption = element.ElementName;
			datacolumn.FieldName = element.ElementName;
			datacolumn.Width = Width;
			datacolumn.Visible = true;
			datacolumn.VisibleIndex = _count;
			datacolumn.ColumnEdit = spin;
			datacolumn.OptionsFilter.AllowFilter = false;
			this.gridView1.Columns.Add(datacolumn);

			_manager.AddNewColumn(element.ElementName);

			_count++;
		}

		/// <summary>
		/// Turns a display value into the stored form: the value clamped to its type's range and
		/// scaled by 10 to DotSit, as integer text.
		/// </summary>
		private object CheckElementRange(object Value,int ElementDataType,int DotSit)
		{
			if(Value == null)
			{
				return Value;
			}

			// Zero is returned as it came, not scaled or turned into text.
			if(System.Convert.ToDecimal(Value) == 0)
			{
				return Value;
			}

			// Float values skip clamping; only the formatting below applies to them.
			if(ElementDataType != (int)DataTypes.Float)	//不為Float
			{
				// For a Byte with DotSit 1 the limits are 0 and 25.5, so an entry of 30 is clamped
				// to 25.5 and then written as "255".
				decimal MaxValue = GetMaxRange(ElementDataType) / (decimal)Math.Pow(10,DotSit);
				decimal MinValue = GetMinRange(ElementDataType) / (decimal)Math.Pow(10,DotSit);
				
				if(System.Convert.ToDecimal(Value) > MaxValue)
				{
					Value = MaxValue;
				}

				if(System.Convert.ToDecimal(Value) < MinValue)
				{
					Value = MinValue;
				}
			}

			// The returned value is a string, except when DotSit is 0 and the value, clamped or not,
			// has no point.
			if(DotSit == 0)
			{
				if(Value.ToString().IndexOf(".") == -1)
				{
					return Value;
				}

				// Adding 0.5 and keeping the part before the point rounds a positive value: 2.6
				// becomes 3.1 and returns "3".
				decimal v = System.Convert.ToDecimal(Value) + System.Convert.ToDecimal(0.5);

				string[] parts = (v.ToString()).Split('.');

				return parts[0];
			}
			else
			{
				// No point in the text, so DotSit zeros are appended: "12" with DotSit 2 becomes
				// "1200".
				if(Value.ToString().IndexOf(".") == -1)
				{
					string padded = Value.ToString();
					for(int i = 0;i < DotSit;i++)
					{
						padded += "0";
					}
					return padded;
				}
				else
				{
					// Counts the digits after the point: "1.234" has length 5 and its point at 1,
					// giving 3.
					int DotLocation = Value.ToString().Length - Value.ToString().IndexOf(".") - 1;
					// The digits already match, so dropping the point is enough: "1.23" with
					// DotSit 2 becomes "123".
					if(DotLocation == DotSit)
					{
						string[] parts = Value.ToString().Split('.');
						return parts[0] + parts[1];
					}
					else if(DotLocation < DotSit)
					{
						// Too few digits: "1.2" with DotSit 2 is padded to "1.20" and returned as
						// "120".
						int Count = DotSit - DotLocation;
						string padded = Value.ToString();
						for(int i = 0;i < Count;i++)
						{
							padded += "0";
						}

						string[] parts = padded.Split('.');
						return parts[0] + parts[1];
					}
					else
					{
						// Builds half a unit in the last kept digit's next place. With DotSit
						// 2 this gives "0.005", so 1.234 becomes 1.239, and trimming one digit
						// leaves "1.23".
						string s = "5";

						for(int i = 0;i <= DotSit;i++)
						{
							s = s.Insert(0,"0");
						}
						s = s.Insert(1,".");

						// Number of surplus decimal digits to trim after the half-unit has been
						// added.
						int RemoveDotCount = DotLocation - DotSit;

						decimal v = System.Convert.ToDecimal(Value) + System.Convert.ToDecimal(s);

						string truncated = v.ToString().Remove(v.ToString().Length - RemoveDotCount,RemoveDotCount);

						string[] parts = truncated.Split('.');
						return parts[0] + parts[1];
					}
				}
			}
		}

		/// <summary>
		/// Sends the error report to every handler attached to ErrorMessageActive.
		/// </summary>
		private void OnErrorMessageActive(ErrorStructure error)
		{
			if(ErorMsgDel != null)
			{
				ErorMsgDel(this,error);
			}
		}

		#endregion

		#region Event

		/// <summary>
		/// Each selected row's Guid is read and removed from the list before DeleteSelectedRows,
		/// because the rows and their Index values are gone afterwards.
		/// </summary>
		private void RemoveRecord()
		{
			ListStructure list = (ListStructure)this.comboBoxEdit1.SelectedItem;
			if(list == null)
			{
				return;
			}
			int[] RowIndex = this.gridView1.GetSelectedRows();

			DataRow row;
			foreach(int index in RowIndex)
			{
				row = this.gridView1.GetDataRow(index);
				list.Record.Remove(new Guid((string)(row["Index"])));
			}
			this.gridView1.DeleteSelectedRows();

			_dataChanged = true;
		}

		/// <summary>
		/// Puts the selected rows on the clipboard as a ListStructure that shares the source list's
		/// Element collection, so a paste can match values by element name; IsCut travels with it.
		/// </summary>
		private void CopyRecord(bool IsCut)
		{
			if(this.comboBoxEdit1.SelectedIndex == -1)
			{
				return;
			}

			ListStructure list = (ListStructure)this.comboBoxEdit1.SelectedItem;
			ListStructure copylist = new ListStructure();
			
			copylist.Element = list.Element;
			copylist.IsActiveCut = IsCut;

			int[] RowIndex = this.gridView1.GetSelectedRows();

			DataRow row;
			RecordStructure record;

			foreach(int index in RowIndex)
			{
				row = this.gridView1.GetDataRow(index);
				record = _manager.GetRecord(row);

				// Each copied record gets a new Guid so pasted rows do not share a key with the
				// rows they came from.
				record.Index = Guid.NewGuid();

				for(int i = 0; i < record.Values.Count;i++)
				{
					record.Values[i] = CheckElementRange(record.Values[i],list.Element[i].TagIndex,list.Element[i].DotPosition);
				}

				copylist.Record.Add(record);
			}

			Clipboard.SetDataObject(new DataObject(copylist));
		}

		/// <summary>
		/// Does nothing unless a list is selected and the clipboard holds a ListStructure.
		/// </summary>
		private void PasteRecord()
		{
			if(this.comboBoxEdit1.SelectedIndex == -1)
			{
				return;
			}

			IDataObject iData = Clipboard.GetDataObject();

			if(iData == null)
			{
				return;
			}

			ListStructure copylist = (ListStructure)iData.GetData(typeof(ListStructure));
			ListStructure orginlist = (ListStructure)this.comboBoxEdit1.SelectedItem;

			if(copylist == null || orginlist == null)
			{
				return;
			}

			ArrayList DataErrorName;
			foreach(RecordStructure CopyRecord in copylist.Record)
			{
				DataErrorName = new ArrayList();
				// The target record is sized to the destination list, so destination elements
				// missing from the copied list stay 0.
				RecordStructure orginrecord = NewRecord(orginlist.Element.Count);

				orginrecord.DataName = CopyRecord.DataName;
				for(int i = 0; i < CopyRecord.Values.Count;i++)
				{
					CopyRecord.Values[i] = CSVFileProcess.CheckDotPosition(CopyRecord.Values[i],copylist.Element[i].DotPosition);
				}

				// Values move by element name, so a paste between lists with different elements
				// still works; copied elements unknown to this list are skipped.
				CheckRecordInElement(orginlist.Element,copylist.Element,orginrecord,CopyRecord,ref DataErrorName);
				_manager.NewRow(orginlist.Element,orginrecord);

				// Reads the row's record back from the manager by Guid, normalises its values with
				// CheckElementRange and only then adds it to the list.
				RecordStructure rowRecord = _manager.GetRecord(orginrecord.Index);

				for(int i = 0; i < rowRecord.Values.Count;i++)
				{
					rowRecord.Values[i] = CheckElementRange(rowRecord.Values[i],orginlist.Element[i].TagIndex,orginlist.Element[i].DotPosition);
				}
				
				orginlist.Record.Add(rowRecord);
			}

			// After a cut is pasted the clipboard is overwritten with a string, so a later paste
			// finds no ListStructure and returns without adding anything.
			if(copylist.IsActiveCut)
			{
				Clipboard.SetDataObject("");
				copylist.IsActiveCut = false;
			}

			_dataChanged = true;
		}

		private void SelectAllRecord()
		{
			this.gridView1.SelectAll();
		}

		/// <summary>
		/// 檢查record是否存在於element內(判斷此資料是否存在於原始元素內或在CSV元素內有不使用的element) 
		/// </summary>
		/// <param name="OriginElement">原始元素</param>
		/// <param name="CompareElement">用於比較的元素</param>
		/// <param name="OriginRecord">原始資料</param>
		/// <param name="CompareRecord">用於比較的資料</param>
		/// <param name="DataErrorName">有偵測到不合理</param>
		private ArrayList CheckRecordInElement(ElementCollection OriginElement,ElementCollection CompareElement,RecordStructure OriginRecord,RecordStructure CompareRecord,ref ArrayList DataErrorName)
		{
			// Walks CompareElement by position alongside CompareRecord.Values and writes each
			// value at the matching name's index in OriginRecord. With CSV elements A, X, B and
			// origin elements B, A, A goes to index 1, B to index 0 and X to the returned list.
			ArrayList ElementErrorName = new ArrayList();

			int i = 0;
			foreach(ElementStructure element in CompareElement)
			{
				if(OriginElement.Contains(element.ElementName))
				{
					int OriginIndex = OriginElement.IndexOf(element.ElementName);
					if(CheckRecordValue(CompareRecord.Values[i]))
					{
						OriginRecord.Values[OriginIndex] = CheckElementRange(CompareRecord.Values[i],OriginElement[OriginIndex].TagIndex,OriginElement[OriginIndex].DotPosition);
					}
					else
					{
						OriginRecord.Values[OriginIndex] = 0;

						// Each bad value adds three entries in a row: element name, record name
						// and the raw value.
						DataErrorName.Add(element.ElementName);
						DataErrorName.Add(CompareRecord.DataName);
						DataErrorName.Add(CompareRecord.Values[i]);
					}
				}
				else
				{
					if(!ElementErrorName.Contains(element.ElementName))
					{
						ElementErrorName.Add(element.ElementName);
					}
				}
				i++;
			}

			return ElementErrorName;
		}

		/// <summary>
		/// Only digits, '.' and a leading '-' pass, so a plus sign, a space or an exponent marks the
		/// value as bad. An empty string passes.
		/// </summary>
		private bool CheckRecordValue(Object Value)
		{
			string values = Value.ToString();

			char c;
			for(int i = 0;i < values.Length;i++)
			{
				c = values[i];
				if(!char.IsNumber(c) && c != '.' && !(c == '-' && i == 0))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Adds or replaces records of OriginList from the CSV list, changing both the list and the
		/// manager's table, and returns the same OriginList object.
		/// </summary>
		private ListStructure LoadFromCSV(ListStructure OriginList,ListStructure CSVList,string FileName)
		{
			ArrayList ElementErrorName = new ArrayList();
			ArrayList DataErrorName = new ArrayList();

			bool IsFinished = false;
			bool IsReplace = false;

			// Once IsFinished is set, no dialog is shown again and every remaining record follows
			// IsReplace. When replacing, records whose names are not in the list are added as new
			// records.
			foreach(RecordStructure CSVRecord in CSVList.Record)
			{
				if(!IsFinished)
				{
					// Only names already in the list raise the prompt; new names are simply added
					// below.
					if(OriginList.Record.Contains(CSVRecord.DataName))
					{
						//詢問者樣
						ErrorMessageBox replaceBox = new ErrorMessageBox();
						replaceBox.Text = _message.GetString("Warn");
						replaceBox.SetErrorMessage = string.Format(_message.GetString("ErrorMessage2"),CSVRecord.DataName);
						replaceBox.RedrawAllContent(_lang);

						DialogResult OrderReplace = replaceBox.ShowDialog();

						RecordStructure newRecord;
						switch(OrderReplace)
						{
							// Cancel skips this CSV record and leaves the list unchanged for it.
							case System.Windows.Forms.DialogResult.Cancel:
								break;
							case System.Windows.Forms.DialogResult.Yes://取代同名資料
							case System.Windows.Forms.DialogResult.OK://強制取代所有的
								// Every record that already has this name is overwritten, not just
								// the first.
								foreach(RecordStructure record in OriginList.Record.GetSameRecord(CSVRecord.DataName))
								{
									// The returned unmatched names depend only on the two element
									// collections, so each call gives the same list; DataErrorName
									// keeps growing across records through ref.
									ElementErrorName = CheckRecordInElement(OriginList.Element,CSVList.Element,record,CSVRecord,ref DataErrorName);
									_manager.UpDateData(OriginList.Element,record);
								}

								if(OrderReplace == System.Windows.Forms.DialogResult.OK)
								{
									IsFinished = true;
									IsReplace = true;
								}
								break;
							case System.Windows.Forms.DialogResult.No://增加
							case System.Windows.Forms.DialogResult.Abort://全部增加
								newRecord = NewRecord(OriginList.Element.Count);
								newRecord.DataName = CSVRecord.DataName;
								ElementErrorName = CheckRecordInElement(OriginList.Element,CSVList.Element,newRecord,CSVRecord,ref DataErrorName);
								_manager.NewRow(OriginList.Element,newRecord);
								OriginList.Record.Add(newRecord);

								if(OrderReplace == System.Windows.Forms.DialogResult.Abort)
								{
									IsFinished = true;
									IsReplace = false;
								}
								break;
						}
					}
					else
					{
						RecordStructure newRecord = NewRecord(OriginList.Element.Count);
						newRecord.DataName = CSVRecord.DataName;
						ElementErrorName = CheckRecordInElement(OriginList.Element,CSVList.Element,newRecord,CSVRecord,ref DataErrorName);
						_manager.NewRow(OriginList.Element,newRecord);
						OriginList.Record.Add(newRecord);
					}
				}
				else
				{
					if(IsReplace && OriginList.Record.Contains(CSVRecord.DataName))
					{
						foreach(RecordStructure record in OriginList.Record.GetSameRecord(CSVRecord.DataName))
						{
							ElementErrorName = CheckRecordInElement(OriginList.Element,CSVList.Element,record,CSVRecord,ref DataErrorName);
							_manager.UpDateData(OriginList.Element,record);
						}
					}
					else
					{
						RecordStructure newRecord = NewRecord(OriginList.Element.Count);
						newRecord.DataName = CSVRecord.DataName;
						ElementErrorName = CheckRecordInElement(OriginList.Element,CSVList.Element,newRecord,CSVRecord,ref DataErrorName);
						_manager.NewRow(OriginList.Element,newRecord);
						OriginList.Record.Add(newRecord);
					}
				}
			}
			// One report covers the whole import; nothing is raised when every name matched and
			// every value passed.
			if(ElementErrorName.Count != 0 || DataErrorName.Count != 0)
			{
				ErrorStructure error = new ErrorStructure();
				error.FileName = FileName;
				error.ListName = OriginList.Name;
				error.ElementErrorList = ElementErrorName;
				error.DataErrorList = DataErrorName;

				OnErrorMessageActive(error);
			}

			return OriginList;
		}

		/// <summary>
		/// Clears the tooltip texts so repeated RedrawAllContent calls do not stack them;
		/// barButtonItem6 is left out because its text is its caption.
		/// </summary>
		private void ClearToolTip()
		{
			this.barButtonItem1.SuperTip.Items.Clear();
			this.barButtonItem2.SuperTip.Items.Clear();
			this.barButtonItem3.SuperTip.Items.Clear();
			this.barButtonItem4.SuperTip.Items.Clear();
			this.barButtonItem5.SuperTip.Items.Clear();

			this.barButtonItem7.SuperTip.Items.Clear();
			this.barButtonItem8.SuperTip.Items.Clear();
		}

		/// <summary>
		/// Rounds every element cell to its element's DotPosition before it is stored;
		/// decimal.Round rounds to even, so 12.25 with DotPosition 1 becomes 12.2.
		/// </summary>
		private void gridView1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			if(this.gridView1.FocusedColumn != this.gridView1.Columns[0])
			{
				ElementStructure Element = (ElementStructure)(this.gridView1.FocusedColumn.Tag);
				
				e.Value = decimal.Round(System.Convert.ToDecimal(e.Value),Element.DotPosition);
			}
		}

		/// <summary>
		/// Copies one edited cell into the selected list's record found by the row's Guid: column 0
		/// sets DataName, and any other column writes element AbsoluteIndex minus 1. A rounded 12.3
		/// with DotPosition 1 is stored as "123".
		/// </summary>
		private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			ListStructure NowList = (ListStructure)comboBoxEdit1.SelectedItem;

			DataRow row = this.gridView1.GetDataRow(e.RowHandle);
			RecordStructure ChangeRecord = NowList.Record[new Guid((string)row["Index"])];

			int i = e.Column.AbsoluteIndex - 1;

			if(i < 0)
			{
				ChangeRecord.DataName = e.Value.ToString();
			}
			else
			{
				ChangeRecord.Values[i] = CheckElementRange(e.Value,NowList.Element[i].TagIndex,NowList.Element[i].DotPosition);
			}
			
			if(_outsideflage)
			{
				_dataChanged = true;
			}
			else
			{
				_outsideflage = true;
			}
		}

		/// <summary>
		/// Each list change rebuilds the grid for the newly selected list.
		/// </summary>
		private void comboBoxEdit1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			ListStructure list = (ListStructure)comboBoxEdit1.SelectedItem;

			GridShowData(list);
		}

		/// <summary>
		/// The new blank record goes into both the manager's table and the list, keeping the two in
		/// step.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ListStructure list = (ListStructure)comboBoxEdit1.SelectedItem;
			if(list == null)
			{
				return;
			}
			
			RecordStructure record = NewRecord(list.Element.Count);
			_manager.NewRow(record);
			list.Record.Add(record);

			_dataChanged = true;
		}

		private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			RemoveRecord();
		}

		private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			CopyRecord(false);
		}

		/// <summary>
		/// Cut is copy followed by delete; copying first matters because it reads the selected rows
		/// before RemoveRecord deletes them.
		/// </summary>
		private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			CopyRecord(true);
			RemoveRecord();
		}

		private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			PasteRecord();
		}

		private void barButtonItem6_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SelectAllRecord();
		}

		/// <summary>
		/// Writes the selected list to the chosen file through CSVFileProcess; a cancelled dialog
		/// writes nothing.
		/// </summary>
		private void barButtonItem7_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = "CSV檔(*.csv)|*.csv";

			if(sfd.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			ListStructure list = (ListStructure)comboBoxEdit1.SelectedItem;

			CSVFileProcess.SaveToCSVFile(sfd.OpenFile(),list);
		}

		private void barButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "CSV檔(*.csv)|*.csv";

			if(ofd.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			ListStructure CSVList = CSVFileProcess.LoadFromCSVFile(ofd.OpenFile());
			ListStructure OriginList = (ListStructure)comboBoxEdit1.SelectedItem;

			if(CSVList == null)
			{
				string ErrorMessage = _message.GetString("ErrorMessage3");

				XtraMessageBox.Show(this,ErrorMessage,_message.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error );

				return;
			}

			// Only the part after the last backslash is kept as the file name in the error report.
			string[] FileName = ofd.FileName.Split('\\');
			OriginList = LoadFromCSV(OriginList,CSVList,FileName[FileName.Length - 1]);
			_dataChanged = true;
		}

		#endregion

		/// <summary>
		/// UI texts come from the "Resource.&lt;Language&gt;" resources and dialog messages from
		/// "Resource.Message&lt;Language&gt;", both in this assembly; the language is also kept for
		/// ErrorMessageBox.
		/// </summary>
		public void RedrawAllContent(string Language)
		{
			string MessageResourcePath = "Vallera.AnalyseRPFile.Resource." + Language;

			ResourceManager rm = new System.Resources.ResourceManager(MessageResourcePath,GetType().Assembly);

			MessageResourcePath = "Vallera.AnalyseRPFile.Resource.Message" + Language;

			_message = new System.Resources.ResourceManager(MessageResourcePath,GetType().Assembly);

			_lang = Language;

			ClearToolTip();

			this.labelControl1.Text = rm.GetString("RecipeList");

			this.barButtonItem1.SuperTip.Items.Add(rm.GetString("Add"));
			this.barButtonItem2.SuperTip.Items.Add(rm.GetString("Delete"));
			this.barButtonItem3.SuperTip.Items.Add(rm.GetString("Copy"));
			this.barButtonItem4.SuperTip.Items.Add(rm.GetString("Cut"));
			this.barButtonItem5.SuperTip.Items.Add(rm.GetString("Paste"));

			this.barButtonItem6.Caption = rm.GetString("SelectAll");

			this.barButtonItem7.SuperTip.Items.Add(rm.GetString("SaveToCSV"));
			this.barButtonItem8.SuperTip.Items.Add(rm.GetString("LoadCSV"));
		}
	}
}
