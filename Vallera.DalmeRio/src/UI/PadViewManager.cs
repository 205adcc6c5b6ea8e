/*
 * Tracks pad views by ID along with the DevExpress DockPanel that each one sits in. It creates a
 * floating panel when a view is first shown and keeps the panel title in step with the view's
 * text. Layout persistence works in two steps: LoadPaneViewID reads saved pairs of panel ID and
 * view ID into _layoutTable, and when the DockManager raises Load, each matching panel gets its
 * view back. SavePanelViewID writes the current pairs in the same format. Views must be added
 * before LoadPaneViewID is called, because pairs with unknown view IDs are dropped.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using DevExpress.XtraBars.Docking;

namespace Vallera.DalmeRio.UI {
	/// <summary>
	/// PadView管理員
	/// <remarks>選單管理及快捷命令執行類別</remarks>
	/// 創建:<code>2005/08/04</code>
	/// </summary>
	public class PadViewManager {
        /// <summary>PadView管理類別頂層元件</summary>
		private DockManager _dockManager;		

		public PadViewManager(DockManager dockManager) {
			_dockManager = dockManager;
			
			// Subscribed here so that _dockManager_Load can reattach the views recorded by
			// LoadPaneViewID.
			_dockManager.Load+=new EventHandler(_dockManager_Load);
		}

		/// <summary>管理的主視窗格資訊列表</summary>
		private Hashtable _panelViews = new Hashtable();


        /// <summary>目前最上層的視窗，如果無視窗則為null</summary>
		public IPadView ActiveView { 
			get {
                // Takes the first child control of the active panel; if that control is not an
                // IPadView, the cast gives null.
                if(_dockManager.ActivePanel != null && _dockManager.ActivePanel.Controls.Count > 0) {
                    return _dockManager.ActivePanel.Controls[0] as IPadView;
                }

                return null;
			}
		}
        /// <summary>管理的主視窗格資訊列表</summary>
		private class PadViewItem {
			public IPadView View;
			public DockPanel DockPanel;
			/// <summary>
			/// DockPanel stays null until the view is shown, restored from a layout, or added
			/// together with a panel.
			/// </summary>
			public PadViewItem(IPadView view, DockPanel panel){
				View      = view;
				DockPanel = panel;
			}
		}

		/// <summary>DockPanel的Layout暫存</summary>
		private Hashtable _layoutTable = new Hashtable();

		#region _dockManager_Layout
		/// <summary>當DockManager載入時，重新套用之前的Layout</summary>
		private void _dockManager_Load(object sender, EventArgs e) {
			foreach(DevExpress.XtraBars.Docking.DockPanel panel in _dockManager.Panels ) {
				// Panel IDs are matched as strings, the same form that SavePanelViewID writes.
				if(_layoutTable.ContainsKey(panel.ID.ToString())) {
					string viewId = (string)_layoutTable[panel.ID.ToString()];
					// LoadPaneViewID records only view IDs that were registered at the time it
					// ran.
					PadViewItem view = (PadViewItem)_panelViews[viewId];
					//如果原儲存的Panel已經被使用過，則不在交換
					if(view.DockPanel == null) {
						view.View.ControlHandle.Dock = DockStyle.Fill;
						view.DockPanel = panel;
						view.DockPanel.Text = view.View.ControlHandle.Text;
						view.DockPanel.Controls.Add(view.View.ControlHandle);
					}
					//將此紀錄移除，則可以確認有那些View要在Layout變更中需要再使用
					_layoutTable.Remove(panel.ID.ToString());
				}
			}
		}
		#endregion

		#region AddView、RemoveView
		/// <summary>加入元件型窗格指令給管理員</summary>
        /// <param name="view">元件型窗格</param>
		public void Add(IPadView view) {
			//防止重複加入
			if(_panelViews.ContainsKey(view.ID)) return;
			// Registered with no panel; ShowPadView or a layout restore supplies one later.
			_panelViews.Add(view.ID,new PadViewItem(view,null));
			view.ControlHandle.TextChanged += new EventHandler(ControlHandle_TextChanged);
		}

		/// <summary>加入元件型窗格指令給管理員</summary>
		/// <param name="view">元件型窗格</param>
        /// <param name="dockPanel">元件依附的DockPanel</param>
		public void Add(IPadView view,DockPanel dockPanel) {
			//防止重複加入
			if(_panelViews.ContainsKey(view.ID)) return;
			_panelViews.Add(view.ID,new PadViewItem(view,dockPanel));
			view.ControlHandle.TextChanged += new EventHandler(ControlHandle_TextChanged);
			// The given panel takes the view's current text as its title, but the view control is
			// not added to the panel here.
			dockPanel.Text = view.ControlHandle.Text;
		}

        /// <summary>移除元件型窗格指令給管理員</summary>
        /// <param name="view">元件型窗格</param>
		public void Remove(IPadView view) {
			//未管理此視窗則不處理
			if(!_panelViews.ContainsKey(view.ID)) return;
			PadViewItem viewItem = (PadViewItem)_panelViews[view.ID];

			// The item is removed from the table and unhooked first; then its panel is emptied and
			// removed from the DockManager. The -= works because delegates to the same method on
			// the same instance compare equal.
			_panelViews.Remove(view.ID);
			view.ControlHandle.TextChanged -= new EventHandler(ControlHandle_TextChanged);

			if(viewItem.DockPanel != null) {
				viewItem.DockPanel.Controls.Remove(viewItem.View.ControlHandle);
                _dockManager.RemovePanel(viewItem.DockPanel);
				viewItem.DockPanel = null;
			}

			viewItem.View = null;
		}
		#endregion

		#region Show、Hide
		/// <summary>顯示元件視窗</summary>
        /// <param name="id">指定的元件視窗ID</param>
		public void ShowPadView(string id) {
			if(!_panelViews.ContainsKey(id)) return;
			PadViewItem viewItem = (PadViewItem)_panelViews[id];
			if(viewItem.DockPanel == null) {
				// The first show creates a floating panel and fills it with the view; later shows
				// reuse that panel.
				viewItem.DockPanel = this._dockManager.AddPanel(DockingStyle.Float);
				viewItem.DockPanel.Text = viewItem.View.ControlHandle.Text;
				viewItem.View.ControlHandle.Dock = DockStyle.Fill;
				viewItem.DockPanel.Controls.Add(viewItem.View.ControlHandle);
			}
			viewItem.DockPanel.Show();
		}

        /// <summary>顯示元件視窗</summary>
        /// <param name="view">指定的元件視窗</param>
        public void ShowPadView(IPadView view) {
            if(!_panelViews.ContainsKey(view.ID)) return;
            PadViewItem viewItem = (PadViewItem)_panelViews[view.ID];
            if(viewItem.DockPanel == null) {
                viewItem.DockPanel = _dockManager.AddPanel(DockingStyle.Float);
                viewItem.DockPanel.Text = view.ControlHandle.Text;
                viewItem.View.ControlHandle.Dock = DockStyle.Fill;
                viewItem.DockPanel.Controls.Add(viewItem.View.ControlHandle);
            }
            viewItem.DockPanel.Show();
        }

        /// <summary>隱藏元件視窗</summary>
        /// <param name="id">指定的元件視窗ID</param>
        public void HidePadView(string id){
            if(!_panelViews.ContainsKey(id)) return;
            PadViewItem viewItem = (PadViewItem)_panelViews[id];
            if(viewItem.DockPanel != null) {
                // Hiding keeps the panel and its binding, so the next show reuses it.
                viewItem.DockPanel.Hide();
            }
        }

        /// <summary>隱藏元件視窗</summary>
        /// <param name="view">指定的元件視窗</param>
        public void HidePadView(IPadView view) {
            if(!_panelViews.ContainsKey(view.ID)) return;
            PadViewItem viewItem = (PadViewItem)_panelViews[view.ID];
            if(viewItem.DockPanel != null) {
                viewItem.DockPanel.Hide();
            }
        }
		#endregion

		#region FindViewByID、FindDockPanelByID、FindViewByDockPanel

        /// <summary>依據元件ID取得元件視窗</summary>
		/// <returns>回應元件視窗</returns>
		public IPadView FindViewByID(string id) {
			if(_panelViews.ContainsKey(id)) {
				return ((PadViewItem)_panelViews[id]).View;
			}
			return null;
		}

        /// <summary>依據元件ID取得元件視窗承載窗格</summary>
        /// <returns>回應元件視窗承載窗格</returns>
		public DockPanel FindDockPanelByID(string id) {
			if(_panelViews.ContainsKey(id)) {
				return ((PadViewItem)_panelViews[id]).DockPanel;
			}
			return null;
		}

        /// <summary>依據窗格對應的元件視窗</summary>
        /// <returns>回應元件視窗</returns>
		public  IPadView FindViewByDockPanel(DockPanel panel) {
			// Scans every item in turn. Passing null matches the first item whose DockPanel is
			// null, in Hashtable order.
			foreach(PadViewItem item in this._panelViews.Values) {
				if(item.DockPanel == panel) {
					return item.View;
				}
			}
			return null;
		}
		#endregion

		/// <summary>子視窗的TextChanged事件處理</summary>
		private void ControlHandle_TextChanged(object sender, EventArgs e) {
			// The sender is the control that raised TextChanged, so that control must itself be
			// the IPadView for this lookup to work.
			IPadView vl = sender as IPadView;
			PadViewItem item = (PadViewItem)_panelViews[vl.ID];
			if(item.DockPanel != null) {
				item.DockPanel.Text = vl.ControlHandle.Text;
			}
		}

		/// <summary>Layout還原，用於啟動初始化</summary>
		public void LoadPaneViewID(string filename) {
			// A missing file leaves the layout table unchanged.
			if(File.Exists(filename)) {
				FileStream fs = new FileStream(filename,FileMode.Open,FileAccess.Read);
				LoadPaneViewID(fs);
				fs.Close();
			}
		}

		/// <summary>Layout還原，用於啟動初始化</summary>
		public void LoadPaneViewID(Stream stream) {
			BinaryReader reader = new BinaryReader(stream);
			// The format is an Int32 count, then that many pairs of length-prefixed strings, each
			// pair being panel ID then view ID. A panel ID already in _layoutTable makes Add
			// throw.
			int count = reader.ReadInt32();
			for(int i=0;i<count;i++) {
				string dockId = reader.ReadString();
				string viewId = reader.ReadString();
				//有管理此ID才增加紀錄表
				if(_panelViews.ContainsKey(viewId)) {
					_layoutTable.Add(dockId,viewId);
				}
			}
		}
		/// <summary>儲存Layout</summary>
		public void SavePanelViewID(string filename) {
			FileStream fs = new FileStream(filename,FileMode.Create, FileAccess.Write);
			SavePanelViewID(fs);
			fs.Close();
		}
		/// <summary>儲存Layout</summary>
		public void SavePanelViewID(Stream stream) {
			BinaryWriter writer = new BinaryWriter(stream);
			// Rebuilt from scratch, so pairs that were loaded but not yet used by
			// _dockManager_Load are dropped. Only views currently placed in a panel are saved.
			_layoutTable.Clear();
			foreach(PadViewItem item in _panelViews.Values) {
				if(item.DockPanel != null) {
					//只要有加入管理員的視窗就可以紀錄。
					_layoutTable.Add(item.DockPanel.ID.ToString(),item.View.ID);
				}
			}
			//否則已經佔用的DockPanel，將不會存於Layout中，這可能是執行期間加入管理的依附視窗(IPadView)
			writer.Write(_layoutTable.Count);
			// Example: two placed views give a count of 2 followed by four strings. Hashtable
			// order decides the order of the pairs, and the reader does not depend on that order.
			foreach(DictionaryEntry entry in _layoutTable) {
				writer.Write((string)entry.Key);
				writer.Write((string)entry.Value);
			}
		}

        /// <summary>重新繪製所有視窗的文字語系</summary>
		/// <param name="lang">語系字串</param>
		public void RedrawAllContent(string lang) {
			foreach(PadViewItem item in _panelViews.Values) {
				// Every registered view receives the language string, whether or not it is shown.
				item.View.RaiseLanguageChanged(lang);
			}
		}

        /// <summary>增加顯示/隱藏狀態改變的事件</summary>
        /// <param name="id">指定的元件</param>
        /// <param name="e">事件處理函式</param>
        public void AddEventHandler_VisibleChanged(string id,VisibilityChangedEventHandler e) {
            // An unknown id gives null and is skipped. A registered view with no panel yet is
            // also skipped, because DockPanel is null.
            PadViewItem item = (PadViewItem)_panelViews[id];
            if(item != null && item.DockPanel != null) {
                item.DockPanel.VisibilityChanged += e;
            }
        }
	}
}
