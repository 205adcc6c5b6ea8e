/*
 * Reads an XML stream into a tree of TreeNode objects, each tagged with an AttributeNode, and
 * collects Resource entries into the caller's table. The reader walks elements in document order
 * and keeps parentNode as the current nesting point. Each Node element is attached beneath
 * parentNode and becomes the new parent. Each closing Node moves back up one level.
 */
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Summary description for AnalyzeXml.
	/// </summary>
	public class AnalyzeXml
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="AnalyzeXml"/> class.
        /// </summary>
		public AnalyzeXml()
		{
		}

        /// <summary>
        /// Builds the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="langTable">The lang table.</param>
        /// <returns></returns>
		public TreeNode Build(Stream stream, Hashtable langTable)
		{
			TreeNode RootNode = new TreeNode();

			TreeNode oneNode = null;
			TreeNode parentNode = null;
			AttributeNode att = null;
			
			XmlTextReader reader = new XmlTextReader(stream);
			// With XmlResolver set to null, the reader does not fetch external resources such as a
			// DTD.
			reader.XmlResolver = null;

			while(reader.Read())
			{
				if( reader.NodeType == XmlNodeType.EndElement )
				{					
					if( reader.Name == "Node" )
					{
						if(parentNode!=null)parentNode=parentNode.Parent;
					}					
				}
				else
				{
					switch( reader.Name )
					{
						case "Resource":
							// Hashtable.Add throws if the same Language value appears twice.
							langTable.Add(reader["Language"], reader["resx"]);
							break;
						case "Node":
							oneNode = new TreeNode();
							oneNode.Text = reader["Name"];								

							if( parentNode == null)
								RootNode.Nodes.Add( oneNode );
							else
								parentNode.Nodes.Add( oneNode );

							parentNode = oneNode;

							att = new AttributeNode();
							att.Name = reader["Name"];							
							att.resName = reader["resName"];
							// The Name attribute is kept only in the AttributeNode, so the node's
							// Text ends up empty.
							oneNode.Text = "";
							parentNode.Tag = att;							
											
							break;
						case "Link":
							// A Link element fills the Link of the most recently opened Node that
							// has not yet been closed.
							att = parentNode.Tag as AttributeNode;
							att.Link.Dll = reader["Dll"];
							att.Link.ClassType = reader["ClassType"];
							break;
					}
				}
			}
			reader.Close();
			RootNode.ExpandAll();
			return RootNode;
		}
	}
}
