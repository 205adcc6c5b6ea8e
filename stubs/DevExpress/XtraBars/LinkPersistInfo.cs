// Stand-in for DevExpress DevExpress.XtraBars.LinkPersistInfo, written from this project's callers.
namespace DevExpress.XtraBars
{
    /// <summary>Designer description of one link: the item, a group separator before it, and its width.</summary>
    public class LinkPersistInfo
    {
        internal BarItem Item;
        internal bool BeginGroup;
        internal bool Visible = true;
        internal int Width;

        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string keyTip, bool beginGroup, bool visible, bool mostRecentlyUsed, int width)
            : this(item, beginGroup)
        {
            Visible = visible;
            if (userDefines == BarLinkUserDefines.Width)
                Width = width;
        }
    }
}
