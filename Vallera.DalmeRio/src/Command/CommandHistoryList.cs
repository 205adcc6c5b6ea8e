using System;
using System.Collections;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 操作指令的歷史記錄(Undo/Redo)
	/// <remarks>Add records a command that has already been carried out; Undo calls its
	/// Unexecuted and Redo its Execute again.</remarks>
	/// </summary>
	public class CommandHistoryList : IUndoRedo
	{
		private ArrayList _list = new ArrayList();
		// number of commands that are done; the ones from here on can be redone
		private int _index = 0;
		private int _capacity;

		public event EventHandler InsertEvent;
		public event EventHandler ClearEvent;
		public event EventHandler UndoEvent;
		public event EventHandler RedoEvent;

		/// <summary>
		/// capacity is the most commands kept; the oldest is disposed when one more is added.
		/// </summary>
		public CommandHistoryList(int capacity)
		{
			_capacity = capacity;
		}

		/// <summary>
		/// Records a done command. Commands that were undone are disposed and can no longer be
		/// redone. A null command is not recorded.
		/// </summary>
		public void Add(ICommandEx command)
		{
			if(command == null)
				return;
			for(int i = _list.Count - 1; i >= _index; i--)
			{
				ICommandEx c = (ICommandEx)_list[i];
				_list.RemoveAt(i);
				c.Dispose();
			}
			_list.Add(command);
			while(_list.Count > _capacity && _list.Count > 1)
			{
				ICommandEx c = (ICommandEx)_list[0];
				_list.RemoveAt(0);
				c.Dispose();
			}
			_index = _list.Count;
			if(InsertEvent != null)
				InsertEvent(this, EventArgs.Empty);
		}

		public bool CanUndo()
		{
			return _index > 0;
		}

		public bool CanRedo()
		{
			return _index < _list.Count;
		}

		public void Undo()
		{
			if(!CanUndo())
				return;
			_index--;
			((ICommandEx)_list[_index]).Unexecuted();
			if(UndoEvent != null)
				UndoEvent(this, EventArgs.Empty);
		}

		public void Redo()
		{
			if(!CanRedo())
				return;
			((ICommandEx)_list[_index]).Execute();
			_index++;
			if(RedoEvent != null)
				RedoEvent(this, EventArgs.Empty);
		}

		/// <summary>
		/// Disposes every recorded command, newest first.
		/// </summary>
		public void Clear()
		{
			for(int i = _list.Count - 1; i >= 0; i--)
			{
				((ICommandEx)_list[i]).Dispose();
			}
			_list.Clear();
			_index = 0;
			if(ClearEvent != null)
				ClearEvent(this, EventArgs.Empty);
		}
	}
}
