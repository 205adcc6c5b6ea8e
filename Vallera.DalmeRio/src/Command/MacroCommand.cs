/*
 * Composite command that runs its child commands in the order they were added and undoes them in
 * reverse.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio.Command
{
	public class MacroCommand : ICommandEx , IDisposable
	{
		private ArrayList _list = new ArrayList();

		public MacroCommand()
		{
		}

		public void Add( ICommandEx command )
		{
			_list.Add( command );
		}

		public void Remove( ICommandEx command )
		{
			_list.Remove( command );
		}

		public void Clear()
		{
			_list.Clear();
		}

		public void Execute()
		{
			foreach( ICommandEx c in _list)
			{
				c.Execute();
			}
		}

		public void Unexecuted()
		{
			// Reverse order undoes the latest change first, so each child restores from the state
			// it left behind.
			for(int i=_list.Count-1 ; i>=0 ; i--)
			{
				ICommandEx c = (ICommandEx )_list[i];
				c.Unexecuted();
			}
		}

		public string explain()
		{
			return "";
		}

		#region IDisposable Members

		/// <summary>
		/// Disposing the macro also disposes every child it holds.
		/// </summary>
		public virtual void Dispose()
		{
			foreach( ICommandEx c in _list)
			{
				c.Dispose();
			}
		}

		#endregion
	}
}
