/*
 * Undoable paste: Execute adds the components to the host under one owner, Unexecuted frees and
 * removes them, and Dispose cleans up what the host no longer holds.
 */
using System;
using System.Collections.Generic;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Command
{
	public class Cmd_PasteComponent : ICommandEx,  IDisposable
	{
		private	BaseComponent[]			_list;
		private	BaseComponent	_owner;
		private DesignerHost _host;

		public Cmd_PasteComponent (BaseComponent[] list, DesignerHost host)
		{
			_list = list;
			_host = host;
			// The list must be non-empty, because all components are added under the first one's
			// parent.
			_owner = list[0].Parent;
		}
		#region ICommand Members

		public void Execute()
		{
			_host.Add(_owner,_list);
			for (int i = 0; i < _list.Length; i++)
			{
				_list[i].Refresh();
			}
		}

		/// <summary>
		/// Resources are freed before removal from the host.
		/// </summary>
		public void Unexecuted()
		{
			foreach(BaseComponent component in _list )
			{
				component.FreeResource();
			}
			_host.Remove(_list);
		}
		#endregion
		#region ICommandExecuteTimingEx 成員

		public string explain()
		{
			return "移除畫面";
		}
		#endregion

		public virtual void Dispose()
		{
			foreach(BaseComponent c in _list) 
			{
				// Disposes only components the host no longer finds by Guid, such as those removed
				// by an undo, so live ones stay intact.
				if (_host.GetComponent(c.Guid) == null)
				{
					c.Dispose();
				}
			}

			_list = null;
			_host = null;
			_owner = null;
		}
	}
}
