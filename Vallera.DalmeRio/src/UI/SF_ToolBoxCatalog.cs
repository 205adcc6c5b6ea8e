using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
	/// <summary>
	/// One catalog of an SF_ToolBox: its items, the selected item, its header label and the panel
	/// that shows its items. It reaches its toolbox only through the collection that holds it.
	/// </summary>
	public class SF_ToolBoxCatalog
	{
		private string _Text = "";
		private SF_ToolBoxItemCollection _Items;
		private SF_ToolBoxItem _SelectItem;
		private SF_ToolBoxCatalogCollection _Container;
		public object Tag;

		public SF_ToolBoxCatalog()
		{
			_Items = new SF_ToolBoxItemCollection(this);
		}

		public SF_ToolBoxCatalog(string text) : this()
		{
			_Text = text;
		}

		public string Text
		{
			get { return _Text; }
			set
			{
				_Text = value;
				if (Label != null)
				{
					Label.Text = value;
				}
				if (ToolBox != null)
				{
					ToolBox.Internal_OnCatalogNameChanged(this);
				}
			}
		}

		public SF_ToolBoxItemCollection Items
		{
			get { return _Items; }
		}

		/// <summary>
		/// Setting an unchanged value does nothing; a change is reported to the toolbox.
		/// </summary>
		public SF_ToolBoxItem SelectItem
		{
			get { return _SelectItem; }
			set
			{
				if (_SelectItem == value)
					return;
				_SelectItem = value;
				if (ToolBox != null)
				{
					ToolBox.Internal_OnItemSelectChanged(this, value);
				}
			}
		}

		internal SF_ToolBoxCatalogCollection Container
		{
			get { return _Container; }
			set { _Container = value; }
		}

		/// <summary>
		/// Null while the catalog belongs to no toolbox.
		/// </summary>
		public SF_ToolBox ToolBox
		{
			get
			{
				if (_Container == null)
					return null;
				return _Container.ToolBox;
			}
		}

		#region header label and item panel, set by the toolbox
		internal SF_ToolBoxCatalogLabel Label = null;
		internal Panel ViewPanel = null;
		#endregion
	}
}
