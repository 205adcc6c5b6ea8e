/*
 * Serializable holder for a Variable array given at construction. List returns that same array, so
 * element changes through it are shared by every holder.
 */
using System;

using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Project.F7000 {
    [Serializable()]
    public class VariableStorage {
		private Variable[] _list;

        public Variable[] List {
            get {
                return this._list;
            } 
        }

        public VariableStorage(Variable[] list) {
            this._list = list;
        }

    }
}
