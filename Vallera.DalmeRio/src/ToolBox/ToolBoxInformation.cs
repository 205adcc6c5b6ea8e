/*
 * Describes one toolbox entry: its catalog page, group, name, hint and icon, plus the DLL and full
 * class name from which its tool is built. CreateTool loads that DLL from the application's
 * startup folder and creates the class by reflection as a BuildTool. It then hands the tool this
 * entry's ObjectID and default property table. Clone copies every field, and the copy gets its own
 * shallow copy of that table.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio;
using System.Reflection;
namespace Vallera.DalmeRio.ToolBox
{
    /// <summary>
    /// 工具箱中工具項目的資訊
    /// </summary>
    public class ToolBoxInformation : ICloneable
    {
        /// <summary>
        /// 控件識別碼
        /// </summary>
        public string ID;
        /// <summary>
        /// 指第幾頁
        /// </summary>
        public string Catalog;
        /// <summary>
        /// 一頁中的分組
        /// </summary>
        public string Group;
        /// <summary>
        /// 控件名稱
        /// </summary>
        public string Name;
        /// <summary>
        /// 控件提示
        /// </summary>
        public string Hint;
        /// <summary>
        /// 控件圖示
        /// </summary>
        public Image IconImage;
        /// <summary>
        /// 控件名字
        /// </summary>
        public string IconNamespace;
        /// <summary>
        /// 控件的路徑
        /// </summary>
        public string IconResourceFile;
        /// <summary>
        /// 控件的工具類別
        /// </summary>
        public string ToolClassFullName;
        /// <summary>
        /// 控件所在的dll檔名
        /// </summary>
        public string ToolDll;
        /// <summary>
        /// Passed to each tool that CreateTool builds.
        /// </summary>
        public string ObjectID;
        /// <summary>
        /// 儲存控件預設屬性的集合表
        /// </summary>
        public Hashtable DefaultProperty;

        public ToolBoxInformation()
        {
            // Starting with an empty table lets Clone call Clone on it at once; Clone throws if a
            // caller later sets it to null.
            DefaultProperty = new Hashtable();
        }

        /// <summary>
        /// 建立一個控件，並且寫入控件所需要具有的屬性
        /// </summary>
        /// <returns>一個新的控件</returns>
        public BuildTool CreateTool()
        {
            // ToolDll is resolved against Application.StartupPath. If ToolDll is itself rooted,
            // Path.Combine returns it unchanged.
            Assembly a = Assembly.LoadFile(System.IO.Path.Combine(Application.StartupPath, ToolDll));
            Type t = a.GetType (ToolClassFullName );
            // A class name not found in the assembly makes GetType return null, so CreateInstance
            // throws. A class that isn't a BuildTool makes the as-cast yield null, so the next
            // line throws.
            BuildTool tool = Activator.CreateInstance(t) as BuildTool;
            tool.ObjectID = this.ObjectID;
            tool.DefaultProperty = DefaultProperty;
            return  tool;
        }

        #region ICloneable 成員

        public object Clone()
        {
            ToolBoxInformation info = new ToolBoxInformation();
            info.ID = ID;
            info.Catalog = Catalog;
            info.Group = Group;
            info.Name = Name;
            info.Hint = Hint;
            info.IconImage = IconImage;
            info.IconNamespace = IconNamespace;
            info.IconResourceFile = IconResourceFile;
            info.ToolClassFullName = ToolClassFullName;
            info.ToolDll = ToolDll;
            info.ObjectID = ObjectID;
            // Hashtable.Clone is shallow: the copy gets its own table, but the keys and values are
            // the same objects. IconImage is likewise shared, not duplicated.
            info.DefaultProperty = (Hashtable)DefaultProperty.Clone();
            return info;
        }

        #endregion
    }


}
