/*
 * Design tool that shows a cross cursor and carries two public fields, an object ID and a table of
 * default properties; all of its input callbacks keep Tool's empty bodies.
 */
using System.Collections;
using System.Windows.Forms;
using Vallera.DalmeRio.Design ;


namespace Vallera.DalmeRio.ToolBox
{
    /// <summary>
    /// 產生物件工具
    /// </summary>
    public class BuildTool:Tool
    {
        /// <summary>
        /// 物件編號
        /// </summary>
        public string ObjectID;
        public BuildTool()
        {
        }

        public override System.Windows.Forms.Cursor Cursor
        {
            get { return Cursors.Cross ; }
        }

        /// <summary>
        /// 定義的預設屬性
        /// </summary>
        public Hashtable DefaultProperty;
    }
}
