/*
 * Turns a set of components into a group as an undoable command. Execute detaches the children
 * from the host, makes their coordinates relative to the group, and adds the group under the
 * owner. Unexecuted reverses this, putting each child back at its recorded index.
 */
using System;
using System.Collections.Generic;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;


namespace Vallera.DalmeRio.Command {
	// 將物件群組化指令須保證操作後能恢復原狀
	public class Cmd_Group:ICommandEx, IDisposable {
		private BaseComponent _group;
		private BaseComponent _owner;
		private BaseComponent[] _child;
		private int[] _Index;//重建組件用
		private DesignerHost _host;

		public Cmd_Group(DesignerHost host, BaseComponent owner, BaseComponent g, BaseComponent[] list, int[] index) {
			_group = g;
			_owner = owner;
			_child = list;
			_Index = index;
			_host = host;
		}

		public void Execute() {
			_host.Remove(_child);
			foreach (BaseComponent c in _child) {
				// This converts the child's position into group coordinates; for example, a child
				// at Left 50 inside a group at Left 20 becomes Left 30.
				c.Left -= _group.Left;
				c.Top -= _group.Top;
				c.Parent = _group;
			}
			_host.Add(_owner, _group);	
		}
		public void Unexecuted() {
			_group.FreeResource();
			_host.Remove(_group);
			int k = 0;
			foreach (BaseComponent c in _child) {
				c.Left += _group.Left;
				c.Top += _group.Top;
				// Index k belongs to child k, so _Index and _child must have the same length and
				// order.
				_host.Insert(_owner, c, _Index[k]);
				k++;
			}
			foreach (BaseComponent c in _child) {
				c.Refresh();
			}
		}
		public string explain() {
			return "群組物件";
		}
		public virtual void Dispose() {
			_group = null;
			_owner = null;
			_child = null;
			_Index = null;
			_host = null;
		}
	}
}
