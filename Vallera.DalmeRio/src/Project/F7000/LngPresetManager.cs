/*
 * Loads language presets from an XML resource embedded in the assembly, keeps them both in a table
 * keyed by numeric ID and in a list that preserves load order, and appends a fixed OTHER entry
 * with ID 0xFFFF. The constructor parses first and then refreshes display names, so names read
 * from the XML are replaced by ones from a resource set for the current UI language, or by the
 * culture's display name when that lookup yields null.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Resources;
using System.IO;

using System.Collections;
using System.Globalization;
using System.Drawing;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Project.F7000 
{
	public class LngPresetManager : IRedrawAllContent
	{
		
		const string resNameSpace = "Vallera.DalmeRio.Project.Manager.LanguageManager.Preset.Resource.";
        const string DefineXmlPath = "Vallera.DalmeRio.Project.Manager.LanguageManager.Preset.LanguageXml.xml";   

		private Hashtable fPreset;
        /// <summary>
        /// Keeps presets in the order they were added, which the Hashtable does not preserve.
        /// </summary>
        private ArrayList _list; //for order display
		
		public LngPresetManager()
		{
			fPreset = new Hashtable();
            _list = new ArrayList();
			this.initPreset();
            this.RedrawAllContent();
		}
		
		private void initPreset()
		{           
			Stream stream = this.GetType().Assembly.GetManifestResourceStream(DefineXmlPath);
			XmlTextReader xmlReader = new XmlTextReader(stream);
			LngPreset l = null;
			while(xmlReader.Read())
			{
				if (xmlReader.Name == "Language" && xmlReader.NodeType == XmlNodeType.EndElement) 
                    break;
				if (xmlReader.Name == "Define" && xmlReader.NodeType == XmlNodeType.EndElement)
                {
					// A preset is stored only when its Define end tag is reached; Hashtable.Add
					// throws on a repeated ID, including one equal to 0xFFFF added below.
					fPreset.Add(l.ID, l);
                    _list.Add(l);
                }
				else 
				{
					switch(xmlReader.Name)
					{
						case "Define":
						    while(xmlReader.MoveToNextAttribute())
						    {
						    	if(xmlReader.Name == "ID")
						    	{
						    		// The ID attribute is parsed as hexadecimal, so "0409" gives
						    		// 1033.
						    		l = new LngPreset(Convert.ToInt32(xmlReader.Value,16));
						    	}
						    }
						    break;
						case "Name":
						    l.LngName = xmlReader.ReadString();
						    break;
						case "Code":
					        l.LangCode = xmlReader.ReadString();
						    break;
						case "FontName":
						    l.OriginFont = new Font(xmlReader.ReadString(), 12);
						    break;
						case "PointStyle":
							l.PointStyle = xmlReader.ReadString();
							break;
					}
				}
			}
			
			xmlReader.Close();
			stream.Close();

            //add Other Language
            l = new LngPreset(0xFFFF);
            l.LngName = "OTHER";
            l.LangCode = "OTHER";
            l.OriginFont = new Font("Tahoma", 12);
            l.PointStyle = ".";
            fPreset.Add(0xFFFF, l);
            _list.Add(l);

		}

        public int Size
        {
            get { return fPreset.Count; }
        }
		
		public LngPreset GetPreset(int id)
		{
            return fPreset.ContainsKey(id) ?
                fPreset[id] as LngPreset : null;
		}

        public ArrayList GetAllPreset()
        {
            // Returns a new list in load order so callers can change it without affecting the
            // stored order; the presets themselves are shared.
            ArrayList list = new ArrayList();
            list.AddRange(_list);
            return list;
        }

        public void RedrawAllContent()
        {
            IPropertyService property = (IPropertyService)ServiceManager.GetService("PropertyService");
            string defRes = resNameSpace + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager resManager = new 
                ResourceManager(defRes, GetType().Assembly);
            foreach (LngPreset p in this.fPreset.Values)
            {
                // The lookup key is the upper-cased language code; a null result falls back to the
                // culture built from the numeric ID.
                p.LngName = resManager.GetString(p.LangCode.ToUpper());
                if (p.LngName == null)
                {
                    CultureInfo cif = new CultureInfo(p.ID);
                    p.LngName = cif.DisplayName;
                }
            }
        }
	}
}
