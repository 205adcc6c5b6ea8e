using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using Vallera.DalmeRio.ToolBox;

namespace Vallera.DalmeRio.Service
{
	/// <summary>
	/// 工具箱服務
	/// <remarks>
	/// 由ToolBox.xml載入工具箱內容，並記錄目前選取的工具:
	/// &lt;ToolBox&gt;&lt;Group ID=".."&gt;&lt;Catalog ID=".." Name=".."&gt;
	/// &lt;Tool ID Name Hint ObjectID ToolDll ToolClass IconResourceFile IconNamespace&gt;
	/// &lt;Property Name=".." Type="System.Int32"&gt;value&lt;/Property&gt;&lt;/Tool&gt;...
	/// </remarks>
	/// </summary>
	public class ToolBoxServiceEx : AbstractService
	{
		private GroupInformation[] _groups = new GroupInformation[0];
		private ToolBoxInformation _selectedItem = null;

		/// <summary>Raised when SelectedItem changes.</summary>
		public event EventHandler SelectedChanged;

		public ToolBoxServiceEx()
		{
		}

		/// <summary>The tool groups read by LoadFromXml.</summary>
		public GroupInformation[] Groups
		{
			get { return _groups; }
		}

		/// <summary>The tool the design surface builds with; null for the pointer.</summary>
		public ToolBoxInformation SelectedItem
		{
			get { return _selectedItem; }
			set
			{
				if (_selectedItem == value) return;
				_selectedItem = value;
				if (SelectedChanged != null) SelectedChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>Replaces the tool groups with those of the ToolBox.xml stream.</summary>
		public void LoadFromXml(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(stream);

			ArrayList groups = new ArrayList();
			foreach (XmlElement g in doc.DocumentElement.SelectNodes("Group"))
			{
				GroupInformation group = new GroupInformation();
				group.ID = g.GetAttribute("ID");
				ArrayList catalogs = new ArrayList();
				foreach (XmlElement c in g.SelectNodes("Catalog"))
				{
					CatalogInformation catalog = new CatalogInformation();
					catalog.ID = c.GetAttribute("ID");
					catalog.Name = c.GetAttribute("Name");
					ArrayList tools = new ArrayList();
					foreach (XmlElement t in c.SelectNodes("Tool"))
						tools.Add(LoadTool(t, group.ID, catalog.ID));
					catalog.Tools = (ToolBoxInformation[])tools.ToArray(typeof(ToolBoxInformation));
					catalogs.Add(catalog);
				}
				group.Catalogs = (CatalogInformation[])catalogs.ToArray(typeof(CatalogInformation));
				groups.Add(group);
			}
			_groups = (GroupInformation[])groups.ToArray(typeof(GroupInformation));
		}

		private ToolBoxInformation LoadTool(XmlElement t, string group, string catalog)
		{
			ToolBoxInformation info = new ToolBoxInformation();
			info.ID = t.GetAttribute("ID");
			info.Group = group;
			info.Catalog = catalog;
			info.Name = t.GetAttribute("Name");
			info.Hint = t.GetAttribute("Hint");
			info.ObjectID = t.GetAttribute("ObjectID");
			info.ToolDll = t.GetAttribute("ToolDll");
			info.ToolClassFullName = t.GetAttribute("ToolClass");
			info.IconResourceFile = t.GetAttribute("IconResourceFile");
			info.IconNamespace = t.GetAttribute("IconNamespace");
			info.IconImage = LoadIcon(info.IconResourceFile, info.IconNamespace);
			foreach (XmlElement p in t.SelectNodes("Property"))
			{
				string type = p.GetAttribute("Type");
				Type valueType = type == "" ? typeof(string) : Type.GetType(type, true);
				info.DefaultProperty[p.GetAttribute("Name")] = Convert.ChangeType(p.InnerText, valueType);
			}
			return info;
		}

		/// <summary>The icon from a manifest resource of the tool's assembly (beside the program; the entry assembly when none is named).</summary>
		private Image LoadIcon(string file, string resource)
		{
			if (resource == "") return null;
			Assembly asm = file == "" ? Assembly.GetEntryAssembly() : Assembly.LoadFile(Path.Combine(Application.StartupPath, file));
			Stream s = asm.GetManifestResourceStream(resource);
			if (s == null) return null;
			Image image = Image.FromStream(s);
			Bitmap icon = new Bitmap(image);
			image.Dispose();
			s.Close();
			return icon;
		}
	}
}
