/*
 * Undoable layer reordering that swaps an owner's whole child list between two snapshots: Execute
 * loads the next order and Unexecuted loads the previous one.
 */
using System;
using System.Collections.Generic;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;


namespace Vallera.DalmeRio.Command {
	public class Cmd_LayerChange:ICommandEx, IDisposable {
		private BaseComponent[] _prvState;
		private BaseComponent[] _nextState;
		private BaseComponent _owner;

		public Cmd_LayerChange(BaseComponent owner, BaseComponent[] prvState, BaseComponent[] nextState) {
			_owner = owner;
			_prvState = prvState;
			_nextState = nextState;
		}

		public void Execute() {
			// Clear followed by AddRange replaces the list outright, so each snapshot must hold
			// every child of the owner.
			_owner.Components.Clear();
			_owner.Components.AddRange(_nextState);
		}
		public void Unexecuted() {
			_owner.Components.Clear();
			_owner.Components.AddRange(_prvState);
		}
		public string explain() {
			return "改變物件圖層";
		}
		public virtual void Dispose() {
			_prvState = null;
			_nextState = null;
			_owner = null;
		}
	}
}
