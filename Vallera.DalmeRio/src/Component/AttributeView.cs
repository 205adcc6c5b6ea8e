/*
 * Shows a property editor for the selected design component. A tree built from the component's
 * embedded XML lists attribute pages, and choosing a node loads that page's panel into the
 * right-hand panel. DataSource is the entry point: it rebuilds the tree only when the component's
 * type changes, and otherwise rebinds the panel already shown. Selecting a node runs
 * treeView1_AfterSelect, which takes panels from a cache keyed by class name and creates each one
 * by reflection on first use. The component, design surface and project are held in fields so
 * every page is bound to the same three values.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Reflection;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// AttributeView 的摘要描述。
	/// </summary>
	public class AttributeView : DevExpress.XtraEditors.XtraUserControl,
		IRedrawAllContent, 
		INotifyLanguageChanged,
		IAttributeView
	{

		#region Property

		public static AttributeView View
		{
			get{return _view;}
		}

		public BaseComponent Source
		{
			get{return _Source;}
		}

		public IDesignSurface DesignSurface
		{
			get{return _ds;}
		}

		public IProject Project
		{
			get{return _project;}
			set{_project = value;}
		}
		#endregion

		#region Static Field
		/// <summary>
		/// Single shared instance, created when the class is first used and exposed through View.
		/// </summary>
		static AttributeView _view = new AttributeView();
		#endregion

		#region Private Method

		/// <summary>
		/// Sets each node's text from its AttributeNode resource name, using the resource base name
		/// that _langTable maps the current UI language to, then repeats for every descendant;
		/// nodes with an empty resName keep their text.
		/// </summary>
		private void UpdateTreeNodeInterface(TreeNode node)
		{
			IPropertyService propsrv = (IPropertyService)ServiceManager.GetService("PropertyService");

			string uiLang = ServiceManager.WorkbenchService.UiLanguage;
			string resName = (string)_langTable[uiLang];

			System.Resources.ResourceManager appRes = new System.Resources.ResourceManager(resName,this.GetType().Assembly);

			if(node.Tag is AttributeNode)
			{
				AttributeNode attr = node.Tag as AttributeNode;
				if(attr != null)
				{
					if(attr.resName!="")
					{
						node.Text = appRes.GetString(attr.resName);
					}
				}

			}

			foreach(TreeNode item in node.Nodes)		
			{
				UpdateTreeNodeInterface(item);
			}
		}

		/// <summary>
		/// Returns null when the link names no DLL or no class. Panels are cached by class name, so
		/// returning to a page reuses the same control; panel1.Controls.Clear only removes it from
		/// the panel without disposing it, so the cached instance stays usable.
		/// </summary>
		private Control CreatePanel(AttributeNode an)
		{
			Control c = null;
			if(an.Link.Dll == "" || an.Link.ClassType == "")return null;
			if(_panelTable.ContainsKey(an.Link.ClassType))
			{	
				c = (Control)_panelTable[an.Link.ClassType];
			}
			else
			{
				// The DLL path is resolved against the application's startup folder; the new panel
				// stays hidden until AfterSelect docks and shows it.
				Assembly asm = Assembly.LoadFile(System.IO.Path.Combine(Application.StartupPath, an.Link.Dll));
				Type t = asm.GetType(an.Link.ClassType);
				c = Activator.CreateInstance(t) as Control;
				c.Visible = false;
				_panelTable.Add(an.Link.ClassType,c);
			}
			return c;
		}

		#endregion

		#region RedrawAllContent 成員

		public void RedrawAllContent()
		{
            foreach (Control c in panel1.Controls)
            {
                if (c is IRedrawAllContent)
                {
                    ((IRedrawAllContent)c).RedrawAllContent();
                }
            }
			foreach(TreeNode node in treeView1.Nodes)
			{
				// 讓每個 TreeNode 重繪。
				this.UpdateTreeNodeInterface(node);
			}
		}
		#endregion

		#region Event Method 
		/// <summary>
		/// Gives every control below list this view's font family while keeping each control's own
		/// size, e.g. a 9pt label stays 9pt in this.Font's family.
		/// </summary>
		private void UpdateAllFont(Control.ControlCollection list)
		{
			foreach(Control c in list)
			{
				if(c.Font.Equals(this.Font))	// font 一樣
				{
					c.Font = this.Font;
				}
				else
				{
					c.Font = new System.Drawing.Font(this.Font.Name,c.Font.Size);
				}
				if(c.Controls.Count>0)
					this.UpdateAllFont(c.Controls);
			}
		}

		/// <summary>
		/// 當 TreeNode 改變時，執行的 Method，決定是否創造新面版，取得屬性 Property 的物件並顯示出來。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// 在 Panel 裡創造一個 Property 面版。
			if(e.Node.Tag is AttributeNode)
			{
				// A null result skips font setup and, since ip is then null too, falls through to
				// the child search below.
				Control p =CreatePanel(e.Node.Tag as AttributeNode);
				if(p != null)
				{
					IPropertyService propsrv = (IPropertyService)ServiceManager.GetService("PropertyService");
					p.Font = new Font((string)propsrv.GetProperty("SystemFontName",(object)"Tahoma"),p.Font.Size);
					this.UpdateAllFont(p.Controls);
				}
				
				// 取得面版實際的物件。
				IAttributePanel ip = p as IAttributePanel;
				if(ip != null)
				{
					this.SuspendLayout();
					if(panel1.Controls.Count >=1)
					{
						panel1.Controls.Clear();
					}
					// Recorded so a later DataSource call for another component type can reselect
					// a node showing this same panel class.
					_PanelType = p.GetType();
					
					// The panel is bound and filled before it is parented and shown, so it first
					// appears with the current component's data.
					ip.DataSource(_project,Source,DesignSurface);
                    IRedrawAllContent redraw = ip as IRedrawAllContent;
                    if (redraw != null)
                        redraw.RedrawAllContent();
                    ip.UpdateData();
					
					if(p is System.Windows.Forms.ScrollableControl)
					{
						((System.Windows.Forms.ScrollableControl)p).AutoScroll = true;
					}
					p.Dock = DockStyle.Fill;
					p.Parent = panel1;
					p.Visible = true;
					this.ResumeLayout();
					return;			// 取得正確關係之後，就可以離開了。
				}
			}
			// 如果該 TreeNode 不是可以創造面版的關係，
			// 則向下取得其中一個子層。
			TreeNode node = e.Node;
			// Follows first children only, e.g. heading, then its first child, then that child's
			// first child, until a node whose link names a class; that node's panel is shown
			// without changing the tree's selection. A leaf ends the search with nothing shown.
			while(node!=null)
			{
				if(node.Nodes.Count<=0)break;
				node = node.Nodes[0];
				if(node.Tag is AttributeNode)
				{
					AttributeNode ans = node.Tag as AttributeNode;
					if(ans.Link.ClassType!="")
					{
						this.treeView1_AfterSelect(this,new TreeViewEventArgs(node,TreeViewAction.Unknown));
						return;
					}
				}
			}
		}


		/// <summary>
		/// Walks nodes in display order via NextVisibleNode, so children of collapsed nodes are
		/// skipped, and matches the full type name. With no match it returns the first root, which
		/// AfterSelect resolves by descending to a linked child.
		/// </summary>
		private TreeNode FindSameType(Type type)
		{
			TreeNode node = this.treeView1.Nodes[0];
			TreeNodeCollection list= this.treeView1.Nodes;
			while(true)
			{
				AttributeNode ans = node.Tag as AttributeNode;
				if(ans!=null && ans.Link.ClassType == type.ToString())
				{
					return node;
				}
				if(node.NextVisibleNode==null)break;
				node = node.NextVisibleNode;
			}
			return this.treeView1.Nodes[0];
		}
		#endregion
		#region Designer Code
        private TreeView treeView1;
        private PanelControl panel1;
        private SplitterControl splitterControl1;
        private System.ComponentModel.Container components = null;

        public AttributeView()
		{
			// 此為 Windows.Forms 設計工具.NET 需要的呼叫。
			InitializeComponent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView1.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = -1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = -1;
            this.treeView1.Size = new System.Drawing.Size(152, 280);
            this.treeView1.TabIndex = 0;
            this.treeView1.Layout += new System.Windows.Forms.LayoutEventHandler(this.treeView1_Layout);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(158, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(354, 280);
            this.panel1.TabIndex = 0;
            this.panel1.Text = "panelControl1";
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(152, 0);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(6, 280);
            this.splitterControl1.TabIndex = 5;
            this.splitterControl1.TabStop = false;
            // 
            // AttributeView
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.treeView1);
            this.Name = "AttributeView";
            this.Size = new System.Drawing.Size(512, 280);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
		#region INotifyLanguageChanged 成員
		/// <summary>
		/// Forwards the language index to the shown panel only; tree texts are refreshed through
		/// RedrawAllContent.
		/// </summary>
		public void OnLanguageChanged(int langIndex)
		{
			foreach(Control c in panel1.Controls)
			{
				INotifyLanguageChanged notify = c as INotifyLanguageChanged;
				if(notify!=null)
				{
					notify.OnLanguageChanged(langIndex);
				}
			}
		}
		#endregion



		#region Private Field
		/// <summary>
		/// 介面語系對應資源名稱的表格。
		/// </summary>
		private Hashtable _langTable = new Hashtable();

		/// <summary>
		/// 用來存放創造出來的 Panel 之表格。
		/// </summary>
		private Hashtable _panelTable = new Hashtable();

		/// <summary>
		/// 目前正連擊的物件。
		/// </summary>
		private BaseComponent _Source;

		/// <summary>
		/// 選取元件面版
		/// </summary>
		private IDesignSurface _ds;

		/// <summary>
		/// 目前面版的類型。
		/// </summary>
		private Type _PanelType;

		/// <summary>
		/// 屬性頁面對應的工程
		/// </summary>
		private IProject _project;
		#endregion

		#region IAttributeView 成員

		public Control ControlHandle
		{
			get
			{
				return this;
			}
		}
        private void treeView1_Layout(object sender, LayoutEventArgs e)
        {

        }
        #endregion

		#region Public Method
		/// <summary>
		/// 這是付予 AttributeView 實際顯示 BaseComponent 關鍵的 Method。
		/// </summary>
		/// <param name="value">BaseComponent 的 Instance</param>
        public void DataSource(IProject project, BaseComponent value, IDesignSurface ds)
		{
            // Passing the same instance again changes nothing, not even the design surface or
            // project, which are stored only after this check.
            if (_Source == value)
                return;

			// 新增設計表面存放
			_ds = ds;
			_project = project;
			// 如果 Treenode 本就是所需要的物件，則不用重新整理。
			if(_Source == null || value == null || _Source.GetType() != value.GetType())
			{
                // XML 文件分析器，檢查用的是否為 IAttributeXml 元件。
                IAttributeXml ia = value as IAttributeXml;
				
				// 清除 TreeNode 和 Panel 物件。
				this.treeView1.Nodes.Clear();
				this.panel1.Controls.Clear();
	
				// 當文件分析器製作的結果為空的時候，則離開該 Method。
				if(ia==null)
				{
					// A component without an IAttributeXml description leaves the view empty and
					// clears the current source.
					_Source = null;
					return;
				}

				// AnalyzeXml.Build refills this table, so UpdateTreeNodeInterface looks up the new
				// component's resource names.
				this._langTable.Clear();

				AnalyzeXml build =new AnalyzeXml();

				TreeNode tn = build.Build(ia.GetXml(),this._langTable);

				// 更新節點的國際化介面。
				foreach(TreeNode node in tn.Nodes)
				{
					this.UpdateTreeNodeInterface(node);
				}

				tn.Text = value.Name;
				this.treeView1.Nodes.Add(tn);
                // Set before SelectedNode, because selecting raises AfterSelect, which binds the
                // panel to Source.
                _Source = value;
				// 如果面版不是空的，則去搜尋面版相同類型的關係回來。
				if(_PanelType!=null)
				{
					// Keeps the user on the same page when switching between component types that
					// share a panel class.
					this.treeView1.SelectedNode = this.FindSameType(_PanelType);
				}
				else
				{	// 否則，直接找第一個 Node。
					this.treeView1.SelectedNode = this.treeView1.Nodes[0];
				}
			}
			else	// 如果 Treenode 的物件相同，表示兩個元件為相同的物件 same class，則值應不需改變。
			{
                // Same type: the tree is kept, the visible panel is rebound to the new instance
                // and refreshed, and only the root text changes to the new name.
                if (panel1.Controls.Count > 0)
                {
                    IAttributePanel ip = panel1.Controls[0] as IAttributePanel;
                    ip.DataSource(_project, value, this.DesignSurface);
                    ip.UpdateData();
                }
                _Source = value;
                this.treeView1.Nodes[0].Text = value.Name;
			}
		}
		#endregion
	}
}
