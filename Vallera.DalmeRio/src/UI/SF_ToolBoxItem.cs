/*
 * Describes one toolbox entry with text, an image index and a free-form Tag. Its catalog and
 * toolbox are found through the item collection that holds it. Text changes are copied to its
 * label while one is attached.
 */
using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
    public class SF_ToolBoxItem
    {
        public SF_ToolBoxItem() { }
        private string _Text;
        public string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
                // Label is null until it is assigned, so text set before then is only stored.
                if (Label != null)
                {
                    Label.Text = value;
                }
            }
        }
        private SF_ToolBoxItemCollection _Container;
        public object Tag ;

        #region container/catalog/Toolbox properties that return specified catalog/toolbox
        internal SF_ToolBoxItemCollection Container
        {
            get { return _Container; }
            set { _Container = value; }
        }
        public SF_ToolBoxCatalog Catalog
        {
            get
            {
                if (_Container == null)
                    return null;
                else
                    return _Container.Catalog;
            }
        }
        public SF_ToolBox ToolBox
        {
            get
            {
                // Catalog comes from the same container, so an item that is held in a collection
                // reaches its toolbox through that catalog.
                if (_Container == null)
                    return null;
                else
                    return Catalog.ToolBox;
            }
        }
        #endregion

        #region label property to send this toolbox item to its label when wrapped.
        internal SF_ToolBoxItemLabel Label = null;
        #endregion

        /// <summary>
        /// -1 marks an item with no image.
        /// </summary>
        private int _ImageIndex = -1;
        public int ImageIndex
        {
            get { return _ImageIndex; }
            set
            {
                _ImageIndex = value;
            }
        }
    }
}
