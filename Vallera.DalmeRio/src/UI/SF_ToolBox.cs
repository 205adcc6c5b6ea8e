/*
 * A collapsible tool box control. Each catalog gets a header Label stacked down the control. The
 * selected catalog's scrolling Panel of item labels sits just below its header and fills whatever
 * height the headers leave. The Internal_On* methods turn catalog and item changes into label and
 * panel creation or disposal. Selection changes re-run Relayout and raise SelectCatalogChanged or
 * SelectItemChanged. Clicking a header selects its catalog, and clicking an item label selects
 * that item in the current catalog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace Vallera.DalmeRio.UI
{
	public class SF_ToolBox : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private SF_ToolBoxCatalogCollection _Catalogs;
		private SF_ToolBoxCatalog _SelectCatalog;
		/// <summary>
		/// Height in pixels of every catalog header label; item labels use _ItemHeight.
		/// </summary>
		private int _CatalogHeight = 32;
		private int _ItemHeight = 28;

		/// <summary>
		/// Header label of the selected catalog. Relayout records it, and OnSelectCatalogChanged
		/// invalidates it when the selection moves away.
		/// </summary>
		private Label _SelectLabel;
		/// <summary>
		/// Panel of the catalog currently shown. Relayout positions it directly, since it is
		/// skipped by the Label check.
		/// </summary>
		private Panel _ViewPanel;
		private ImageList _ImageList;
		public SF_ToolBoxCatalogCollection Catalogs
		{
			get
			{
				if(_Catalogs == null)
				{
					// Created on first access and handed this tool box. Relayout returns early
					// while it is still null.
					_Catalogs = new SF_ToolBoxCatalogCollection(this);
				}
				return _Catalogs;
			}
		}

		

		public SF_ToolBoxCatalog SelectCatalog
		{
			get
			{
				return _SelectCatalog;
			}
			set
			{
				// Re-selecting the current catalog does nothing. A non-null catalog that is not in
				// Catalogs is ignored, while null is accepted and clears the selection.
				if(_SelectCatalog == value)
				{
					return;
				}
				if(_Catalogs.Contains(value) == false)
				{
					if(value != null)
					{
						return;
					}
				}
				
				_SelectCatalog = value;
				OnSelectCatalogChanged();
			}
		}
		[DefaultValue(32)]
		public int CatalogHeight
		{
			get
			{
				return _CatalogHeight;
			}
			set
			{
				if(_CatalogHeight == value)
				{
					return;
				}
				_CatalogHeight = value;
				Relayout();
			}
		}

		/// <summary>
		/// Only stored; nothing in this class reads it.
		/// </summary>
		public ImageList ImageList
		{
			get
			{
				return _ImageList;
			}
			set
			{
				_ImageList = value;
			}
		}
		public event EventHandler SelectItemChanged;
		public event EventHandler SelectCatalogChanged;
		public SF_ToolBox()
		{
			// Double buffering with all painting done in WM_PAINT reduces flicker during redraws.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// SF_ToolBox
			// 
			Name = "SF_ToolBox";
			Size = new System.Drawing.Size(240, 384);
		}
		#endregion

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);
			int ry = 0;
			foreach(SF_ToolBoxCatalog catalog in Catalogs)
			{
				e.Graphics.DrawString(catalog.Text , Font , new SolidBrush(Color.Black) , Bounds);
				ry += 10;
				foreach(SF_ToolBoxItem item in catalog.Items)
				{
					Rectangle r = Bounds;
					r.Offset(0 , ry);
					e.Graphics.DrawString(item.Text , Font , new SolidBrush(Color.Black) , r);
					ry += 10;
				}
			}
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			Relayout();
		}
		private void Relayout()
		{
			int ry = 0;
			if(_Catalogs == null)
			{
				return;
			}
			// The height left over after all headers goes to the selected panel. For example,
			// client height 384 with 3 catalogs of 32 gives 384-96=288, clamped to 0 if the
			// headers alone overflow.
			int SelectHeight = ClientSize.Height - _Catalogs.Count * CatalogHeight;
			if(SelectHeight < 0)
			{
				SelectHeight = 0;
			}
			// Labels are stacked in Controls order, and the selected header is followed by a gap
			// for its panel. For example, with three headers and the second selected: header 1 at
			// 0–32, header 2 at 32–64, panel at 64–352 and header 3 at 352–384.
			foreach(Control c in Controls)
			{
				if(c is Label)
				{
					c.SetBounds(0 , ry , ClientSize.Width , CatalogHeight);
					ry += c.Height;
					if(c.Tag == SelectCatalog)
					{
						_SelectLabel = (Label)c;
						_ViewPanel.Top = ry;
						_ViewPanel.Height = SelectHeight;
						_ViewPanel.Width = ClientSize.Width;
						ry += SelectHeight;
					}
				}
			}
		}
		private void Insert_Item(SF_ToolBoxItem item)
		{
			if(item == null)
			{
				return;
			}
			if(item.Catalog == null)
			{
				return;
			}
			// item.Catalog.ViewPanel is used below, so the catalog must already have been through
			// Insert_Catalog, which creates that panel.
			Label label = new SF_ToolBoxItemLabel(item);
			label.Text = item.Text;
			label.Tag = item;
			label.TextAlign = ContentAlignment.MiddleLeft;
			label.Left = 0;
			label.Width = item.Catalog.ViewPanel.ClientSize.Width;
			label.Height = _ItemHeight;
			label.Dock = DockStyle.Top;
			label.Parent = item.Catalog.ViewPanel;
			label.Click += new EventHandler(this.Item_Click);
			// With Dock Top, bringing each new label to the front docks it beneath the labels
			// already present, so items run top to bottom in insertion order.
			label.BringToFront();
			item.Label = (SF_ToolBoxItemLabel)label;
			
			// The first item added to a catalog becomes its selected item.
			if(item.Catalog.SelectItem  == null)
			{
				item.Catalog.SelectItem = item;
			}
		}
		private void Remove_Item(SF_ToolBoxItem item)
		{
			if(item == null)
			{
				return;
			}
			if(item.Catalog == null)
			{
				return;
			}
			item.Label.Parent = null;
			item.Label.Dispose();
			// The selection is reset whenever any item is removed, not only the selected one.
			// Items already excludes the removed item, because the collection removes it before
			// calling this method.
			if(item.Catalog.Items.Count > 0)
			{
				item.Catalog.SelectItem = item.Catalog.Items[0];
			}
			else
			{
				item.Catalog.SelectItem = null;
			}
		}
		internal void Internal_OnInsertItem(SF_ToolBoxItem item)
		{
			Insert_Item(item);
		}
		internal void Internal_OnRemoveItem(SF_ToolBoxItem item)
		{
			Remove_Item(item);

		}
		internal void Internal_OnItemNameChanged(SF_ToolBoxItem item)
		{
			
		}
		internal void Internal_OnItemSelectChanged(SF_ToolBoxCatalog catalog , SF_ToolBoxItem item)
		{
			// Item changes in catalogs that are not shown are ignored; for the shown catalog the
			// panel is refreshed and SelectItemChanged fires.
			if(SelectCatalog != catalog)
			{
				return;
			}
			catalog.ViewPanel.Refresh();
			if(SelectItemChanged != null)
			{
				SelectItemChanged(this , EventArgs.Empty);
			}
		}
		internal void Internal_OnClearItem(SF_ToolBoxCatalog catalog)
		{
			catalog.SelectItem = null;
			if(catalog.ViewPanel != null)
			{
				catalog.ViewPanel.Controls.Clear();
			}
		}
		private void OnSelectCatalogChanged()
		{
			// The old panel is hidden and its header repainted before the new catalog's panel is
			// parented, shown and laid out.
			if(_ViewPanel != null)
			{
				_ViewPanel.Visible = false;
			}
			if(_SelectLabel != null)
			{
				_SelectLabel.Invalidate();
			}
			if(SelectCatalog != null)
			{
				_ViewPanel = SelectCatalog.ViewPanel;

				_ViewPanel.Width = ClientSize.Width;
				_ViewPanel.Tag = SelectCatalog;
				_ViewPanel.Parent = this;
				_ViewPanel.Visible = true;
			}
			Relayout();
			if(SelectCatalogChanged !=null)
			{
				SelectCatalogChanged(this , EventArgs.Empty);
			}
		}
		private void Insert_Catalog(SF_ToolBoxCatalog catalog)
		{
			Label label = new SF_ToolBoxCatalogLabel(catalog);
			label.Width = ClientSize.Width;
			label.Height = CatalogHeight;
			label.Text = catalog.Text;
			label.Tag = catalog;
			label.Click += new EventHandler(this.label_Click);
			label.Parent = this;
			catalog.Label = (SF_ToolBoxCatalogLabel)label;
			// The panel must exist before the loop below, because Insert_Item docks item labels
			// into it.
			catalog.ViewPanel = new Panel();
			catalog.ViewPanel.AutoScroll = true;
			catalog.ViewPanel.BorderStyle = BorderStyle.FixedSingle;
			foreach(SF_ToolBoxItem item in catalog.Items)
			{
				Insert_Item(item);			
			}
			// The first catalog added is selected automatically, which also triggers Relayout via
			// OnSelectCatalogChanged.
			if(_SelectCatalog == null)
			{
				SelectCatalog = catalog;
			}
			else
			{
				Relayout();
			}
		}
		private void Remove_Catalog(SF_ToolBoxCatalog catalog)
		{
			// The panel and label are detached and disposed, and ViewPanel is set to null.
			catalog.ViewPanel.Parent = null;
			catalog.ViewPanel.Dispose();
			catalog.ViewPanel = null;
			catalog.Label.Parent = null;
			catalog.Label.Dispose();
			// Removing the selected catalog moves the selection to the first remaining catalog, or to
			// null when none are left; removing another catalog only redoes the layout.
			if(catalog != _SelectCatalog)
			{
				Relayout();
			}
			else if(Catalogs.Count > 0)
			{
				SelectCatalog = Catalogs[0];
			}
			else
			{
				SelectCatalog = null;
			}
		}

		internal void Internal_OnInsertCatalog(SF_ToolBoxCatalog catalog)
		{
			Insert_Catalog(catalog);
		}
		internal void Internal_OnRemoveCatalog(SF_ToolBoxCatalog catalog)
		{
			Remove_Catalog(catalog);
		}
		internal void Internal_OnCatalogNameChanged(SF_ToolBoxCatalog catalog)
		{
			
		}
		internal void Internal_OnClearCatalog()
		{
			SelectCatalog = null;
			// This removes every header label and the shown panel from the control.
			Controls.Clear();
		}
		private void label_Click(object sender, EventArgs e)
		{
			SelectCatalog = (SF_ToolBoxCatalog)((Label)sender).Tag;
			Focus();
		}

		private void Item_Click(object sender , EventArgs e)
		{
			// Only the selected catalog's panel is visible, so the clicked label belongs to
			// SelectCatalog.
			SelectCatalog.SelectItem = (SF_ToolBoxItem)((Label)sender).Tag;
			SelectCatalog.ViewPanel.Focus();
		}
	}
}
