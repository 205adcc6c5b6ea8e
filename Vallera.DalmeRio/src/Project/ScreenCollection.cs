/*
 * Holds a project's screens in list order and keeps a page-code table in step, so each screen can
 * be found by code and no code is used twice. Inserting or removing a screen attaches or detaches
 * it, updates the designer host and, except during loading, raises project events. Persistence
 * writes a version number and then the screens through PersistentHelper.
 */
using System;
using System.Collections;
using System.IO;

using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Project {
	// 萤幕集合
	public class ScreenCollection:CollectionBase, ISearching, IDisposable, IPersistentObject {
		private const int VERSION = 1002;
		private AbstractProject _project;
		/// <summary>
		/// Set only while LoadFromStream adds screens, so that no project insert or remove events
		/// fire during loading.
		/// </summary>
		private bool _disableEvent;
		/// <summary>
		/// Maps page code to screen; Add, Insert and the Remove methods update it together with
		/// List.
		/// </summary>
		private Hashtable _PageCodeTable = new Hashtable();

		public ScreenCollection(AbstractProject project) {
			_project = project;
		}
		public BaseScreen this[int index] { get { return (BaseScreen)List[index]; } }

		protected override void OnInsertComplete(int index, object value) {
			BaseScreen screen = (BaseScreen)value;
			screen.ScreenManager = this;
			base.OnInsertComplete(index, value);
			_project.DesignerHost.Add(null, (BaseScreen)value);
			if (!_disableEvent)
				_project.OnInsertScreenEvent((BaseScreen)value);
		}
		protected override void OnRemoveComplete(int index, object value) {
			BaseScreen screen = (BaseScreen)value;
			screen.ScreenManager = null;
			base.OnRemoveComplete(index, value);
			_project.DesignerHost.Remove((BaseScreen)value);
			if (!_disableEvent)
				_project.OnRemoveScreenEvent((BaseScreen)value);
		}

		public int GetValidPageCode() {
			// 計算出"最靠近萤幕"前端的空的Index
			int index = 1; ArrayList l = new ArrayList(); l.AddRange(_PageCodeTable.Keys); l.Sort();
			foreach (int current in l) {
				if (index != current)
					break;
				index++;
			}
			return index;
		}
		public int Add(BaseScreen c) {
			if (List.Contains(c))
				return -1;
			// A repeated page code throws, whereas a screen that is already in the list returns -1
			// silently.
			if (GetScreen(c.PageCode) != null)
				throw new Exception("重覆的頁碼!");
			_PageCodeTable.Add(c.PageCode, c);
			return List.Add(c);
		}
		public void Insert(int index, BaseScreen c) {
			if (List.Contains(c))
				return;
			if (GetScreen(c.PageCode) != null)
				throw new Exception("重覆的頁碼!");
			_PageCodeTable.Add(c.PageCode, c);
			List.Insert(index, c);
		}
		public void Remove(BaseScreen c) {
			_PageCodeTable.Remove(c.PageCode);
			List.Remove(c);
		}
		public void Remove(int pageCode) {
			BaseScreen screen = (BaseScreen)_PageCodeTable[pageCode];
			if (screen == null)
				throw new Exception("錯誤的頁碼!");
			_PageCodeTable.Remove(pageCode);
			List.Remove(screen);
		}
		public void RemoveAt(int index) {
			BaseScreen screen = (BaseScreen)List[index];
			_PageCodeTable.Remove(screen.PageCode);
			List.RemoveAt(index);
		}
		public bool Contains(BaseScreen c) { return List.Contains(c); }
		public int IndexOf(BaseScreen c) { return List.IndexOf(c); }
		
		public BaseScreen GetScreen(int pageCode) {
			if (_PageCodeTable.Contains(pageCode))
				return (BaseScreen)_PageCodeTable[pageCode];
			return null;
		}
		/// <summary>
		/// Raises the project's changed event only for screens whose page code is registered here.
		/// </summary>
		public void OnScreenChanged(BaseScreen screen) {
			if (!_PageCodeTable.ContainsKey(screen.PageCode))
				return;
			_project.OnScreenChangedEvent(screen);
		}
		/// <summary>
		/// Fails on an unknown old code, a new code already in use, or a new code outside 1..65535.
		/// On success it rewrites the screen's code, rekeys the table and notifies the project.
		/// </summary>
		public bool ChangePageCode(int oldCode, int newCode) {
			if (!_PageCodeTable.Contains(oldCode))
				return false;
			if (_PageCodeTable.Contains(newCode))
				return false;
			if (newCode <= 0 || newCode > ushort.MaxValue)
				return false;
			BaseScreen screen = (BaseScreen)_PageCodeTable[oldCode];
			screen.PageCode = newCode;
			_PageCodeTable.Remove(oldCode);
			_PageCodeTable.Add(newCode, screen);
			_project.OnPageCodeChanged(oldCode, newCode);
			return true;
		}
		public IProject Project { get { return _project; } }
		public void Save(Stream stream) {
		}
		public virtual void SaveToStream(Stream s) {
			PersistentWriter writer = new PersistentWriter(s);
			ComponentPersistentArgs args = new ComponentPersistentArgs(PersistentAction.Save, this.Project.DesignerHost);
			this.SaveToStream(writer, args);
		}
		public virtual void LoadFromStream(Stream s) {
			PersistentReader reader = new PersistentReader(s);
			ComponentPersistentArgs args = new ComponentPersistentArgs(PersistentAction.Load, this.Project.DesignerHost);
			this.LoadFromStream(reader, args);
		}
		/// <summary>
		/// Variable searches return nothing here. CurrentDocument searches only the screen whose
		/// page code is e.Page; any other range searches every screen.
		/// </summary>
		public virtual void Search(SearchArgument e, ArrayList list) {
			if (e.Type == SearchType.Variable)
				return;
			if(e.Range == SearchRange.CurrentDocument){
				BaseComponent screen = GetScreen(e.Page);
				if (screen != null) {
					this.FindComponent(e, screen, list);
				}
			}
			else {
				foreach (BaseComponent screen in this.List) {
					this.FindComponent(e, screen, list);
				}
			}
		}
		
		/// <summary>
		/// Recurses depth-first and adds one result for each exact name match, using the containing
		/// screen's page code as text.
		/// </summary>
		private void FindComponent(SearchArgument e, BaseComponent c, ArrayList list) {
			if (c.Name == e.Value)
				list.Add(new SearchResultItem(c, c.Name, c.GetScreen().PageCode.ToString(), ""));
			if (c.Components == null)
				return;
			foreach (BaseComponent comp in c.Components)
				this.FindComponent(e, comp, list);
		}
		public void Dispose() {
			foreach (BaseComponent c in this.List)
				c.Dispose();
			_PageCodeTable.Clear();
		}

		/// <summary>
		/// Writes VERSION first and then the screens in list order, which is the order
		/// LoadFromStream reads them back.
		/// </summary>
		public void SaveToStream(PersistentWriter writer, PersistentArgs args) {
			PersistentHelper ph = new PersistentHelper();
			BaseScreen[] list = new BaseScreen[this.List.Count];
			this.List.CopyTo(list,0);
			writer.Write(VERSION);
			ph.SaveToStream(list, writer, (ComponentPersistentArgs)args);
		}
		public void LoadFromStream(PersistentReader reader, PersistentArgs args) {
			PersistentHelper ph = new PersistentHelper();
			int version = reader.ReadInt32();
			BaseComponent[] list = ph.LoadFromStream(reader, (ComponentPersistentArgs)args);
			// Events stay off while screens are added, and OnLoaded runs on each screen only after
			// all of them are in.
			this.Project.DesignerHost.DisableEvent();
			this._disableEvent = true;
			foreach (BaseScreen screen in list) {
				this.Add(screen);
			}
			foreach(BaseScreen screen in this.List){
				screen.OnLoaded();
			}
			this._disableEvent = false;
			this.Project.DesignerHost.EnabledEvent();
		}
	}
}
