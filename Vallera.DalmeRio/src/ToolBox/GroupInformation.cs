/*
 * Describes a control group by its ID and its array of catalog entries, and can produce a copy of
 * itself.
 */
using System;

namespace Vallera.DalmeRio.ToolBox
{
    /// <summary>
    /// 控制項群組資訊
    /// </summary>
    public class GroupInformation : ICloneable
    {
        /// <summary>
        /// 群組編號
        /// </summary>
        public string ID;
        /// <summary>
        /// 控制項類型群組
        /// </summary>
        public CatalogInformation[] Catalogs;

        #region ICloneable Members

        public object Clone()
        {
            GroupInformation info;
            info = new GroupInformation();
            info.ID = ID;
            // Clone builds a new array filled with each catalog's own Clone result, so the copy
            // never shares the array with the original; the ID string is shared.
            info.Catalogs = new CatalogInformation[Catalogs.Length];
            for (int i = 0; i < Catalogs.Length; i++)
            {
                info.Catalogs[i] = (CatalogInformation)Catalogs[i].Clone();
            }
            return info;
        }

        #endregion
    }
}
