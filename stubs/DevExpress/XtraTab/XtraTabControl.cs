// Stand-in for DevExpress DevExpress.XtraTab.XtraTabControl, written from this project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>Tab control of XtraTabPages; SelectedPageChanged tells the previous and the new page.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly XtraTabPageCollection tabPages;
        private XtraTabPage lastPage;
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;

        public XtraTabControl()
        {
            tabPages = new XtraTabPageCollection(this, base.TabPages);
        }

        public new XtraTabPageCollection TabPages
        {
            get { return tabPages; }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                SelectedTab = value;
                RaiseSelectedPageChanged();
            }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set
            {
                SelectedIndex = value;
                RaiseSelectedPageChanged();
            }
        }

        /// <summary>False hides the tab headers; the pages then fill the control.</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return showTabHeader; }
            set
            {
                showTabHeader = value;
                PerformLayout();
                Invalidate();
            }
        }

        public override Rectangle DisplayRectangle
        {
            get { return showTabHeader == DefaultBoolean.False ? ClientRectangle : base.DisplayRectangle; }
        }

        public new DefaultBoolean ShowToolTips
        {
            get { return base.ShowToolTips ? DefaultBoolean.True : DefaultBoolean.False; }
            set { base.ShowToolTips = value == DefaultBoolean.True; }
        }

        public TabHeaderLocation HeaderLocation
        {
            get { return Alignment == TabAlignment.Bottom ? TabHeaderLocation.Bottom : TabHeaderLocation.Top; }
            set { Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : TabAlignment.Top; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            RaiseSelectedPageChanged();
        }

        /// <summary>Raises SelectedPageChanged if the selected page is not the one last reported.</summary>
        internal void RaiseSelectedPageChanged()
        {
            XtraTabPage page = SelectedTabPage;
            if (page == lastPage)
                return;
            lastPage = page;
            if (SelectedPageChanged != null)
                SelectedPageChanged(this, new TabPageChangedEventArgs(page));
        }

        /// <summary>
        /// BeginInit and EndInit are empty in this stub, so nothing is held back between them; in
        /// DevExpress, BeginInit suspends the control's layout and updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
