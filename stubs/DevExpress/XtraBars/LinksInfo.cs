// Stand-in for DevExpress DevExpress.XtraBars.LinksInfo, written from this project's callers.
namespace DevExpress.XtraBars
{
    /// <summary>The LinksPersistInfo list of a bar, sub menu or popup menu; each entry becomes a link.</summary>
    public class LinksInfo
    {
        private BarItemLinkCollection _links;

        internal LinksInfo(BarItemLinkCollection links)
        {
            _links = links;
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
            {
                BarItemLink link = _links.Add(info.Item);
                link.BeginGroup = info.BeginGroup;
                link.Visible = info.Visible;
                link.Width = info.Width;
            }
        }
    }
}
