/*
 * Undoable deletion of sibling components. The constructor records each component's position in
 * its parent's Components list. Execute releases each component's resources and removes them
 * through the DesignerHost. Unexecuted reinserts them at the recorded positions. Dispose destroys
 * those still absent from the host.
 */
using System;
using System.Collections.Generic;

using System.Collections;

using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Command
{	
	public class Cmd_DeleteComponent : ICommandEx , IDisposable 
	{
		#region LayerSortComparer

		/// <summary>
		/// Orders components by their position in Owner.Components, so the saved indexes end up
		/// ascending.
		/// </summary>
		private class LayerSortComparer : IComparer
		{
			public BaseComponent Owner;

			public int Compare(object x, object y)
			{
				if( x == y ) return 0;

				int xIdx = Owner.Components.IndexOf(x);
				int yIdx = Owner.Components.IndexOf(y);

				if(xIdx > yIdx ) return 1;
				else if(xIdx < yIdx ) return -1;
				
				return 0;
			}
		}

		#endregion
		
		private int[] _layerList;
		private BaseComponent _owner;
		private DesignerHost _host;
		private ArrayList _list = new ArrayList();

		public Cmd_DeleteComponent( BaseComponent[] list , DesignerHost host)
		{
			_list.AddRange( list );

			_host = host;

			// The first component's parent is used as the owner for all of them, and an empty
			// array throws here.
			_owner = list[0].Parent;
			LayerSortComparer sort = new LayerSortComparer();
			sort.Owner = _owner;

			_list.Sort( sort );
			_layerList = new int[_list.Count];
			for(int i=0;i < _list.Count ; i++ )
			{
				_layerList[i] = _owner.Components.IndexOf( _list[i] );
			}
		}

		public void Execute()
		{
			foreach( BaseComponent c in _list )
			{
				c.FreeResource();
			}

			_host.Remove((BaseComponent[])_list.ToArray(typeof( BaseComponent) ) );
		}

		public void Unexecuted()
		{
			for(int i=0 ; i<_list.Count ; i++)
			{
				// Ascending order keeps each saved index valid: with indexes 1 and 3, inserting at
				// 1 first restores the list so that index 3 is correct next.
				_host.Insert(_owner , (BaseComponent)_list[i] , _layerList[i] );				
				((BaseComponent)_list[i]).Refresh();				
			}
		}

		public string  explain()
		{
			return "移除畫面";
		}


		#region IDisposable Members

		public virtual void Dispose()
		{
			foreach( BaseComponent c in _list)
			{				
				// 如果已被移除，則最後需從此砍掉!!
				if( _host.GetComponent( c.Guid ) == null ) 
					c.Dispose();
			}
			
			_list.Clear();
			_list = null;
		}

		#endregion
	}
}
