using System;
using System.Collections;

namespace Vallera.DalmeRio.GraphTemplate.Base
{
    /// <summary>
    /// The state items of a template, in state order.
    /// </summary>
    public class StateCollections : CollectionBase, ICloneable
    {
        public StateItem this[int index]
        {
            get { return (StateItem)this.List[index]; }
            set { this.List[index] = value; }
        }

        public int Add(StateItem item)
        {
            return this.List.Add(item);
        }

        public void Remove(StateItem item)
        {
            this.List.Remove(item);
        }

        #region ICloneable 成员
        /// <summary>
        /// A new list holding a clone of every item.
        /// </summary>
        public object Clone()
        {
            StateCollections list = new StateCollections();
            foreach (StateItem item in this.List)
            {
                list.Add((StateItem)item.Clone());
            }
            return list;
        }
        #endregion
    }
}
