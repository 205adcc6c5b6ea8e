/*
 * Holds the catalogs of one toolbox and tells the toolbox when its contents change. Add and Insert
 * store a catalog, point its Container back at this collection and then notify the toolbox. Remove
 * takes the catalog out, notifies the toolbox and then clears Container, while Clear notifies the
 * toolbox before the list is emptied. The toolbox reference may be null, and then the collection
 * still stores catalogs but notifies no one.
 */
using System;
using System.Collections.Generic;

namespace Vallera.DalmeRio.UI
{
    public class SF_ToolBoxCatalogCollection : System.Collections.CollectionBase
    {
        private SF_ToolBox _toolBox;

        internal SF_ToolBox ToolBox
        {
            get { return _toolBox; }
        }
        #region Constructor
        public SF_ToolBoxCatalogCollection(SF_ToolBox toolbox)
        {
            _toolBox = toolbox;
        }
        #endregion
        #region Catalog to get the toolbox catalog from collection specifying the index value
        public SF_ToolBoxCatalog this[int index]
        {
            get
            {
                return ((SF_ToolBoxCatalog)(List[index]));
            }
            // Replacing an entry through the indexer neither sets Container nor notifies the
            // toolbox, unlike Add and Insert.
            set
            {
                List[index] = value;
            }
        }
        #endregion
        #region Add method to Catalog
        public int Add(SF_ToolBoxCatalog value)
        {
            // List.Add runs OnValidate first, so a value of the wrong type throws before Container
            // is set or the toolbox is notified.
            int i = List.Add(value);
            value.Container = this;
            if (_toolBox != null)
            {
                _toolBox.Internal_OnInsertCatalog(value);
            }
            return i;
        }
        #endregion

        #region IndexOf method for Catalog
        public int IndexOf(SF_ToolBoxCatalog value)
        {
            return List.IndexOf(value);
        }
        #endregion
        #region Insert method to Catalog
        public void Insert(int index, SF_ToolBoxCatalog value)
        {
            List.Insert(index, value);
            value.Container = this;
            if (_toolBox != null)
            {
                _toolBox.Internal_OnInsertCatalog(value);
            }
        }
        #endregion
        #region Remove method to Catalog
        public void Remove(SF_ToolBoxCatalog value)
        {
            // CollectionBase throws ArgumentException if the catalog is absent, so the toolbox is
            // only told of catalogs that were actually removed; Container is cleared last so the
            // toolbox can still see it during the notification.
            List.Remove(value);
            if (_toolBox != null)
            {
                _toolBox.Internal_OnRemoveCatalog(value);
            }
            value.Container = null;
        }
        #endregion
        #region Contains method to Catalog
        public bool Contains(SF_ToolBoxCatalog value)
        {
            return List.Contains(value);
        }
        #endregion
        #region OnInsert, OnRemove, OnSet, OnValidate methods to Catalog
		protected override void OnInsert(int index, Object value)
        {
        }

		protected override void OnRemove(int index, Object value)
        {
        }

		protected override void OnSet(int index, Object oldValue, Object newValue)
        {
        }

		protected override void OnValidate(Object value)
        {
            // The type match is exact, so a subclass of the catalog is rejected, and a null value
            // fails at GetType.
            if (value.GetType() != System.Type.GetType("Vallera.DalmeRio.UI.SF_ToolBoxCatalog"))
                throw new ArgumentException("value must be of type Vallera.DalmeRio.UI.SF_ToolBoxCatalog.", "value");
        }
        #endregion
       
        #region OnClear for the catalog
        protected override void OnClear()
        {
            // The toolbox is notified while the catalogs are still in the list.
            if (_toolBox != null)
            {
                _toolBox.Internal_OnClearCatalog();
            }
            base.OnClear();
        }
        #endregion
      
    }
}
