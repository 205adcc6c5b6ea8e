/*
 * Undoable move that shifts components by a fixed offset and restores them from mementos taken at
 * construction.
 */
using System;

using System.Drawing;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio.Command
{
	public class Cmd_LocationChange : ICommandEx , IDisposable
	{
		Vallera.DalmeRio.Component.BaseComponent[] _list = null;
		object[] memento;
		Point _offset = Point.Empty;

		public Cmd_LocationChange(Vallera.DalmeRio.Component.BaseComponent[] c, Point point)
		{
			_list = c;			
			_offset = point;

			memento = new object[c.Length];
			for(int i=0 ; i<c.Length ; i++)
			{
				// Snapshots are taken before Execute, so undo returns to this state whatever the
				// offset was.
				memento[i] = c[i].CreateMemento();
			}
		}

		public void Execute()
		{
			foreach( Vallera.DalmeRio.Component.BaseComponent c in _list )
			{
				// Locked components are not moved, but they are still restored from their memento
				// on undo.
				if( c.Locked ) 	continue;

				// With offset (5,-3), a component at Left 10, Top 20 moves to 15, 17.
				c.Left += _offset.X;
				c.Top  += _offset.Y;
				c.CalculateVectorLocation();
			}			
		}

		public void Unexecuted()
		{
			for(int i=0 ; i<_list.Length ; i++)
			{
				_list[i].SetMemento( memento[i] );
				_list[i].CalculateVectorLocation();
			}
		}

		public string  explain()
		{
			return "移動物件位置屬性";
		}


		#region IDisposable Members

		public virtual void Dispose()
		{				
			_list = null;
			memento = null;
		}

		#endregion
	}
}
