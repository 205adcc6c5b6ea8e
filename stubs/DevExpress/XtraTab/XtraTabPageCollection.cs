// Stand-in for DevExpress DevExpress.XtraTab.XtraTabPageCollection, written from this project's callers.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    /// <summary>The pages of an XtraTabControl, kept in the tab control's own page list.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl owner;
        private readonly TabControl.TabPageCollection pages;

        internal XtraTabPageCollection(XtraTabControl owner, TabControl.TabPageCollection pages)
        {
            this.owner = owner;
            this.pages = pages;
        }

        public int Count
        {
            get { return pages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return (XtraTabPage)pages[index]; }
        }

        public void Add(XtraTabPage page)
        {
            pages.Add(page);
            owner.RaiseSelectedPageChanged();
        }

        /// <summary>Adds a new page with the given text.</summary>
        public XtraTabPage Add(string text)
        {
            XtraTabPage page = new XtraTabPage();
            page.Text = text;
            pages.Add(page);
            owner.RaiseSelectedPageChanged();
            return page;
        }

        public void AddRange(XtraTabPage[] newPages)
        {
            pages.AddRange(newPages);
            owner.RaiseSelectedPageChanged();
        }

        public void Remove(XtraTabPage page)
        {
            pages.Remove(page);
            owner.RaiseSelectedPageChanged();
        }

        public void Clear()
        {
            pages.Clear();
            owner.RaiseSelectedPageChanged();
        }

        public IEnumerator<XtraTabPage> GetEnumerator()
        {
            foreach (TabPage page in pages)
                yield return (XtraTabPage)page;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
