/*
 * A property-page node with public name fields and an AttributeLink created per node, so each node
 * holds its own link and the reference cannot be replaced.
 */
using Vallera.DalmeRio.Properties;
using System.ComponentModel;

namespace Vallera.DalmeRio.Component 
{
    /// <summary>
    /// 屬性頁上的節點
    /// </summary>
    public class AttributeNode
    {
        private AttributeLink _Link = new AttributeLink();

        public AttributeNode()
        {
        }

        /// <summary>
        /// 屬性名稱
        /// </summary>
        public string Name ;
        public string resName;
        /// <summary>
        /// 屬性模型
        /// </summary>
        public AttributeLink Link
        {
            get
            {
                return _Link;
            }
        }
    }
}
