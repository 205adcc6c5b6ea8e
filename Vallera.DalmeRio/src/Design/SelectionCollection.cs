using System;
using System.Collections;
using System.Windows.Forms;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Design
{
    /// <summary>
    /// 設計畫面上被選取的物件集合
    /// </summary>
    public class SelectionCollection : CollectionBase
    {
        /// <summary>
        /// Raised once after every Add or Clear.
        /// </summary>
        public event EventHandler SelectionChanged;

        public SelectionCollection()
        {
        }

        public BaseComponent this[int index]
        {
            get { return (BaseComponent)InnerList[index]; }
        }

        /// <summary>
        /// Selects the components. Without Shift or Control held the new components replace the
        /// selection; with either key they are added to it. A component is held once.
        /// </summary>
        public void Add(BaseComponent[] list)
        {
            if ((Control.ModifierKeys & (Keys.Shift | Keys.Control)) == Keys.None)
            {
                OnClear();
                InnerList.Clear();
            }
            if (list != null)
            {
                foreach (BaseComponent c in list)
                {
                    if (c == null || InnerList.Contains(c))
                        continue;
                    InnerList.Add(c);
                    c.Selected = true;
                }
            }
            OnSelectionChanged();
        }

        public bool Contains(BaseComponent c)
        {
            return InnerList.Contains(c);
        }

        /// <summary>
        /// Reorders the selection, e.g. by layer index, without raising SelectionChanged.
        /// </summary>
        public void Sort(IComparer comparer)
        {
            InnerList.Sort(comparer);
        }

        public BaseComponent[] ToArray()
        {
            return (BaseComponent[])InnerList.ToArray(typeof(BaseComponent));
        }

        protected override void OnClear()
        {
            foreach (BaseComponent c in InnerList)
            {
                c.Selected = false;
            }
        }

        protected override void OnClearComplete()
        {
            OnSelectionChanged();
        }

        protected virtual void OnSelectionChanged()
        {
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }
    }
}
