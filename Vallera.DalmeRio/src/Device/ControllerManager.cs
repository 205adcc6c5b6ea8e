/*
 * Keeps one shared collection of controller proxies and fills it from PLC configuration XML, read
 * either from a file path or from a stream. Both loaders walk the XML forward. At a Module start
 * element they build a proxy, let it read its own data from the same reader, and add it, stopping
 * at the closing PLC tag. The indexer and GetController both look up an id in that collection.
 */
using System.Xml;
using System.IO;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Device;
namespace Vallera.DalmeRio.Device
{
	public class ControllerManager : AbstractService
	{
	  /// <summary>
	  /// The constructor is private, so every caller shares this one instance through Controller.
	  /// </summary>
	  private static ControllerManager _Controller =new  ControllerManager();
	  public static  ControllerManager Controller{ get{ return _Controller;} }
	  private ControllerCollection	_Controllers;	
		
	  public 	ControllerCollection   Controllers{ get { return _Controllers; } }
	  public ControllerProxy this[int id]
	  {
	    get
	    {
	      return _Controllers[id];
	    }
	  }
		ControllerManager()
		{	
			_Controllers  =new  ControllerCollection(this);
		}
		
		public void LoadFromXml(string file)
		{
				XmlTextReader reader=new XmlTextReader(file);
				reader.WhitespaceHandling=WhitespaceHandling.None; 
				reader.MoveToContent();
				while(reader.Read())
				{
					if(reader.Name=="PLC" && reader.NodeType==XmlNodeType.EndElement) break;
					else if(reader.Name=="Module" && reader.NodeType==XmlNodeType.Element) 
						{
							 
							ControllerProxy proxy=new ControllerProxy();
							// The proxy advances the shared reader, so where it stops decides
							// which node the loop tests next.
							proxy.LoadInformat(reader);
							 Controllers.Add(proxy);
						}
				}	
				reader.Close();
		}
	 public void LoadFromStream(Stream stream )
    {
			
			XmlTextReader reader=new XmlTextReader(stream);
			reader.WhitespaceHandling=WhitespaceHandling.None; 
			reader.MoveToContent();
			while(reader.Read())
			{
				if(reader.Name=="PLC" && reader.NodeType==XmlNodeType.EndElement) break;
				else if(reader.Name=="Module" && reader.NodeType==XmlNodeType.Element) 
				{
					 
					ControllerProxy proxy=new ControllerProxy();
					proxy.LoadInformat(reader);
					 Controllers.Add(proxy);
				}
			}	
			reader.Close();
	}
    public ControllerProxy GetController(int id)
    {
      
      return _Controllers[id];
    }
    

	}

  
}
