using System;
using System.Xml;
using System.Drawing.Design;


namespace Vallera.DalmeRio.Service
{
	public class ObjectRegister
	{
		public string ID
		{
			get
			{
				return _id;
			}
		}

		public string ClassBuilder
		{
			get
			{
				return _classBuilder;
			}
		}

		public string DllFile
		{
			get
			{
				return _dllFile;
			}
		}

		private string _id;
		private string _dllFile = "";
		private string _classBuilder = "";

		public ObjectRegister()
		{
		}

		public ObjectRegister( string id , string dll , string builder)
		{
			_id = id;
			_dllFile = dll;
			_classBuilder = builder;
		}

		public void LoadFromXmlElement( XmlElement element )
		{
			// Only an <object> element is accepted; a missing ID attribute throws when reading
			// Value.
			if( element.Name != "object" ) throw new Exception("傳入的Element，不是為object tag");

			_id = element.Attributes["ID"].Value;

			// Unknown child elements are ignored, and a repeated Dll or Builder keeps the last
			// value. Child nodes that are not elements, such as comments, are skipped.
			foreach( XmlNode n in element.ChildNodes)
			{
				XmlElement e = n as XmlElement;
				if(e == null) continue;
				switch(e.Name)
				{
						// 取得Dll檔
					case "Dll":						
						_dllFile = e.InnerText;
						break;

						// 取得Builder類別路徑
					case "Builder":
						_classBuilder = e.InnerText;
						break;
				}
			}
		}		
	}
}
